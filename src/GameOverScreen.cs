/*
 * Runs the game-over screen: it fills in the results for the active mode, reports the score
 * outward, requests ads and handles the Restart, Home and CashPlay presses. Awake asks for a
 * full-screen ad. Start sets up the GUI manager, hides the record stamps, writes the score texts
 * and passes the buttons to CashPlayModeHandler. In the sports mode it also hides the play button
 * and posts the final score after a short delay. A static counter persists across screens during a
 * run and triggers a rating request every fifth counted game.
 */
using UnityEngine;

public class GameOverScreen : GUIItemsManager {
	public GameObject _goCurrentScore;
	public GameObject _goBestScore;
	public GameObject _goNoOfRounds;
	public GameObject _goBG;
	public GameObject _goBestScoreStamp;
	public GameObject _goBestTimeStamp;
	public GameObject _goRestartBtn;
	public GameObject _goHomeBtn;
	public GUIItemButton _btnRestart;
	public GUIItemButton _btnHome;
	public GUIItemButton _btnCashPlay;
	/// <summary>
	/// Static, so the count survives from one game-over screen to the next in a run, but it is not
	/// saved and starts at 0 after the app restarts.
	/// </summary>
	private static int miNoOfTimesPlayed = 0;
	
	private ScoreUpdates csScoreUpdates;
	private bool mbCrossPromotion = false;
	
