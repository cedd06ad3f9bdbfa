/*
 * Sends analytics events through ExternalInterfaceHandler for the screen set in _eFireBaseStates,
 * once each time the component starts. For each state, a PlayerPrefs flag lets a one-time "First"
 * event go out only on the first run on the device. The regular per-visit event then follows every
 * time.
 */
using UnityEngine;

public class FirebaseHandler : MonoBehaviour {
	public enum eFireBaseStates
	{
		GameLaunch,
		MelvinorMainMenu,
		FentanorMainMenu
	}
	public eFireBaseStates _eFireBaseStates;
	public static FirebaseHandler Instance;
	// Use this for initialization
	void Start () {
		Instance = this;
		FireBaseAnalytics();
	}
	public void FireBaseAnalytics(){
		switch (_eFireBaseStates) {
		case eFireBaseStates.GameLaunch:
			// A missing key reads as 0, so the first run sends both events and sets the flag to 1.
			// Later runs send only the regular event.
			if(PlayerPrefs.GetInt("FirstGameLaunch")==0){
				PlayerPrefs.SetInt("FirstGameLaunch",1);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_FirstGameLaunch_Success");
			}
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_GameLaunch_Success");
			break;
		case eFireBaseStates.MelvinorMainMenu:
			if(PlayerPrefs.GetInt("FirstMelvinorMainMenu")==0){
				PlayerPrefs.SetInt("FirstMelvinorMainMenu",1);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_FirstMelvinorMainMenu_Success");
			}
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_MelvinorMainMenu_Success");
			break;
		case eFireBaseStates.FentanorMainMenu:
			if(PlayerPrefs.GetInt("FirstFentanorMainMenu")==0){
				PlayerPrefs.SetInt("FirstFentanorMainMenu",1);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_FirstFentanorMainMenu_Success");
			}
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_FentanorMainMenu_Success");
			break;
		
		}
	}
}
