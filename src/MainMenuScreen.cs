/// <summary>
/// Main menu screen.
/// </summary>
using UnityEngine;

/// <summary>
/// Menu logic shared by several scenes: the code checks the loaded scene name for StartPage,
/// PracticePage and FentanorPage, and OnSelectedEvent routes each button press by the pressed
/// item's name.
/// </summary>
public class MainMenuScreen :GUIItemsManager
{
	/// <summary>
	/// The go popup manager.
	/// </summary>
	public GameObject _goPopUpManager;
	/// <summary>
	/// Its GUIText shows the value from DataHandler.GetStarStatus, set once from InitialSettings.
	/// </summary>
	public GameObject _goChipsCount;
	public GameObject _goSoundOn;
	public GameObject _goSoundOff;
	public GameObject _goTitleBG;
	public GameObject _goAchevmentBtn;
	public GameObject _goCloud1;
	public GameObject _goCloud2;
	public GameObject ShopBtn;
	/// <summary>
	/// Holds the latest copy of _goPopUpManager, made when Settings is pressed.
	/// </summary>
	private GameObject mgoPopUpManager;
	/// <summary>
	/// Set in Start, so LoadGamePlay, PlayMenuSound and UnMuteSound only work after Start has run.
	/// </summary>
	GameManager cs_gameManager;
	
	/// <summary>
	/// Set false in Start; while it is true, OnSelectedEvent ignores every press, before even the
	/// button sound plays.
	/// </summary>
	private bool mbCrossPromotion;

    public Texture2D SoundOn;
    public Texture2D SoundOff;

	[SerializeField]
	private GameObject _LeaderBoard;

    /// <summary>
    /// Counts Start calls on this instance for the debug log; Unity calls Start once per instance,
    /// so the log shows 1.
    /// </summary>
    int i = 0;
	public GameObject _PlayBtn;
	public Texture2D _PlayTexture;

    public GameObject _BackButton;

    /// <summary>
    /// EnableObject shows or hides all of these together, and always gives the back button the
    /// opposite state.
    /// </summary>
    public GameObject[] _Exit;
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		// Any saved value other than "off", including a key that was never saved, counts as sound
		// on. This runs each time the object is enabled, so the buttons and the global
		// AudioListener volume always match the stored state.
		if(PlayerPrefs.GetString("SoundState") == "off")
		 {
				 _goSoundOn.SetActive(false);
				_goSoundOff.SetActive(true);
				AudioListener.volume = 0;
		}
		else
	   {
				 _goSoundOn.SetActive(true);
			      _goSoundOff.SetActive(false);
				AudioListener.volume = 1;
		}
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		Init();
        i++;
        Debug.Log("MainMenuScreen Start : " + i);
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Activate;
	   
	    mbCrossPromotion = false;	
	   
	    // In PracticePage and FentanorPage both sound buttons are hidden whatever the saved state;
	    // OnEnable has already set the volume, so only the buttons change here.
	    if(Application.loadedLevelName == "PracticePage")
		{
			if(PlayerPrefs.GetString("SoundState") == "off")
			{
				_goSoundOn.SetActive(false);
				_goSoundOff.SetActive(false);
			}
			else
			{
				_goSoundOn.SetActive(false);
				_goSoundOff.SetActive(false);
			}
		}

		if (Application.loadedLevelName == "FentanorPage")
		{
			if (PlayerPrefs.GetString("SoundState") == "off")
			{
				_goSoundOn.SetActive(false);
				_goSoundOff.SetActive(false);
			}
			else
			{
				_goSoundOn.SetActive(false);
				_goSoundOff.SetActive(false);
			}
		}


	    // Must be cached before InitialSettings, which schedules PlayMenuSound, and that method
	    // uses this field.
	    cs_gameManager = GameManager._gameManager;
	    InitialSettings();
        // Both clouds run the same path; their delays of 0.1 and 6.1 keep them 6 apart.
        CloudMovement(_goCloud1, 0.1f);
        CloudMovement(_goCloud2, 6.1f);

