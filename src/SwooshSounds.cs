/*
 * Three public methods each play one swoosh clip through the shared SoundManager; Start and Update
 * are empty.
 */
using UnityEngine;

public class SwooshSounds : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void swooshSound()
	{
		SoundManager.instance.SoundOn(SoundManager.instance.SwooshSounds);
	}

	public void swooshSound2()
	{
		SoundManager.instance.SoundOn(SoundManager.instance.SwooshSounds2);
	}

	public void swooshSound3()
	{
		SoundManager.instance.SoundOn(SoundManager.instance.SwooshSounds3);
	}
}
