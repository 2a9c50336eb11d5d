/*
 * Turns objects toward LookAtGO. LookAtFunction, run once from Awake when StartCalcBool is set,
 * turns this object away from the target on the horizontal plane. While LookBool is set, Update
 * aims RotationGO at the target and copies only its yaw onto this object.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {
	
	public GameObject LookAtGO;
	public GameObject RotationGO;
	
	
	public bool LookBool;
	public bool StartCalcBool;
	
	void Awake () {
		if (StartCalcBool == true) {
			LookAtFunction();
		}
	}
	
	public void LookAtFunction(){
		// Using this object's own height keeps the turn level. The following 180° yaw flip leaves
		// the object's back facing the target.
		Vector3 lookAt = new Vector3 (LookAtGO.transform.position.x, transform.position.y, LookAtGO.transform.position.z);
		gameObject.transform.LookAt (lookAt);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y - 180, transform.eulerAngles.z);
	}
	
	void Update(){
		if (LookBool == true) {
			RotationGO.transform.LookAt (LookAtGO.transform.position);
			// Pitch and roll are zeroed, so only the yaw follows the target.
			gameObject.transform.eulerAngles = new Vector3(0,RotationGO.transform.eulerAngles.y,0);
		}
	}
}
