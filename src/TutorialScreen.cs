using UnityEngine;

/// <summary>
/// The "TurorialScreen": the mode's instructions, and Play to start the game as the main menu does.
/// </summary>
public class TutorialScreen : GUIItemsManager
{
	void Start()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "Play")
		{
			SoundHandler._cs_soundHandler.PlaySound("button");
			_screenManager.LoadScreen("PlayAreaMenuItemScreen");
			GameManager._gameManager.LoadLevelMode();
		}
	}
}
