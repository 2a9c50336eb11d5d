/*
 * Counts game starts and shows the rating banner on each seventh start until it stops asking.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RateTheGame : MonoBehaviour {




	public GameObject ShowRatingBanner;
	


	// Use this for initialization
	void Start () 
	{

		if (ObscuredPrefs.GetInt ("NotRateAgain") == 0) {
		
			int GetRatingInt =  ObscuredPrefs.GetInt("GetRatingInt");

			GetRatingInt +=1;

			ObscuredPrefs.SetInt("GetRatingInt", GetRatingInt);


			// The banner shows on starts 7, 14 and 21; at 21 the count exceeds 14, so NotRateAgain
			// ends further counting.
			if (GetRatingInt % 7 == 0 && GetRatingInt != 0) {
			
				ShowRatingBanner.SetActive (true);

				if (GetRatingInt > 14) {

					ObscuredPrefs.SetInt("NotRateAgain", 1);

				}
			
			}

		}
	}












	public void Hide () 
	{

		ShowRatingBanner.SetActive (false);

	}




	public void ClickBanner () 
	{
		// Clicking the banner stops all later prompts.
		ObscuredPrefs.SetInt ("NotRateAgain", 1);

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.GarmeTia.Euro2016SoccerFlick");

	}
}
