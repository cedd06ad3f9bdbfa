/*
 * Defines the serialized level data and the LevelManager that chooses which stored layout to build
 * for each round. Levels come in three bands: easy 0-14, medium 15-29 and hard 30-39. In normal
 * mode each band is played as a shuffle from GenerateRandomNumber, and in cash-play mode the order
 * comes from CashPlayModeHandler.RandomNumbers. LoadLevel maps the round index to a layout,
 * rebuilds obstacles and resets the ball. NextLevel advances, jumps bands early for strong play
 * and wraps to 0 after the last entry.
 */
using UnityEngine;

public enum eObstacleType
{
	T_Wall,
	L_Wall,
	T_Square,
	L_Square,
	C_No_Square,
	Oval_Shaped_Structure,
	Island,
	Amoeba_Shaped_Structure,
	Y_Shaped_Structure,
	/// <summary>
	/// These names reuse the values 0, 1 and 2, so they equal T_Wall, L_Wall and T_Square, and a
	/// switch cannot have a case for both names of a pair.
	/// </summary>
	eObstacleCube = 0,
	eObstacleCylinder = 1,
	eObstacleSphere = 2,
	
}

public enum eCollectableType
{
	Star
	
}

[System.Serializable]
public class level  {
	
	public Vector3 _posOfBall = new Vector3 (0f, 1.25f, -37f);
	public Vector3 _angleOfRotation;
	public Vector3 _posOfGround;
	public ObstacleInfoContainer[] noOfObstacle;
	
	public CollectableContainer[] noOfCollectable;
}

[System.Serializable]
public class CollectableContainer
{
	public eCollectableType _eCtype;
	public Vector3 _Cpos;
}

[System.Serializable]
public class ObstacleInfoContainer
{
	public eObstacleType _type;
	public Vector3 _pos;
	public Vector3 _scale;
	public Vector3 _rotation;
}



public class LevelManager : MonoBehaviour {
	
	private GameManager _CS_GameManager;
	private CreateObstacle _cs_createObstacle;
	private GenerateRandomNumber _cs_generateRandomNumber;
	
	
	public static LevelManager _CS_levelManager = null;
	
	public int _levelNo;
	
	public level[] _lvlNo;
	private string mobsType;
	private string mColType;
	
	public int[] _arrEasyMode;
	public int[] _arrMedMode;
	public int[] _arrHardMode;
	
	BallMovement mBallMovementRef;
	/// <summary>
	/// The static is set as the object is constructed, so it is available before Start runs.
	/// </summary>
	LevelManager()
	{
		_CS_levelManager = this;
	}
	
	void OnDestroy()
	{
	}
	// Use this for initialization
	void Start () 
	{
		_arrEasyMode = new int[15];
		_arrMedMode = new int [15];
		_arrHardMode = new int[10];
		_CS_GameManager = GameManager._gameManager;
		_cs_createObstacle = CreateObstacle._createObstacle;
		
		RandomizeArray ();
		
		LoadLevel (_levelNo);
	}
	
	public void OnRestartLevel ()
	{	
		Debug.Log("On Restart :"+DataHandler.GetGameMode());

		// A restart always begins again at the first easy slot with fresh shuffles.
		_levelNo = 0;
		RandomizeArray ();
		LoadLevel (_levelNo);
		if (BallMovement._ballMovement != null) {
						BallMovement._ballMovement.RestartSettings ();
				}
	}
	
	public void ReloadLevel()
	{
		ScoreUpdates._scoreUpdates.ClearStarCount();
		LoadLevel(_levelNo);
	}
	
	public void LoadNextLevel(BallMovement pBallMovementRef)
	{
		mBallMovementRef = pBallMovementRef;
		
		
		
		// Advancing waits 0.8 s. WaitSeconds drops the advance if a game over happened in the
		// meantime.
		Invoke ("WaitSeconds", 0.8f);
	}
	
