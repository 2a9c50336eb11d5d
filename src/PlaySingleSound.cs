using UnityEngine;

/// <summary>
/// Plays the AudioSource on this object, for the button and purchase sounds.
/// </summary>
public class PlaySingleSound : MonoBehaviour {

	public void PlaySound()
	{
		GetComponent<AudioSource>().Play();
	}
}
