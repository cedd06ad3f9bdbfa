using UnityEngine;

/// <summary>
/// "ShopInfo": out of lives in Extra Life, or out of time in cash play's Time Trials. Buy asks the
/// platform for a purchase; paid, the game goes on with a life or a minute, otherwise it ends, as
/// Close does.
/// </summary>
public class ShopInfoScreen : GUIItemsManager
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
		if (item.name == "Buy")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Purchase, DataHandler.GetGameMode(), PurchaseCallBack);
		}
		else if (item.name == "Close")
		{
			_screenManager.closeScreenManager();
			BallMovement._ballMovement.OnGameOver();
		}
	}

	void PurchaseCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string strResult)
	{
		_screenManager.closeScreenManager();
		if (strResult != "paid")
		{
			BallMovement._ballMovement.OnGameOver();
		}
		else if (DataHandler.GetGameMode() == "ExtraLife")
		{
			BallMovement._ballMovement.IncreaseLifeCount();
		}
		else if (DataHandler.GetGameMode() == "TimeTrials")
		{
			BallMovement._ballMovement.IncreasetimeCount();
		}
	}
}
