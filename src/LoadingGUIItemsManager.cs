/*
 * On scene start, initializes the external SDK and hides banner ads, then after half a second
 * initializes and signs in, loading the StartPage scene once sign-in calls back.
 */
using UnityEngine;

public class LoadingGUIItemsManager : MonoBehaviour 
{
	void Start () 
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InitExternalSDK, string.Empty);
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		Invoke ("LoadGamePlay", 0.5f);
	}

	void LoadGamePlay()
	{
		FentaNorConstants._AdsLoaded = true;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Initialize, string.Empty);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty, SignInCallBack);
	}

    /// <summary>
    /// The scene loads whatever the returned status is.
    /// </summary>
    void SignInCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        Application.LoadLevel("StartPage");
    }
}
