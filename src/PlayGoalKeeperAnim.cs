/*
 * When a collider on layer 10 enters this trigger, plays the goalkeeper animation state named
 * after this object, then disables AreasGO.
 */
using UnityEngine;

public class PlayGoalKeeperAnim : MonoBehaviour {


	public GameObject AreasGO;
	public GameObject GoalKeeperGO;



	void OnTriggerEnter (Collider other) {

		if (other.gameObject.layer == 10) {

			// Each area object's name must match an Animator state name on the goalkeeper.
			string AreaName = this.gameObject.name;

			GoalKeeperGO.GetComponent<Animator> ().Play (AreaName);

			AreasGO.gameObject.SetActive (false);
		}

	}


}
