using UnityEngine;

/// <summary>
/// The main menu's shop: RemoveAds asks the platform for a purchase and, paid, turns the ads off;
/// Back returns to the main menu.
/// </summary>
public class ShopFromMainMenu : GUIItemsManager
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
		if (item.name == "RemoveAds")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Purchase, "RemoveAds", PurchaseCallBack);
		}
		else if (item.name == "Back")
		{
			_screenManager.LoadScreen("MainMenuScreen");
		}
	}

	void PurchaseCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string strResult)
	{
		if (strResult == "paid")
		{
			DataHandler.SetAdsDisplayStatus(1);
		}
	}
}
