using UnityEngine;

/// <summary>
/// "PausePopUp" and the tournament's "PausePopUpMspo": Resume goes on with the ball and, in Time
/// Trials, the clock; Home (not on the tournament page) goes to the start page.
/// </summary>
public class PausePopUp : GUIItemsManager
{
	void Start()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
		SoundHandler._cs_soundHandler.PlaySound("button");
		if (item.name == "Resume")
		{
			if (BallMovement._ballMovement != null)
			{
				BallMovement._ballMovement.OnGameResume();
			}
			if (DataHandler.GetGameMode() == "TimeTrials")
			{
				playAreaMenuItem._playAreaMenuItem.ResumeTimer();
			}
			_screenManager.closeScreenManager();
		}
		else if (item.name == "Home")
		{
			Application.LoadLevel("StartPage");
		}
	}
}
