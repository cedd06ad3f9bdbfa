/*
 * Starts two clouds moving linearly from x -75 to 100 over 12 seconds, keeping their height, with
 * the second starting six seconds after the first.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour {

	public GameObject _goCloud1;
	public GameObject _goCloud2;

	// Use this for initialization
	void Start () {
		CloudMovements (_goCloud1,0.1f);
		CloudMovements (_goCloud2,6.1f);
	}

	void CloudMovements(GameObject obj,float timedelay)
	{
		Animations.Move(obj,new Vector3(-75f,obj.transform.position.y,obj.transform.position.z),
			new Vector3(100f,obj.transform.position.y,obj.transform.position.z),
			12f,
			timedelay,_EaseType.linear);
	}
}
