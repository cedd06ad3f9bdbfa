using UnityEngine;

public class CameraControlle : MonoBehaviour {

	public Transform  _TargetObject;

	// Update is called once per frame
	void Update () 
	{
		// A fixed offset 14 up and 50 back; the camera follows position only, never rotation.
		transform.position = _TargetObject.position + new Vector3(0f, 14f, -50f);
	}
}
