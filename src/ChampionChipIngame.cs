/*
 * Simulates an AI opponent's scoring in game mode 5. Awake reads the opponent's stats and the
 * player's team multiplier from the stored team indices, then sets up the labels and the defender
 * level. Once StartBool is set, Update calls ScoreAI roughly every 2.75 s, and each hit is added
 * to the total passed to WinBoardS.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes; 
using System.Collections.Generic;
using UnityEngine.UI;

public class ChampionChipIngame : MonoBehaviour {

	public bool StartBool;
	private int GameModeInt;
	public List<GameObject> AllTeamsItems = new List<GameObject>();
	private int ExtraMultiplier;
	private float Accuracy;
	private float Power;
	private float Hitchance;
	public Text GoalKeeperText;
	public Text MultiPlierText;
	public Text ScoreText;
	private int GoalKeeperLevel;
	private float TimerF;
	public int HitScore;
	private int AddExtraCounter;
	private int AddExtraM;
	public int TotalScorePlayer2;
	private int TwoHitsInARow;
	public GameObject[] ArrowsGO;
	public WinBoard WinBoardS;
	private int Hitcounter;
	private int ShotsInt;
	public GameObject ScoreBoxTextPointsGO;
	// Use this for initialization
	void Awake () {
		GameModeInt = ObscuredPrefs.GetInt("GameMode");
		ExtraMultiplier = AllTeamsItems [ObscuredPrefs.GetInt ("ChampionOpponent")].GetComponent<ClothScript> ().ExtraMultiplier;
		Accuracy =AllTeamsItems [ObscuredPrefs.GetInt ("ChampionOpponent")].GetComponent<ClothScript> ().Accuracy; 
		Power = AllTeamsItems [ObscuredPrefs.GetInt ("ChampionOpponent")].GetComponent<ClothScript> ().Power; 
		Hitchance = (Accuracy/100) + (Power/100);
		// The player's team multiplier sets the starting keeper level, and the defenders get one
		// level less, so a multiplier of 0 gives keeper level 1 and defender level 0.
		GoalKeeperLevel = 1 + AllTeamsItems [ObscuredPrefs.GetInt ("YourCountry")].GetComponent<ClothScript> ().ExtraMultiplier;
		GetComponent<AllDefenders> ().DefenderLevelInt = GoalKeeperLevel -1;
		GoalKeeperText.text = GoalKeeperLevel.ToString ();
		MultiPlierText.text = ExtraMultiplier.ToString () + "X";
		ScoreText.text = "0";
		// Raising Accuracy guarantees that Accuracy + Power is at least 50 for the hit rolls.
		if((Accuracy + Power) < 50)
		{
			Accuracy = 50;
		}
		
	}
	void ScoreAI()
	{
		ShotsInt++;
		// Range excludes its maximum, so at keeper level 1 the roll is 0 to 72. With Accuracy +
		// Power of 50 a shot hits on rolls 0 to 49, about 68%. Each keeper level widens the roll
		// by 3 and lowers the hit rate.
		int RandomAcc = Random.Range(0, (70 + (3*GoalKeeperLevel)));
		if((Accuracy+Power) > RandomAcc)
		{
			int HitPointsRnd = Random.Range(0, 1000);
			if(HitPointsRnd < 333f)
			{
				HitScore = 10;
			}
			if(HitPointsRnd >= 333f && HitPointsRnd < 666f)
			{
				HitScore = 20;
			}
			if(HitPointsRnd >= 666f)
			{
				HitScore = 30;
			}

			// The base of 10, 20 or 30 is scaled by the opponent multiplier plus earned extras: 20
			// with ExtraMultiplier 1 and no extras gives 40.
			HitScore = HitScore * (1 + ExtraMultiplier + AddExtraM);
			AddExtraCounter ++;
			if(AddExtraCounter > 5)
			{
				AddExtraCounter = 0;
				AddExtraM ++;
				GoalKeeperLevel ++;
				GoalKeeperText.text = GoalKeeperLevel.ToString();
				MultiPlierText.text = ((1 + ExtraMultiplier + AddExtraM)).ToString() + "X";
			}
			TwoHitsInARow ++;
			// The counter is reset at 2, so every second consecutive hit rolls for a bonus, which
			// is granted on 699 of 1000 draws.
			if(TwoHitsInARow %2 == 0 && TwoHitsInARow != 0)
			{
				TwoHitsInARow = 0;

				int BonusHitsRnd = Random.Range(0, 1000);
				int BonusHitsRnd1 = Random.Range(0, 1000);
				if(BonusHitsRnd1 > 300)
				{
					if(BonusHitsRnd < 500f)
					{
						HitScore = HitScore * 2;
					}
					if(BonusHitsRnd > 500f && BonusHitsRnd < 900)
					{
						HitScore = HitScore * 5;
					}
					if(BonusHitsRnd > 900)
					{
						HitScore = HitScore * 10;
					}
				}
			}
			for(int j=0; j < ArrowsGO.Length; j++)
			{
				ArrowsGO[j].SetActive(false);
			}
			
			for(int j=0; j < AddExtraCounter; j++)
			{
				ArrowsGO[j].SetActive(true);
			}
			TotalScorePlayer2 +=	HitScore;
			Hitcounter ++;
			ScoreText.text = TotalScorePlayer2.ToString();
			WinBoardS.ScorePlayer2Int = TotalScorePlayer2;
			WinBoardS.HitsPlayer2Int = Hitcounter;
			WinBoardS.TotalShotsPlayer2Int = ShotsInt;
			ScoreBoxTextPointsGO.GetComponent<Text>().text = "+" + HitScore.ToString();
			ScoreBoxTextPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");

			
		}else{
			TwoHitsInARow = 0;
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(StartBool && GameModeInt == 5)
		{
			TimerF += Time.deltaTime;
			if(TimerF > (2.75f))
			{
				ScoreAI();
				TimerF = 0;
			}
		}
	}
}
