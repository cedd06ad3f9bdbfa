/*
 * Drives the in-game heads-up display: at Start it chooses which counters, textures and screen
 * positions to use from the mode stored in DataHandler (HoleInOne, ExtraLife or TimeTrials), the
 * cash-play flag and the ads status. Gameplay code reaches it through the static _playAreaMenuItem
 * set in Awake and calls the Update methods to refresh lives, rounds, scores, best values, timer
 * and wind. The pause button, the back button and, in cash play only, Escape each make a popup
 * manager, load a pause screen chosen by GameSceneHandler's state, pause the timer in TimeTrials
 * and pause BallMovement. The timer exists only after SetTimer, which ModeInitialSetting calls in
 * TimeTrials.
 */
using UnityEngine;
/// <summary>
/// Play area menu item.
/// </summary>
/// 
public class playAreaMenuItem : GUIItemsManager 
{
	public GameObject _goNoOfLives;
	public GameObject _goCurrentScore;
	public GameObject _goBestScore;
	public GameObject _goNoOfRounds;
	public GameObject _goPopUpManager;
	public GameObject _goTimer;
	public GameObject _goSkipBtn;
	public GameObject _goWindVelocity;
	public GameObject _goWindDirection;
	public GameObject _goBestScoreTxt;
	public GameObject _goBestScoreTimeBar;
	public GameObject _goPauseBtn;
	public GameObject _goDeltaTimeIncrement;
    /// <summary>
    /// Set in Awake, so other scripts can reach it from Start onward; if several instances exist,
    /// the one that awoke last is kept.
    /// </summary>
    public static playAreaMenuItem _playAreaMenuItem = null;
	private GameObject mgoPopUpManager;
	public Texture2D _tLeftArrow;
	public Texture2D _tRightArrow;
	public Texture2D _tBestTimeBar;
	public Texture2D _tBestScoreBar;
	public Texture2D _tRoundInBlue;
	public Texture2D _tRoundInRed;
    public Texture2D _tRoundInskyBlue;

	/// <summary>
	/// Found on the first child of _goTimer by SetTimer; it stays null until then.
	/// </summary>
	private Timer csTimer;
	/// <summary>
	/// Set true when the entry animation ends, and cleared when Escape opens the pause popup in
	/// cash play.
	/// </summary>
	public bool AnimationCompleted;
	
