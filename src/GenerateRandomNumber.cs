/*
 * Fills _storedNumber with ArrayRange distinct random integers from startIndex to EndIndex
 * inclusive, drawing repeatedly and rejecting repeats. Callers read the result through
 * GetStoredArray. The static _generateRandomNumber is set in Start.
 */
using UnityEngine;

public class GenerateRandomNumber : MonoBehaviour
{
		
	public static GenerateRandomNumber _generateRandomNumber = null;
	public int[] _storedNumber;
	
	// Use this for initialization
	void Start ()
	{
		_generateRandomNumber = this;

	}
	
	public void GenerateUniqueRandomNumber (int startIndex, int EndIndex, int ArrayRange)
	{
		_storedNumber = new int[ArrayRange];
		int i = 0;
		int j = 0;
		int randomKey = 0;
		int flag = -1;
		for(i=0 ; i < ArrayRange ; i++)
		{
			// -1 marks an empty slot, so a drawn -1 always counts as a repeat. The range must
			// exclude -1 and hold at least ArrayRange values, or the loop cannot fill every slot.
			_storedNumber[i] = -1;
		}
		
		for(i=0 ; i < ArrayRange ; )
		{
			randomKey = Random.Range(startIndex,EndIndex+1);
			for(j=0 ; j< ArrayRange ;j++ )
			{
				
				if(randomKey == _storedNumber[j])
				{	
					flag = 0;
					break;
				}
				else
				{
					flag = 1;
				}
			}
			if(flag == 1)
			{
				_storedNumber[i] = randomKey;
				i=i+1;
			}
		}
	}
	
	public int[] GetStoredArray ()
	{	
		return(_storedNumber);
	}
	
}
