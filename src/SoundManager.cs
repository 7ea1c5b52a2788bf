using UnityEngine;

/// <summary>
/// Plays the one-shot sounds on this object's AudioSource while "Sound" is on, and the music on
/// its own AudioSource while "Music" is on.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource MusicSource;

	public AudioClip SwooshSounds;
	public AudioClip SwooshSounds2;
	public AudioClip SwooshSounds3;
	public AudioClip LevelComplete;
	public AudioClip CarCrash;
	public AudioClip CarCrashSound;
	public AudioClip ButtonClick;
	public AudioClip CorrectAnswer;
	public AudioClip WrongAnswer;
	public AudioClip CarHorn;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		if (PlayerPrefs.GetInt("Music", 1) == 1)
		{
			MusicOn();
		}
	}

	public void SoundOn(AudioClip clip)
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}

	public void SoundPlay(AudioClip clip)
	{
		SoundOn(clip);
	}

	public void MusicOn()
	{
		MusicSource.Play();
	}

	public void MusicOff()
	{
		MusicSource.Stop();
	}
}
