/*
 * Shows a brief in-game message image and closes itself half a second after it starts. Start runs
 * Init and then launches the CloseScreen coroutine. ShowGoalPopUp and ShowMissedPopUp are reached
 * through the static _inGamePopUp set in Awake, and they swap the background texture for a random
 * goal or miss image.
 */
using UnityEngine;
using System.Collections;

public class InGamePopUp : GUIItemsManager {
	
	public GameObject _goBG;

	public Texture2D[] _tarrGoal;
	public Texture2D[] _tarrMissed;
	public Texture2D _tAmazing;
	public Texture2D _tGreatPutt;
	public Texture2D _tGreatShot;
	public Texture2D _tFantastic;
	public Texture2D _tMissed;
	public Texture2D _tSoClose;
	private GUITexture mgtObj;
	
	public static InGamePopUp _inGamePopUp = null;
	
	void Awake()
	{
		_inGamePopUp = this;
	}
	
	// Use this for initialization
	void Start () {
		Init();
		GameManager._gameManager.SetSizeAccordingToScreen(_goBG);
		
		StartCoroutine("CloseScreen");
	}
	
	override public void OnSelectedEvent(GUIItem item)
	{

		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled )
		{

		}
	}
	
	public void ShowGoalPopUp()
	{
		mgtObj = _goBG.GetComponent<GUITexture>();
		// Random.Range with ints excludes its maximum, so only the first four goal images and the
		// first two miss images can be picked.
		mgtObj.texture = _tarrGoal[Random.Range(0,4)];
		
		
	}
	
	public void ShowMissedPopUp()
	{
		mgtObj = _goBG.GetComponent<GUITexture>();
		mgtObj.texture = _tarrMissed[Random.Range(0,2)];
	
	}
	
	IEnumerator CloseScreen()
	{
		yield return new WaitForSeconds(0.5f);
		StopCoroutine("CloseScreen");
		_screenManager.closeScreenManager();
	   
	}
	
}
