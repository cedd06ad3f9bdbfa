/*
 * Moves a balloon along one of two straight paths. SetPosition picks the direction and an offset,
 * and Update steps toward that path's end at a random 1 or 2 units per second, since the integer
 * Random.Range excludes its upper bound. At the end, the balloon jumps back to that path's start,
 * raised by a random 0 or 1.
 */
using UnityEngine;

public class BalloonMovement : MonoBehaviour {

	Vector3 mV3StartingRightPos = new Vector3(-22,20,-11);
	Vector3 mV3EndingLeftPos;
	Vector3 mV3StartingLeftPos;
	Vector3 mV3EndingRightPos;

	private bool mbMoveRight;
	private bool mbMoveLeft;
	// Use this for initialization
	void Start () 
	{
		// The right path ends at (-22,20,-11)+(40,-2,-20) = (18,18,-31); the left path runs the
		// same segment in reverse.
		mV3EndingRightPos = mV3StartingRightPos + new Vector3(40,-2,-20);

		mV3StartingLeftPos =mV3EndingRightPos;
		mV3EndingLeftPos = mV3StartingRightPos;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbMoveRight)
		{
			// MoveTowards lands exactly on the target, so this comparison eventually fails and the
			// loop restarts.
			if(this.transform.position !=mV3EndingRightPos)
			{
				this.transform.position = Vector3.MoveTowards(this.transform.position,mV3EndingRightPos,Time.deltaTime*Random.Range(1,3));
			}
			else
			{
				this.transform.position =mV3StartingRightPos + new Vector3(0,Random.Range(0,2),0);
			}
		}
		else if(mbMoveLeft)
		{
			if(this.transform.position !=mV3EndingLeftPos)
			{
				this.transform.position = Vector3.MoveTowards(this.transform.position,mV3EndingLeftPos,Time.deltaTime*Random.Range(1,3));
			}
			else
			{
				this.transform.position =mV3StartingLeftPos + new Vector3(0,Random.Range(0,2),0);
			}
		}

	}

	public void SetPosition(string move, Vector3 pos)
	{
		if(move == "MoveRight")
		{
			this.transform.position = mV3StartingRightPos + pos;
			mbMoveRight=true;mbMoveLeft=false;
		}
		else if(move == "MoveLeft")
		{
			this.transform.position =mV3StartingLeftPos + pos;
			mbMoveRight=false;mbMoveLeft=true;
		}
	}

	void ResetRightStartEndPosition(Vector3 pos)
	{
		mV3StartingRightPos = pos;
		mV3EndingRightPos = mV3StartingRightPos - new Vector3(30,-2,-20);
	}

	void ResetLeftStartEndPosition(Vector3 pos)
	{
		mV3StartingLeftPos = pos;
		mV3EndingLeftPos =mV3StartingLeftPos + new Vector3(30,-2,-20);
	}
}
