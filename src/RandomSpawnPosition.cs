/*
 * Moves this object to a random integer x/z spot inside Area's footprint, turns the player toward
 * it and resets the ball to rest at its local origin.
 */
using UnityEngine;

public class RandomSpawnPosition : MonoBehaviour {


	public GameObject Area;
		
	public float PositionX;
	public float PositionZ;

	public GameObject PlayerGO;

	public GameObject CamGO;

	public GameObject BallGO;

	private Vector3 StartPos;

		

	void Awake () {
	
		StartPos = BallGO.transform.position;

	}



	public void CalcRandomSpawnPos () {



		// The bounds treat Area's localScale as its world size around its centre, e.g. x 10 with
		// scale 6 spans 7 to 13.
		float X1 = Area.transform.position.x - Area.transform.localScale.x / 2;
		float Y1 = Area.transform.position.z - Area.transform.localScale.z / 2;

		float X2 = Area.transform.position.x + Area.transform.localScale.x / 2;
		float Y2 = Area.transform.position.z + Area.transform.localScale.z / 2;

		// The int overload of Random.Range excludes the maximum, so the example gives 7 to 12; the
		// casts truncate toward zero.
		PositionX = Random.Range (( int )X1, ( int )X2);
		PositionZ = Random.Range (( int )Y1, ( int )Y2);




		gameObject.transform.position = new Vector3 ( PositionX , gameObject.transform.position.y , PositionZ );

		PlayerGO.GetComponent<LookAtScript> ().LookAtFunction ();


		BallGO.transform.localEulerAngles = Vector3.zero;
		// Going kinematic and back, with velocity zeroed in between, stops the ball; trail time 0
		// clears the old trail.
		BallGO.GetComponent<Rigidbody>().isKinematic = true;
		BallGO.GetComponent<Rigidbody>().velocity = Vector3.zero;
		BallGO.GetComponent<TrailRenderer> ().enabled = false;
		BallGO.GetComponent<TrailRenderer> ().time =0;
		BallGO.GetComponent<Rigidbody>().isKinematic = false;
		BallGO.transform.localPosition = Vector3.zero;

	}



}
