/*
 * Reacts to the first enemy entering the trigger with the tackled animation and the passive clip.
 * If no shot has begun, it also stops swipe input and starts ShootScript's timer.
 */
using UnityEngine;

public class DetectHit : MonoBehaviour {
	public Animator PlayerAnim;
	public MouseSwipe MouseSwipeScript;
	public ShootScript ShootScript;
	public AudioClip PassivClip;
	public bool Once;
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Enemy") && Once == false)
		{
			PlayerAnim.SetBool("GetTackled", true);
			Once = true;
			gameObject.GetComponent<AudioSource>().clip = PassivClip;
			gameObject.GetComponent<AudioSource>().Play();
			if(MouseSwipeScript.ShootStartedBool == false)
			{
			MouseSwipeScript.enabled = false;
				ShootScript.StartTimerBool = true;

			}
		}
	}
}
