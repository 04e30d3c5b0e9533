/*
 * Publishes itself as SC. PlayOptions plays the first clip whose name matches, at the given volume
 * and pitch, and plays nothing when no name matches.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public static SoundController SC;

	public AudioSource AS;
	public AudioClip[] clips;

	void Awake()
	{
		SC = this;
	}

	public void PlayOptions(string clipName, float volume, float pitch)
	{
		foreach (AudioClip clip in clips)
		{
			if (clip.name == clipName)
			{
				AS.clip = clip;
				AS.volume = volume;
				AS.pitch = pitch;
				AS.Play();
				return;
			}
		}
	}
}
