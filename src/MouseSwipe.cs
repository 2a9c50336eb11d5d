using UnityEngine;

public class MouseSwipe : MonoBehaviour {

	public float SwipeHeight;
	public bool ShootStartedBool;

	public void ResetMouseSwipe()
	{
	}
}
