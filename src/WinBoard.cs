/*
 * Runs the end-of-round results board. StartWinBoard hides the high-score banner, starts the
 * ShowWinBoard coroutine and counts rounds to decide when to show a full-screen video ad.
 * ShowWinBoard reads the round totals held in the public score fields and reveals each statistic
 * after a 0.45 second pause with a cash sound. It also banks experience, gold, stage progress and
 * per-mode high scores in ObscuredPrefs, keyed by the stored GameMode. Mode 5 takes a separate
 * two-player branch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class WinBoard : MonoBehaviour
{
	public GameObject GameLogicGO;
	public GameObject HightScoreGO;

	public AudioClip CashSound;	

	public UnityEngine.UI.Text TotalPointsText;
	public UnityEngine.UI.Text TotalShotsText;
	public UnityEngine.UI.Text TotalHitsText;
	public UnityEngine.UI.Text PercentageText;
	public UnityEngine.UI.Text ExperienceText;
	public UnityEngine.UI.Text GoldText;

	/// <summary>
	/// These hold the local player's score, shots and hits for the round; ShowWinBoard reads them,
	/// so they must be set before StartWinBoard is called.
	/// </summary>
	public int TotalScoreInt2;
	public int TotalShotsInt;
	public int HitShotsInt;
	public bool ChampionBool;

	/// <summary>
	/// ShowWinBoard sets this when the mode-2 target is reached, and it gates that mode's stage
	/// gold; nothing in this class clears it.
	/// </summary>
	private bool GotItBool;

	public GameObject CommercialGO;

	public UnityEngine.UI.Text PointsPlayer1Text;
	public UnityEngine.UI.Text PointsPlayer2Text;

	/// <summary>
	/// These are the second player's totals, shown and compared only in the mode-5 branch of
	/// ShowWinBoard.
	/// </summary>
	public int ScorePlayer2Int;
	public int HitsPlayer2Int;
	public int TotalShotsPlayer2Int;
	public float PercentagePlayer2;

	public UnityEngine.UI.Text TotalScorePlayer2Text;
	public UnityEngine.UI.Text HitTextPlayer2Text;
	public UnityEngine.UI.Text TotalShotsPlayer2Text;
	public UnityEngine.UI.Text PercentagePlayer2Text;



/// <summary>
/// Assigning the clip and calling Play restarts the AudioSource, so each call cuts off any cash
/// sound still playing rather than layering it.
/// </summary>
public void CashSoundFunc()
	{
		GetComponent<AudioSource> ().clip = CashSound;
		GetComponent<AudioSource> ().Play ();
	}



public void StartWinBoard()
	{
		HightScoreGO.SetActive (false);
		// StartCoroutine runs ShowWinBoard up to its first yield right away, so the score text and
		// experience are already saved before the ad counter below changes.
		StartCoroutine (ShowWinBoard());


		int GetCounter = ObscuredPrefs.GetInt ("CommercialCounter");
		int GameMode = ObscuredPrefs.GetInt ("GameMode");

		// The counter is stored after every board, so the ad cadence carries across scene loads;
		// for example, a stored 7 becomes 8, which is a multiple of both 4 and 2.
		GetCounter = GetCounter + 1;
		ObscuredPrefs.SetInt("CommercialCounter", GetCounter);

		if(GameMode == 2)
		{
			// Mode 2 shows the video every fourth board, mode 4 every second board, and the modes
			// listed below on every board; other modes never show it here.
			if(GetCounter % 4 == 0 && GetCounter != 0)
			{
				CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
			}
		}


		if(GameMode == 4)
		{
			if(GetCounter % 2 == 0 && GetCounter != 0)
			{
				CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
			}
		}

		if(GameMode == 1 || GameMode == 3 || GameMode == 5 || GameMode == 100)
		{
			CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
		}
	}


public void Retry()
	{
		Application.LoadLevel ("Level1");
	}

public void Quit()
	{
		Application.LoadLevel ("MainMenu");
	}



	/// <summary>
	/// Reveals the statistics one at a time and persists the rewards. GameMode is read once, so
	/// every branch below follows the value stored when the board opened.
	/// </summary>
	private IEnumerator ShowWinBoard()
	{
		
		int GameMode = ObscuredPrefs.GetInt ("GameMode");



		// Every mode except 5 takes this single-player path; mode 5 goes to the two-player else
		// branch at the end.
		if (GameMode != 5) 
		{
		
			TotalPointsText.text = TotalScoreInt2.ToString();


		// Accuracy as a percentage; zero shots count as 0 percent.
		float PercantageF = TotalShotsInt > 0 ? (float)HitShotsInt / (float)TotalShotsInt : 0f;

		PercantageF = PercantageF * 100;

		// Experience works out to hits times percentage: 8 hits from 10 shots gives 80 percent,
		// and (int)(8 * 100 * 80 * 1 / 100) = 640.
		int ExperienceInt = (int)(HitShotsInt * 100 * PercantageF * 1 / 100);
		
		int GetCurrentExperience = ObscuredPrefs.GetInt ("Experience");
		GetCurrentExperience = GetCurrentExperience + ExperienceInt;
		ObscuredPrefs.SetInt ("Experience", GetCurrentExperience);

			CashSoundFunc ();

			yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			TotalShotsText.text = TotalShotsInt.ToString();



		yield return new WaitForSeconds (0.45f);

		if (GameMode == 1) {
			int GettStageInt = ObscuredPrefs.GetInt ("TimeAttackStage");

			// The stage advances only when the score strictly beats 5000 plus 500 per stage; at
			// stage 2 that means above 6000.
			int CalcTargetScoreInt = 5000 + (GettStageInt * 500);

			if (TotalScoreInt2 > CalcTargetScoreInt) {
			
				GettStageInt = GettStageInt + 1;

				ObscuredPrefs.SetInt ("TimeAttackStage", GettStageInt);

			}
		
			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreTimeAttack");

			// A new record is saved, and HightScoreGO is shown and animated; a score equal to the
			// old record does not count.
			if (TotalScoreInt2 > OldHighScore) {

				ObscuredPrefs.SetInt ("HighscoreTimeAttack", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");

			}
		
		}



		if (GameMode == 2) {

			int GettStageInt = ObscuredPrefs.GetInt ("TargetScoreStage");
			// The integer arithmetic runs left to right before the float conversion: stage 3 gives
			// 120*3*10/5*3 = 2160, then 21.6 truncates to 21, and the target rounds down to 2100.
			float CalcTargetScoreInt = 120 * GettStageInt * 10 / 5 * GettStageInt;
			int GetRoundNumber = (int)(CalcTargetScoreInt / 100);
			GetRoundNumber = GetRoundNumber * 100;

			if (TotalScoreInt2 >= GetRoundNumber) {

				GotItBool = true;

			}
		
			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreTargetMode");

			if (TotalScoreInt2 > OldHighScore) {

				ObscuredPrefs.SetInt ("HighscoreTargetMode", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");
			}
		
		}


		if (GameMode == 3) {

			int GettStageInt = ObscuredPrefs.GetInt ("ArcadeModeStage");

			int CalcTargetScoreInt = 5000 + (GettStageInt * 500);

			if (TotalScoreInt2 > CalcTargetScoreInt) {

				GettStageInt = GettStageInt + 1;

				ObscuredPrefs.SetInt ("ArcadeModeStage", GettStageInt);


			}

			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreArcade");

			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscoreArcade", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");

			}
		}



		if (GameMode == 4) {

			int GettStageInt = ObscuredPrefs.GetInt ("ExpertModeStage");

			// This stage target starts lower, at 1000 plus 500 per stage, so stage 4 needs more
			// than 3000.
			int CalcTargetScoreInt = 1000 + (GettStageInt * 500);

			if (TotalScoreInt2 > CalcTargetScoreInt) {

				GettStageInt = GettStageInt + 1;

				ObscuredPrefs.SetInt ("ExpertModeStage", GettStageInt);

			}


			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreExpert");

			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscoreExpert", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");


			}
		}


			
		if (GameMode == 5) {


														
			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreBarricade");


			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscoreBarricade", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");


			}
		}

		// Modes 6 to 8 only update their own high-score keys, and each new record must also be a
		// nonzero score.
		if (GameMode == 6) {



			int OldHighScore = ObscuredPrefs.GetInt ("HighscorePolesChallenge");


			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscorePolesChallenge", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");


			}
		}

		if (GameMode == 7) {



			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreCardBordChallenge");


			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscoreCardBordChallenge", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");


			}
		}

		if (GameMode == 8) {



			int OldHighScore = ObscuredPrefs.GetInt ("HighscoreWallChallenge");


			if (TotalScoreInt2 > OldHighScore && TotalScoreInt2 != 0) {

				ObscuredPrefs.SetInt ("HighscoreWallChallenge", TotalScoreInt2);
				HightScoreGO.SetActive (true);
				HightScoreGO.GetComponent<Animator> ().Play ("AnimationHighScore");


			}
		}



			
		// Each remaining statistic appears after another 0.45 second pause with its own cash
		// sound; the single-player reveal spans six pauses, about 2.7 seconds.
		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			TotalHitsText.text = HitShotsInt.ToString();

		
		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			// The "0" format rounds the percentage to a whole number for display, so 66.67 shows
			// as 67.
			PercentageText.text = PercantageF.ToString("0");

		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			ExperienceText.text = ExperienceInt.ToString("0");

		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();

		if (GameMode == 1) {
			
			// ExperienceInt / 30 is integer division done before the float assignment, so 640
			// experience gives 21 gold, or 42 with the DoubleGold flag.
			float Gold = ExperienceInt / 30;

			if (ObscuredPrefs.GetInt ("DoubleGold") == 1) {
				Gold = Gold * 2;
			}
			GoldText.text = ((int)Gold).ToString();

			int getGold = ObscuredPrefs.GetInt ("Gold");
			getGold = getGold + (int)Gold;
			ObscuredPrefs.SetInt ("Gold", getGold);
		}


		// Mode 2 pays gold only on stages that are multiples of 10 up to 100, with no DoubleGold
		// bonus. It pays 10 at stage 10, then doubles from 20 at stage 20 up to 5120 at stage 100;
		// on other stages GoldText is left unchanged.
		if (GameMode == 2 && GotItBool) {
			int GettStageInt = ObscuredPrefs.GetInt ("TargetScoreStage");

			if (GettStageInt == 10) {
				float Gold = 10;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 20) {
				float Gold = 20;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 30) {
				float Gold = 40;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}


			if (GettStageInt == 40) {
				float Gold = 80;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 50) {
				float Gold = 160;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 60) {
				float Gold = 320;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 70) {
				float Gold = 640;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 80) {
				float Gold = 1280;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 90) {
				float Gold = 2560;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}

			if (GettStageInt == 100) {
				float Gold = 5120;
				GoldText.text = ((int)Gold).ToString ();
				int getGold = ObscuredPrefs.GetInt ("Gold");
				getGold = getGold + (int)Gold;
				ObscuredPrefs.SetInt ("Gold", getGold);
			}
		}
			
			

		if (GameMode == 3) {

			// Modes 3 and 4 divide experience by 27 and 22 in the same integer way, so 640
			// experience gives 23 and 29 gold.
			float Gold = ExperienceInt / 27;

			if (ObscuredPrefs.GetInt ("DoubleGold") == 1) {
				Gold = Gold * 2;
			}
			GoldText.text = ((int)Gold).ToString ();

			int getGold = ObscuredPrefs.GetInt ("Gold");
			getGold = getGold + (int)Gold;
			ObscuredPrefs.SetInt ("Gold", getGold);

		}


		if (GameMode == 4) {

			float Gold = ExperienceInt / 22;

			if (ObscuredPrefs.GetInt ("DoubleGold") == 1) {
				Gold = Gold * 2;
			}
			GoldText.text = ((int)Gold).ToString ();

			int getGold = ObscuredPrefs.GetInt ("Gold");
			getGold = getGold + (int)Gold;
			ObscuredPrefs.SetInt ("Gold", getGold);

		}


		// This covers every mode above 4 that reaches this branch, including 100, at a divisor of
		// 25, so 640 experience gives 25 gold.
		if (GameMode > 4) {

			float Gold = ExperienceInt / 25;

			if (ObscuredPrefs.GetInt ("DoubleGold") == 1) {
				Gold = Gold * 2;
			}
			GoldText.text = ((int)Gold).ToString ();

			int getGold = ObscuredPrefs.GetInt ("Gold");
			getGold = getGold + (int)Gold;
			ObscuredPrefs.SetInt ("Gold", getGold);

		}

		} 
		else 
		{
			// The two-player branch advances ChampionStage on every finished match, whatever the
			// result.
			int GetChampionStageInt = ObscuredPrefs.GetInt ("ChampionStage");

			GetChampionStageInt = GetChampionStageInt + 1;

			ObscuredPrefs.SetInt ("ChampionStage", GetChampionStageInt);




			// Match points are whole thousands of score, so 3500 scores 3 and 2999 scores 2; the
			// result compares points, not raw scores.
			int PointsPlayer1 = TotalScoreInt2 / 1000;
			int PointsPlayer2 = ScorePlayer2Int / 1000;


			PointsPlayer1Text.text = PointsPlayer1.ToString();
			PointsPlayer2Text.text = PointsPlayer2.ToString();


			// A win stores 1 in WonThisMatchChampionChip and sets WonChampionchip once
			// StageCounter is 6 or more. A loss stores 2 and a tie stores 3, and only a win or a
			// loss records the goal counts.
			if (PointsPlayer1 > PointsPlayer2) {

				ObscuredPrefs.SetInt ("WonThisMatchChampionChip", 1);

				if (ObscuredPrefs.GetInt ("StageCounter") >= 6) {
					ObscuredPrefs.SetInt ("WonChampionchip", 1);
				}


				ObscuredPrefs.SetInt ("LastMatchMeGoals", PointsPlayer1);
				ObscuredPrefs.SetInt ("LastMatchOpponentGoals", PointsPlayer2);

			}


			if (PointsPlayer1 < PointsPlayer2) {

				ObscuredPrefs.SetInt ("WonThisMatchChampionChip", 2);
				
				ObscuredPrefs.SetInt ("LastMatchMeGoals", PointsPlayer1);
				ObscuredPrefs.SetInt ("LastMatchOpponentGoals", PointsPlayer2);

			}

			if (PointsPlayer1 == PointsPlayer2) {

				ObscuredPrefs.SetInt ("WonThisMatchChampionChip", 3);
			}


			TotalPointsText.text = TotalScoreInt2.ToString ();
			TotalScorePlayer2Text.text = ScorePlayer2Int.ToString ();




			float PercantageF = TotalShotsInt > 0 ? (float)HitShotsInt / (float)TotalShotsInt : 0f;

			PercantageF = PercantageF * 100;

			// This branch weights experience by 60 instead of 100: 8 hits from 10 shots gives
			// (int)(8 * 60 * 80 / 100) = 384.
			int ExperienceInt = (int)(HitShotsInt * 60 * PercantageF * 1 / 100);

			int GetCurrentExperience = ObscuredPrefs.GetInt ("Experience");
			GetCurrentExperience = GetCurrentExperience + ExperienceInt;
			ObscuredPrefs.SetInt ("Experience", GetCurrentExperience);





			PercentagePlayer2 = (float)HitsPlayer2Int / (float)TotalShotsPlayer2Int;

			PercentagePlayer2 = PercentagePlayer2 * 100;

			CashSoundFunc ();


		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			TotalShotsText.text = TotalShotsInt.ToString();
			TotalShotsPlayer2Text.text = TotalShotsPlayer2Int.ToString();

		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			TotalHitsText.text = HitShotsInt.ToString();
			HitTextPlayer2Text.text = HitsPlayer2Int.ToString();


		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			PercentageText.text = PercantageF.ToString("0");
			PercentagePlayer2Text.text = PercentagePlayer2.ToString("0");


		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();
			ExperienceText.text = ExperienceInt.ToString("0");


		yield return new WaitForSeconds (0.45f);
			CashSoundFunc ();





			// Gold here is experience divided by 20 with integer division, so 384 experience gives
			// 19 gold, or 38 with DoubleGold.
			float Gold = ExperienceInt / 20;

			if (ObscuredPrefs.GetInt ("DoubleGold") == 1) {
				Gold = Gold * 2;
			}
			GoldText.text = ((int)Gold).ToString ();

			int getGold = ObscuredPrefs.GetInt ("Gold");
			getGold = getGold + (int)Gold;
			ObscuredPrefs.SetInt ("Gold", getGold);
			


		}



	}



}
