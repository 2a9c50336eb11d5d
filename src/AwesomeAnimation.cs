/*
 * Pressing key 2 plays the ball's Trick state and the player's named animator state together.
 */
using UnityEngine;

public class AwesomeAnimation : MonoBehaviour {

	public GameObject	PlayerGO;
	public	GameObject	BallGO;

	void Start () {
	
	}
	
	void Update () {
		if( Input.GetKeyDown("2") )
		{
			BallGO.GetComponent<Animator>().Play("Trick");
			PlayerGO.GetComponent<Animator>().Play("mixamo.com 0");
		}
	}
}
