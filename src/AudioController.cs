/*
 * Plays the assigned crash AudioSource when PlayCrashSound is invoked.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
	public AudioSource CrashSound;

	public void PlayCrashSound()
	{
		CrashSound.Play();
	}
}
