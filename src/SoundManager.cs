/*
 * Plays the click and door sounds as one-shots through one AudioSource; Instance is set in Awake,
 * so callers need it awake first.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	public AudioSource Source;
	public AudioClip ClickSound;
	public AudioClip DoorOpenSound;

	void Awake()
	{
		Instance = this;
	}

	public void PlayClick()
	{
		Source.PlayOneShot( ClickSound );
	}

	public void PlayDoorOpen()
	{
		Source.PlayOneShot( DoorOpenSound );
	}
}