        // Any game started from this menu begins in normal mode, not cash play.
        CashPlayModeHandler.Instance._emGamePlayMode = CashPlayModeHandler.GamePlayMode.NormalMode;

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty);

        // Invoke calls by method name, so renaming BackButtonEnable or the play button methods
        // breaks these calls without a compile error.
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {

            Invoke("BackButtonEnable", 2.0f);
        }
        else
        {

        }


        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            // Hides the play button at 0.03 s and shows it again at 0.04 s.
            Invoke("PlayButtonDisable", 0.03f);
            Invoke("PlayButtonEnable", 0.04f);
        }

	}

    public void PlayButtonEnable()
    {
        _PlayBtn.gameObject.SetActive(true);
    }

    public void PlayButtonDisable()
    {
        _PlayBtn.gameObject.SetActive(false);
    }

    public void BackButtonEnable()
    {
        _BackButton.GetComponent<GUIItemButton>().enabled = true;
    }

    public void EnableObject(bool pValue)
    {
        for (int i = 0; i < _Exit.Length; i++)
        {
            _Exit[i].SetActive(pValue);
        }
        _BackButton.SetActive(!pValue);
    }

    /// <summary>
    /// StartPage quits through the external interface, FentanorPage asks for confirmation on the
    /// AreYouSure screen, and any other scene loads StartPage.
    /// </summary>
    public override void OnBackButton()
    {
        if (Application.loadedLevelName == "StartPage")
        {
            Applicationquit();
        }
        else if (Application.loadedLevelName == "FentanorPage")
        {
            _screenManager.LoadScreen("AreYouSure");
        }
        else
        {
            Application.LoadLevel("StartPage");
        }
    }

	void Applicationquit()
    {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty);
    }
	public override void OnEntryAnimationCompleted ()
	{
  
	}
	/// <summary>
	/// Handles the selected item.
	/// </summary>
	/// <param name="item">Item.</param>
	public override void OnSelectedEvent(GUIItem item)
	{  
		 // Presses count only once the manager is Settled.
		 if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		 {
            if (mbCrossPromotion)
            {
                return;
            }
			SoundHandler._cs_soundHandler.PlaySound("button");
	
			// Each mode button stores its mode in DataHandler, then shows the tutorial screen on
			// first use (setting the shown flag first, so it appears once) or goes straight to
			// gameplay.
			if(item.name == "ExtraLife")
			{
				// In Extra life Mode.
                DataHandler.SetGameMode("ExtraLife");

                // In M_Sports_Mode, ExtraLife always reports the game start and shows the tutorial
                // screen, whatever the shown flag says.
                if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
                {
					FentaNorHandler.Instance.fentaNorGameStarted();
					Debug.Log("...........fentaNorGameStarted..............");
                    DataHandler.SetExtraLifeInstructionShown(true);
                    _screenManager.LoadScreen("TurorialScreen");
                }
                else
                {
                    if (DataHandler.GetExtraLifeInstructionShown() == false)
                    {
                        DataHandler.SetExtraLifeInstructionShown(true);
                        _screenManager.LoadScreen("TurorialScreen");
                    }
                    else
                    {
                        LoadGamePlay();
                    }
                }

			}
			else if(item.name == "HoleInOne")
			{
				DataHandler.SetGameMode("HoleInOne");
                if (DataHandler.GetHoleInOneInstructionShown() == false)
                {
                    DataHandler.SetHoleInOneInstructionShown(true);
                    _screenManager.LoadScreen("TurorialScreen");
                }
                else
                {
                    LoadGamePlay();
                }

			}
			else if(item.name == "TimeTrials")
			{
				 DataHandler.SetGameMode("TimeTrials");
                   if (DataHandler.GetTimeInTrialInstructionShown() == false)
                    {
                        DataHandler.SetTimeTrialInstructionShown(true);
                        _screenManager.LoadScreen("TurorialScreen");
                    }
                    else
                    {
                        LoadGamePlay();
                    }
			}
            else if (item.name == "ARCADE")
            {
                Application.LoadLevel("PracticePage");
            }

            else if (item.name == "TOURNAMENT")
            {
                Application.LoadLevel("FentanorPage");
            }
			// This starts a second if chain after the mode buttons; all names are distinct
			// literals, so at most one branch in the whole method acts.
			if (item.name == "SoundOn")
			{
                    // The visible SoundOn button means sound is on, so pressing it mutes game and
                    // background sound through the handlers, puts SoundOff in its place and saves
                    // "off" for OnEnable.
                    AudioListener.volume = 1;
					MuteSound();
					_goSoundOn.SetActive(false);
				_goSoundOff.SetActive(true);
				 _goSoundOff.transform.position = _goSoundOn.transform.position;
				PlayerPrefs.SetString("SoundState" , "off");
			}

			else if (item.name == "SoundOff")
			{
				// The reverse of the SoundOn case: unmutes, swaps the buttons back and saves "on".
				AudioListener.volume = 1;
				UnMuteSound();

				_goSoundOn.SetActive(true);
				_goSoundOff.SetActive(false);
				 _goSoundOn.transform.position = _goSoundOff.transform.position;
				PlayerPrefs.SetString("SoundState" , "on");
			}
			else if(item.name == "Achievement")
			{
                // ExternalCallBack receives the reply, and it takes no action.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, ExternalCallBack);
			}
			else if(item.name == "Leaderboard")
			{
                Debug.Log("Leaderboard..");
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty);
			}
            else if (item.name == "Back")
            {
                 // Same rule as OnBackButton, except that no branch here quits from StartPage.
                 if (Application.loadedLevelName == "FentanorPage")
                 {
                     _screenManager.LoadScreen("AreYouSure");
                 }
                 
                 else
               {
                    Application.LoadLevel("StartPage");
                 }
            }
            else if (item.name == "GoToShopBtn")
            {
                Debug.Log("Shop Page");
                _screenManager.LoadScreen("ShopFromMainMenu"); 
            }
            else if (item.name == "Settings")
            {
                // The settings popup opens over the menu, whose input waits for the popup's Cancel.
                _screenManager.DisableInput();
                // The popup prefab brings its own ScreenManager, so Settings loads there and this
                // menu's screen stays in place.
                mgoPopUpManager = Instantiate(_goPopUpManager) as GameObject;
                mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("Settings");
            }
         }
	}

	/// <summary>
	/// Sets up the initial settings.
	/// </summary>
	private void InitialSettings()
	{
		if(cs_gameManager != null)
		{
	    }

		DisplayAvailableChips();

		
		// Called by name after half a second, once cs_gameManager has been set in Start.
		Invoke("PlayMenuSound",0.5f);	
	}
	
	void DisplayAvailableChips()
	{
		_goChipsCount.GetComponent<GUIText>().text = DataHandler.GetStarStatus().ToString();
	}
	
	/// <summary>
	/// Loads the game play.
	/// </summary>
	private void LoadGamePlay()
	{
		// Loads the play screen first, then asks the game manager to load the level for the stored
		// mode.
		_screenManager.LoadScreen("PlayAreaMenuItemScreen");
		cs_gameManager.LoadLevelMode();
	}
	#region SOUND
	/// <summary>
	/// Plays the menu sound.
	/// </summary>
	private void PlayMenuSound()
	{
		cs_gameManager.PlayBGSound("mainmenu");
		SoundHandler._cs_soundHandler.PlaySound("menuBtnAnim");
		
	}
	/// <summary>
	/// Plays the mode title sound.
	/// </summary>
	private void ModeTitleSount()
	{
		SoundHandler._cs_soundHandler.PlaySound("modetitle");
	}
	/// <summary>
	/// Plays the menu button animation sound.
	/// </summary>
	private void MenuBtnAnimSound()
	{
		SoundHandler._cs_soundHandler.PlaySound("menuBtnAnim");
	}
	
	/// <summary>
	/// Mutes the sound.
	/// </summary>
	private void MuteSound()
	{
		SoundHandler._cs_soundHandler.MuteGamePlaySound();
		// Reaches the game manager through the static, while UnMuteSound uses the field cached in
		// Start.
		GameManager._gameManager.MuteBGSound();
	}
	
	/// <summary>
	/// Unmutes the sound.
	/// </summary>
	private void UnMuteSound()
	{
		SoundHandler._cs_soundHandler.UnMuteGamePlaySound();
        cs_gameManager.UnMuteBgSound();
	}

	#endregion    
    private void CloudMovement(GameObject obj,float timedelay)
    {
        // The cloud moves horizontally from x = -0.21 to x = 1.1 and keeps its y and z.
        Animations.Move(obj, new Vector3(-0.21f, obj.transform.position.y, obj.transform.position.z), new Vector3(1.1f, obj.transform.position.y, obj.transform.position.z),
                      12.0f, timedelay, _EaseType.linear, -1, false, false, null);
    }
    void ExternalCallBack(eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result)
    {
       
    }

}
