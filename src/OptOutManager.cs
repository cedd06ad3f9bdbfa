/*
 * Popup for mic opt-out and sound settings. Mic buttons reflect ExternalInterfaceHandler.IsMicOn,
 * polled every 0.5 seconds and refreshed after each MicStatus reply. Sound state persists in
 * PlayerPrefs under SoundState. Cancel or Escape re-enables main-menu input, destroys the popup
 * and shows the top banner.
 */
using UnityEngine;

public class OptOutManager : GUIItemsManager 
{
	public GameObject  _OptOutOn;
	public GameObject  _OptOutoff;

	public GameObject   _goSoundOn;
	public GameObject   _goSoundOff;

	private GameManager cs_gameManager;

	private bool        mbispopupset = false;

	public Texture2D    SoundOn;
	public Texture2D    SoundOff;

	// Use this for initialization
	void Start () 
	{	
		Init ();
		cs_gameManager = GameManager._gameManager;
		InvokeRepeating ("SetMicButtonStatus", 0, 0.5f);
		// Only a stored "off" mutes; a missing key counts as sound on.
		if (PlayerPrefs.GetString("SoundState") == "off")
		{
			_goSoundOn.SetActive(false);
			_goSoundOff.SetActive(true);
			MuteSound();
		}
		else
		{
			_goSoundOn.SetActive(true);
			_goSoundOff.SetActive(false);
		}
	}
	
	void MuteSound()
	{
		SoundHandler._cs_soundHandler.MuteGamePlaySound ();
		GameManager._gameManager.MuteBGSound ();
	}
	void UnMuteSound()
	{
		SoundHandler._cs_soundHandler.UnMuteGamePlaySound ();
		cs_gameManager.UnMuteBgSound ();
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		if(item.name =="OptOutOn")
		{
			// OptOutOn sends "1" and OptOutOff sends "0"; the buttons update only when the reply
			// arrives.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus,"1",MicCallback);
		}
		else if(item.name == "OptOutOff")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus,"0",MicCallback);
		}
		else if(item.name == "Cancel")
		{
			GameObject.Find("MainMenuScreen").GetComponent<MainMenuScreen>()._screenManager.EnableInput();
			Destroy(gameObject);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
		}
		else if(item.name =="PrivacyPolicy")
		{
			Application.OpenURL("http://melvinor.com/privacy-policy/");
		}
		// Separate from the chain above; each sound button hides itself and moves its counterpart
		// to its own position.
		if(item.name =="SoundOn")
		{
			MuteSound();
			_goSoundOn.SetActive(false);
			_goSoundOff.SetActive(true);
			_goSoundOff.transform.position =_goSoundOn.transform.position;
			PlayerPrefs.SetString("SoundState","off");
		}
		else if(item.name == "SoundOff")
		{
			AudioListener.volume = 1;
			UnMuteSound();
			_goSoundOn.SetActive(true);
			_goSoundOff.SetActive(false);
			_goSoundOn.transform.position = _goSoundOff.transform.position;
			PlayerPrefs.SetString("SoundState","on");
		}
	}
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			GameObject.Find("MainMenuScreen").GetComponent<MainMenuScreen>()._screenManager.EnableInput();
			Destroy (gameObject);
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
		}
	}

	void MicCallback(eEXTERNAL_REQ_TYPE requestType,string requestedID,string result)
	{
		SetMicButtonStatus ();
	}

	void SetMicButtonStatus()
	{
		bool isMicOn = ExternalInterfaceHandler.Instance.IsMicOn;
		Debug.Log (isMicOn);

		// With the mic on, the OptOutoff button is shown, and the other way round.
		if(isMicOn)
		{
			_OptOutoff.gameObject.SetActive(true);
			_OptOutOn.gameObject.SetActive(false);
		}
		else
		{
			_OptOutoff.gameObject.SetActive(false);
			_OptOutOn.gameObject.SetActive(true);
		}
	}
}
