using UnityEngine;
using Playphone.FentaNor;

/// <summary>
/// The tournament page's link to the FentaNor SDK: starts it, reports game starts and posts
/// scores. When the SDK lets the player play again, the game-over screen's play button returns.
/// </summary>
public class FentaNorHandler : MonoBehaviour
{
	public static FentaNorHandler Instance = null;
	public bool _PlayAgainLoad = false;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		FentaNorSDK.Init(FentaNorConstants.FENTANOR_GAME_ID, FentaNorConstants.FENTANOR_GAME_SECRET, FentaNorConstants.FENTANOR_ENVIRONMENT);
	}

	public void fentaNorGameStarted()
	{
		_PlayAgainLoad = false;
		FentaNorSDK.GameStarted();
	}

	public void fentaNorPostScore(int iScore)
	{
		FentaNorSDK.PostScore(iScore, OnScorePosted);
	}

	void OnScorePosted(bool bCanPlayAgain)
	{
		_PlayAgainLoad = bCanPlayAgain;
		GameObject goGameOver = GameObject.Find("GameCompleteScreen");
		if (bCanPlayAgain && goGameOver != null)
		{
			goGameOver.GetComponent<GameOverScreen>().EnableButton();
		}
	}
}
