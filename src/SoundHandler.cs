using UnityEngine;

/// <summary>
/// Plays the game-play sounds by name from the clips set in the page, on its AudioSource.
/// </summary>
public class SoundHandler : MonoBehaviour
{
	public static SoundHandler _cs_soundHandler = null;
	public AudioClip[] _aClips;
	private bool mbMuted = false;

	void Awake()
	{
		_cs_soundHandler = this;
	}

	public void PlaySound(string strName)
	{
		if (mbMuted)
			return;
		foreach (AudioClip clip in _aClips)
		{
			if (clip.name == strName)
			{
				GetComponent<AudioSource>().clip = clip;
				GetComponent<AudioSource>().Play();
				return;
			}
		}
	}

	public void MuteGamePlaySound()
	{
		mbMuted = true;
	}

	public void UnMuteGamePlaySound()
	{
		mbMuted = false;
	}
}
