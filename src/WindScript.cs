/*
 * Pushes the ball with a randomized wind while it stays inside this trigger. Start disables the
 * object unless the stored GameMode is 100, or is 2 with a TargetScoreStage of at least 50; in
 * that mode-2 case it also rolls a wind. ChangeDircetions picks a direction and a strength, and
 * OnTriggerStay applies them on every physics step while WindOnBool is on.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class WindScript : MonoBehaviour
{
	public Vector3 DirWind0;
	public Vector3 DirWind1;
	public Vector3 DirWind2;
	public Vector3 DirWind3;
	public float Strength;
	public GameObject BallGO;
	public bool WindOnBool;
	private bool IntervallBool;
	public int Directions;
	/// <summary>
	/// Start caches this and ChangeDircetions reads it, so a call made before Start sees 0.
	/// </summary>
	private int GameMode;
	public float StrengthM;



	void Start()
	{
        GameMode = ObscuredPrefs.GetInt ("GameMode");
		
		if (GameMode != 100) 
		{
			if (GameMode != 2) 
			{
				gameObject.SetActive (false);
			} 
			else 
			{
				int GetStageInt = ObscuredPrefs.GetInt ("TargetScoreStage");

				if (GetStageInt < 50) {
					gameObject.SetActive (false);
				} else {
					ChangeDircetions ();
				}
			}

		}
	}


	void OnTriggerStay(Collider other) 
	{
		if (other.gameObject == BallGO && WindOnBool == true) 
		{
			// AddRelativeForce applies the chosen vector in the ball's own local axes, scaled by
			// Strength.
			if (Directions == 0) 
			{
				other.attachedRigidbody.AddRelativeForce (DirWind0 * Strength);
			}

			if (Directions == 1) {
				other.attachedRigidbody.AddRelativeForce (DirWind1 * Strength);
			}

			if (Directions == 2) {
				other.attachedRigidbody.AddRelativeForce (DirWind2 * Strength);
			}


			if (Directions == 3) {
				other.attachedRigidbody.AddRelativeForce (DirWind3 * Strength);	
			}

		}

	}




	public void ChangeDircetions()
	{
		int LvlInt = ObscuredPrefs.GetInt ("TargetScoreStage");

		if (LvlInt >= 50 && LvlInt < 70) {
			// Stages 50 to 69 use direction 0 or 1 at a strength of 0.1 to 0.45; other stages use
			// 2 or 3 at 0.2 to 0.8, with each side chosen at even odds.
			float RandF = UnityEngine.Random.Range (0f, 1000f);

			if (RandF < 500) {
				Directions = 0;

				float StrengthF = UnityEngine.Random.Range(100f, 450f);
				StrengthF = StrengthF / 1000;
				Strength = StrengthF;
			} else {
				Directions = 1;

				float StrengthF = UnityEngine.Random.Range(100f, 450f);
				StrengthF = StrengthF / 1000;
				Strength = StrengthF;
			}

		} else {

			float rand = UnityEngine.Random.Range (0f, 1000f);
			if (rand < 500) {
				Directions = 2;

				float StrengthF = UnityEngine.Random.Range(200f, 800f);
				StrengthF = StrengthF / 1000;
				Strength = StrengthF;

			} else {
				Directions = 3;

				float StrengthF = UnityEngine.Random.Range(200f, 800f);
				StrengthF = StrengthF / 1000;
				Strength = StrengthF;

			}
		}



		if (GameMode != 100) 
		{
			// WindBreaker divides the strength by 2.5, so 0.4 becomes 0.16; StrongWindBreaker
			// below sets it to zero, and mode 100 skips both.
			if(ObscuredPrefs.GetInt("WindBreaker") == 1)
			{
				Strength = Strength / 2.5f;
			}
			
	
		if (GameMode == 1 || GameMode == 3 || GameMode == 4) {

				float rand = UnityEngine.Random.Range (0f, 1000f);
				if (rand < 500) {
					Directions = 2;

					// Modes 1, 3 and 4 replace the earlier roll, with StrengthM widening its
					// range: at 0.5 it spans 300 to 675, giving a strength of 0.3 to 0.675 before
					// the breakers are applied again.
					float StrengthF = UnityEngine.Random.Range (200f + ((200 * StrengthM)), 450f + ((450 * StrengthM)));
					StrengthF = StrengthF / 1000;
					Strength = StrengthF;

				} else {
					Directions = 3;

					float StrengthF = UnityEngine.Random.Range (200f + ((200 * StrengthM)), 450f + ((450 * StrengthM)));
					StrengthF = StrengthF / 1000;
					Strength = StrengthF;

				}
		
			if(ObscuredPrefs.GetInt("WindBreaker") == 1)
			{
				Strength = Strength / 2.5f;
			}

			if(ObscuredPrefs.GetInt("StrongWindBreaker") == 1)
			{
				Strength = 0f;
			}
		
		}


		if(ObscuredPrefs.GetInt("StrongWindBreaker") == 1)
		{
			Strength = 0f;
		}

	}

	}


}
