/*
 * A popup manager that ignores clicks until it has settled. A Close or CashPlay click records the
 * button name and starts the exit, and when the exit completes the popup object is destroyed.
 */
using System;
using UnityEngine;

public class CashPlayPromoItemManager : GUIItemsManager
{
    private string clickedButton = string.Empty;

    private void Start()
    {
        this.Init();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        // Clicks during the entry or exit animation are dropped, so once exiting has begun a
        // second click cannot start another exit.
        if (this.meState != eGUI_ITEMS_MANAGER_STATE.Settled)
            return;
        if (item.name == "Close")
        {
            this.clickedButton = item.name;
            this.DestroyCurrentPopUpManager();
        }
        else
        {
            if (!(item.name == "CashPlay"))
                return;
            this.clickedButton = item.name;
            this.DestroyCurrentPopUpManager();
        }
    }

    private void DestroyCurrentPopUpManager()
    {
        this.onExitCompleteCallBack = new actionComplete(this.managerExitCallBack);
        this.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
    }

    private void managerExitCallBack()
    {
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
