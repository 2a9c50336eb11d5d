using UnityEngine;

/// <summary>
/// The round's sounds; PlayEndSoundF plays the end-of-round whistle.
/// </summary>
public class GameSounds : MonoBehaviour {

	public AudioClip EndSound;

	public void PlayEndSoundF()
	{
		GetComponent<AudioSource>().PlayOneShot(EndSound, 1f);
	}
}
