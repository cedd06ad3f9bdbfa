using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Initialize,
	InitExternalSDK,
	DInitExternalAdsSDK,
	SignIn,
	GoogleAnalyticsEvent,
	Send_Score,
	Show_Score,
	Send_Achievement,
	Show_Achievement,
	RateApplication,
	ApplicationQuit,
	MicStatus,
	StartLoadingScreen,
	StopLoadingScreen,
	Purchase
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

public enum eEXTERNAL_PUBLISH
{
	bantam
}

public delegate void ExternalRequestCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string strResult);

/// <summary>
/// The bridge to the device's platform (ads, sign-in, analytics, scores, achievements, rating,
/// quit, mic, billing). It lives from the loading page on and survives page loads.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public static ExternalInterfaceHandler Instance = null;
	public eEXTERNAL_PUBLISH _eBuildType;
	private eEXTERNAL_BackGround_FullAds meBackGroundAds;
	private bool mbIsMicOn = false;

	public eEXTERNAL_PUBLISH BuildType
	{
		get { return _eBuildType; }
	}

	public bool IsMicOn
	{
		get { return mbIsMicOn; }
	}

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds
	{
		get { return meBackGroundAds; }
		set
		{
			meBackGroundAds = value;
			ExternalPlatform.SetBackGroundAds(value.ToString());
		}
	}

	void Awake()
	{
		if (Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Hands the request to the platform; its answer reaches the callback with the type and the
	/// data. A full-screen ad goes out only as often as the AdsHandler beside this allows.
	/// </summary>
	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType, string strData = "", ExternalRequestCallBack callBack = null)
	{
		if (!GetComponent<AdsHandler>().IsAdsDisplayAllowed(eRequestType))
			return;
		System.Action<string> onAnswer = null;
		if (callBack != null || eRequestType == eEXTERNAL_REQ_TYPE.MicStatus)
		{
			onAnswer = (strResult) =>
			{
				if (eRequestType == eEXTERNAL_REQ_TYPE.MicStatus)
				{
					mbIsMicOn = strResult == "1";
				}
				if (callBack != null)
				{
					callBack(eRequestType, strData, strResult);
				}
			};
		}
		ExternalPlatform.Request(eRequestType.ToString(), strData, onAnswer);
	}
}
