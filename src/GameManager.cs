/*
 * Holds scene-wide settings and background music, and other scripts reach it through the static
 * _gameManager. Awake turns off multi-touch, caps the frame rate and loads the main menu screen.
 * Start computes screen scale factors against a 768 by 1024 layout and grants a star bonus on the
 * very first launch. LoadLevelMode rebuilds the play elements through CreateObstacle and then
 * spawns the level manager prefab.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager _gameManager = null;
	public ScreenManager _mainScreenManager;
	public GameObject _levelManager;
	public GameObject _godefaultScreen;
	public bool _beditMode;
	public bool _bplayMode = true;
	public AudioClip _aMainMenu;
	public AudioClip _aOffice;
	public AudioClip _afarmland;
	public ScreenManager _CashPlayPopUpManager;
	CreateObstacle _cs_createObstacle;
	public float mfscreenWidth = 1f;
	public float mfscreenHeight = 1f;
	
	public GameManager ()
	{
		_gameManager = this;
	}
	
	void OnDestroy()
	{
	}
	
	void Awake()
	{
		_gameManager = this;
		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;
		_mainScreenManager.LoadScreen ("MainMenuScreen");
			
	}
	
	void Start ()
	{
		DataHandler._bInitialDelay = false;	
		// Float division against the reference size: a 1536 by 2048 screen gives 2 and 2, and a
		// 384 by 512 screen gives 0.5 and 0.5.
		mfscreenWidth = Screen.width / 768f;
		mfscreenHeight = Screen.height / 1024f;
		
		CheckForFirstTime ();
	}

		
	public void LoadLevelMode ()
	{
		_cs_createObstacle = CreateObstacle._createObstacle;
		// Old elements are cleared before new ones are generated. The level manager is
		// instantiated last, and its Start loads the first level onto that fresh setup.
		_cs_createObstacle.ClearGameElement ();		
		_cs_createObstacle.GenerateGamePlayComponent ();
		Instantiate (_levelManager);
	}
	
	
	void ClearPlayerPrefs()
	{
		PlayerPrefs.SetInt("firstTime",0);
		PlayerPrefs.SetInt("starcount",0);
		// Best scores are kept per mode, so each mode's key is zeroed.
		foreach (string mode in new string[] { "HoleInOne", "ExtraLife", "TimeTrials" })
			PlayerPrefs.SetInt("bestScore" + mode, 0);
		DataHandler.SetBestTimePlayedRecord(0);
		DataHandler.SetAdsDisplayStatus(0 );

		DataHandler.SetAchivementStatus("Amateur", 0);
		DataHandler.SetAchivementStatus("Professional", 0);
		DataHandler.SetAchivementStatus("Expert", 0);
		DataHandler.SetAchivementStatus("Star", 0);
		DataHandler.SetAchivementStatus("MiniStar", 0);
		DataHandler.SetAchivementStatus("MasterStar", 0);
	}
	
	public void PlayBGSound(string name)
	{
		// A name that matches none of the three keeps whatever clip is already set, and Play still
		// restarts it from the beginning.
		if(name == "mainmenu")
		{
			gameObject.GetComponent<AudioSource>().clip = _aMainMenu;

		}
		else if (name == "office")
		{
			gameObject.GetComponent<AudioSource>().clip = _aOffice;
		}
		else if(name == "farmland")
		{
			gameObject.GetComponent<AudioSource>().clip = _afarmland;
		}
		
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	public void MuteBGSound()
	{
		gameObject.GetComponent<AudioSource>().mute = true;
	}
	
	public void UnMuteBgSound()
	{
		gameObject.GetComponent<AudioSource>().mute = false;
	}
	
	public void CheckForFirstTime()
	{
		// The firstTime key reads 0 until set, so the 10-star grant happens once per install
		// unless ClearPlayerPrefs resets the key.
		if (PlayerPrefs.GetInt ("firstTime") == 0) {
			PlayerPrefs.SetInt ("firstTime", 1);
			DataHandler.UpdateStarStatus (10);
		}
	}
	
	public void SetSizeAccordingToScreen(GameObject obj)
	{
	}
}
