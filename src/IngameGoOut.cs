/*
 * Ends a round and returns to the main menu. GoOutIngame reads the score from the StartScript
 * component on GameLogicGO and the mode stored under GameMode in ObscuredPrefs. It keeps the score
 * as that mode's record when it beats the stored one. It then hands off to LoadLevelFunc, which
 * resets the time scale and starts the StartLoading coroutine to load MainMenu asynchronously.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;


public class IngameGoOut : MonoBehaviour {

	public GameObject GameLogicGO;
	public GameObject LoadingScreen;
	

	IEnumerator StartLoading(string LevelName)
	{
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while(!async.isDone)
		{
			Debug.Log(async.progress);
			// Yielding the operation itself suspends the coroutine until the load completes, so
			// the while check acts as a guard rather than a per-frame poll.
			yield return async;
		}
	}

	
	public void GoOutIngame(){

		// Get Score and compare with highscore
		int Score = GameLogicGO.GetComponent<StartScript> ().ScoreInt;
		int OGameMode = ObscuredPrefs.GetInt ("GameMode");
		// Modes 1 and 2 accept any score above the stored record, while modes 3 to 8 also require
		// a nonzero score; any other mode value updates no record.
		if (OGameMode == 1) {
			int Highscore = ObscuredPrefs.GetInt ("HighscoreTimeAttack");
			if (Score > Highscore) {
				ObscuredPrefs.SetInt ("HighscoreTimeAttack", Score);
			}
		}
		
		if (OGameMode == 2) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreTargetMode");
			if (Score > Highscore1) {
				ObscuredPrefs.SetInt ("HighscoreTargetMode", Score);
			}
		}

		if (OGameMode == 3) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreArcade");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscoreArcade", Score);
			}
		}

		if (OGameMode == 4) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreExpert");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscoreExpert", Score);
			}
		}

		if (OGameMode == 5) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreBarricade");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscoreBarricade", Score);
			}
		}

		if (OGameMode == 6) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscorePolesChallenge");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscorePolesChallenge", Score);
			}
		}


		if (OGameMode == 7) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreCardBordChallenge");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscoreCardBordChallenge", Score);
			}
		}


		if (OGameMode == 8) {
			int Highscore1 = ObscuredPrefs.GetInt ("HighscoreWallChallenge");
			if (Score > Highscore1 && Score!=0) {
				ObscuredPrefs.SetInt ("HighscoreWallChallenge", Score);
			}
		}

		
		// Load Menu////////////////////////////////
		LoadLevelFunc("MainMenu");
		// The coroutine has only started at this point, so this write lands in the same frame,
		// before the scene actually changes.
		ObscuredPrefs.SetInt("TutorialDone",1);
	}
	
	
	public void LoadLevelFunc (string LevelName) {
		// Time.timeScale persists across scene loads, so resetting it here keeps a slowed or
		// stopped clock from carrying into the menu.
		Time.timeScale = 1;
		StartCoroutine("StartLoading",LevelName);
		
	}
	
	
}
