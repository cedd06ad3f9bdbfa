/*
 * Runs a drag-to-shoot putt: pressing records a ground point, dragging aims an arrow opposite the
 * drag and stretches it with the drag length, and releasing launches the rigidbody with a clamped
 * speed. Hitting the hole or the border, or entering a trigger tagged hitmissed, leads into
 * mode-specific handlers that update rounds, lives, time and putt-streak achievements through the
 * score and menu singletons. The flags mbrun, mbstop and _bstopPlay gate input, so a shot can
 * start only when none is in flight and play is neither paused nor over. OnStart must run before
 * each level to clear those flags and place the ball; 1.5 seconds after each launch the skip
 * button is shown.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;
public class BallMovement : MonoBehaviour 
{
	/// <summary>
	/// Scale factors from a 768 by 1024 reference layout, recomputed in Start and used for the
	/// skip-button hit area and the font size.
	/// </summary>
	public float mfscreenHeight=1;
	public float mfscreenWidth=1;

	public GameObject _arrow;
    public GameObject _goScreenTouch;
    private GameObject mgoArrow;
    private GameObject mgoScreenTouch;
	/// <summary>
	/// Set in Awake to the latest instance so other scripts, such as Timer, can pause the ball.
	/// </summary>
	public static BallMovement _ballMovement=null;
	public GUIStyle info;
	
	private Vector3 mMouseInitialPos;
	private Vector3 mMouseFinalPos;
	private Vector3 mdir;
	private Vector3 mballInitialPos;
	/// <summary>
	/// Velocity captured by OnGamePause and handed back by OnGameResume.
	/// </summary>
	private Vector3 mv3BallVelocity;
	
	private float mspeed;
	/// <summary>
	/// Seconds since the last launch, counted only while mbPauseTimer is false; once past 1.5 the
	/// skip button is shown and the count restarts at 0.
	/// </summary>
	public float mfTimeDelay=0.0f;
	
	private Ray mray;
	private RaycastHit mhit;
	
	/// <summary>
	/// True from mouse-down until release while the player is dragging to aim.
	/// </summary>
	private bool mbrun=false;
	/// <summary>
	/// Set when a shot is launched and cleared only by OnStart, so a second shot cannot start while
	/// the ball is still moving.
	/// </summary>
	private bool mbstop=false;
	/// <summary>
	/// True while the arrow's heading lies in the allowed forward arc; a release only launches the
	/// ball when it is set.
	/// </summary>
	private bool mbrelease=false;
	/// <summary>
	/// Blocks new shots while the game is paused or over.
	/// </summary>
	public bool _bstopPlay;
	private bool mbPauseTimer = true;
	private LevelManager _CS_levelManager;
	private GameManager _CS_gameManager;
	
	/// <summary>
	/// Multiplier applied to the clamped drag speed (2 to 10) to give the launch velocity.
	/// </summary>
	public float _fSpeedFactor;
	private int mNoOfRounds;
	/// <summary>
	/// Start and RestartSettings overwrite this with 9 in sports mode and 3 otherwise.
	/// </summary>
	private int mNoOfLives = 3;

	//No of Putt in a row
	private int miPuttInRow = 0;

	private SoundHandler _cs_soundHandler=null;
	[HideInInspector]
	public bool IsGameOverHappened = false;

	void Awake()
	{
		_ballMovement = this;
	}

	void Start () 
	{
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		{
			// Sports mode gives 9 lives; every other state gives 3.
			mNoOfLives = 9;
		}
		else
		{
			mNoOfLives = 3;
		}
        mfscreenWidth = Screen.width / 768f;
        mfscreenHeight = Screen.height / 1024f;
        info = new GUIStyle();
		// The font scales with screen height, e.g. 40 at a height of 1024 and 80 at 2048.
		info.fontSize =(int) (40 * mfscreenHeight);
		info.normal.textColor = Color.red;
		_CS_gameManager = GameManager._gameManager;
		// The level manager is taken only if its clone exists in the scene; otherwise it stays
		// null and every LoadNextLevel or ReloadLevel call below is skipped.
		if (GameObject.Find("LevelManagernew(Clone)") != null && LevelManager._CS_levelManager !=null)
		{
			_CS_levelManager = LevelManager._CS_levelManager;
		}

		mballInitialPos	= transform.position;
		mgoScreenTouch = Instantiate(_goScreenTouch) as GameObject;
		mgoScreenTouch.transform.position = new Vector3(-3.8f, 23.8f, 10f);
		mgoScreenTouch.transform.eulerAngles = new Vector3(61.2f, 0, 0);
		mgoScreenTouch.transform.localScale = new Vector3(120, 200, 1);
		
        _cs_soundHandler=SoundHandler._cs_soundHandler;
	}

	/// <summary>
	/// Prepares the ball for a level: it freezes physics, clears all shot flags, removes any
	/// leftover arrow and moves the ball to that level's stored start position.
	/// </summary>
	public void OnStart(int levelNo)
	{
		IsGameOverHappened = false;
		
		GetComponent<Rigidbody>().isKinematic=true;
		mbrun=false;
		mbstop=false;
		mbrelease=false;
		_bstopPlay=false;
		if(mgoArrow)
		{
			Destroy(mgoArrow);
		}
        transform.position =_CS_gameManager._levelManager.GetComponent<LevelManager>()._lvlNo[levelNo]._posOfBall;
	}
	
	void Update () 
	{
		// Skip-button countdown, running only between a launch and the next reset or pause.
		if(!mbPauseTimer)
		{
			mfTimeDelay +=Time.deltaTime;
			if(mfTimeDelay>1.5f)
			{
				mfTimeDelay = 0;
				
				mbPauseTimer = true;
				ShowSkipButton();
			}
		}

		if(Input.GetMouseButtonDown(0) && !mbrun && !mbstop &&!_bstopPlay)
		{
			// GUI rectangles measure y from the top, so the mouse y is flipped before the test;
			// touches on the skip button never start a shot.
			Rect SkipBtnRect= new Rect(15*mfscreenWidth,905*mfscreenHeight,105*mfscreenWidth,105*mfscreenHeight);

			if(SkipBtnRect.Contains (new Vector3(Input.mousePosition.x,Screen.height-Input.mousePosition.y ,0.0f)))
			{
				return;
			}
            // The ball's collider is turned off and the touch surface's turned on so the raycasts
            // below land on the touch surface rather than on the ball.
            transform.GetComponent<Collider>().enabled=false;
            if(mgoScreenTouch)
            mgoScreenTouch.GetComponent<Collider>().enabled=true;
            // Falls back to raw screen coordinates if the ray hits nothing; on a hit, the point is
            // projected onto the ground plane by zeroing y.
            mMouseInitialPos = new Vector3(Input.mousePosition.x,0,Input.mousePosition.y);
            mray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(mray,out mhit))
            {
                mMouseInitialPos=mhit.point;
                mMouseInitialPos=new Vector3(mMouseInitialPos.x,0f,mMouseInitialPos.z);
			}
			if(mgoArrow==null)
			{
                mgoArrow=Instantiate(_arrow,new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),Quaternion.identity)as GameObject;
			}
            
			mbrun=true;
		}
		
		if(mbrun)
		{
            mray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(mray,out mhit))
			{
                mMouseFinalPos=mhit.point;
                mMouseFinalPos=new Vector3(mMouseFinalPos.x,0f,mMouseFinalPos.z);
			}
			
			// Speed is the ground distance dragged, clamped to 2..10, e.g. 6 stays 6, 12 becomes
			// 10 and 1 becomes 2.
			mspeed = Vector3.Distance(mMouseInitialPos, mMouseFinalPos);
            // The direction runs from the current point back to the press point, so the shot goes
            // opposite to the drag.
            mdir = (mMouseInitialPos - mMouseFinalPos).normalized;
			float DistSpeed=mspeed;
			if(mspeed>=10)
			{
				mspeed=10;
			}
			else if(mspeed<=2)
			{
				mspeed=2;
			}
			// The unclamped distance sets the arrow's three parts; for a drag of 6 they sit at 9,
			// 6 and 3 along the arrow, and beyond 14 they stop moving.
			if(DistSpeed<14)
			{
                if(mgoArrow)
                {
                    mgoArrow.transform.GetChild(0).transform.localPosition=new Vector3(0,0,DistSpeed+3);
                    mgoArrow.transform.GetChild(1).transform.localPosition=new Vector3(0,0,(DistSpeed+3)/1.5f);
                    mgoArrow.transform.GetChild(2).transform.localPosition=new Vector3(0,0,(DistSpeed+3)/3);

                }				   	
			}
            if(mgoArrow)
            {
                // The angles are read before forward is reassigned, so the arc test uses the
                // heading from the previous frame.
                Vector3 v3=mgoArrow.transform.eulerAngles;
                if (mdir != Vector3.zero)
                {
                    mgoArrow.transform.forward = mdir;
                }
				// Aiming is allowed for a yaw below 80 or above 300 degrees, a band of about 60
				// degrees to one side of +z and 80 to the other; outside it the arrow is hidden
				// and release is blocked.
				if(((v3.y>=0.0f && v3.y<80.0f)||((v3.y>300&& v3.y<=360.0f))))
                {
                    mbrelease=true;
                    for(int i=0;i<3;i++)
                    {
                        mgoArrow.transform.GetChild(i).transform.GetComponent<Renderer>().enabled=true;
                    }
                }
                else
                {
                    mbrelease=false;
                    for(int i=0;i<3;i++)
                    {
                        mgoArrow.transform.GetChild(i).transform.GetComponent<Renderer>().enabled=false;
                    }
                }
            }
		}
		if(Input.GetMouseButtonUp(0)  && !mbstop && mbrun && !_bstopPlay)
		{
			// A direction whose z part is below 0.5 cancels the shot without launching, e.g. a
			// sideways or backward aim.
			if(mdir.z<0.5f)
			{
                if(mgoArrow)
				Destroy(mgoArrow);
				mbrun= false;
				return;
			}
			ActivateTrailOnBall();
            if(mbrelease)
            {
                transform.GetComponent<Rigidbody>().isKinematic=false;
                transform.GetComponent<Collider>().enabled=true;
                mgoScreenTouch.transform.GetComponent<Collider>().enabled=false;
                // Launch velocity is direction times clamped speed times factor, e.g. with a
                // factor of 2 and a speed of 6 the magnitude is 12.
                transform.GetComponent<Rigidbody>().velocity= mdir*mspeed *_fSpeedFactor;
				mbstop=true;
				// Starts the skip-button countdown for this shot.
				mbPauseTimer = false;

				_cs_soundHandler.PlaySound("hit");
            }
            mbrun= false;
            if(mgoArrow)
            Destroy(mgoArrow);
            
		}
	}
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.CompareTag("hole"))
		{
            Debug.Log("OnCollisionEnter : "+other.gameObject);
			OnBallInTheHole();

			_cs_soundHandler.PlaySound("goodshot");
		}
		else if(other.collider.tag=="border")
		{
			OnBallHittingTheFence();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Collider>().tag == "hitmissed")
		{
			playAreaMenuItem._playAreaMenuItem.DisplayPopUp("Missed");
			_cs_soundHandler.PlaySound("missed");
		}
	}
	
	/// <summary>
	/// Handles a hole: in cash-play time trials it first updates time, then shows the goal popup,
	/// advances the level, counts the round and streak, and freezes the ball through OnGamePause.
	/// </summary>
	void OnBallInTheHole()
	{
        if (DataHandler.GetGameMode() == "TimeTrials")
		{
			if(CashPlayModeHandler.Instance._emGamePlayMode==CashPlayModeHandler.GamePlayMode.CashPlayMode)
			{
				UpdateTimeCount();
			}
		}

		playAreaMenuItem._playAreaMenuItem.DisplayPopUp ("Goal");
        
        if(_CS_levelManager!=null)
        _CS_levelManager.LoadNextLevel(this);
        UpdateRoundCount();

		UpdatePuttCount();

		OnGamePause();
	}
	
	/// <summary>
	/// Each mode reacts differently to a fence hit, but the sound and the streak counter update in
	/// every mode.
	/// </summary>
	void OnBallHittingTheFence()
	{
		if (DataHandler.GetGameMode () == "HoleInOne") 
		{
			OnGameOver();
		}
		else if (DataHandler.GetGameMode () == "ExtraLife")
		{
			UpdateLifeCount();
		}
		else if (DataHandler.GetGameMode () == "TimeTrials")
		{
			HideSkipButton();
			if(_CS_levelManager!=null)
			_CS_levelManager.ReloadLevel();
		}
		_cs_soundHandler.PlaySound("hittingFence");

		UpdatePuttCount();
	}
	
	/// <summary>
	/// Resets the on-screen timer to the purchased time trial seconds, credits them to the score,
	/// then resumes play.
	/// </summary>
	public void IncreasetimeCount()
	{
		playAreaMenuItem._playAreaMenuItem.SetTimer(0,ScoreUpdates.TIME_TRIALS_SECONDS);
		ScoreUpdates._scoreUpdates.UpdateTimeOnPurchase (ScoreUpdates.TIME_TRIALS_SECONDS);
		
		OnGameResume();
	}

	public void IncreaseLifeCount()
	{
		// Sets the life count to 2 rather than adding to it.
		mNoOfLives = 2;
        if(_CS_levelManager!=null)
		_CS_levelManager.ReloadLevel();
		ScoreUpdates._scoreUpdates.UpdateLifeCount (mNoOfLives);
	}

	public void UpdateLifeCount()
	{
		if(DataHandler.GetGameMode()== "ExtraLife")
		{
			// Example outside that scene: 1 life becomes 0 and opens the shop; a later miss takes
			// it to -1 and ends the game.
			mNoOfLives--;
            // On the FentanorPage scene, running out of lives ends the game straight away.
            // Elsewhere, reaching exactly 0 lives opens the shop, and only a count below 0 ends
            // the game.
            if (Application.loadedLevelName == "FentanorPage")
            {
                if (mNoOfLives > 0)
                {
                    if (_CS_levelManager != null)
                        _CS_levelManager.ReloadLevel();
                }
                else
                {
                    OnGameOver();
                }
            }
            else
            {
                if (mNoOfLives > 0)
				{
					if(_CS_levelManager!=null)
						_CS_levelManager.ReloadLevel();
				}
				else if(mNoOfLives ==0)
				{
					OnGamePause();
					ScoreUpdates._scoreUpdates.ShowShopInfo();
				}
				else
				{
					
					OnGameOver();
				}
			}
			// The score display gets the new count whichever branch ran.
			ScoreUpdates._scoreUpdates.UpdateLifeCount (mNoOfLives);
		}
		else if(DataHandler.GetGameMode() == "HoleInOne")
		{
            OnGameOver();
		}
		// Runs in every mode, which also resets the skip countdown.
		HideSkipButton();
	}	
	void UpdateRoundCount()
	{
		mNoOfRounds++;
		ScoreUpdates._scoreUpdates.UpdateRoundCount (mNoOfRounds);
		// Each completed round also submits the star count.
		ScoreUpdates._scoreUpdates.SubmitStarCount();
		HideSkipButton();
	}
	
	void UpdateTimeCount()
	{
		ScoreUpdates._scoreUpdates.UpdateTimeCount ();
	}
	
	public void RestartSettings()
	{
		// Any game state other than these two starts with 3 lives, as Start gives.
		mNoOfLives = 3;
		mNoOfRounds = 0;

        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		{
			mNoOfLives = 9;
			Debug.Log("Fentanor : ");
		}
		else if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.NormalMode)
		{
			mNoOfLives = 3;
			Debug.Log("NormalMode : ");
		}

		CreateObstacle._createObstacle.ActiveToken();
		ScoreUpdates._scoreUpdates.OnStart();
		playAreaMenuItem._playAreaMenuItem.EnablePauseBtn ();
		HideSkipButton();
	}
	
	/// <summary>
	/// Freezes the ball and blocks input for good until OnStart; IsGameOverHappened lets other
	/// scripts tell this apart from a pause.
	/// </summary>
	public void OnGameOver()
	{
		_bstopPlay=true;
        transform.GetComponent<Rigidbody>().isKinematic=true;
		ScoreUpdates._scoreUpdates.OnGameOver();
		playAreaMenuItem._playAreaMenuItem.HideSkipBtn ();
		playAreaMenuItem._playAreaMenuItem.DisablePauseBtn ();
		IsGameOverHappened = true;
	}

	public void OnGamePause()
	{
		playAreaMenuItem._playAreaMenuItem.DisablePauseBtn ();
		// The velocity must be captured before isKinematic is set, so OnGameResume can restore the
		// ball's motion.
		mv3BallVelocity = transform.GetComponent<Rigidbody>().velocity;
		transform.GetComponent<Rigidbody> ().isKinematic = true;
		mbPauseTimer = true;
		_bstopPlay = true;
	}

	public void OnGameResume()
	{
		Debug.Log (" Resume : "+ mv3BallVelocity + "" + transform.position.y);
		playAreaMenuItem._playAreaMenuItem.EnablePauseBtn ();
		_bstopPlay = false;
		// A ball that was at rest stays kinematic; the skip countdown restarts only if a shot had
		// been launched.
		if (mv3BallVelocity != Vector3.zero)
		{
			transform.GetComponent<Rigidbody> ().isKinematic = false;
		}
		transform.GetComponent<Rigidbody>().velocity = mv3BallVelocity;
		if(mbstop)
		{
			mbPauseTimer = false;
		}
	}

	public int GetLifeCount()
	{
		return mNoOfLives;
	}
	
	/// <summary>
	/// Returns _bstopPlay, which is true during a pause as well as after game over.
	/// </summary>
	public  bool GetGameOverStatus()
	{
		return _bstopPlay;
	}

	public void DeactivateTrailOnBall()
	{
		gameObject.GetComponent<TrailRenderer>().enabled = false;
	}

	void ActivateTrailOnBall()
	{
		gameObject.GetComponent<TrailRenderer>().enabled = true;
	}

	void ShowSkipButton()
	{
		playAreaMenuItem._playAreaMenuItem.DisablePauseBtn ();
		playAreaMenuItem._playAreaMenuItem.ShowSkipBtn ();
	}

	public void HideSkipButton()
	{
		// Hiding the button also stops and zeroes the skip countdown.
		ResetTimer ();
		playAreaMenuItem._playAreaMenuItem.EnablePauseBtn ();
		playAreaMenuItem._playAreaMenuItem.HideSkipBtn ();
	}
	void ResetTimer()
	{
		mfTimeDelay = 0;
		mbPauseTimer = true;
	}
	IEnumerator WaitSeconds(float timeSeconds,System.Action timeCallBack = null)
	{
		yield return new WaitForSeconds (timeSeconds);

		if(timeCallBack != null)
		{
			timeCallBack();
		}
	}

	/// <summary>
	/// Counts holes and fence hits alike; at 3, 5 and 8 it unlocks an achievement once, stores it
	/// and sends ids 1, 2 and 3. Counts after 8 trigger nothing until ResetPuttCount zeroes it.
	/// </summary>
	void UpdatePuttCount()
	{
		miPuttInRow++;

		if (miPuttInRow == 3)
		{
			if(DataHandler.GetAchivementStatus("Amateur") != 1)
			{
				DataHandler.SetAchivementStatus("Amateur",1);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "1");
			}
		}
		else if(miPuttInRow == 5)
		{
			if(DataHandler.GetAchivementStatus("Professional") != 1)
			{
				DataHandler.SetAchivementStatus("Professional",1);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "2");
            }
		}
		else if(miPuttInRow == 8)
		{
			if(DataHandler.GetAchivementStatus("Expert") != 1)
			{
				DataHandler.SetAchivementStatus("Expert",1);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "3");
            }
		}
		
	}

	public void ResetPuttCount()
	{
		miPuttInRow = 0;
	}
}