	public float _GameOverTime;
	public GameObject _PlayButton;
	// Use this for initialization
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
	}
	void Start () {
		Init ();
		// The score reference is taken after Init and before SubmitScore, which reads it.
		csScoreUpdates = ScoreUpdates._scoreUpdates;
		
		InitialSettings ();
		SubmitScore();

		CashPlayModeHandler.Instance.SetReferenceOfGameOverBtn(_btnRestart,_btnHome,_btnCashPlay,_screenManager);

		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty);
		// Games in the FentanorPage scene never count toward the rating prompt.
		if(Application.loadedLevelName!="FentanorPage")
		{
			UpdateNoOfTimesPlayed ();
		}

		// realtimeSinceStartup keeps running while Time.timeScale is 0, so this timestamp is
		// unaffected by pausing.
		_GameOverTime = Time.realtimeSinceStartup;

		if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode) {
			// Both calls go through Invoke by method name, so renaming DisableButton or
			// PostScoreCalled stops them without a compile error. The 0.001 s delay puts the hide
			// on a later frame.
			Invoke("DisableButton", 0.001f);
			Debug.Log ("...........1...................");
			Invoke ("PostScoreCalled", 0.1f); 
		}
	}



	private void PostScoreCalled()
	{
		Debug.Log ("Rowan Post Score Called");
		FentaNorHandler.Instance.fentaNorPostScore (csScoreUpdates.GetFinalScore());
	}

	public  void PlayButtonEnable(){
		// The button only returns once the handler reports that a replay is available;
		// EnableButton waits 2 seconds before checking.
		if (FentaNorHandler.Instance._PlayAgainLoad) {
			_PlayButton.SetActive (true);
			_PlayButton.GetComponent<GUITexture> ().enabled = true;
			_PlayButton.GetComponent<GUIItemButton> ().enabled = true;
		}
	}
	
	public void EnableButton(){
		Invoke ("PlayButtonEnable", 2.0f);
	}
	
	public void DisableButton(){
		// The null check lets this run in scenes where no play button is assigned.
		if (_PlayButton != null) {
						_PlayButton.SetActive (false);
				}
	}
	
	void UpdateNoOfTimesPlayed()
	{
		// Example: the fifth counted game raises the count to 5, sends the rating request and
		// resets it to 0, so the next request needs five more games.
		miNoOfTimesPlayed++;
		if(miNoOfTimesPlayed >=5 )
		{
			miNoOfTimesPlayed = 0;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,string.Empty);
		}
		
	}
	
	override public void OnSelectedEvent(GUIItem item)
	{
		// Presses that arrive before the GUI manager reaches Settled, such as during the entry
		// animation, are dropped.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled )
		{
			if(mbCrossPromotion)
				return;
			if(item.name == "Restart")
			{
				Debug.Log("Restart Button Is Working");
				if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode) {
					Debug.Log ("Fentanor restart");
					FentaNorHandler.Instance.fentaNorGameStarted();
				}
				else{
					Debug.Log ("Normal restart");
				}
				// Restarts the level and closes this screen, then switches to top banners and
				// turns the background full-screen ads off, which undoes what Start set.
				CrossPromotionRestart();
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
				ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
			}
			else if(item.name == "Home")
			{	
				CrossPromotionMenu ();
			}
			else if(item.name == "CashPlay")
			{
				_screenManager.closeScreenManager ();
	
				
			}
			}
	}
	
	void CrossPromotionRestart()
	{

			LevelManager._CS_levelManager.OnRestartLevel();
			_screenManager.closeScreenManager();
	
	}
	
	void CrossPromotionMenu()
	{
		// Presses are ignored until the promotion, or at once the handler, hands back to the menu.
		mbCrossPromotion = true;
		CrossPromotionAppsHandler.Instance.GetPromotedApp(true, () => Application.LoadLevel("StartPage"));
	}
	
	void SubmitScore()
	{
		// All three modes use the same text layout and differ in the prefix sent with the score
		// (3_, 1_ or 2_) and in what is shown. An unrecognised mode shows no scores but still
		// fills in the round count.
		if(DataHandler.GetGameMode() == "HoleInOne")
		{	
			SetTextPosition(new Vector3(0.30f,0.62f,4f),
			                new Vector3(0.7f,0.62f,4f),
			                new Vector3(0.5f,0.38f,4f));
			// A final score of 120 is sent as "3_120".
			int tempTotalScore = csScoreUpdates.GetFinalScore();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"3_"+tempTotalScore);
			_goCurrentScore.GetComponent<GUIText>().text = tempTotalScore.ToString();
			_goBestScore.GetComponent<GUIText>().text = DataHandler.GetBestScore().ToString();
			if(csScoreUpdates.GetNewBestScore())
			{
				_goBestScoreStamp.SetActive(true);
				csScoreUpdates.SetNewBestScore(false);
				AnimateHighScoreStamp(_goBestScoreStamp);
			}
			
		}
		else if (DataHandler.GetGameMode() == "ExtraLife") 
		{
			SetTextPosition(new Vector3(0.30f,0.62f,4f),
			                new Vector3(0.7f,0.62f,4f),
			                new Vector3(0.5f,0.38f,4f));
			int tempTotalScore = csScoreUpdates.GetFinalScore();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"1_"+tempTotalScore);
			
			_goCurrentScore.GetComponent<GUIText>().text = tempTotalScore.ToString();
			_goBestScore.GetComponent<GUIText>().text = DataHandler.GetBestScore().ToString();
			if(csScoreUpdates.GetNewBestScore())
			{
				_goBestScoreStamp.SetActive(true);
				csScoreUpdates.SetNewBestScore(false);
				AnimateHighScoreStamp(_goBestScoreStamp);
			}
		} 
		else if (DataHandler.GetGameMode() == "TimeTrials") 
		{
			
			SetTextPosition(new Vector3(0.30f,0.62f,4f),
			                new Vector3(0.7f,0.62f,4f),
			                new Vector3(0.5f,0.38f,4f));
			
			// Time trials show a time instead of points. The payload carries the raw time value,
			// not the formatted text.
			int temptime = csScoreUpdates.GetTimeTakenToComplete();
			int bestTime = DataHandler.GetBestTimePlayedRecord();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,"2_"+temptime);
			// A leading zero is added to the seconds only when they are below ten, while the
			// minutes always get one. So if the helpers return 2 minutes and 5 seconds, the text
			// reads "02 : 05".
			if(ScoreUpdates._scoreUpdates.GetTimePlayedinSec(temptime) < 10)
			{
				_goCurrentScore.GetComponent<GUIText>().text = "0"+
					ScoreUpdates._scoreUpdates.GetTimePlayedinMins(temptime) +" : "+
						"0"+ScoreUpdates._scoreUpdates.GetTimePlayedinSec(temptime);
			}
			else
			{
				_goCurrentScore.GetComponent<GUIText>().text = "0"+
					ScoreUpdates._scoreUpdates.GetTimePlayedinMins(temptime) +" : "+
						ScoreUpdates._scoreUpdates.GetTimePlayedinSec(temptime);
			}
			if(ScoreUpdates._scoreUpdates.GetTimePlayedinSec(bestTime) < 10)
			{	
				_goBestScore.GetComponent<GUIText>().text = "0"+
					ScoreUpdates._scoreUpdates.GetTimePlayedinMins(bestTime) +" : "+"0"+
						ScoreUpdates._scoreUpdates.GetTimePlayedinSec(bestTime);
			}
			else
			{
				_goBestScore.GetComponent<GUIText>().text = "0"+
					ScoreUpdates._scoreUpdates.GetTimePlayedinMins(bestTime) +" : "+
						ScoreUpdates._scoreUpdates.GetTimePlayedinSec(bestTime);
			}
			// Time trials use their own best-time stamp. Clearing the new-best flag keeps the
			// stamp from showing again for the same result.
			if(csScoreUpdates.GetNewBestScore())
			{
				_goBestTimeStamp.SetActive(true);
				csScoreUpdates.SetNewBestScore(false);
				AnimateHighScoreStamp(_goBestTimeStamp);
			}
			
		}
		
		
		// Runs for every mode, including an unrecognised one.
		int tempTotalRounds = csScoreUpdates.GetTotalRoundsCompleted();
		_goNoOfRounds.GetComponent<GUIText>().text = tempTotalRounds.ToString();
		
	}
	

	
	/// <summary>
	/// Each text's entry and exit animations get the same end point as its placement, so both
	/// animations finish exactly where the text was put.
	/// </summary>
	void SetTextPosition(Vector3 currentScoreTextPos,Vector3 bestScoreTextPos,Vector3 roundsTextPos)
	{
		_goCurrentScore.transform.position = currentScoreTextPos;
		_goCurrentScore.GetComponent<MenuItemEntryAnim>()._EndPos = currentScoreTextPos;
		_goCurrentScore.GetComponent<MenuItemExitAnim>()._EndPos = currentScoreTextPos;
		
		_goBestScore.transform.position = bestScoreTextPos;
		_goBestScore.GetComponent<MenuItemEntryAnim>()._EndPos = bestScoreTextPos;
		_goBestScore.GetComponent<MenuItemExitAnim>()._EndPos = bestScoreTextPos;
		
		_goNoOfRounds.transform.position = roundsTextPos;
		_goNoOfRounds.GetComponent<MenuItemEntryAnim>()._EndPos = roundsTextPos;
		_goNoOfRounds.GetComponent<MenuItemExitAnim>()._EndPos = roundsTextPos;
		
	}
	
	void InitialSettings()
	{
		_goBestTimeStamp.SetActive(false);
		_goBestScoreStamp.SetActive(false);
		
		GameManager._gameManager.SetSizeAccordingToScreen(_goHomeBtn);
		GameManager._gameManager.SetSizeAccordingToScreen(_goRestartBtn);
		
	}
	
	void AnimateHighScoreStamp(GameObject obj)
	{	
		// A stamp without a texture gets no fade or move.
		if(obj.GetComponent<GUITexture>().texture!=null)
		{
			Animations.Fade(obj,0.0f,1.0f,0.5f,0.2f,_EaseType.linear);
			// Keeps x and y and moves only z to 5, with an elastic ease.
			Animations.Move(obj,obj.transform.position,new Vector3(obj.transform.position.x,
			                                                       obj.transform.position.y,
			                                                       5f),
			                0.5f,0.2f,_EaseType.easeOutElastic);
		}

	}
	
	override public void OnEntryAnimationCompleted()
	{
		// The finished game is reported to CashPlayModeHandler only after the entry animation
		// completes.
		CashPlayModeHandler.Instance.GameOverCountInNormalMode();
		
	}
	override public void OnExitAnimationCompleted()
	{
		
	}
	
	override public void OnBackButton()
	{
		
		
		back ();
		
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty);
		Debug.Log ("BackButton GameOver");
	}

	void back()
	{
		// Normal mode reloads the current scene and the sports mode returns to StartPage. Any
		// other state changes nothing here, and the caller only switches the banner.
		if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.NormalMode) {
				Application.LoadLevel (Application.loadedLevel);
		}

		if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode) {
			Application.LoadLevel ("StartPage");
		}
	}
}
