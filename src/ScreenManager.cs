using UnityEngine;

/// <summary>
/// Shows one screen at a time from the screens it holds, and hands it the taps and the back key
/// while input is enabled.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _screens;
	private GUIItemsManager mCurrentScreen;
	private bool mbInputEnabled = true;

	/// <summary>
	/// Makes the named screen; the one showing leaves through its exit. The new screen's Awake has
	/// run when this returns.
	/// </summary>
	public void LoadScreen(string strScreenName)
	{
		GUIItemsManager prevScreen = mCurrentScreen;
		if (prevScreen != null && prevScreen.State != eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			prevScreen.onExitCompleteCallBack = () => Destroy(prevScreen.gameObject);
			prevScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
		foreach (GameObject goScreen in _screens)
		{
			if (goScreen.name == strScreenName)
			{
				GameObject goNewScreen = Instantiate(goScreen) as GameObject;
				goNewScreen.name = strScreenName;
				goNewScreen.transform.parent = transform;
				mCurrentScreen = goNewScreen.GetComponent<GUIItemsManager>();
				mCurrentScreen._screenManager = this;
				return;
			}
		}
		Debug.LogError("No screen named " + strScreenName);
	}

	public void closeScreenManager()
	{
		Destroy(gameObject);
	}

	public void EnableInput()
	{
		mbInputEnabled = true;
	}

	public void DisableInput()
	{
		mbInputEnabled = false;
	}

	void Update()
	{
		if (!mbInputEnabled || mCurrentScreen == null)
			return;
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			mCurrentScreen.OnBackButton();
		}
		else if (Input.GetMouseButtonDown(0))
		{
			foreach (GUIItemButton button in GUIItemsManager.GetItems<GUIItemButton>(mCurrentScreen.transform))
			{
				if (button.IsTouched(Input.mousePosition))
				{
					mCurrentScreen.OnSelectedEvent(button);
					return;
				}
			}
		}
	}
}
