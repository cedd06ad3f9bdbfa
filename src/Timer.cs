/*
 * Countdown clock shown in a GUIText. FixedUpdate adds up time and calls runTimer once a second,
 * with a tick sound in the last five seconds. runTimer decrements the time, folds seconds above 59
 * into minutes and formats "0M : SS". At 0:00 it stops, hides the skip button, pauses the ball
 * and, in cash-play mode, opens the shop.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public int miMinutes;
	public int miSeconds;
	
	private int secleftdigit;
	private int secrightdigit;
	
	private int minleftdigit;
	private int minrightdigit;
	
	private float mfDelay;
	
	public GUIText _GuiTextTimer;
	public static Timer _timer = null;
	
	private float mfscreenwidth;
	private float mfscreenheight;
	
	public AudioClip _aTickSound;
	
	private bool mbIsTimerRunning = true;

	// Use this for initialization
	void Awake () {
		_timer = this;
		secleftdigit = 0;
		secrightdigit = 0;
		
		mfscreenwidth=Screen.width/531.0f;
		mfscreenheight=Screen.height/708.0f;
		
		_GuiTextTimer.text= "0"+miMinutes+" : "+secleftdigit+""+secrightdigit;
	
		_GuiTextTimer.material.color = Color.black;
	}

	public void setIsTimerRunning(bool val)
	{
		mbIsTimerRunning = val;
	}

	public void setTimer(int min,int sec)
	{
		miMinutes = min;
		miSeconds = sec;

	}
	void Start () {
	
	}

	void FixedUpdate () {
		if(mbIsTimerRunning)
		{
			mfDelay += Time.deltaTime;
			if(mfDelay >= 1)
			{
				// Ticks only when minutes are 0, seconds are 0..5 and SoundState is "on".
				if(miSeconds<=5 && miSeconds>=0 && miMinutes==0 && PlayerPrefs.GetString("SoundState")=="on")// for making tik sound
				{
					PlayTickSound();
				}
				runTimer();
			}
		}
	}

	//This method works as clock
	private void runTimer()
	{
		if(miMinutes==0 && miSeconds ==0)
		{
			mbIsTimerRunning = false;
			playAreaMenuItem._playAreaMenuItem.HideSkipBtn ();
			if(BallMovement._ballMovement!=null)
			{
				BallMovement._ballMovement.OnGamePause();
			}

			if(CashPlayModeHandler.Instance._emGamePlayMode== CashPlayModeHandler.GamePlayMode.CashPlayMode)
			{
				ScoreUpdates._scoreUpdates.ShowShopInfo();
			}
		}
		// Folds excess seconds into minutes, e.g. setTimer(0,90) gives 1:30, which the step below
		// then shows as 1:29.
		if(miSeconds>59)
		{
			miMinutes = miSeconds/60;
			miSeconds = miSeconds%60;
		}

		// Borrows a minute at zero seconds, e.g. 2:00 becomes 1:59.
		if(miMinutes>0 && miSeconds ==0)
		{
			miMinutes--;
			miSeconds=59;
		}
		else if(miSeconds>0)
		{
			miSeconds --;
		}

		// The two digits are refreshed only for 10..59; below 10 the other format is used.
		if(miSeconds>9)
		{
			secleftdigit = miSeconds/10;
			secrightdigit = miSeconds%10;
		}
		mfDelay = 0;
		if(miSeconds<10)
		{
			_GuiTextTimer.text= "0"+miMinutes+" : 0"+miSeconds;
		}
		else
		{
			_GuiTextTimer.text= "0"+miMinutes+" : "+secleftdigit+""+secrightdigit;
		}
	}

    public void PauseTimer()
    {
        mbIsTimerRunning = false;
    }
    public void ResumeTimer()
    {
        mbIsTimerRunning = true;
    }
	public int getSeconds()
	{
		return miSeconds;
	}
	void PlayTickSound()
	{
		if(PlayerPrefs.GetString("SoundState") !="SoundOff")
		{
			GetComponent<AudioSource>().clip =_aTickSound;
			GetComponent<AudioSource>().Play();
		}
	}
}
