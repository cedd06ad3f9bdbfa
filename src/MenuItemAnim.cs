using UnityEngine;

/// <summary>
/// Moves its item from where it stands to _EndPos over _fTime, reading _EndPos every frame so a
/// new end point set meanwhile is where it stops.
/// </summary>
public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public float _fTime = 0.3f;
	private Vector3 mv3StartPos;
	private float mfElapsed = -1f;

	public void Play()
	{
		mv3StartPos = transform.position;
		mfElapsed = 0f;
	}

	void Update()
	{
		if (mfElapsed < 0f)
			return;
		mfElapsed += Time.deltaTime;
		float t = mfElapsed >= _fTime ? 1f : mfElapsed / _fTime;
		transform.position = Vector3.Lerp(mv3StartPos, _EndPos, t);
		if (t >= 1f)
			mfElapsed = -1f;
	}
}
