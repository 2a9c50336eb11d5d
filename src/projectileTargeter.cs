using UnityEngine;

/// <summary>
/// On the ball. getBearing2 turns the ball toward the aim point FinalTargetP, lifts it by
/// AngleSwipeHeight degrees and gives its Rigidbody initialVelocity along that line, once per ball
/// (CalcOnce). PowerShotBool2 marks a power shot.
/// </summary>
public class projectileTargeter : MonoBehaviour {

	public float initialVelocity;
	public float AngleSwipeHeight;
	public GameObject FinalTargetP;
	public bool CalcOnce;
	public bool PowerShotBool2;

	public void getBearing2()
	{
		if (CalcOnce)
		{
			return;
		}
		CalcOnce = true;
		FinalTargetP.SetActive(true);

		Vector3 Bearing = FinalTargetP.transform.position - transform.position;
		Bearing.y = 0f;
		Bearing = Bearing.normalized;

		float AngleRad = AngleSwipeHeight * Mathf.Deg2Rad;
		Vector3 ShotDirection = Bearing * Mathf.Cos(AngleRad) + Vector3.up * Mathf.Sin(AngleRad);

		transform.rotation = Quaternion.LookRotation(ShotDirection);
		GetComponent<Rigidbody>().velocity = ShotDirection * initialVelocity;
	}
}
