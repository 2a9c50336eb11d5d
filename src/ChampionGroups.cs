/*
 * Runs a tournament of six four-team groups followed by four knockout rounds, and keeps every
 * result in PlayerPrefs and ObscuredPrefs so progress survives scene loads between the player's
 * own matches. Start reads the stored StageCounter (0–2 are group matchdays, 3–6 knockout rounds)
 * and calls OnStartFunc twice. When ChampionStage is 1, the first pass books the result the player
 * brought back, simulates and stores the rest of that round, clears ChampionStage and advances
 * StageCounter. The second pass then stores nothing: it re-sorts the tables, lays out the round
 * now due, picks ChampionOpponent and runs CheckIfILost. CalcMatch is the shared simulator, and
 * StateCounter selects which keys it writes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ChampionGroups : MonoBehaviour {

	/// <summary>
	/// Set in Start when StageCounter had to be clamped to 6, or when WonThisMatchChampionChip and
	/// ChampionStage are both 0. It is read only by the check that decides whether Start calls
	/// SimulateNewRound.
	/// </summary>
	public bool DontCalcAnythingBool;
	/// <summary>
	/// NoMatchInt counts how often CheckIfILost finds YourTeam in the current knockout list. It is
	/// never reset in this class, so it only grows over the component's life. While it is 0 at
	/// StateCounter 3 or above, the no-group-passed screen is shown.
	/// </summary>
	public int MyPositionInGroup, NoMatchInt;
	/// <summary>
	/// Letter A–F of the group that contains YourTeam, set by CheckGroup. Each SortGroup method
	/// compares it with its own letter before redoing the yellow highlight. If YourTeam is in no
	/// group list, the serialized value stays.
	/// </summary>
	public string MyGroup;
	/// <summary>
	/// Master team list. ObscuredPrefs stores positions in this list under YourCountry and
	/// ChampionOpponent. Each entry must carry a ClothScript, because its FlagName builds every
	/// per-team PlayerPrefs key and every flag sprite path.
	/// </summary>
	public List<GameObject> AllTeamsItems = new List<GameObject>();
	/// <summary>
	/// Team objects of each group at indices 0..3. The fixture methods pair these fixed indices, so
	/// reordering a list in the inspector changes who meets whom on each matchday.
	/// </summary>
	public List<GameObject> CountryItemsA = new List<GameObject>();
	public List<GameObject> CountryItemsB = new List<GameObject>();
	public List<GameObject> CountryItemsC = new List<GameObject>();
	public List<GameObject> CountryItemsD = new List<GameObject>();
	public List<GameObject> CountryItemsE = new List<GameObject>();
	public List<GameObject> CountryItemsF = new List<GameObject>();
	/// <summary>
	/// Text label objects for each group's table rows. After sorting they hold team names in ranked
	/// order, and the knockout draw reads their text back. A row index therefore means a table
	/// position, not a fixed team.
	/// </summary>
	public List<GameObject> GroupTeamsA = new List<GameObject>();
	public List<GameObject> GroupTeamsB = new List<GameObject>();
	public List<GameObject> GroupTeamsC = new List<GameObject>();
	public List<GameObject> GroupTeamsD = new List<GameObject>();
	public List<GameObject> GroupTeamsE = new List<GameObject>();
	public List<GameObject> GroupTeamsF = new List<GameObject>();
	/// <summary>
	/// Point labels for the same rows as GroupTeams*. The SortGroup methods write their text, and
	/// CheckGroup and the SortGroup methods color them together with the name labels.
	/// </summary>
	public List<GameObject> GroupPointsA = new List<GameObject>();
	public List<GameObject> GroupPointsB = new List<GameObject>();
	public List<GameObject> GroupPointsC = new List<GameObject>();
	public List<GameObject> GroupPointsD = new List<GameObject>();
	public List<GameObject> GroupPointsE = new List<GameObject>();
	public List<GameObject> GroupPointsF = new List<GameObject>();
	/// <summary>
	/// Scratch list of the 16 group-row labels picked for the first knockout round.
	/// FillUpListStage1 and GetOldStage1 clear it and refill it before resolving each label to a
	/// team object in SortList.
	/// </summary>
	public List<GameObject> Stage1Items = new List<GameObject>();
	/// <summary>
	/// Flag image for each first-round bracket slot. Element i shows SortList[i], so SortList must
	/// have at least as many entries as this list and Stage1CountryNames.
	/// </summary>
	public List<Image> Stage1Flags = new List<Image>();
	public List<Text> Stage1CountryNames = new List<Text>();
	public List<GameObject> Stage2Items = new List<GameObject>();
	public List<Image> Stage2Flags = new List<Image>();
	public List<Text> Stage2CountryNames = new List<Text>();
	private int wonorlost = 4;
	public List<GameObject> Stage3Items = new List<GameObject>();
	public List<Image> Stage3Flags = new List<Image>();
	public List<Text> Stage3CountryNames = new List<Text>();
	public List<GameObject> Stage4Items = new List<GameObject>();
	public List<Image> Stage4Flags = new List<Image>();
	public List<Text> Stage4CountryNames = new List<Text>();
	/// <summary>
	/// Team objects of the first knockout round in bracket order. Consecutive entries (0,1), (2,3)
	/// and so on play each other.
	/// </summary>
	public List<GameObject> SortList = new List<GameObject>();
	public List<GameObject> Pairs1 = new List<GameObject>();
	public List<GameObject> Pairs2 = new List<GameObject>();
	/// <summary>
	/// Teams still in after each knockout round, kept in bracket order so that consecutive pairs
	/// meet again in the next round. The CalcWinner methods fill them from stored or fresh results,
	/// and so do the GetOldStage methods.
	/// </summary>
	public List<GameObject> TeamsStage2 = new List<GameObject>();
	public List<GameObject> TeamsStage3 = new List<GameObject>();
	public List<GameObject> TeamsStage4 = new List<GameObject>();
	public List<GameObject> TeamsStage5 = new List<GameObject>();
	/// <summary>
	/// Goal labels for each bracket slot. They are activated and filled only for rounds whose
	/// results are already stored.
	/// </summary>
	public List<Text> TeamsStage1Score = new List<Text>();
	public List<Text> TeamsStage2Score = new List<Text>();
	public List<Text> TeamsStage3Score = new List<Text>();
	public List<Text> TeamsStage4Score = new List<Text>();
	/// <summary>
	/// Scratch state of the most recent CalcMatch call, kept in fields and overwritten by every
	/// call.
	/// </summary>
	private float Team1Strength, Team2Strength;
	private int GoalsTeam1, GoalsTeam2;
	private float PercentageStrongerTeam1, PercentageStrongerTeam2;
	/// <summary>
	/// Points of the last simulated or booked match: 3 for a win, 1 each for a draw, 0 for a loss.
	/// CalcMatch and CalcMyLastMatch set them and then read PointsTeam1 == 3 to decide the knockout
	/// winner flag.
	/// </summary>
	private int PointsTeam1, PointsTeam2;
	/// <summary>
	/// The player's team. OnStartFunc looks it up again on every pass from the YourCountry index,
	/// and it is compared by reference with group and bracket entries.
	/// </summary>
	public GameObject YourTeam;
	/// <summary>
	/// Two sets of header widgets. The *Flag / *Name pair shows the fixture with the EuroFlags
	/// sprite that has no suffix. The *Image / *Text pair uses the sprite with suffix 1 next to the
	/// last stored score.
	/// </summary>
	public Image MyCountryImage, MyCountryFlag;
	public Image CountryImageOpponent, OpponentCountryFlag;
	public Text MyCountryText, MyCountryName;
	public Text MyGoalsText;
	public Text CountryTextOpponent, OpponentCountryText;
	public Text GoalsTextOpponent;
	/// <summary>
	/// Result screen. Its LostChampionChip component is told which outcome to show: Stage1 to
	/// Stage5, or NoGroupPassed.
	/// </summary>
	public GameObject YouLostTheTournamentGO;
	public bool WonOrLostBool;
	/// <summary>
	/// Working copy of the StageCounter key. 0, 1 and 2 select the group matchdays and 3 to 6 the
	/// four knockout rounds. It is reread in OnStartFunc and advanced at most once per pending
	/// result in CalcMatches.
	/// </summary>
	public int StateCounter;
	/// <summary>
	/// Bracket columns. A round's column is activated together with all earlier columns, so the
	/// path so far stays visible.
	/// </summary>
	public GameObject AllStage1GO;
	public GameObject AllStage2GO;
	public GameObject AllStage3GO;
	public GameObject AllStage4GO;
	/// <summary>
	/// Stays false until the first CalcMatches call ends. CheckIfILost therefore runs only on later
	/// calls, such as the second pass in Start, when StateCounter already names the round about to
	/// be played.
	/// </summary>
	private bool once2;
	private bool KoStageBool;
	/// <summary>
	/// Knockout view container. It is activated when the first knockout round is drawn and whenever
	/// StateCounter ends a pass above 3.
	/// </summary>
	public GameObject KOStageGO;
	/// <summary>
	/// Write cursor shared by the SortGroup methods. Each method resets it to 3 and counts it down
	/// to 0.
	/// </summary>
	private int z;

	void Start () {
		// A stored loss from an earlier visit shows the result screen, wipes all tournament keys
		// and asks to load the selection scene. Start does not return here, so the code below
		// still runs in this call against the values just reset.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YouLostChampionChip") == 1) {
			YouLostTheTournamentGO.SetActive(true);
			ResetChampionChip();
			transform.GetComponent<LoadLevel>().LoadLevelFunc("ChampionChipSelection");
		}
		// Read here so the clamp below can correct an out-of-range value before OnStartFunc reads
		// the key again. For example, a stored 7 becomes 6 and is written back.
		StateCounter = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("StageCounter");
		Debug.Log("STAGECOUNTER: " + StateCounter);
		if (StateCounter > 6) {
			StateCounter = 6;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StageCounter", 6);
			DontCalcAnythingBool = true;
		}
		// First pass. If ChampionStage is 1, it books the pending result, stores the simulated
		// matches of that round and advances StageCounter (see CalcMatches).
		PreCalcMatches();
		int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
		// A stored 0 in both keys means no played result is waiting, so no new round is computed.
		if (MatchResult == 0 && CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionStage") == 0) {
			DontCalcAnythingBool = true;
		}
		if (DontCalcAnythingBool == false) {
			SimulateNewRound();
		}
		// Second pass. ChampionStage is now 0, so CalcMatch stores nothing. This pass lays out the
		// round StageCounter now points to, sets ChampionOpponent for the next match and, because
		// once2 is set, runs CheckIfILost. Without it the screen would keep the layout of the
		// round that just finished.
		PreCalcMatches();
	}

	/// <summary>
	/// Public entry point that only forwards to OnStartFunc. Each call is one full pass over the
	/// current stage.
	/// </summary>
	public void PreCalcMatches() {
		OnStartFunc();
	}

	/// <summary>
	/// Returns the tournament to its start state. Six ObscuredPrefs progress keys go to 0. For each
	/// team in AllTeamsItems, PlayerPrefs group points, the four knockout win flags and the four
	/// knockout goal counts go to 0. YourCountry and the LastMatch goal keys are not touched.
	/// </summary>
	public void ResetChampionChip() { //Set all stuff to 0
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("YouLostChampionChip", 0);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionStage", 0);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StageCounter", 0);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("WonThisMatchChampionChip", 0);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", 0);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StartedChampionChip", 0);
		// Keys are built from FlagName, so two teams with the same FlagName would share and
		// overwrite each other's entries.
		for (int i = 0; i < AllTeamsItems.Count; i++) {
			PlayerPrefs.SetInt("League" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName + "Points", 0);
			PlayerPrefs.SetInt("KOStage1" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage2" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage3" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage4" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage1Goals" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage2Goals" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage3Goals" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
			PlayerPrefs.SetInt("KOStage4Goals" + AllTeamsItems[i].GetComponent<ClothScript>().FlagName, 0);
		}
	}

	/// <summary>
	/// Simulates one match, or takes over the player's own knockout result. Results are stored only
	/// while ChampionStage is 1, under keys chosen by StateCounter: League points below 3, and
	/// KOStage1..4 win flags and goals for 3..6. In knockout rounds the pair containing YourTeam is
	/// not simulated; its outcome comes from the stored match result, and a loss opens the result
	/// screen.
	/// </summary>
	public void CalcMatch(GameObject Team1, GameObject Team2, GameObject PointsTeam1Text, GameObject PointsTeam2Text) {
		// Strength is (Accuracy + Power) × ExtraMultiplier. For example, (6 + 4) × 1.5 = 15 for
		// Team1 against (4 + 4) × 1 = 8 for Team2.
		Team1Strength = (Team1.GetComponent<ClothScript>().Accuracy + Team1.GetComponent<ClothScript>().Power) * Team1.GetComponent<ClothScript>().ExtraMultiplier; 
		Team2Strength = (Team2.GetComponent<ClothScript>().Accuracy + Team2.GetComponent<ClothScript>().Power) * Team2.GetComponent<ClothScript>().ExtraMultiplier;
		// Ratio of each side's strength to the other's, then floored at 1, so only the stronger
		// side gets a factor above 1. With 15 and 8 the ratios are 1.875 and 0.533, and the second
		// is raised to 1.
		PercentageStrongerTeam1 =  Team1Strength / Team2Strength;
		PercentageStrongerTeam2 =  Team2Strength / Team1Strength;
		if (PercentageStrongerTeam2 < 1) PercentageStrongerTeam2 = 1;
		if (PercentageStrongerTeam1 < 1) PercentageStrongerTeam1 = 1;
		// Integer Random.Range excludes its upper bound, so each base score is 1 or 2.
		GoalsTeam1 = UnityEngine.Random.Range (1, 3);
		GoalsTeam2 = UnityEngine.Random.Range (1, 3);
		// The ratio is truncated to an int before multiplying, so it only matters from double
		// strength up. A ratio of 1.875 gives ×1, while 20 against 8 (2.5) gives ×2. A product
		// above 3, such as 2 × 2 = 4, is replaced by a new roll of 3 or 4.
		GoalsTeam1 = GoalsTeam1 * (int)PercentageStrongerTeam1;
		if (GoalsTeam1 > 3) GoalsTeam1 = UnityEngine.Random.Range (3, 5);
		GoalsTeam2 = GoalsTeam2 * (int)PercentageStrongerTeam2;
		if (GoalsTeam2 > 3) GoalsTeam2 = UnityEngine.Random.Range (3, 5);
		// Range(-1, 1) returns -1 or 0, so each score can only drop by one, and the clamps below
		// keep it at 0 or more. Example: base 2, ×1, then -1 gives 1.
		GoalsTeam1 = GoalsTeam1 + UnityEngine.Random.Range(-1,1);
		GoalsTeam2 = GoalsTeam2 + UnityEngine.Random.Range(-1,1);
		if (GoalsTeam1 < 0) GoalsTeam1 = 0;
		if (GoalsTeam2 < 0) GoalsTeam2 = 0;
		// Exactly one of these three blocks applies, so both point fields always end up set.
		if (GoalsTeam1 > GoalsTeam2) {
			PointsTeam1 = 3;
			PointsTeam2 = 0;
		}
		if (GoalsTeam1 < GoalsTeam2) {
			PointsTeam1 = 0;
			PointsTeam2 = 3;
		}
		if (GoalsTeam1 == GoalsTeam2) {
			PointsTeam1 = 1;
			PointsTeam2 = 1;
		}
		// From StateCounter 3 on, a draw is not kept. The team with strictly greater strength gets
		// an extra goal and the win, and equal strengths give the win to Team2. Example: 1–1 with
		// strengths 15 and 8 becomes 2–1 for Team1.
		if (GoalsTeam1 == GoalsTeam2 && StateCounter >= 3)
		{
			if (Team1Strength > Team2Strength) {
				PointsTeam1 = 3;
				PointsTeam2 = 0;
				GoalsTeam1++;
			}
			else {
				GoalsTeam2++;
				PointsTeam1 = 0;
				PointsTeam2 = 3;
			}
		}
		// Nothing is persisted unless ChampionStage is 1. CalcMatches clears that flag at the end
		// of its first call, so later passes in the same Start run the simulation without storing
		// anything.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionStage") == 1) {
			// Group matchday: each team's points are added to its running League<FlagName>Points
			// total, which the SortGroup methods rank. For example, a stored 4 plus a win becomes
			// 7.
			if (StateCounter < 3) {
				int OldPoints = PlayerPrefs.GetInt("League" + Team1.GetComponent<ClothScript>().FlagName + "Points");
				OldPoints = OldPoints + PointsTeam1;
				PlayerPrefs.SetInt("League" + Team1.GetComponent<ClothScript>().FlagName + "Points", OldPoints);
				int OldPoints2 = PlayerPrefs.GetInt("League" + Team2.GetComponent<ClothScript>().FlagName + "Points");
				OldPoints2 = OldPoints2 + PointsTeam2;
				PlayerPrefs.SetInt("League" + Team2.GetComponent<ClothScript>().FlagName + "Points", OldPoints2);
				Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
			}
			// First knockout round. A match between two other teams stores the simulated winner as
			// a flag of 1 or 0 per team, plus both goal counts.
			if (StateCounter == 3) {
				if (YourTeam != Team1 && YourTeam != Team2) {
					if (PointsTeam1 == 3) {
						PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 1);
						PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 0);
					}
					else {
						PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 0);
						PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 1);
					}
					PlayerPrefs.SetInt("KOStage1Goals" + Team1.GetComponent<ClothScript>().FlagName, GoalsTeam1);
					PlayerPrefs.SetInt("KOStage1Goals" + Team2.GetComponent<ClothScript>().FlagName, GoalsTeam2);
					Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
				}
				else {
					int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
					if (MatchResult == 1) {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 0);
							// The player's score goes under the player's FlagName and the
							// opponent's score under the opponent's, whether YourTeam is Team1 or
							// Team2.
							PlayerPrefs.SetInt("KOStage1Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage1Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage1Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage1Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
					}
					else {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage1Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage1Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage1Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage1Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						Debug.Log("Lost Stage 16");
						YouLostTheTournamentGO.SetActive(true);
						YouLostTheTournamentGO.GetComponent<LostChampionChip>().Stage1();
					}
				}
			}
			// Second knockout round, with the same rules as above but under KOStage2 keys; a
			// player loss calls Stage2.
			if (StateCounter == 4) {
				if (YourTeam != Team1 && YourTeam != Team2) {
					if (PointsTeam1 == 3) {
						PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 1);
						PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 0);
					}
					else {
						PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 0);
						PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 1);
					}
					Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
					PlayerPrefs.SetInt("KOStage2Goals" + Team1.GetComponent<ClothScript>().FlagName, GoalsTeam1);
					PlayerPrefs.SetInt("KOStage2Goals" + Team2.GetComponent<ClothScript>().FlagName, GoalsTeam2);
				}
				else {
					int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
					if (MatchResult == 1) {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage2Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage2Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage2Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage2Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
					}
					else {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage2Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage2Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage2Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage2Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						Debug.Log("Lost Stage 2");
						YouLostTheTournamentGO.SetActive(true);
						YouLostTheTournamentGO.GetComponent<LostChampionChip>().Stage2();
					}
				}
			}
			// Third knockout round under KOStage3 keys; a player loss calls Stage3.
			if (StateCounter == 5) {
				if (YourTeam != Team1 && YourTeam != Team2) {
					if (PointsTeam1 == 3) {
						PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 1);
						PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 0);
					}
					else {
						PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 0);
						PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 1);
					}
					PlayerPrefs.SetInt("KOStage3Goals" + Team1.GetComponent<ClothScript>().FlagName, GoalsTeam1);
					PlayerPrefs.SetInt("KOStage3Goals" + Team2.GetComponent<ClothScript>().FlagName, GoalsTeam2);
					Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
				}
				else {
					int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
					if (MatchResult == 1) {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage3Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage3Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage3Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage3Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
					}
					else {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage3Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage3Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage3Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage3Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
						}
						Debug.Log("Lost Stage 3");
						YouLostTheTournamentGO.SetActive(true);
						YouLostTheTournamentGO.GetComponent<LostChampionChip>().Stage3();
					}
				}
			}
			// Last knockout round under KOStage4 keys. A player win calls Stage5 and a loss
			// Stage4.
			if (StateCounter == 6) {
				if (YourTeam != Team1 && YourTeam != Team2) {
					if (PointsTeam1 == 3) {
						PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 1);
						PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 0);
					}
					else {
						PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 0);
						PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 1);
					}
					Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
					PlayerPrefs.SetInt("KOStage4Goals" + Team1.GetComponent<ClothScript>().FlagName, GoalsTeam1);
					PlayerPrefs.SetInt("KOStage4Goals" + Team2.GetComponent<ClothScript>().FlagName, GoalsTeam2);
				}
				else {
					int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
					if (MatchResult == 1) {
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage4Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage4Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
							// Besides the stored keys, the player's match fills TeamsStage4Score
							// directly: slot 0 for Team1's side and slot 1 for Team2's, in both
							// the win and the loss branch.
							TeamsStage4Score[0].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
							TeamsStage4Score[1].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage4Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage4Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
							TeamsStage4Score[1].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
							TeamsStage4Score[0].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
						}
						Debug.Log("Won Stage 5, Tournament");
						YouLostTheTournamentGO.SetActive(true);
						YouLostTheTournamentGO.GetComponent<LostChampionChip>().Stage5();
					}
					else {
						YouLostTheTournamentGO.SetActive(true);
						YouLostTheTournamentGO.GetComponent<LostChampionChip>().Stage4();
						Debug.Log("Lost Final");
						if (YourTeam == Team1) {
							PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage4Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage4Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
							TeamsStage4Score[0].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
							TeamsStage4Score[1].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
						}
						if (YourTeam == Team2) {
							PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 1);
							PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 0);
							PlayerPrefs.SetInt("KOStage4Goals" + Team2.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals"));
							PlayerPrefs.SetInt("KOStage4Goals" + Team1.GetComponent<ClothScript>().FlagName, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
							TeamsStage4Score[1].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
							TeamsStage4Score[0].text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// One pass over the current stage. YourTeam and StateCounter are read fresh from storage, so a
	/// second call sees the counter the first call advanced. It then marks the player's group and
	/// runs CalcMatches.
	/// </summary>
	public void OnStartFunc() {
		// YourCountry is a position in AllTeamsItems. A value outside the list throws here before
		// anything else in the pass runs.
		YourTeam = AllTeamsItems[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("YourCountry")];
		int Championchip = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionStage");
		int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
		StateCounter = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("StageCounter");
		// CheckGroup must run first, because the SortGroup methods redo the highlight only in the
		// group named by MyGroup.
		CheckGroup();
		CalcMatches();
	}

	/// <summary>
	/// Stores 5 under the GameMode key in ObscuredPrefs; nothing in this class reads it back.
	/// </summary>
	public void GameMode() {
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("GameMode", 5);
	}

	public void SimulateNewRound() {
		
	}

	/// <summary>
	/// Does the work of one pass. During the group stage with ChampionStage 1, it first books the
	/// player's result. It then plays the matchday StateCounter names, re-sorts all six tables and,
	/// for 3..6, replays each finished knockout round from stored flags before drawing and playing
	/// the current one. Finally it clears ChampionStage, advances StageCounter (capped at 6) and
	/// fills the header from YourTeam and ChampionOpponent.
	/// </summary>
	public void CalcMatches() { //Calc last Match you played
		// Only group results are booked here. In knockout rounds the player's result is handled
		// inside CalcMatch when it reaches the player's pair.
		if (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionStage") == 1 && StateCounter < 3) {
			CalcMyLastMatch(YourTeam, AllTeamsItems[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionOpponent")]);
		}
		if (StateCounter == 0) { //First Matchday
			FirstMatch();
		}
		if (StateCounter == 1) { //Second Matchday
			SecondMatches();
		}
		if (StateCounter == 2) { //Third Matchday
			ThirdMatch();
		}
		// Tables are sorted after the matchday, so they include the points just stored, and before
		// the knockout branches, which read the sorted label texts to build the bracket.
		SortGroupA();
		SortGroupB();
		SortGroupC();
		SortGroupD();
		SortGroupE();
		SortGroupF();
		// StateCounter 3: the first knockout round is drawn from the final group tables.
		if (StateCounter == 3) {
			StartKOStage1();
			AllStage1GO.SetActive(true);
		}
		// Each GetOldStage call fills the team list that the next call reads (SortList, then
		// TeamsStage2, TeamsStage3, TeamsStage4). This order cannot change without the later
		// rounds reading stale or empty lists.
		if (StateCounter == 4) {
			GetOldStage1();
			Stage2Func();
			AllStage1GO.SetActive(true);
			AllStage2GO.SetActive(true);
		}
		if (StateCounter == 5) {
			GetOldStage1();
			GetOldStage2();
			Stage3Func();
			AllStage1GO.SetActive(true);
			AllStage2GO.SetActive(true);
			AllStage3GO.SetActive(true);
		}
		if (StateCounter == 6) {
			GetOldStage1();
			GetOldStage2();
			GetOldStage3();
			Stage4Func();
			AllStage1GO.SetActive(true);
			AllStage2GO.SetActive(true);
			AllStage3GO.SetActive(true);
			AllStage4GO.SetActive(true);
		}
		// Clears the pending-result flag so a second pass stores nothing. Example: after the first
		// matchday (StageCounter 0, ChampionStage 1) this saves StageCounter 1. At 6 the counter
		// stays 6.
		if (StateCounter <= 6 && CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionStage") >= 1) {
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionStage", 0);
			if (StateCounter <= 5) StateCounter++;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("StageCounter", StateCounter);
		}
		// Uses the counter after the increment, so a first pass that started at 3 already opens
		// the knockout view.
		if (StateCounter > 3) {
			KOStageGO.SetActive(true);
		}
		// ChampionOpponent was set earlier in this pass by CalcNotYourCountry or a stage draw, or
		// on an earlier visit. The header shows it next to the last stored score.
		GameObject OpponentTeam =  AllTeamsItems[CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("ChampionOpponent")];
		// Resources.Load returns null for a missing asset, which leaves the image with no sprite.
		MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + OpponentTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
		CountryTextOpponent.text = OpponentTeam.GetComponent<ClothScript>().FlagName;
		MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
		GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
		// The first call only sets once2. From the second call on, CheckIfILost checks the round
		// StateCounter now points to.
		if (once2) {
			CheckIfILost();
		}
		if (!once2) {
			once2 = true;
		}
	}

	/// <summary>
	/// Searches by reference for YourTeam in the team list of the round StateCounter names:
	/// SortList for 3, then TeamsStage2, 3 and 4 for 4, 5 and 6. Each hit adds one to NoMatchInt.
	/// For 0–2 nothing is searched, and the screen below cannot open.
	/// </summary>
	private void CheckIfILost() {
		int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
		if (StateCounter == 3) {
			for (int i = 0; i < SortList.Count; i++) {
				if (YourTeam == SortList[i]) {
					NoMatchInt++;
				}
			}
		}
		if (StateCounter == 4) {
			for (int i = 0; i < TeamsStage2.Count; i++) {
				if (YourTeam == TeamsStage2[i]) {
					NoMatchInt++;
				}
			}
		}
		if (StateCounter == 5) {
			for (int i = 0; i < TeamsStage3.Count; i++) {
				if (YourTeam == TeamsStage3[i]) {
					NoMatchInt++;
				}
			}
		}
		if (StateCounter == 6) {
			for (int i = 0; i < TeamsStage4.Count; i++) {
				if (YourTeam == TeamsStage4[i]) {
					NoMatchInt++;
				}
			}
		}
		// NoMatchInt is never reset, so a hit counted by any earlier call on this component also
		// keeps this screen closed.
		if (NoMatchInt == 0 && StateCounter >= 3) {
			Debug.Log("No Group Stage passed!");
			YouLostTheTournamentGO.SetActive(true);
			YouLostTheTournamentGO.GetComponent<LostChampionChip>().NoGroupPassed();
		}
	}

	/// <summary>
	/// Appends to TeamsStage2, in bracket order, every SortList team whose stored KOStage1 flag is
	/// 1. It does not clear the list first; GetOldStage1 clears it before rebuilding.
	/// </summary>
	public void CalcWinnerStage1() {
		for (int i = 0; i < SortList.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage1" + SortList[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage2.Add(SortList[i]);
				Debug.Log (SortList[i].GetComponent<ClothScript>().FlagName);
			}
		}
	}

	/// <summary>
	/// Same as CalcWinnerStage1 one round later: TeamsStage2 teams with a KOStage2 flag of 1 are
	/// appended to TeamsStage3.
	/// </summary>
	public void CalcWinnerStage2() {
		Debug.Log("YEH123");
		for (int i = 0; i < TeamsStage2.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage2" + TeamsStage2[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage3.Add(TeamsStage2[i]);
			}
		}
	}

	/// <summary>
	/// TeamsStage3 teams with a KOStage3 flag of 1 are appended to TeamsStage4.
	/// </summary>
	public void CalcWinnerStage3() {
		for (int i = 0; i < TeamsStage3.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage3" + TeamsStage3[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage4.Add(TeamsStage3[i]);
			}
		}
	}

	/// <summary>
	/// TeamsStage4 teams with a KOStage4 flag of 1 are appended to TeamsStage5.
	/// </summary>
	public void CalcWinnerStage4() {
		for (int i = 0; i < TeamsStage4.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage4" + TeamsStage4[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage5.Add(TeamsStage4[i]);
			}
		}
	}

	/// <summary>
	/// Draws and plays the last knockout round from TeamsStage4. It sets flags and names and
	/// highlights the player's entry. From the player's partner in the pair it fills both header
	/// widget sets and saves that team's AllTeamsItems position as ChampionOpponent. Every pair
	/// then goes through CalcMatch, and CalcWinnerStage4 collects the winners.
	/// </summary>
	public void Stage4Func() {
		for (int i = 0; i < Stage4Flags.Count; i++) {
			// TeamsStage4 needs at least as many entries as Stage4Flags; flag i shows
			// TeamsStage4[i].
			Stage4Flags[i].sprite = Resources.Load("EuroFlags/" + TeamsStage4[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage4CountryNames.Count; i++) {
			// The player's entry is found by FlagName here, not by reference.
			if (YourTeam.GetComponent<ClothScript>().FlagName != TeamsStage4[i].GetComponent<ClothScript>().FlagName) {
				Stage4CountryNames[i].text = TeamsStage4[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage4CountryNames[i].text = TeamsStage4[i].GetComponent<ClothScript>().FlagName;
				Stage4CountryNames[i].color = Color.yellow;
				// An even index means the player is first in the pair, so the opponent is at i +
				// 1; an odd index means i - 1. For example, index 1 pairs with 0.
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage4[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage4[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage4[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage4[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					// Reverse lookup by reference. The whole list is scanned, so if a team
					// appeared twice the last position would be saved.
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage4[i + 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage4[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage4[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage4[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage4[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage4[i - 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
			}
		}
		KoStageBool = true;
		// Steps by two, so TeamsStage4 must have an even count. Each step runs the pair (i, i +
		// 1).
		for (int i = 0; i < TeamsStage4.Count; i+=2) {
			CalcMatch(TeamsStage4[i], TeamsStage4[i + 1], GroupPointsF[0], GroupPointsF[0]);
		}
		CalcWinnerStage4();
	}

	/// <summary>
	/// Same flow as Stage4Func for the third knockout round. It reads TeamsStage3, stores under
	/// KOStage3 while ChampionStage is 1, and ends with CalcWinnerStage3, which appends the winners
	/// to TeamsStage4.
	/// </summary>
	public void Stage3Func() {
		for (int i = 0; i < Stage3Flags.Count; i++) {
			Stage3Flags[i].sprite = Resources.Load("EuroFlags/" + TeamsStage3[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage3CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != TeamsStage3[i].GetComponent<ClothScript>().FlagName) {
				Stage3CountryNames[i].text = TeamsStage3[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage3CountryNames[i].text = TeamsStage3[i].GetComponent<ClothScript>().FlagName;
				Stage3CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage3[i + 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage3[i - 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
			}
		}
		KoStageBool = true;
		for (int i = 0; i < TeamsStage3.Count; i+=2) {
			CalcMatch(TeamsStage3[i], TeamsStage3[i + 1], GroupPointsF[0], GroupPointsF[0]);
		}
		CalcWinnerStage3();
	}

	/// <summary>
	/// Shows the already played third round from TeamsStage3 without simulating it. It sets flags,
	/// names, the player's highlight and both header widget sets, then reveals each team's stored
	/// KOStage3 goals. Teams whose KOStage3 flag is 1 are appended to TeamsStage4 for the final.
	/// ChampionOpponent is not changed.
	/// </summary>
	private void GetOldStage3() {
		for (int i = 0; i < Stage3Flags.Count; i++) {
			Stage3Flags[i].sprite = Resources.Load("EuroFlags/" + TeamsStage3[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage3CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != TeamsStage3[i].GetComponent<ClothScript>().FlagName) {
				Stage3CountryNames[i].text = TeamsStage3[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage3CountryNames[i].text = TeamsStage3[i].GetComponent<ClothScript>().FlagName;
				Stage3CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage3[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage3[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
			}
		}
		// TeamsStage3Score needs at least one label per TeamsStage3 entry.
		for (int i = 0; i < TeamsStage3.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage3" + TeamsStage3[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage4.Add(TeamsStage3[i]);
			}
			TeamsStage3Score[i].gameObject.SetActive(true);
			TeamsStage3Score[i].text = PlayerPrefs.GetInt("KOStage3Goals" + TeamsStage3[i].GetComponent<ClothScript>().FlagName).ToString();
		}
	}

	/// <summary>
	/// Shows the played second round the same way, from stored KOStage2 flags and goals.
	/// TeamsStage3 is cleared first because Stage2Func may already have appended to it in an
	/// earlier pass, and Stage3Func or GetOldStage3 read it afterwards.
	/// </summary>
	private void GetOldStage2() {
		TeamsStage3.Clear();
		for (int i = 0; i < Stage2Flags.Count; i++) {
			Stage2Flags[i].sprite = Resources.Load("EuroFlags/" + TeamsStage2[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage2CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != TeamsStage2[i].GetComponent<ClothScript>().FlagName) {
				Stage2CountryNames[i].text = TeamsStage2[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage2CountryNames[i].text = TeamsStage2[i].GetComponent<ClothScript>().FlagName;
				Stage2CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
			}
		}
		Debug.Log("YEH123");
		// Each winner is appended in bracket order, so TeamsStage3's consecutive pairs form the
		// next round.
		for (int i = 0; i < TeamsStage2.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage2" + TeamsStage2[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage3.Add(TeamsStage2[i]);
			}
			TeamsStage2Score[i].gameObject.SetActive(true);
			TeamsStage2Score[i].text = PlayerPrefs.GetInt("KOStage2Goals" + TeamsStage2[i].GetComponent<ClothScript>().FlagName).ToString();
		}
	}

	/// <summary>
	/// Draws and plays the second knockout round from TeamsStage2, in the same way as Stage4Func
	/// does for the last one, and sets ChampionOpponent to the player's partner. It ends with
	/// CalcWinnerStage2.
	/// </summary>
	public void Stage2Func() {
		for (int i = 0; i < Stage2Flags.Count; i++) {
			Stage2Flags[i].sprite = Resources.Load("EuroFlags/" + TeamsStage2[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage2CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != TeamsStage2[i].GetComponent<ClothScript>().FlagName) {
				Stage2CountryNames[i].text = TeamsStage2[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage2CountryNames[i].text = TeamsStage2[i].GetComponent<ClothScript>().FlagName;
				Stage2CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage2[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage2[i + 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = TeamsStage2[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (TeamsStage2[i - 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
			}
		}
		KoStageBool = true;
		for (int i = 0; i < TeamsStage2.Count; i+=2) {
			CalcMatch(TeamsStage2[i], TeamsStage2[i + 1], GroupPointsF[0], GroupPointsF[0]);
		}
		CalcWinnerStage2();
	}

	/// <summary>
	/// Rebuilds the first knockout bracket exactly as FillUpListStage1 does, from the current
	/// sorted group labels, then reads the stored KOStage1 flags and goals instead of simulating.
	/// TeamsStage2, Stage1Items and SortList are cleared first so that repeated passes do not stack
	/// entries.
	/// </summary>
	private void GetOldStage1() {
		TeamsStage2.Clear();
		Stage1Items.Clear();
		SortList.Clear();
		// Fixed draw by table row: two rows from every group plus row 2 of A, B, C and F, which
		// gives 16 entries and 8 pairs. Consecutive entries meet: A1–B1, B0–A2, D0–B2, A0–C2,
		// C0–F2, F0–E1, E0–D1, C1–F1. This order must match FillUpListStage1.
		Stage1Items.Add(GroupTeamsA[1]);
		Stage1Items.Add(GroupTeamsB[1]);
		Stage1Items.Add(GroupTeamsB[0]);
		Stage1Items.Add(GroupTeamsA[2]);
		Stage1Items.Add(GroupTeamsD[0]);
		Stage1Items.Add(GroupTeamsB[2]);
		Stage1Items.Add(GroupTeamsA[0]);
		Stage1Items.Add(GroupTeamsC[2]);
		Stage1Items.Add(GroupTeamsC[0]);
		Stage1Items.Add(GroupTeamsF[2]);
		Stage1Items.Add(GroupTeamsF[0]);
		Stage1Items.Add(GroupTeamsE[1]);
		Stage1Items.Add(GroupTeamsE[0]);
		Stage1Items.Add(GroupTeamsD[1]);
		Stage1Items.Add(GroupTeamsC[1]);
		Stage1Items.Add(GroupTeamsF[1]);
		// Labels are turned back into team objects by comparing their text with each FlagName. A
		// label that matches no team adds nothing, which shifts every later pair by one.
		for (int i = 0; i < Stage1Items.Count; i++) {
			for (int l = 0; l < AllTeamsItems.Count; l++) {
				if (Stage1Items[i].GetComponent<Text>().text == AllTeamsItems[l].GetComponent<ClothScript>().FlagName) {
					SortList.Add(AllTeamsItems[l]);
				}
			}
		}
		for (int i = 0; i < Stage1Flags.Count; i++) {
			Stage1Flags[i].sprite = Resources.Load("EuroFlags/" + SortList[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage1CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != SortList[i].GetComponent<ClothScript>().FlagName) {
				Stage1CountryNames[i].text = SortList[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage1CountryNames[i].text = SortList[i].GetComponent<ClothScript>().FlagName;
				Stage1CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					// Unity's implicit bool on an object is false for a null or destroyed
					// reference.
					if (SortList[i + 1]) {
						OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + SortList[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					}
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = SortList[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + SortList[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = SortList[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					if (SortList[i - 1]) {
						OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + SortList[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					}
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = SortList[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + SortList[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = SortList[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
			}
		}
		KoStageBool = true;
		// Teams flagged as first-round winners go into TeamsStage2 in bracket order, and each
		// slot's stored goal count is revealed.
		for (int i = 0; i < SortList.Count; i++) {
			if (PlayerPrefs.GetInt("KOStage1" + SortList[i].GetComponent<ClothScript>().FlagName) == 1) {
				TeamsStage2.Add(SortList[i]);
			}
			TeamsStage1Score[i].gameObject.SetActive(true);
			TeamsStage1Score[i].text = PlayerPrefs.GetInt("KOStage1Goals" + SortList[i].GetComponent<ClothScript>().FlagName).ToString();
		}
	}

	/// <summary>
	/// Draws the first knockout round from the sorted group tables and plays it. It builds SortList
	/// from fixed table rows, fills flags and names, sets the player's header widgets and
	/// ChampionOpponent, then sends each consecutive pair through CalcMatch. CalcWinnerStage1 then
	/// collects the winners.
	/// </summary>
	public void FillUpListStage1() {
		SortList.Clear();
		Stage1Items.Clear();
		// Same row order as GetOldStage1, so a stored result is shown against the same bracket it
		// was played in.
		Stage1Items.Add(GroupTeamsA[1]);
		Stage1Items.Add(GroupTeamsB[1]);
		Stage1Items.Add(GroupTeamsB[0]);
		Stage1Items.Add(GroupTeamsA[2]);
		Stage1Items.Add(GroupTeamsD[0]);
		Stage1Items.Add(GroupTeamsB[2]);
		Stage1Items.Add(GroupTeamsA[0]);
		Stage1Items.Add(GroupTeamsC[2]);
		Stage1Items.Add(GroupTeamsC[0]);
		Stage1Items.Add(GroupTeamsF[2]);
		Stage1Items.Add(GroupTeamsF[0]);
		Stage1Items.Add(GroupTeamsE[1]);
		Stage1Items.Add(GroupTeamsE[0]);
		Stage1Items.Add(GroupTeamsD[1]);
		Stage1Items.Add(GroupTeamsC[1]);
		Stage1Items.Add(GroupTeamsF[1]);
		for (int i = 0; i < Stage1Items.Count; i++) {
			for (int l = 0; l < AllTeamsItems.Count; l++) {
				if (Stage1Items[i].GetComponent<Text>().text == AllTeamsItems[l].GetComponent<ClothScript>().FlagName) {
					SortList.Add(AllTeamsItems[l]);
				}
			}
		}
		for (int i = 0; i < Stage1Flags.Count; i++) {
			Stage1Flags[i].sprite = Resources.Load("EuroFlags/" + SortList[i].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
		}
		for (int i = 0; i < Stage1CountryNames.Count; i++) {
			if (YourTeam.GetComponent<ClothScript>().FlagName != SortList[i].GetComponent<ClothScript>().FlagName) {
				Stage1CountryNames[i].text = SortList[i].GetComponent<ClothScript>().FlagName;
			}
			else {
				Stage1CountryNames[i].text = SortList[i].GetComponent<ClothScript>().FlagName;
				Stage1CountryNames[i].color = Color.yellow;
				if (i % 2 == 0) {
					Debug.Log("YEEEEEEEH");
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + SortList[i + 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					// The partner's AllTeamsItems position is saved as ChampionOpponent, which the
					// header in CalcMatches loads at the end of the pass.
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (SortList[i + 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = SortList[i + 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + SortList[i  + 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = SortList[i + 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
				}
				else {
					MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + SortList[i - 1].GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
					MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
					OpponentCountryText.text = SortList[i - 1].GetComponent<ClothScript>().FlagName;
					MyCountryImage.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					CountryImageOpponent.sprite = Resources.Load("EuroFlags/" + SortList[i - 1].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					MyCountryText.text = YourTeam.GetComponent<ClothScript>().FlagName;
					CountryTextOpponent.text = SortList[i - 1].GetComponent<ClothScript>().FlagName;
					MyGoalsText.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchMeGoals").ToString();
					GoalsTextOpponent.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("LastMatchOpponentGoals").ToString();
					for (int l = 0; l < AllTeamsItems.Count; l++) {
						if (SortList[i - 1] == AllTeamsItems[l]) {
							CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", l);
						}
					}
				}
			}
		}
		KoStageBool = true;
		// This also runs on a display pass with ChampionStage 0. CalcMatch then stores nothing,
		// and CalcWinnerStage1 reads whatever KOStage1 flags are already stored, which are all 0
		// after a reset.
		for (int i = 0; i < SortList.Count; i+=2) {
			CalcMatch(SortList[i], SortList[i + 1], GroupPointsF[0], GroupPointsF[0]);
		}
		CalcWinnerStage1();
	}

	/// <summary>
	/// Opens the knockout view and draws the first round.
	/// </summary>
	public void StartKOStage1() {
		KOStageGO.SetActive(true);
		FillUpListStage1();
	}

	/// <summary>
	/// Finds the group list that holds YourTeam and colors the row at the same index yellow. That
	/// is the team's position before sorting; the SortGroup method for MyGroup later recolors by
	/// name once the rows are ranked.
	/// </summary>
	private void CheckGroup() {
		for (int i = 0; i < CountryItemsA.Count; i++) {
			if (CountryItemsA[i] == YourTeam) {
				MyGroup = "A";
				GroupTeamsA[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsA[i].GetComponent<Text>().color = Color.yellow;
			}
		}
		for (int i = 0; i < CountryItemsB.Count; i++) {
			if (CountryItemsB[i] == YourTeam) {
				MyGroup = "B";
				GroupTeamsB[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsB[i].GetComponent<Text>().color = Color.yellow;
			}
		}
		for (int i = 0; i < CountryItemsC.Count; i++) {
			if (CountryItemsC[i] == YourTeam) {
				MyGroup = "C";
				GroupTeamsC[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsC[i].GetComponent<Text>().color = Color.yellow;
			}
		}
		for (int i = 0; i < CountryItemsD.Count; i++) {
			if (CountryItemsD[i] == YourTeam) {
				MyGroup = "D";
				GroupTeamsD[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsD[i].GetComponent<Text>().color = Color.yellow;
			}
		}
		for (int i = 0; i < CountryItemsE.Count; i++) {
			if (CountryItemsE[i] == YourTeam) {
				MyGroup = "E";
				GroupTeamsE[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsE[i].GetComponent<Text>().color = Color.yellow;
			}
		}
		for (int i = 0; i < CountryItemsF.Count; i++) {
			if (CountryItemsF[i] == YourTeam) {
				MyGroup = "F";
				GroupTeamsF[i].GetComponent<Text>().color = Color.yellow;
				GroupPointsF[i].GetComponent<Text>().color = Color.yellow;
			}
		}
	}

	/// <summary>
	/// First group matchday, with two fixtures per group over indices 0..3. Together with
	/// SecondMatches and ThirdMatch, every pair in a group meets exactly once. A fixture involving
	/// YourTeam is not simulated; it goes to CalcNotYourCountry, which only sets up the player's
	/// opponent. The player's result is booked by CalcMyLastMatch on the following visit.
	/// </summary>
	public void FirstMatch() {
		Debug.Log("First Match");
		if (CountryItemsA[1] != YourTeam && CountryItemsA[2] != YourTeam) {
			CalcMatch(CountryItemsA[1], CountryItemsA[2], GroupPointsA[1], GroupPointsA[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[1], CountryItemsA[2]);
		}
		if (CountryItemsA[0] != YourTeam && CountryItemsA[3] != YourTeam) {
			CalcMatch(CountryItemsA[0], CountryItemsA[3], GroupPointsA[0], GroupPointsA[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[0], CountryItemsA[3]);
		}
		if (CountryItemsB[3] != YourTeam && CountryItemsB[2] != YourTeam) {
			CalcMatch(CountryItemsB[3], CountryItemsB[2], GroupPointsB[3], GroupPointsB[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[3], CountryItemsB[2]);
		}
		if (CountryItemsB[0] != YourTeam && CountryItemsB[1] != YourTeam) {
			CalcMatch(CountryItemsB[0], CountryItemsB[1], GroupPointsB[0], GroupPointsB[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[0], CountryItemsB[1]);
		}
		if (CountryItemsD[3] != YourTeam && CountryItemsD[0] != YourTeam) {
			CalcMatch(CountryItemsD[3], CountryItemsD[0], GroupPointsD[3], GroupPointsD[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[3], CountryItemsD[0]);
		}
		if (CountryItemsC[2] != YourTeam && CountryItemsC[1] != YourTeam) {
			CalcMatch(CountryItemsC[2], CountryItemsC[1], GroupPointsC[2], GroupPointsC[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[2], CountryItemsC[1]);
		}
		if (CountryItemsC[0] != YourTeam && CountryItemsC[3] != YourTeam) {
			CalcMatch(CountryItemsC[0], CountryItemsC[3], GroupPointsC[0], GroupPointsC[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[0], CountryItemsC[3]);
		}
		if (CountryItemsD[1] != YourTeam && CountryItemsD[2] != YourTeam) {
			CalcMatch(CountryItemsD[1], CountryItemsD[2], GroupPointsD[1], GroupPointsD[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[1], CountryItemsD[2]);
		}
		if (CountryItemsE[2] != YourTeam && CountryItemsE[3] != YourTeam) {
			CalcMatch(CountryItemsE[2], CountryItemsE[3], GroupPointsE[2], GroupPointsE[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[2], CountryItemsE[3]);
		}
		if (CountryItemsE[0] != YourTeam && CountryItemsE[1] != YourTeam) {
			CalcMatch(CountryItemsE[0], CountryItemsE[1], GroupPointsE[0], GroupPointsE[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[0], CountryItemsE[1]);
		}
		if (CountryItemsF[0] != YourTeam && CountryItemsF[1] != YourTeam) {
			CalcMatch(CountryItemsF[0], CountryItemsF[1], GroupPointsF[0], GroupPointsF[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[0], CountryItemsF[1]);
		}
		if (CountryItemsF[3] != YourTeam && CountryItemsF[2] != YourTeam) {
			CalcMatch(CountryItemsF[3], CountryItemsF[2], GroupPointsF[3], GroupPointsF[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[3], CountryItemsF[2]);
		}
	}

	/// <summary>
	/// Handles the fixture that includes YourTeam. It shows YourTeam against whichever argument is
	/// not YourTeam and saves that team's AllTeamsItems position as ChampionOpponent. If YourTeam
	/// is neither argument, the else branch treats Team1 as the opponent.
	/// </summary>
	public void CalcNotYourCountry(GameObject Team1, GameObject Team2) {
		if (YourTeam == Team1) {
			MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
			OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + Team2.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
			MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
			OpponentCountryText.text = Team2.GetComponent<ClothScript>().FlagName;
			// Scans the whole list; with unique objects exactly one position matches.
			for (int i = 0; i < AllTeamsItems.Count; i++) {
				if (AllTeamsItems[i] == Team2) {
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", i);
				}
			}
		}
		else {
			MyCountryFlag.sprite = Resources.Load("EuroFlags/" + YourTeam.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
			OpponentCountryFlag.sprite = Resources.Load("EuroFlags/" + Team1.GetComponent<ClothScript>().FlagName, typeof(Sprite)) as Sprite;;
			MyCountryName.text = YourTeam.GetComponent<ClothScript>().FlagName;
			OpponentCountryText.text = Team1.GetComponent<ClothScript>().FlagName;
			for (int i = 0; i < AllTeamsItems.Count; i++) {
				if (AllTeamsItems[i] == Team1) {
					CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChampionOpponent", i);
				}
			}
		}
	}

	/// <summary>
	/// Second group matchday. Fixtures with YourTeam go to CalcNotYourCountry and the rest to
	/// CalcMatch, as on the first matchday.
	/// </summary>
	public void SecondMatches() {
		Debug.Log("2. Match");
		if (CountryItemsB[1] != YourTeam && CountryItemsB[2] != YourTeam) {
			CalcMatch(CountryItemsB[1], CountryItemsB[2], GroupPointsB[1], GroupPointsB[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[1], CountryItemsB[2]);
		}
		if (CountryItemsA[2] != YourTeam && CountryItemsA[3] != YourTeam) {
			CalcMatch(CountryItemsA[2], CountryItemsA[3], GroupPointsA[2], GroupPointsA[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[2], CountryItemsA[3]);
		}
		if (CountryItemsA[1] != YourTeam && CountryItemsA[0] != YourTeam) {
			CalcMatch(CountryItemsA[1], CountryItemsA[0], GroupPointsA[1], GroupPointsA[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[1], CountryItemsA[0]);
		}
		if (CountryItemsB[0] != YourTeam && CountryItemsB[3] != YourTeam) {
			CalcMatch(CountryItemsB[0], CountryItemsB[3], GroupPointsB[0], GroupPointsB[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[0], CountryItemsB[3]);
		}
		if (CountryItemsC[3] != YourTeam && CountryItemsC[1] != YourTeam) {
			CalcMatch(CountryItemsC[3], CountryItemsC[1], GroupPointsC[3], GroupPointsC[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[3], CountryItemsC[1]);
		}
		if (CountryItemsC[0] != YourTeam && CountryItemsC[2] != YourTeam) {
			CalcMatch(CountryItemsC[0], CountryItemsC[2], GroupPointsC[0], GroupPointsC[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[0], CountryItemsC[2]);
		}
		if (CountryItemsE[1] != YourTeam && CountryItemsE[3] != YourTeam) {
			CalcMatch(CountryItemsE[1], CountryItemsE[3], GroupPointsE[1], GroupPointsE[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[1], CountryItemsE[3]);
		}
		if (CountryItemsD[1] != YourTeam && CountryItemsD[0] != YourTeam) {
			CalcMatch(CountryItemsD[1], CountryItemsD[0], GroupPointsD[1], GroupPointsD[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[1], CountryItemsD[0]);
		}
		if (CountryItemsD[2] != YourTeam && CountryItemsD[3] != YourTeam) {
			CalcMatch(CountryItemsD[2], CountryItemsD[3], GroupPointsD[2], GroupPointsD[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[2], CountryItemsD[3]);
		}
		if (CountryItemsE[0] != YourTeam && CountryItemsE[2] != YourTeam) {
			CalcMatch(CountryItemsE[0], CountryItemsE[2], GroupPointsE[0], GroupPointsE[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[0], CountryItemsE[2]);
		}
		if (CountryItemsF[2] != YourTeam && CountryItemsF[1] != YourTeam) {
			CalcMatch(CountryItemsF[2], CountryItemsF[1], GroupPointsF[2], GroupPointsF[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[2], CountryItemsF[1]);
		}
		if (CountryItemsF[3] != YourTeam && CountryItemsF[0] != YourTeam) {
			CalcMatch(CountryItemsF[3], CountryItemsF[0], GroupPointsF[3], GroupPointsF[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[3], CountryItemsF[0]);
		}
	}

	/// <summary>
	/// Last group matchday. Once its results are stored, CalcMatches advances StageCounter to 3, so
	/// the next pass draws the first knockout round from the final tables.
	/// </summary>
	public void ThirdMatch() {
		Debug.Log("3. Match");
		if (CountryItemsA[2] != YourTeam && CountryItemsA[0] != YourTeam) {
			CalcMatch(CountryItemsA[2], CountryItemsA[0], GroupPointsA[2], GroupPointsA[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[2], CountryItemsA[0]);
		}
		if (CountryItemsA[3] != YourTeam && CountryItemsA[1] != YourTeam) {
			CalcMatch(CountryItemsA[3], CountryItemsA[1], GroupPointsA[3], GroupPointsA[1]);
		}
		else {
			CalcNotYourCountry(CountryItemsA[3], CountryItemsA[1]);
		}
		if (CountryItemsB[1] != YourTeam && CountryItemsB[3] != YourTeam) {
			CalcMatch(CountryItemsB[1], CountryItemsB[3], GroupPointsB[1], GroupPointsB[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[1], CountryItemsB[3]);
		}
		if (CountryItemsB[2] != YourTeam && CountryItemsB[0] != YourTeam) {
			CalcMatch(CountryItemsB[2], CountryItemsB[0], GroupPointsB[2], GroupPointsB[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsB[2], CountryItemsB[0]);
		}
		if (CountryItemsC[3] != YourTeam && CountryItemsC[2] != YourTeam) {
			CalcMatch(CountryItemsC[3], CountryItemsC[2], GroupPointsC[3], GroupPointsC[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[3], CountryItemsC[2]);
		}
		if (CountryItemsC[1] != YourTeam && CountryItemsC[0] != YourTeam) {
			CalcMatch(CountryItemsC[1], CountryItemsC[0], GroupPointsC[1], GroupPointsC[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsC[1], CountryItemsC[0]);
		}
		if (CountryItemsD[1] != YourTeam && CountryItemsD[3] != YourTeam) {
			CalcMatch(CountryItemsD[1], CountryItemsD[3], GroupPointsD[1], GroupPointsD[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[1], CountryItemsD[3]);
		}
		if (CountryItemsD[0] != YourTeam && CountryItemsD[2] != YourTeam) {
			CalcMatch(CountryItemsD[0], CountryItemsD[2], GroupPointsD[0], GroupPointsD[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsD[0], CountryItemsD[2]);
		}
		if (CountryItemsF[2] != YourTeam && CountryItemsF[0] != YourTeam) {
			CalcMatch(CountryItemsF[2], CountryItemsF[0], GroupPointsF[2], GroupPointsF[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[2], CountryItemsF[0]);
		}
		if (CountryItemsF[1] != YourTeam && CountryItemsF[3] != YourTeam) {
			CalcMatch(CountryItemsF[1], CountryItemsF[3], GroupPointsF[1], GroupPointsF[3]);
		}
		else {
			CalcNotYourCountry(CountryItemsF[1], CountryItemsF[3]);
		}
		if (CountryItemsE[1] != YourTeam && CountryItemsE[2] != YourTeam) {
			CalcMatch(CountryItemsE[1], CountryItemsE[2], GroupPointsE[1], GroupPointsE[2]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[1], CountryItemsE[2]);
		}
		// The guard checks E[0] and E[3] while the call passes E[3] first. The order does not
		// change a group result, because CalcMatch's tie rule only applies from StateCounter 3.
		if (CountryItemsE[0] != YourTeam && CountryItemsE[3] != YourTeam) {
			CalcMatch(CountryItemsE[3], CountryItemsE[0], GroupPointsE[3], GroupPointsE[0]);
		}
		else {
			CalcNotYourCountry(CountryItemsE[0], CountryItemsE[3]);
		}
	}

	/// <summary>
	/// Books the player's own result, with Team1 as YourTeam and Team2 as the opponent, from
	/// WonThisMatchChampionChip: 1 is a win (3–0 points), 2 a loss (0–3) and 3 a draw (1–1). The
	/// points are added to both teams' League totals. For StateCounter 3..6 it also sets that
	/// round's winner flags.
	/// </summary>
	public void CalcMyLastMatch(GameObject Team1, GameObject Team2) {
		int MatchResult = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("WonThisMatchChampionChip");
		if (MatchResult == 1) { //Won This Match
			PointsTeam1 = 3;
			PointsTeam2 = 0;
		}
		if (MatchResult == 2) { //Lost this match
			PointsTeam1 = 0;
			PointsTeam2 = 3;
		}
		if (MatchResult == 3) { //Drawn this match
			PointsTeam1 = 1;
			PointsTeam2 = 1;
		}
		// Any value outside 1..3 counts as a defeat. For example, a stored 0, as after
		// ResetChampionChip, gives the opponent 3 points.
		if (MatchResult <= 0 || MatchResult > 3) {
			PointsTeam1 = 0;
			PointsTeam2 = 3;
		}
		int OldPoints = PlayerPrefs.GetInt("League" + Team1.GetComponent<ClothScript>().FlagName + "Points");
		OldPoints = OldPoints + PointsTeam1;
		PlayerPrefs.SetInt("League" + Team1.GetComponent<ClothScript>().FlagName + "Points", OldPoints);
		int OldPoints2 = PlayerPrefs.GetInt("League" + Team2.GetComponent<ClothScript>().FlagName + "Points");
		OldPoints2 = OldPoints2 + PointsTeam2;
		PlayerPrefs.SetInt("League" + Team2.GetComponent<ClothScript>().FlagName + "Points", OldPoints2);
		Debug.Log(Team1.GetComponent<ClothScript>().FlagName + " - " + Team2.GetComponent<ClothScript>().FlagName + " " + GoalsTeam1 + " : " + GoalsTeam2);
		// Only a 3-point result gives Team1 the flag, so a draw here counts as Team2's win.
		if (StateCounter == 3) {
			if (PointsTeam1 == 3) {
				PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 1);
				PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 0);
			}
			else {
				PlayerPrefs.SetInt("KOStage1" + Team1.GetComponent<ClothScript>().FlagName, 0);
				PlayerPrefs.SetInt("KOStage1" + Team2.GetComponent<ClothScript>().FlagName, 1);
			}
		}
		if (StateCounter == 4) {
			if (PointsTeam1 == 3) {
				PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 1);
				PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 0);
			}
			else {
				PlayerPrefs.SetInt("KOStage2" + Team1.GetComponent<ClothScript>().FlagName, 0);
				PlayerPrefs.SetInt("KOStage2" + Team2.GetComponent<ClothScript>().FlagName, 1);
			}
		}
		if (StateCounter == 5) {
			if (PointsTeam1 == 3) {
				PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 1);
				PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 0);
			}
			else {
				PlayerPrefs.SetInt("KOStage3" + Team1.GetComponent<ClothScript>().FlagName, 0);
				PlayerPrefs.SetInt("KOStage3" + Team2.GetComponent<ClothScript>().FlagName, 1);
			}
		}
		if (StateCounter == 6) {
			if (PointsTeam1 == 3) {
				PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 1);
				PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 0);
			}
			else {
				PlayerPrefs.SetInt("KOStage4" + Team1.GetComponent<ClothScript>().FlagName, 0);
				PlayerPrefs.SetInt("KOStage4" + Team2.GetComponent<ClothScript>().FlagName, 1);
			}
		}
	}

	/// <summary>
	/// Rebuilds group A's table from stored League points. It makes one LeagueSorting per team,
	/// sorts them with that type's own comparison, then writes them from row 3 down to row 0, so
	/// the last element after sorting lands in row 0. Exactly four rows are expected, since z
	/// starts at 3 and goes down once per team.
	/// </summary>
	public void SortGroupA() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		// The loop runs over GroupTeamsA's count but reads CountryItemsA, so both lists must have
		// the same length.
		for (int i = 0; i < GroupTeamsA.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsA [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsA [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsA[z].GetComponent<Text>().text = item.name;
			GroupPointsA[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsA.Count; l++) {
			}
			z--;
		}
		// The highlight is redone by name after sorting because the player's row moves with the
		// ranking. All rows are whitened first so the old position does not stay yellow.
		if (MyGroup == "A") {
			for(int i = 0; i < CountryItemsA.Count; i++) {
				GroupTeamsA[i].GetComponent<Text>().color = Color.white;
				GroupPointsA[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsA.Count; i++) {
				if (GroupTeamsA[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsA[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsA[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();
	}

	/// <summary>
	/// Same as SortGroupA for group B: stored points in, ranked rows written from 3 down to 0, and
	/// the player's row highlighted if MyGroup is "B".
	/// </summary>
	public void SortGroupB() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		for (int i = 0; i < GroupTeamsB.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsB [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsB [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsB[z].GetComponent<Text>().text = item.name;
			GroupPointsB[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsB.Count; l++) {
			}
			z--;
		}
		if (MyGroup == "B") {
			for(int i = 0; i < CountryItemsB.Count; i++) {
				GroupTeamsB[i].GetComponent<Text>().color = Color.white;
				GroupPointsB[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsB.Count; i++) {
				if (GroupTeamsB[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsB[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsB[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();
	}
		
	/// <summary>
	/// Same as SortGroupA for group C. The ranked row texts it writes are read back by the knockout
	/// draw, which takes rows 0, 1 and 2 from this group.
	/// </summary>
	public void SortGroupC() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		for (int i = 0; i < GroupTeamsC.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsC [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsC [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsC[z].GetComponent<Text>().text = item.name;
			GroupPointsC[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsC.Count; l++) {
			}
			z--;
		}
		if (MyGroup == "C") {
			for(int i = 0; i < CountryItemsC.Count; i++) {
				GroupTeamsC[i].GetComponent<Text>().color = Color.white;
				GroupPointsC[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsC.Count; i++) {
				if (GroupTeamsC[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsC[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsC[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();
	}

	/// <summary>
	/// Same as SortGroupA for group D, whose rows 0 and 1 feed the knockout draw.
	/// </summary>
	public void SortGroupD() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		for (int i = 0; i < GroupTeamsD.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsD [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsD [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsD[z].GetComponent<Text>().text = item.name;
			GroupPointsD[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsD.Count; l++) {
			}
			z--;
		}
		if (MyGroup == "D") {
			for(int i = 0; i < CountryItemsD.Count; i++) {
				GroupTeamsD[i].GetComponent<Text>().color = Color.white;
				GroupPointsD[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsD.Count; i++) {
				if (GroupTeamsD[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsD[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsD[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();
	}

	/// <summary>
	/// Same as SortGroupA for group E, whose rows 0 and 1 feed the knockout draw.
	/// </summary>
	public void SortGroupE() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		for (int i = 0; i < GroupTeamsE.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsE [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsE [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsE[z].GetComponent<Text>().text = item.name;
			GroupPointsE[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsE.Count; l++) {
			}
			z--;
		}
		if (MyGroup == "E") {
			for(int i = 0; i < CountryItemsE.Count; i++) {
				GroupTeamsE[i].GetComponent<Text>().color = Color.white;
				GroupPointsE[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsE.Count; i++) {
				if (GroupTeamsE[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsE[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsE[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();
	}

	/// <summary>
	/// Same as SortGroupA for group F. Its rows 0, 1 and 2 feed the knockout draw, and the knockout
	/// draw methods pass GroupPointsF[0] to CalcMatch, so this list needs at least one entry even
	/// after the group stage.
	/// </summary>
	public void SortGroupF() { //Sort Points by Country
		z = 3;
		List<LeagueSorting> units = new List<LeagueSorting>();
		for (int i = 0; i < GroupTeamsF.Count; i++) {
			units.Add (new LeagueSorting (CountryItemsF [i].GetComponent<ClothScript> ().FlagName, PlayerPrefs.GetInt("League" + CountryItemsF [i].GetComponent<ClothScript> ().FlagName + "Points")));
		}
		units.Sort ();
		foreach (LeagueSorting item in units) {
			GroupTeamsF[z].GetComponent<Text>().text = item.name;
			GroupPointsF[z].GetComponent<Text>().text = item.points.ToString();
			for (int l = 0; l < CountryItemsF.Count; l++) {
			}
			z--;
		}
		if (MyGroup == "F") {
			for(int i = 0; i < CountryItemsF.Count; i++) {
				GroupTeamsF[i].GetComponent<Text>().color = Color.white;
				GroupPointsF[i].GetComponent<Text>().color = Color.white;
			}
			for(int i = 0; i < CountryItemsF.Count; i++) {
				if (GroupTeamsF[i].GetComponent<Text>().text == YourTeam.GetComponent<ClothScript>().FlagName) {
					GroupTeamsF[i].GetComponent<Text>().color = Color.yellow;
					GroupPointsF[i].GetComponent<Text>().color = Color.yellow;
				}
			}
		}
		units.Clear ();

	}
}
