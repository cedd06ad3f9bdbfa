using UnityEngine;

/// <summary>
/// Script responsible for Obstacles
/// </summary>

public class Obstacle : MonoBehaviour {
	
	//Type of the obstacle
	private eObstacleType eTypeVal;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Sets the type of the obstacle.
	/// </summary>
	/// <param name="eVal">Obstacle type.</param>
	public void SetObstacleType(eObstacleType eVal)
	{
		eTypeVal = eVal;
	}
	
	/// <summary>
	/// Gets the type of the obstacle.
	/// </summary>
	/// <returns>The obstacle type.</returns>
	public eObstacleType GetObstacleType()
	{
		return eTypeVal;
	}
}
