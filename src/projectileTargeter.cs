using UnityEngine;

public class projectileTargeter : MonoBehaviour {

	public float initialVelocity;
	public float AngleSwipeHeight;
	public GameObject FinalTargetP;
	public bool CalcOnce;
	public bool PowerShotBool2;

	public void getBearing2()
	{
	}
}
