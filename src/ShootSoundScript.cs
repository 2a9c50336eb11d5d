/*
 * Plays one-shot clips at full volume on this object's AudioSource. PlaySound picks the power-shot
 * clip when PowerShotBool is set and the regular shot otherwise, and FallDown plays its own clip.
 */
using UnityEngine;

public class ShootSoundScript : MonoBehaviour
{
	public AudioClip FallDownClip;

	public AudioClip RegularShot;
	public AudioClip PowerShot;

	public bool PowerShotBool;

	public void PlaySound()
	{
		if (PowerShotBool == false) {
			PlayHitSound ();
		} else {
			PlayPowerShotSound ();
		} 
	}

	public void FallDown()
	{
		GetComponent<AudioSource> ().PlayOneShot (FallDownClip, 1f);
	}

	public void PlayHitSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (RegularShot, 1f);
	}

	public void PlayPowerShotSound()
	{
		GetComponent<AudioSource> ().PlayOneShot (PowerShot, 1f);

	}



}
