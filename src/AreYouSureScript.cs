using UnityEngine;

public class AreYouSureScript : GUIItemsManager 
{
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Input is ignored until the manager has settled, so taps during its transition do
		// nothing.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			SoundHandler._cs_soundHandler.PlaySound("button");
			if(item.name == "YES")
			{
				Application.LoadLevel("StartPage");
			}
			if(item.name == "NO")
			{
				_screenManager.LoadScreen("MainMenuScreen");
			}
		}
	}
}
