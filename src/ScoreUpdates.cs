using UnityEngine;

/// <summary>
/// Keeps one game's score, rounds, stars and time, shows them on the play area's HUD, and ends the
/// game: the record is kept per mode and the game-over popup opens.
/// </summary>
public class ScoreUpdates : MonoBehaviour
{
	public static ScoreUpdates _scoreUpdates = null;
	// Time Trials' clock starts at a minute; each hole bonus and each purchase adds to it.
	public const int TIME_TRIALS_SECONDS = 60;
	private int miScore;
	private int miRounds;
	private int miHoleStars;
	private int miTimeGiven;
	private bool mbGameOver;
	private bool mbNewBestScore;

	void Awake()
	{
		_scoreUpdates = this;
	}

	void Start()
	{
		OnStart();
	}

	void Update()
	{
		// Timer stops itself at 0:00 and nothing else ends the game there.
		if (!mbGameOver && DataHandler.GetGameMode() == "TimeTrials" && Timer._timer != null
			&& Timer._timer.miMinutes == 0 && Timer._timer.getSeconds() == 0
			&& CashPlayModeHandler.Instance._emGamePlayMode != CashPlayModeHandler.GamePlayMode.CashPlayMode
			&& BallMovement._ballMovement != null)
		{
			BallMovement._ballMovement.OnGameOver();
		}
	}

	public void OnStart()
	{
		miScore = 0;
		miRounds = 0;
		miHoleStars = 0;
		miTimeGiven = TIME_TRIALS_SECONDS;
		mbGameOver = false;
		playAreaMenuItem._playAreaMenuItem.UpdateCurrentScoreCount(miScore);
		playAreaMenuItem._playAreaMenuItem.UpdateRoundCount(miRounds);
		if (BallMovement._ballMovement != null)
		{
			playAreaMenuItem._playAreaMenuItem.UpdateLiveCount(BallMovement._ballMovement.GetLifeCount());
		}
		if (DataHandler.GetGameMode() == "TimeTrials")
		{
			playAreaMenuItem._playAreaMenuItem.SetTimer(0, TIME_TRIALS_SECONDS);
		}
	}

	public void OnGameOver()
	{
		if (mbGameOver)
			return;
		mbGameOver = true;
		if (DataHandler.GetGameMode() == "TimeTrials")
		{
			Timer._timer.PauseTimer();
			if (GetTimeTakenToComplete() > DataHandler.GetBestTimePlayedRecord())
			{
				DataHandler.SetBestTimePlayedRecord(GetTimeTakenToComplete());
				mbNewBestScore = true;
			}
		}
		else if (miScore > DataHandler.GetBestScore())
		{
			DataHandler.SetBestScore(miScore);
			mbNewBestScore = true;
		}
		playAreaMenuItem._playAreaMenuItem.DisplayPopUp("GameOver");
	}

	public void ShowShopInfo()
	{
		playAreaMenuItem._playAreaMenuItem.DisplayPopUp("ShopInfo");
	}

	public void SubmitStarCount()
	{
		DataHandler.UpdateStarStatus(miHoleStars);
		miScore += miHoleStars;
		miHoleStars = 0;
		playAreaMenuItem._playAreaMenuItem.UpdateCurrentScoreCount(miScore);
	}

	public void ClearStarCount()
	{
		miHoleStars = 0;
	}

	public void UpdateStarCount()
	{
		miHoleStars++;
	}

	public void OnTokenBonus(int iPoints)
	{
		miScore += iPoints;
		playAreaMenuItem._playAreaMenuItem.UpdateCurrentScoreCount(miScore);
	}

	public void UpdateLifeCount(int iLives)
	{
		playAreaMenuItem._playAreaMenuItem.UpdateLiveCount(iLives);
	}

	public void UpdateRoundCount(int iRounds)
	{
		miRounds = iRounds;
		playAreaMenuItem._playAreaMenuItem.UpdateRoundCount(iRounds);
	}

	/// <summary>
	/// The hole bonus of Time Trials: the HUD's bonus label adds 5 s when its animation ends.
	/// </summary>
	public void UpdateTimeCount()
	{
		miTimeGiven += 5;
		playAreaMenuItem._playAreaMenuItem.BonusTimeAnimation();
	}

	public void UpdateTimeOnPurchase(int iSeconds)
	{
		miTimeGiven += iSeconds;
	}

	public void SetWindVelocity()
	{
		playAreaMenuItem._playAreaMenuItem.SetWindVelocity(CreateObstacle._createObstacle.getWindVelocity());
	}

	public void SetNewBestScore(bool bNewBest)
	{
		mbNewBestScore = bNewBest;
	}

	public bool GetNewBestScore()
	{
		return mbNewBestScore;
	}

	public int GetFinalScore()
	{
		return miScore;
	}

	/// <summary>
	/// The seconds the clock ran: all it was given less what is left on it.
	/// </summary>
	public int GetTimeTakenToComplete()
	{
		return miTimeGiven - (Timer._timer.miMinutes * 60 + Timer._timer.getSeconds());
	}

	public int GetTotalRoundsCompleted()
	{
		return miRounds;
	}

	public int GetTimePlayedinMins(int iSeconds)
	{
		return iSeconds / 60;
	}

	public int GetTimePlayedinSec(int iSeconds)
	{
		return iSeconds % 60;
	}
}
