/*
 * Each call adds its own AnimationTween to the object, so several tweens can run on one object at
 * once. A tween first spends its delay. Then, every frame, it lerps between its two vectors by
 * eased elapsed time over the duration and writes the result as position, local scale, Euler
 * angles or alpha, with Fade carrying its value in x. After its last play it removes itself and
 * then calls the callback.
 */
using UnityEngine;

namespace RTS
{
	public delegate void CallBack(object fun);
}

public enum _EaseType
{
	linear,
	easeOutElastic
}

/// <summary>
/// Tweens of an object's position, alpha, scale and rotation, run on the engine's frames by an
/// AnimationTween added to the object. A loop of 0 plays once, n plays n times and -1 forever; the
/// callback runs when the last play ends.
/// </summary>
public static class Animations
{
	public static void Move(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loop = 0, bool bUnused1 = false, bool bUnused2 = false, RTS.CallBack callBack = null)
	{
		Add(obj, AnimationTween.eKind.Move, from, to, time, delay, easeType, loop, callBack);
	}

	public static void Fade(GameObject obj, float from, float to, float time, float delay, _EaseType easeType, int loop = 0, bool bUnused1 = false, bool bUnused2 = false, RTS.CallBack callBack = null)
	{
		Add(obj, AnimationTween.eKind.Fade, new Vector3(from, 0f, 0f), new Vector3(to, 0f, 0f), time, delay, easeType, loop, callBack);
	}

	public static void Scale(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loop = 0, bool bUnused1 = false, bool bUnused2 = false, RTS.CallBack callBack = null)
	{
		Add(obj, AnimationTween.eKind.Scale, from, to, time, delay, easeType, loop, callBack);
	}

	public static void Rotate(GameObject obj, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loop = 0, bool bUnused1 = false, bool bUnused2 = false, RTS.CallBack callBack = null)
	{
		Add(obj, AnimationTween.eKind.Rotate, from, to, time, delay, easeType, loop, callBack);
	}

	static void Add(GameObject obj, AnimationTween.eKind kind, Vector3 from, Vector3 to, float time, float delay, _EaseType easeType, int loop, RTS.CallBack callBack)
	{
		AnimationTween tween = obj.AddComponent<AnimationTween>();
		tween._eKind = kind;
		tween._v3From = from;
		tween._v3To = to;
		tween._fTime = time;
		tween._fDelay = delay;
		tween._eEaseType = easeType;
		// A loop of 3 plays three times; 0 and 1 both play once.
		tween._iPlaysLeft = loop == 0 ? 1 : loop;
		tween._callBack = callBack;
	}
}

public class AnimationTween : MonoBehaviour
{
	public enum eKind { Move, Fade, Scale, Rotate }
	public eKind _eKind;
	public Vector3 _v3From;
	public Vector3 _v3To;
	public float _fTime;
	public float _fDelay;
	public _EaseType _eEaseType;
	public int _iPlaysLeft;
	public RTS.CallBack _callBack;
	private float mfElapsed;

	void Update()
	{
		if (_fDelay > 0f)
		{
			// The delay is spent in whole frames and any overshoot is dropped: with a delay of
			// 0.05 and frames of 0.02, the tween starts moving on the fourth frame.
			_fDelay -= Time.deltaTime;
			return;
		}
		mfElapsed += Time.deltaTime;
		// Here t is elapsed over time, clamped to 1: a time of 0.5 after 0.2 seconds gives 0.4,
		// and a time of 0 or less ends the play on its first frame.
		float t = _fTime <= 0f || mfElapsed >= _fTime ? 1f : mfElapsed / _fTime;
		Apply(Vector3.Lerp(_v3From, _v3To, Ease(t)));
		if (t < 1f)
			return;
		// Each new play starts again from _v3From.
		mfElapsed = 0f;
		// A negative count never runs out.
		if (--_iPlaysLeft != 0)
			return;
		Destroy(this);
		if (_callBack != null)
		{
			// The callback always gets null, whatever object the tween moved.
			_callBack(null);
		}
	}

	float Ease(float t)
	{
		if (_eEaseType == _EaseType.easeOutElastic && t > 0f && t < 1f)
		{
			// Ease(0.5) is about 1.016, just past the end value; the curve settles to exactly 1
			// because t of 1 takes the plain return.
			return Mathf.Pow(2f, -10f * t) * (float)System.Math.Sin((t * 10f - 0.75f) * 2.0944f) + 1f;
		}
		return t;
	}

	void Apply(Vector3 v3Value)
	{
		if (_eKind == eKind.Move)
		{
			transform.position = v3Value;
		}
		else if (_eKind == eKind.Scale)
		{
			transform.localScale = v3Value;
		}
		else if (_eKind == eKind.Rotate)
		{
			transform.eulerAngles = v3Value;
		}
		else
		{
			GUIElement element = GetComponent<GUIElement>();
			if (element != null)
			{
				// A GUIElement's alpha wins over a renderer's; with neither, the play still runs
				// its course and ends, changing nothing.
				element.color.a = v3Value.x;
			}
			else if (GetComponent<Renderer>() != null)
			{
				GetComponent<Renderer>().material.color.a = v3Value.x;
			}
		}
	}
}
