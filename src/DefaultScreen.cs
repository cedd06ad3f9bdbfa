/*
 * A transitional screen that starts exiting as soon as its entry animation finishes. When the exit
 * animation ends it asks the main screen manager for MainMenuScreen, and it destroys its own
 * object through the exit callback.
 */
using UnityEngine;

public class DefaultScreen : GUIItemsManager
{
    private void Start()
    {
        this.Init();
    }

    public override void OnEntryAnimationCompleted()
    {
        Debug.Log("entry anim enter");
        this.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
        this.onExitCompleteCallBack = new actionComplete(this.CustomDestroy);
    }

    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManager._mainScreenManager.LoadScreen("MainMenuScreen");
    }

    private void CustomDestroy()
    {
        Object.Destroy(this.gameObject);
    }
}