    void Awake()
    {
        _playAreaMenuItem = this;
    }
	void Start () 
	{
		Init();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty);
		ModeInitialSetting();
		HideDataForCashPlayOnly();
        // Background full-screen ads are turned off during play; the main menu turns them back on.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;

	}

	/// <summary>
	/// Hides the data for cash play only.
	/// </summary>
	void HideDataForCashPlayOnly()
	{
		//In Cash Play Mode hide the pause button and the best score text.
		if(CashPlayModeHandler.Instance._emGamePlayMode == CashPlayModeHandler.GamePlayMode.CashPlayMode)
		{
		         _goPauseBtn.SetActive(false);
				_goBestScoreTxt.SetActive(false);
		}
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		// Presses count only once the manager is Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{	

			SoundHandler._cs_soundHandler.PlaySound("button");

			// Pause and skip are separate if statements, but their names differ, so at most one of
			// them acts per press.
			if(item.name == "Pause")
			{
						mgoPopUpManager = Instantiate(_goPopUpManager) as GameObject;
					    if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
					    {
					        mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUpMspo");
					    }
					    else
					    {
					        mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUp");
					    }
						if(DataHandler.GetGameMode() == "TimeTrials")
						{
						    PauseTimer();
						}
						if(BallMovement._ballMovement != null)
						{
						    BallMovement._ballMovement.OnGamePause();
						}
			}

			// The skip action resets the putt count and hides the button, then acts by mode:
			// ExtraLife updates the life count, TimeTrials reloads the level and hides skip
			// through BallMovement, and HoleInOne ends the game.
			if(item.name == "skip")
			{
				if(BallMovement._ballMovement != null)
				{
					BallMovement._ballMovement.ResetPuttCount();
				}
				_goSkipBtn.SetActive(false);
				if(DataHandler.GetGameMode() == "ExtraLife")
				{
					if(BallMovement._ballMovement != null)
					{
						BallMovement._ballMovement.UpdateLifeCount();
					}
				}
				else if(DataHandler.GetGameMode() == "TimeTrials")
				{
					if(LevelManager._CS_levelManager != null)
					{
					     LevelManager._CS_levelManager.ReloadLevel();
					}
					if(BallMovement._ballMovement != null)
					{
						BallMovement._ballMovement.HideSkipButton();
					}
				}
				else if(DataHandler.GetGameMode() == "HoleInOne")
				{
					if(BallMovement._ballMovement != null)
					{
						BallMovement._ballMovement.OnGameOver();
					}
				}

			}
		}
	}
    /// <summary>
    /// Runs the same steps as the skip branch of OnSelectedEvent, but with no Settled check and no
    /// button sound.
    /// </summary>
    public void SkipButton()
    {
        if (BallMovement._ballMovement != null)
        {
            BallMovement._ballMovement.ResetPuttCount();
        }
        _goSkipBtn.SetActive(false);
        if (DataHandler.GetGameMode() == "ExtraLife")
        {
            if (BallMovement._ballMovement != null)
            {
                BallMovement._ballMovement.UpdateLifeCount();
            }
        }
        else if (DataHandler.GetGameMode() == "TimeTrials")
        {
            if (LevelManager._CS_levelManager != null)
            {
                LevelManager._CS_levelManager.ReloadLevel();
            }
            if (BallMovement._ballMovement != null)
            {
                BallMovement._ballMovement.HideSkipButton();
            }
        }
        else if (DataHandler.GetGameMode() == "HoleInOne")
        {
            if (BallMovement._ballMovement != null)
            {
                BallMovement._ballMovement.OnGameOver();
            }
        }
    }
	void Update()
	{
        // Escape pauses only in cash play mode; in other modes this method ignores it.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (CashPlayModeHandler.Instance._emGamePlayMode == CashPlayModeHandler.GamePlayMode.CashPlayMode)
            {
                AnimationCompleted = false;
                SoundHandler._cs_soundHandler.PlaySound("button");

                mgoPopUpManager = Instantiate(_goPopUpManager) as GameObject;
                if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
                {
                    mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUpMspo");
                }
                else
                {
                    mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUp");
                }
                if (DataHandler.GetGameMode() == "TimeTrials")
                {
                    PauseTimer();
                }
                if (BallMovement._ballMovement != null)
                {
                    BallMovement._ballMovement.OnGamePause();
                }
            }
        }

	}
	/// <summary>
	/// Sets up the items for the chosen mode.
	/// </summary>
	void ModeInitialSetting()
	{
		// HoleInOne hides the timer and lives, and shows the round counter and score with the
		// sky-blue round texture.
		if(DataHandler.GetGameMode() == "HoleInOne")
		{
			//Change The Third Mode.
			_goTimer.SetActive(false);
			_goNoOfLives.SetActive(false);
			_goNoOfRounds.SetActive(true);
			_goCurrentScore.SetActive(true);
			if(_goBestScoreTimeBar != null)
			{
				_goBestScoreTimeBar.GetComponent<GUITexture>().texture = _tBestScoreBar;
			}
            _goNoOfRounds.GetComponent<GUITexture>().texture = _tRoundInskyBlue;
			UpdateBestScore();
		}
		else if(DataHandler.GetGameMode() == "ExtraLife")
		{
			// Change The Mode Text.
			_goTimer.SetActive(false);
			_goNoOfLives.SetActive(true);
			_goCurrentScore.SetActive(true);
			if(_goBestScoreTimeBar != null)
			{
				_goBestScoreTimeBar.GetComponent<GUITexture>().texture = _tBestScoreBar;
			}
			_goNoOfRounds.GetComponent<GUITexture>().texture = _tRoundInRed;
			UpdateBestScore();
		}
		else if(DataHandler.GetGameMode() == "TimeTrials")
		{
			//change The First Mode
			_goTimer.SetActive(true);
			_goNoOfLives.SetActive(false);
			_goCurrentScore.SetActive(false);
			// In cash play the best-time bar gets no texture, which matches the hidden best-score
			// text.
			if(CashPlayModeHandler.Instance._emGamePlayMode == CashPlayModeHandler.GamePlayMode.CashPlayMode)
			{
				if(_goBestScoreTimeBar != null)
				{	
					_goBestScoreTimeBar.GetComponent<GUITexture>().texture= null;
				}
			}
			else
			{
				if(_goBestScoreTimeBar != null)
				{
					_goBestScoreTimeBar.GetComponent<GUITexture>().texture = _tBestTimeBar;
				}	
			}
			_goNoOfRounds.GetComponent<GUITexture>().texture = _tRoundInBlue;
			// Makes the timer and starts it counting from TIME_TRIALS_SECONDS, so PauseTimer and
			// ResumeTimer have a timer only in this mode.
			SetTimer(0,ScoreUpdates.TIME_TRIALS_SECONDS);
			UpdateBestTime();
		}
		// Applied after the mode layout, so the position chosen for the ads status wins. The time
		// bonus marker stays hidden until BonusTimeAnimation.
		SettingsOnAdsRemove();
		GameManager._gameManager.SetSizeAccordingToScreen(_goPauseBtn);
		_goDeltaTimeIncrement.SetActive(false);
		GameManager._gameManager.SetSizeAccordingToScreen(_goNoOfRounds);
	}

	/// <summary>
	/// Updates the live count.
	/// </summary>
	/// <param name="iNoOflives">Number of lives.</param>
	public void UpdateLiveCount(int iNoOflives)
	{
		Debug.Log("Number Of Lives : " + iNoOflives);
		// Child i is shown when i < iNoOflives. With 3 children and 2 lives, children 0 and 1 show
		// and child 2 hides; 0 or fewer lives hide them all.
		for(int i=0; i< _goNoOfLives.transform.childCount;++i)
		{
			if(i<iNoOflives)
			{
				_goNoOfLives.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				_goNoOfLives.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Updates the best score.
	/// </summary>
	public void UpdateBestScore()
	{
		int score = DataHandler.GetBestScore();
		_goBestScore.GetComponent<GUIText>().text = score.ToString();

	}
	
	/// <summary>
	/// Updates the best time.
	/// </summary>
	public void UpdateBestTime()
	{
		// Shown as "0" + minutes + " : " + seconds, and the seconds get a leading 0 only when
		// below 10. For example, 2 minutes 7 seconds shows "02 : 07" and 2 minutes 45 seconds
		// shows "02 : 45".
		int BestTime = DataHandler.GetBestTimePlayedRecord();
		if( ScoreUpdates._scoreUpdates.GetTimePlayedinSec(BestTime) < 10)
		{
			_goBestScore.GetComponent<GUIText>().text = "0"+ ScoreUpdates._scoreUpdates.GetTimePlayedinMins(BestTime)
						 +" : 0"+ ScoreUpdates._scoreUpdates.GetTimePlayedinSec(BestTime);
		}
		else
		{
			_goBestScore.GetComponent<GUIText>().text = "0"+ ScoreUpdates._scoreUpdates.GetTimePlayedinMins(BestTime)
						 +" : "+ ScoreUpdates._scoreUpdates.GetTimePlayedinSec(BestTime);
		}
	}
	
	/// <summary>
	/// Updates the round count.
	/// </summary>
	/// <param name="NoOfRounds">No of rounds.</param>
	public void UpdateRoundCount(int NoOfRounds)
	{
		// The number goes into the first child's GUIText, so _goNoOfRounds needs at least one
		// child.
		_goNoOfRounds.transform.GetChild(0).gameObject.GetComponent<GUIText>().text = NoOfRounds.ToString();
	}

	/// <summary>
	/// Updates the current score count.
	/// </summary>
	/// <param name="iScore">Score.</param>
	public void UpdateCurrentScoreCount(int iScore)
	{
		_goCurrentScore.GetComponent<GUIText>().text = iScore.ToString();
	}
	
	/// <summary>
	/// Sets the timer.
	/// </summary>
	/// <param name="iMins">Mins.</param>
	/// <param name="iSec">Sec.</param>
    public void SetTimer( int iMins,  int iSec)
	{
		 csTimer = _goTimer.transform.GetChild(0).transform.GetComponent<Timer>();
		 csTimer.setTimer(iMins,iSec);
		 csTimer.setIsTimerRunning(true);
	}
	
	/// <summary>
	/// Updates the timer.
	/// </summary>
	/// <param name="iSec">Seconds.</param>
	public void UpdateTimer(int iSec)
	{		
		if(csTimer)
		{
			 // Adds seconds straight onto the running timer. The UnityEngine.Object bool test
			 // skips this when the timer is null or destroyed, so it does nothing before SetTimer.
			 csTimer.miSeconds = csTimer.miSeconds + iSec;

		}
	}
	
	/// <summary>
	/// Pauses the timer.
	/// </summary>
	private void PauseTimer()
	{
		// No null check: callers pause only in TimeTrials, where Start has already called
		// SetTimer.
		csTimer.PauseTimer();
	}
	
	/// <summary>
	/// Resumes the timer.
	/// </summary>
	public void ResumeTimer()
	{
		csTimer.ResumeTimer();	
	}

	/// <summary>
	/// Displays the pop up.
	/// </summary>
	/// <param name="name">Name.</param>
	public void DisplayPopUp(string name)
	{
		// Each call makes a new popup manager; a name not listed below still makes one, but no
		// screen is loaded.
		mgoPopUpManager = Instantiate(_goPopUpManager) as GameObject;
		if(name == "GameOver")
		{
		     mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("GameCompleteScreen");  
		}
		else if(name == "Goal")
		{
			mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("InGamePopUp");
			// Uses the static InGamePopUp._inGamePopUp right after the InGamePopUp screen is
			// loaded.
			InGamePopUp._inGamePopUp.ShowGoalPopUp();
		}
		else if(name == "Missed")
		{
			mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("InGamePopUp");
			InGamePopUp._inGamePopUp.ShowMissedPopUp();
		}
		else if(name == "ShopInfo")
		{
			mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("ShopInfo");
		}
	}
	public void ShowSkipBtn()
	{
		_goSkipBtn.SetActive(true);
	}
	
	public void HideSkipBtn()
	{
		_goSkipBtn.SetActive(false);
	}
	
	/// <summary>
	/// Disables the pause button.
	/// </summary>
	public void DisablePauseBtn()
	{
		_screenManager.DisableInput();
		_goPauseBtn.SetActive(false);
	}
	
	/// <summary>
	/// Enables the pause button.
	/// </summary>
	public void EnablePauseBtn()
	{
		_screenManager.EnableInput();
		_goPauseBtn.SetActive(true);
	}
	
	/// <summary>
	/// Disables the arrow.
	/// </summary>
	public void DisableArrow()
	{
	}
	/// <summary>
	/// Enables the arrow.
	/// </summary>
	public void EnableArrow()
	{
	}
	/// <summary>
	/// Plays the bonus time animation.
	/// </summary>
	public void BonusTimeAnimation()
	{
		_goDeltaTimeIncrement.SetActive(true);
		// Scale, fade and move start together. When the move finishes it calls StopTimeAnimation,
		// which grants the bonus.
		Animations.Scale(_goDeltaTimeIncrement, new Vector3(0.5f,0.5f,0.5f), new Vector3(0.2f,0.2f,0.2f), 0.5f, 0.1f,_EaseType.linear, 0,false,false,null);
		Animations.Fade(_goDeltaTimeIncrement, 1.0f,0.2f,0.5f,0.1f,_EaseType.linear,0,false,false,null);
		Animations.Move(_goDeltaTimeIncrement, new Vector3(0.5f,0.5f,4.0f), new Vector3(_goTimer.transform.position.x,
		_goTimer.transform.position.y-0.05f,10.0f), 0.5f, 0.1f,_EaseType.linear,0,false,false,StopTimeAnimation);

		
	}
	/// <summary>
	/// Stops the time animation.
	/// </summary>
	private void StopTimeAnimation(object fun)
	{
		// The 5-second bonus is added only when the marker reaches the timer. The marker then goes
		// back to its start point and hides, ready for the next bonus.
		UpdateTimer(5);	
		_goDeltaTimeIncrement.transform.position = new Vector3(0.5f,0.5f,4.0f);
		_goDeltaTimeIncrement.SetActive(false);
	}
	
	/// <summary>
	/// Sets the wind velocity.
	/// </summary>
	/// <param name="vel">Vel.</param>
	public void SetWindVelocity(float vel)
	{
		// A negative angle is wrapped into 0 to 360 before the range checks.
		// Values between 0 and 10 point left; 350 up to 360 point right, and the shown value is
		// 360 minus vel, e.g. 355 shows 5.0.
		if(vel < 0 )
	    {
			vel = (360 + vel);

		}
		float velocity = vel;
		// After wrapping, -5 becomes 355 and takes the right-arrow branch below, showing "5.0".
		// Values from 10 up to 350 match no arrow branch, so the arrow stays as it was and the raw
		// value is shown, for example "180.0".
		if(velocity > 0 && velocity < 10)
		{
			_goWindDirection.SetActive(true);
		    _goWindVelocity.SetActive(true);
			_goWindDirection.GetComponent<GUITexture>().texture = _tLeftArrow;
			_goWindVelocity.GetComponent<GUIText>().anchor = TextAnchor.MiddleLeft;
			_goWindVelocity.GetComponent<GUIText>().alignment = TextAlignment.Left;
		}
		if(velocity >=350 && velocity < 360)
		{
		     velocity = 360 -vel;
			_goWindDirection.SetActive(true);
		    _goWindVelocity.SetActive(true);
			_goWindDirection.GetComponent<GUITexture>().texture = _tRightArrow;
			_goWindVelocity.GetComponent<GUIText>().anchor = TextAnchor.MiddleRight;
			_goWindVelocity.GetComponent<GUIText>().alignment = TextAlignment.Right;
		}
		else if(velocity ==0 ) 
		{
			// Exactly 0 clears the arrow texture and shows "0.0".
			_goWindDirection.GetComponent<GUITexture>().texture =null;
		}
		_goWindVelocity.GetComponent<GUIText>().text = velocity.ToString("0.0");
	}

	/// <summary>
	/// Places the top row items for the ads status.
	/// </summary>
	public void SettingsOnAdsRemove()
    {
	   
		// An ads status of 0 on a bantam build moves the top row down to about y = 0.83; otherwise
		// the row sits near y = 0.94.
		if(DataHandler.GetGameMode() == "ExtraLife")
		{
			if(DataHandler.GetAdsDisplayStatus() == 0 && ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_PUBLISH.bantam)
			{
				SetItemPositionOnAdsStatus(_goNoOfRounds,new Vector3(0.5f,0.83f,1.0f));
				SetItemPositionOnAdsStatus(_goCurrentScore,new Vector3(0.115f,0.81f,2.0f));
				SetItemPositionOnAdsStatus(_goBestScore,new Vector3(0.89f,0.81f,2.0f));
				if(_goBestScoreTimeBar != null)
				{
					SetItemPositionOnAdsStatus(_goBestScoreTimeBar,new Vector3(0.5f,0.83f,1.0f));
				}
			}
			else
			{
                SetItemPositionOnAdsStatus(_goNoOfRounds, new Vector3(0.5f, 0.94f, 1.0f));
                SetItemPositionOnAdsStatus(_goCurrentScore, new Vector3(0.115f, 0.92f, 2.0f));
                SetItemPositionOnAdsStatus(_goBestScore, new Vector3(0.89f, 0.92f, 2.0f));
                if (_goBestScoreTimeBar != null)
                {
                    SetItemPositionOnAdsStatus(_goBestScoreTimeBar, new Vector3(0.5f, 0.945f, 1.0f));
                }
	    	}

		}
		else if(DataHandler.GetGameMode() == "TimeTrials")
		{
			if(DataHandler.GetAdsDisplayStatus() == 0 && ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_PUBLISH.bantam)
			{
				SetItemPositionOnAdsStatus(_goNoOfRounds, new Vector3(0.1f, 0.83f, 1.0f));
				SetItemPositionOnAdsStatus(_goBestScore,new Vector3(0.85f, 0.81f, 2.0f));
				SetItemPositionOnAdsStatus(_goTimer,new Vector3(0.5f, 0.83f, 1.0f));
				if(_goBestScoreTimeBar != null)
				{
					SetItemPositionOnAdsStatus(_goBestScoreTimeBar,new Vector3(0.5f,0.83f,1.0f));
				}
			}
            else
            {
                 SetItemPositionOnAdsStatus(_goNoOfRounds,new Vector3(0.1f, 0.94f, 1.0f));
                 SetItemPositionOnAdsStatus(_goBestScore,new Vector3(0.85f, 0.92f, 2.0f));
                 SetItemPositionOnAdsStatus(_goTimer,new Vector3(0.5f, 0.945f, 1.0f));
                 if(_goBestScoreTimeBar != null)
                 {
                     SetItemPositionOnAdsStatus(_goBestScoreTimeBar,new Vector3(0.5f,0.945f, 1.0f));
                 }
            }
		}
			else
		{
			// HoleInOne and any other mode use the same positions as ExtraLife.
			if(DataHandler.GetAdsDisplayStatus() == 0 && ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_PUBLISH.bantam)
			{
				SetItemPositionOnAdsStatus(_goNoOfRounds,new Vector3(0.5f,0.83f,1.0f));
				SetItemPositionOnAdsStatus(_goCurrentScore,new Vector3(0.115f,0.81f,2.0f));
				SetItemPositionOnAdsStatus(_goBestScore,new Vector3(0.89f,0.81f,2.0f));
				if(_goBestScoreTimeBar != null)
				{
					SetItemPositionOnAdsStatus(_goBestScoreTimeBar,new Vector3(0.5f,0.83f,1.0f));
				}
			}
            else
            {
                 SetItemPositionOnAdsStatus(_goNoOfRounds,new Vector3(0.5f, 0.94f, 1.0f));
                 SetItemPositionOnAdsStatus(_goCurrentScore,new Vector3(0.115f, 0.92f, 2.0f));
                 SetItemPositionOnAdsStatus(_goBestScore,new Vector3(0.89f, 0.92f, 2.0f));
                 if(_goBestScoreTimeBar != null)
                 {
                     SetItemPositionOnAdsStatus(_goBestScoreTimeBar,new Vector3(0.5f,0.945f, 1.0f));
                 }
            } 
		}
	}

	
	/// <summary>
	/// Sets the item position on ads status.
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="pos">Position.</param>
	private void SetItemPositionOnAdsStatus( GameObject obj , Vector3 pos)
	{
		// Nothing moves unless _goBestScoreTimeBar exists. The entry and exit animation end points
		// are updated too, so the animations finish at the new place; obj must carry both
		// animation components.
		if(_goBestScoreTimeBar != null)
		{
			obj.transform.position = pos;
			obj.GetComponent<MenuItemEntryAnim>()._EndPos = pos;
			obj.GetComponent<MenuItemExitAnim>()._EndPos = pos;
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		AnimationCompleted =true;
		// The wind is shown only after the entry animation, and only when a CreateObstacle
		// instance exists.
		if(CreateObstacle._createObstacle != null)
		{
			SetWindVelocity(CreateObstacle._createObstacle.getWindVelocity());
		}

		
	}
	
	private void AnimateArrow(GameObject obj)
	{
		// Loops between the current scale and that scale plus 0.02 in x and 0.005 in y, with z
		// doubled.
		Animations.Scale(obj, obj.transform.localScale, obj.transform.localScale + new Vector3(0.02f,0.005f,obj.transform.localScale.z), 1.5f, 0.1f,_EaseType.linear,-1,true,false,null);
		
	}

    /// <summary>
    /// Opens the pause popup whatever the cash-play mode or the manager state; otherwise it follows
    /// the same steps as the pause button.
    /// </summary>
    public override void OnBackButton()
    {
        Debug.Log("back button pause");
        mgoPopUpManager = Instantiate(_goPopUpManager) as GameObject;

        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUpMspo");
        }
        else
        {
            mgoPopUpManager.GetComponent<ScreenManager>().LoadScreen("PausePopUp");
        }
        if (DataHandler.GetGameMode() == "TimeTrials")
        {
            PauseTimer();
        }
        if (BallMovement._ballMovement != null)
        {
            BallMovement._ballMovement.OnGamePause();
        } 
    }
}
