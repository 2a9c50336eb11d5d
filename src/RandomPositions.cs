/*
 * Shows one variant from the obstacle group that matches the "GameMode" pref (5 trash, 6 signs, 7
 * barrels, 8 wheels) and hides the rest of that group. Start shows variant 0, and
 * RandomizePositions2 steps a counter and shows that variant instead. Other game modes leave every
 * group untouched.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class RandomPositions : MonoBehaviour {

	public int RandomizeCounterInt;

	public List<GameObject> TrashGrous = new List<GameObject>();
	public List<GameObject> SignSGroup = new List<GameObject>();
	public List<GameObject> BarelGroup = new List<GameObject>();
	public List<GameObject> WheelGroup = new List<GameObject>();


	// Use this for initialization
	void Start () {

		int GameMode = ObscuredPrefs.GetInt ("GameMode");

		if (GameMode == 5) {

			for (int i = 0; i < TrashGrous.Count; i++) {
				TrashGrous [i].SetActive (false);
			}

			TrashGrous [0].SetActive (true);

		}

		if (GameMode == 6) {

			for (int i = 0; i < SignSGroup.Count; i++) {
				SignSGroup [i].SetActive (false);
			}

			SignSGroup [0].SetActive (true);

		}

		if (GameMode == 7) {

			for (int i = 0; i < BarelGroup.Count; i++) {
				BarelGroup [i].SetActive (false);
			}

			BarelGroup [0].SetActive (true);

		}

		if (GameMode == 8) {

			for (int i = 0; i < WheelGroup.Count; i++) {
				WheelGroup [i].SetActive (false);
			}

			WheelGroup [0].SetActive (true);

		}

	}


	/// <summary>
	/// Advances RandomizeCounterInt, wrapping to 0 past the last index of SignSGroup, and the same
	/// counter then indexes whichever group the mode selects. For example, with four signs it runs
	/// 1, 2, 3, 0.
	/// </summary>
	public void RandomizePositions2 () {


		RandomizeCounterInt++;
		if(RandomizeCounterInt>SignSGroup.Count-1){
			RandomizeCounterInt = 0;
		}

		int GameMode = ObscuredPrefs.GetInt ("GameMode");

		if (GameMode == 5) {

			for (int i = 0; i < TrashGrous.Count; i++) {
				TrashGrous [i].SetActive (false);
			}
			print ("YEAH");
			TrashGrous [RandomizeCounterInt].SetActive (true);

		}

		if (GameMode == 6) {

			for (int i = 0; i < SignSGroup.Count; i++) {
				SignSGroup [i].SetActive (false);
			}
			print ("YEAH");
			SignSGroup [RandomizeCounterInt].SetActive (true);

		}

		if (GameMode == 7) {

			for (int i = 0; i < BarelGroup.Count; i++) {
				BarelGroup [i].SetActive (false);
			}
			print ("YEAH");
			BarelGroup [RandomizeCounterInt].SetActive (true);

		}

		if (GameMode == 8) {

			for (int i = 0; i < WheelGroup.Count; i++) {
				WheelGroup [i].SetActive (false);
			}
			print ("YEAH");
			WheelGroup [RandomizeCounterInt].SetActive (true);

		}




	}





}