	public void NextLevel ()
	{
		if(DataHandler.GetGameMode() == "TimeTrials"){
						// Rounds 21 to 24 with more than 20 timer seconds set the index to 30, and
						// rounds 6 to 9 with more than 40 seconds set it to 15. The increment
						// below then turns these into 31 and 16, provided _lvlNo holds more
						// entries than that.
						if (ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () > 20 && ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () < 25 && Timer._timer.getSeconds () > 20) {
								_levelNo = 30;
								RandomizeArray ();
						} else if (ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () > 5 && ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted ()  < 10 && Timer._timer.getSeconds () > 40) {
								RandomizeArray ();
								_levelNo = 15;
						}
				} else if (DataHandler.GetGameMode () == "ExtraLife") {
						if(BallMovement._ballMovement != null){
								// Extra-life mode checks the remaining lives instead of the timer:
								// exactly 2 lives for the hard jump and exactly 3 for the medium
								// jump.
								if (ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () > 20 && ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () < 25 && BallMovement._ballMovement.GetLifeCount () == 2) {
										_levelNo = 30;
										RandomizeArray ();
								} else if (ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () > 5 && ScoreUpdates._scoreUpdates.GetTotalRoundsCompleted () < 10 && BallMovement._ballMovement.GetLifeCount () == 3) {
										RandomizeArray ();
										_levelNo = 15;
								}
						}
				}

				// Example with 40 entries: index 38 becomes 39, and index 39 wraps to 0 with a
				// reshuffle.
				if (_levelNo < _lvlNo.Length-1)
				{
						_levelNo ++;
						if (_levelNo == 30)
								RandomizeArray ();
				}
				else if (_levelNo >= _lvlNo.Length-1)
				{
						_levelNo = 0;
						RandomizeArray ();
						
				}
				LoadLevel (_levelNo);
		}
	
	public void LoadPreviousLevel()
	{
		if (_levelNo > 0)
		{
				_levelNo--;
		}
		else if(_levelNo <= 0)
		{
				_levelNo = 0;
		}
		LoadLevel (_levelNo);
	}
	
	public void LoadLevel (int levelNo)
	{	
		// An index of 40 or more matches no band and loads layout 0.
		int iLevelObsLoadIndex=0;
		if(CashPlayModeHandler.Instance._emGamePlayMode == CashPlayModeHandler.GamePlayMode.CashPlayMode)
		{
			if (levelNo < 15) {
					// RandomNumbers values are treated as 1-based. For example, round 17 with
					// RandomNumbers[2] equal to 4 loads layout 4 - 1 + 15 = 18.
					iLevelObsLoadIndex = CashPlayModeHandler.Instance.RandomNumbers[levelNo]-1;
				} else if (levelNo >= 15 && levelNo < 30) {
					iLevelObsLoadIndex =  CashPlayModeHandler.Instance.RandomNumbers[levelNo-15]-1 + 15;
				} else if (levelNo >= 30 && levelNo < 40) {
					iLevelObsLoadIndex =  CashPlayModeHandler.Instance.RandomNumbers[levelNo-30]-1 + 30;
				}
		}
		else if(CashPlayModeHandler.Instance._emGamePlayMode == CashPlayModeHandler.GamePlayMode.NormalMode)
		{
			if (levelNo < 15) {
				iLevelObsLoadIndex = _arrEasyMode [levelNo];
			} else if (levelNo >= 15 && levelNo < 30) {
				iLevelObsLoadIndex = _arrMedMode [levelNo-15] ;
			} else if (levelNo >= 30 && levelNo < 40) {
				iLevelObsLoadIndex = _arrHardMode [levelNo-30] ;
			}
		}

		// The old obstacles are cleared before the new layout is built.
		_cs_createObstacle.ClearAll();

		_cs_createObstacle.LoadLevelObstacle(iLevelObsLoadIndex);

		if (BallMovement._ballMovement != null) {
				BallMovement._ballMovement.OnStart (iLevelObsLoadIndex);
				BallMovement._ballMovement.DeactivateTrailOnBall ();
		}
	}
	
	void RandomizeArray()
	{
		if (_levelNo < 15) {
			// The cash-play count matches the size of the current band: 15, 15 or 10.
			CashPlayModeHandler.Instance.SetRandomNumbers(15);
		} else if (_levelNo >= 15 && _levelNo < 30) {
				CashPlayModeHandler.Instance.SetRandomNumbers(15);
		} else if (_levelNo >= 30 && _levelNo < 40) {
				CashPlayModeHandler.Instance.SetRandomNumbers(10);
		}
		
		_cs_generateRandomNumber = GenerateRandomNumber._generateRandomNumber;
		// All three bands are reshuffled on every call, whichever band is current.
		_cs_generateRandomNumber.GenerateUniqueRandomNumber (0,14,15);
		_arrEasyMode = _cs_generateRandomNumber.GetStoredArray ();
		
		_cs_generateRandomNumber.GenerateUniqueRandomNumber (15,29,15);
		_arrMedMode = _cs_generateRandomNumber.GetStoredArray ();
		
		_cs_generateRandomNumber.GenerateUniqueRandomNumber (30,39,10);
		_arrHardMode = _cs_generateRandomNumber.GetStoredArray ();
	}

	void WaitSeconds()
	{
		// Nothing advances if no ball reference was passed, or if the game ended during the delay.
		if (mBallMovementRef == null)
			return;
		if (!mBallMovementRef.IsGameOverHappened) {
			NextLevel ();
			playAreaMenuItem._playAreaMenuItem.EnablePauseBtn ();
			ScoreUpdates._scoreUpdates.SetWindVelocity ();
		}
	}
}
