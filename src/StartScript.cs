/*
 * Runs one match of the shooting game. Awake reads the saved game mode, location, character, perks
 * and target-mode progress, and from them sets the timer or ball count, the score multiplier, the
 * goalkeeper level and the look of the defenders. StartGame2 recomputes the multiplier and enables
 * MouseSwipe and ShootScript; Update then counts the timer down and, once time or balls run out,
 * calls one of the two end routines. ScoreFunc handles each goal: it grows the hit streak, the
 * multiplier and the goalkeeper level, grants ice time or extra balls, and adds points scaled by
 * the shot's distance. The end routines play result animations, store target-mode progress, switch
 * cameras and disable shooting, and StartWinboard fills the results board; shared state lives in
 * public fields and in ObscuredPrefs keys such as GameMode, TargetScoreStage and the Target*
 * carry-over values.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gets its partner components with GetComponent on its own GameObject. AllDefenders,
/// GoalKeeperLevelUp, ObsticlesScript, MouseSwipe and ShootScript therefore have to sit on the same
/// object. ChampionChipIngame is tested for presence before some of its uses.
/// </summary>
public class StartScript : MonoBehaviour
{
	/// <summary>
	/// Set from outside this class. The tutorial branch of ScoreFunc reads it for tutorial counter
	/// values 7 and 8 and clears it after every tutorial goal.
	/// </summary>
	public bool CornerHittedBool;
	public GameObject StartBtnGO;
	public Text TimerText;
	public Text ChampionTimerText;
	public Text ExtraBallText;
	public Text ScoreText;
	public GameObject BallGO;
	/// <summary>
	/// True means a countdown in Timer, false means a ball count in Avaible_Balls_Int. Awake sets
	/// it per mode, and it decides both what TimerText shows and which end condition Update checks.
	/// </summary>
	public bool Timer_GameMode_Bool;
	/// <summary>
	/// Balls left in the ball-count modes. CalcShootHitted lowers it on a missed streak, ScoreFunc
	/// and GetExtraBall raise it, and Update ends the match once it reaches 0 or less.
	/// </summary>
	public int Avaible_Balls_Int;
	public GameObject[] AllLocationGO;
	public GameObject ExtraBallImage;
	/// <summary>
	/// Filled from the saved "GameMode" in Awake. The code handles 1 to 8, plus 100, which takes
	/// the separate two-player path.
	/// </summary>
	public int GameMode;
	public GameObject Dust_GO;
	public GameObject RotationBallGO;
	public bool TutorialBool;
	public Material DefendersMaterial;
	public Material DefendersMaterialSkin;
	public GameObject[] DefenderMeshes;
	public int ColorSwitchInt;
	private Color HairColorSetup;
	/// <summary>
	/// Indexed by the saved "YourPlayer". Only indices 0 and 1 are ever used, and any other saved
	/// value falls back to 0.
	/// </summary>
	public List<GameObject> AllAvaibleChars = new List<GameObject> { };
	public List<GameObject> ClothList = new List<GameObject> { };
	public List<GameObject> DefenderHairs1 = new List<GameObject> { };
	public List<GameObject> DefenderHairs2 = new List<GameObject> { };
	public List<GameObject> DefenderHairs3 = new List<GameObject> { };
	public List<GameObject> DefenderHairs4 = new List<GameObject> { };
	public List<GameObject> DefenderHairs5 = new List<GameObject> { };
	public List<GameObject> AllTeamsItems = new List<GameObject> { };
	public Text Player1CountryNameText;
	public Text Player2CountryNameText;
	public Image Player1CountryImage;
	public Image Player2CountryImage;
	public GameObject Player1_Start;
	public GameObject Player2_Start;
	public Vector3 Player1StartPos;
	public Vector3 Player2StartPos;
	public Vector3 Player1StartRotation;
	public Vector3 Player2StartRotation;
	public int ScoreInt;
	public GameObject TargetGO;
	public int LocationInt;
	private int SpawnPointsInt;
	public float Prezision;
	/// <summary>
	/// Shoots_Started and ShootsHitted form the current hit streak. CalcShootHitted zeroes both as
	/// soon as they differ, so while the streak holds they are equal and their multiples of 3 or 5
	/// trigger bonuses.
	/// </summary>
	public int Shoots_Started;
	public int ShootsHitted;
	public int MultiPlayer;
	/// <summary>
	/// Progress toward the next multiplier step. ScoreFunc lights this many MultiPlayerProgress
	/// markers and, past 5, resets it to 0 and raises MultiPlayer by one.
	/// </summary>
	public int MultiplierCounter;
	public GameObject IceTimeGO;
	public GameObject[] MultiPlayerProgress;
	public Text MultiPlayerText;
	/// <summary>
	/// Match-wide totals that are never reset by the streak logic. StartWinboard passes them to the
	/// boards and uses them for target-mode experience.
	/// </summary>
	public int TotalShootsStarted;
	public int TotalShootsHitted;
	public int RandomInteger;
	public List<GameObject> SpawnPoints = new List<GameObject> { };
	public List<GameObject> TargetPoints = new List<GameObject> { };
	public List<GameObject> HitBOX = new List<GameObject> { };
	public List<GameObject> AllLocations = new List<GameObject> { };
	public List<GameObject> RemovedHitBox = new List<GameObject> { };
	public List<GameObject> RemovedSpawnPoints = new List<GameObject> { };
	public List<GameObject> RemovedTargetPoints = new List<GameObject> { };
	private GameObject OldRandomGO;
	private int PointsInt;
	public int ExtraBallInt;
	public int NewScoreInt;
	/// <summary>
	/// Factor in every goal's points, together with MultiPlayer and MultiplikatorInt. ScoreFunc
	/// also copies ExtraPoint times MultiplikatorInt into ExtraMultiplier.
	/// </summary>
	public int ExtraPoint = 1;
	/// <summary>
	/// Starts at 1, so the first goal already brings it to an even value and arms the movable
	/// target.
	/// </summary>
	private int ExtraPointsCounter = 1;
	private bool IncreaseStronGWindOnce;
	public GameObject WindGO;
	public GameObject WindUIGO;
	public GameObject NormalWindSound;
	public GameObject StrongWindGO;
	public GameObject ExtraDustGO;
	public List<bool> IncreaseWindOnce = new List<bool> { };
	/// <summary>
	/// Number of false flags that Awake puts into IncreaseWindOnce for modes 1, 3 and 4.
	/// </summary>
	private int StagesWind = 20;
	public Text Player2_Score_Text;
	public GameObject Player2BorderGO;
	public GameObject Player1BorderGO;
	private bool OverpathBool;
	private bool OverpathBool2;
	public int GoalKeeperLevel;
	public Text GoalKeeperLevel_Text;
	public Text GoalKeeperLevel_TextChampionchip;
	public GameObject[] AllGoalTriggers;
	/// <summary>
	/// Multiplies the points of every goal, so a value of 0 makes each goal worth nothing.
	/// </summary>
	public int MultiplikatorInt;
	private int PowerShotcounter;
	public int ExtraMultiplier;
	private int ExtrBallInt;
	/// <summary>
	/// One flag per full 1000 points in modes 5 and 100. Each flag ensures that its goal animation
	/// and sound play only once.
	/// </summary>
	public bool[] Once;
	private int ScoreGoooalsInt;
	public GameObject[] GoalTargetsGO;
	public TutorialScript TutorialScript;
	public GameObject EarnedPointsGO;
	public GameObject ExtraEarnedPointsGO;
	/// <summary>
	/// Raises the streak length needed for the next extra ball by one per award, or by two with the
	/// BonusBall perk.
	/// </summary>
	private int ExtraBallCounter;
	/// <summary>
	/// True while a match is running. The countdown and both end checks in Update require it, and
	/// the end routines and ice time clear it.
	/// </summary>
	public bool StartBool;
	/// <summary>
	/// Seconds left in the timed modes. Update subtracts the frame time and ends the match when it
	/// drops below zero.
	/// </summary>
	public float Timer;
	public GameObject WinBoardGO;
	public GameObject TargetScoreEnd_Banner;
	public Text TargetScoreEnd_Banner_Level_Text;
	public Text TargetScoreEnd_Banner_Score_Text;
	public Text TargetScoreEnd_Banner_Next_Score_Text;
	public Text TargetScoreEnd_Banner_Retry_Next_Btn_Text;
	public Text TargetScore_Gold_Text;
	public GameObject GoldAnimation_Text;
	public GameObject ResetBanner;
	public GameObject Taret_Score_Final_end_Banner;
	public GameObject WinBoard_MultiPlayerGO;
	public GameObject WinBoardChampionChipGO;
	public GameObject Player;
	public GameObject ASKExtraTimeBorderGO;
	public GameObject ASKExtraBallBorderGO;
	public bool GotOnceExtraStuff;
	/// <summary>
	/// Every end check in Update runs only while this is false. The extra-time and extra-ball
	/// answer methods clear it again.
	/// </summary>
	private bool DontEndIt;
	public float PointsPlayer1F;
	public float PointsPlayer2F;
	public int PointsPlayer1;
	public int PointsPlayer2;
	public GameObject GoooalGO;
	/// <summary>
	/// Set by EndGameFunction when the target score of a stage is reached. StartWinboard uses it to
	/// choose between the NEXT banner and the RETRY banner.
	/// </summary>
	public bool GotItBool;
	public GameObject MatchMakerGO;
	public GameObject CommercialGO;
	public GameObject MainCamGO;
	public GameObject IngameCamGO;
	public GameObject AllDefendersGO;
	public GameObject ExtraTimeGO;
	/// <summary>
	/// Puts a random skin and the given team's cloth (the next team's if it is the player's own
	/// kit) on every defender, and shows one random hair per hair list. Each of the five hair lists
	/// needs at least 25 entries, because the index comes from Random.Range(0, 25).
	/// </summary>
	public void CreateTeam(int TeamInteger, bool MultiPlayerBool)
	{
		// In single player the opponents never wear the player's own saved kit. A match is bumped
		// to the next team, and 23 wraps to 0; for example, saved Cloth 23 with TeamInteger 23
		// gives team 0.
		if (!MultiPlayerBool)
		{
			if (ObscuredPrefs.GetInt("Cloth") == TeamInteger)
			{
				TeamInteger++;
				if (TeamInteger > 23)
				{
					TeamInteger = 0;
				}
			}
		}
		// Every defender gets its own random skin from 0 to 16 (Range's upper bound is exclusive
		// for integers), while all of them share the one team cloth.
		for (var i = 0; i < DefenderMeshes.Length; i++)
		{
			int RandomPlayerTshirt = Random.Range(0, 17);
			Texture LOADED_Skin_Texture = Resources.Load("Skins/Skin " + RandomPlayerTshirt) as Texture;
			DefenderMeshes[i].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", LOADED_Skin_Texture);
			var LOADED_CountryClothTexture = Resources.Load("Cloth/Cloth" + TeamInteger) as Texture;
			DefenderMeshes[i].GetComponent<Renderer>().materials[0].SetTexture("_MainTex", LOADED_CountryClothTexture);
		}

		var RandomHead = Random.Range(0, 25);
		DefenderHairs1[RandomHead].SetActive(true);
		ColorSwitchFunc();
		DefenderHairs1[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
		RandomHead = Random.Range(0, 25);
		DefenderHairs2[RandomHead].SetActive(true);
		ColorSwitchFunc();
		DefenderHairs2[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
		RandomHead = Random.Range(0, 25);
		DefenderHairs3[RandomHead].SetActive(true);
		ColorSwitchFunc();
		DefenderHairs3[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
		RandomHead = Random.Range(0, 25);
		DefenderHairs4[RandomHead].SetActive(true);
		ColorSwitchFunc();
		DefenderHairs4[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
		RandomHead = Random.Range(0, 25);
		DefenderHairs5[RandomHead].SetActive(true);
		ColorSwitchFunc();
		DefenderHairs5[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
	}

	/// <summary>
	/// Stores a random hair colour in HairColorSetup rather than returning it, so callers read the
	/// field right after each call. Random.Range(0, 7) yields 0 to 6, and both 0 and 1 give the
	/// same light tone, so that tone comes up with a probability of 2/7.
	/// </summary>
	public void ColorSwitchFunc()
	{
		ColorSwitchInt = Random.Range(0, 7);
		switch (ColorSwitchInt)
		{
			case 7:
				{
					HairColorSetup = new Color(181 / 255f, 82 / 255f, 57 / 255f);
					break;
				}
			case 6:
				HairColorSetup = new Color(13 / 255f, 13 / 255f, 13 / 255f);
				break;
			case 5:
				HairColorSetup = new Color(41 / 255f, 28 / 255f, 18 / 255f);
				break;
			case 4:
				HairColorSetup = new Color(129 / 255f, 101 / 255f, 79 / 255f);
				break;
			case 3:
				HairColorSetup = new Color(167 / 255f, 133 / 255f, 106 / 255f);
				break;
			case 2:
				HairColorSetup = new Color(178 / 255f, 172 / 255f, 106 / 255f);
				break;
			case 1:
				HairColorSetup = new Color(1f, 233 / 255f, 169 / 255f);
				break;
			case 0:
				HairColorSetup = new Color(1f, 233 / 255f, 169 / 255f);
				break;
			default:
				print("Incorrect RandomHit Int!");
				break;
		}
	}
	/// <summary>
	/// Sets the match up from saved choices. In the tutorial nothing happens here, and the fields
	/// keep the values set in the Inspector.
	/// </summary>
	void Awake()
	{
		if (TutorialBool == false)
		{

			// Only characters 0 and 1 are picked directly; any other saved value falls back to the
			// first character.
			int Get_Character_Int = ObscuredPrefs.GetInt("YourPlayer");
			if (Get_Character_Int <= 1)
			{
				Player = AllAvaibleChars[Get_Character_Int];
			}else{
				Player = AllAvaibleChars[0];
			}
			LocationInt = ObscuredPrefs.GetInt("LocationDesign");
			GameMode = ObscuredPrefs.GetInt("GameMode");
			// Mode 100, the two-player match, skips the whole mode table below and takes the else
			// branch.
			if (GameMode != 100)
			{
				// Dust is shown only at locations 1, 5 and 9. At every other location the dust
				// object is destroyed rather than just hidden.
				switch (LocationInt)
				{
					case 1:
						{
							if (Dust_GO)
							{
								Dust_GO.SetActive(true);
							}
							break;
						}
					case 5:
						{
							if (Dust_GO)
							{
								Dust_GO.SetActive(true);
							}
							break;
						}
					case 9:
						{
							if (Dust_GO)
							{
								Dust_GO.SetActive(true);
							}
							break;
						}
					default:
						Destroy(Dust_GO);
						break;
				}
				// The free modes start with goalkeeper level 1. Each level change writes the same
				// four places: DefenderLevelInt and ObistclesLevel take the level minus one, and
				// the text and GoalKeeperLevelUp2 take the level itself.
				if (GameMode == 1 || GameMode == 3 || GameMode == 4)
				{
					GoalKeeperLevel = 1;
					GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
					GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
					gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
					// Random skins and one random hair per hair list, the same steps CreateTeam
					// performs, but without a team cloth per mesh.
					for (var i = 0; i < DefenderMeshes.Length; i++)
					{
						int RandomPlayerTshirt = Random.Range(0, 17);
						Texture LOADED_Skin_Texture = Resources.Load("Skins/Skin " + RandomPlayerTshirt) as Texture;
						DefenderMeshes[i].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", LOADED_Skin_Texture);
						Debug.Log("JUHUUU");
					}

					int RandomHead = Random.Range(0, 25);
					DefenderHairs1[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs1[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs2[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs2[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs3[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs3[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs4[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs4[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs5[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs5[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					// Gives a cloth from 1 to 23. It is written to the shared DefendersMaterial
					// asset, so every renderer that uses that material changes with it.
					var KlamottenInt = Random.Range(1, 24);
					var LOADED_CountryClothTexture = Resources.Load("Cloth/Cloth" + KlamottenInt) as Texture;
					DefendersMaterial.SetTexture("_MainTex", LOADED_CountryClothTexture);
				}
				// Target mode reads the difficulty from the saved stage. Stages 0 to 39 step the
				// goalkeeper level up every five stages, 40 to 49 share level 9, and from 50 on
				// the level stays at 10 while DifCounter rises every five stages.
				if (GameMode == 2)
				{
					int TargetlevelInt = ObscuredPrefs.GetInt("TargetScoreStage");
					// Only the first band also sets the shared skin and cloth materials before
					// CreateTeam dresses the meshes. A negative stage matches no band at all and
					// leaves the defaults in place.
					if (TargetlevelInt >= 0 && TargetlevelInt < 5)
					{
						GoalKeeperLevel = 1;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						int randomstuff = Random.Range(0, 8);
						Texture LOADED_Skin_Texture = Resources.Load("Skins/Skin " + randomstuff) as Texture;
						DefendersMaterialSkin.SetTexture("_DiffuseBase", LOADED_Skin_Texture);
						Texture LOADED_CountryClothTexture = Resources.Load("Cloth/Cloth1") as Texture;
						DefendersMaterial.SetTexture("_MainTex", LOADED_CountryClothTexture);
						CreateTeam(13, false);
					}
					if (TargetlevelInt >= 5 && TargetlevelInt < 10)
					{
						GoalKeeperLevel = 2;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(7, false);
					}
					if (TargetlevelInt >= 10 && TargetlevelInt < 15)
					{
						GoalKeeperLevel = 3;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(12, false);
					}
					if (TargetlevelInt >= 15 && TargetlevelInt < 20)
					{
						GoalKeeperLevel = 4;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(16, false);
					}
					if (TargetlevelInt >= 20 && TargetlevelInt < 25)
					{
						GoalKeeperLevel = 5;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(17, false);
					}
					if (TargetlevelInt >= 25 && TargetlevelInt < 30)
					{
						GoalKeeperLevel = 6;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(18, false);
					}
					if (TargetlevelInt >= 30 && TargetlevelInt < 35)
					{
						GoalKeeperLevel = 7;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(19, false);
					}
					if (TargetlevelInt >= 35 && TargetlevelInt < 40)
					{
						GoalKeeperLevel = 8;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(8, false);
					}
					// This band is ten stages wide, unlike the five-stage bands around it.
					if (TargetlevelInt >= 40 && TargetlevelInt < 50)
					{
						GoalKeeperLevel = 9;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
						CreateTeam(9, false);
					}
					// Stages of 50 and above keep goalkeeper level 10. The bands below pick only
					// the obstacle difficulty and the opposing team.
					if (TargetlevelInt >= 50)
					{
						GoalKeeperLevel = 10;
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
					}
					// For example, stage 57 gives goalkeeper level 10 from the block above,
					// DifCounter 1 and team 10 from the 55–59 band.
					if (TargetlevelInt >= 50 && TargetlevelInt < 55)
					{
						GetComponent<ObsticlesScript>().DifCounter = 0;
						CreateTeam(2, false);
					}
					if (TargetlevelInt >= 55 && TargetlevelInt < 60)
					{
						GetComponent<ObsticlesScript>().DifCounter = 1;
						CreateTeam(10, false);
					}
					if (TargetlevelInt >= 60 && TargetlevelInt < 65)
					{
						GetComponent<ObsticlesScript>().DifCounter = 2;
						CreateTeam(15, false);
					}
					if (TargetlevelInt >= 65 && TargetlevelInt < 70)
					{
						GetComponent<ObsticlesScript>().DifCounter = 3;
						CreateTeam(6, false);
					}
					if (TargetlevelInt >= 70 && TargetlevelInt < 75)
					{
						GetComponent<ObsticlesScript>().DifCounter = 4;
						CreateTeam(23, false);
					}
					if (TargetlevelInt >= 75 && TargetlevelInt < 80)
					{
						GetComponent<ObsticlesScript>().DifCounter = 5;
						CreateTeam(1, false);
					}
					if (TargetlevelInt >= 80 && TargetlevelInt < 85)
					{
						GetComponent<ObsticlesScript>().DifCounter = 6;
						CreateTeam(4, false);
					}
					if (TargetlevelInt >= 85 && TargetlevelInt < 90)
					{
						GetComponent<ObsticlesScript>().DifCounter = 7;
						CreateTeam(11, false);
					}
					if (TargetlevelInt >= 90 && TargetlevelInt < 95)
					{
						GetComponent<ObsticlesScript>().DifCounter = 8;
						CreateTeam(4, false);
					}
					if (TargetlevelInt >= 95)
					{
						GetComponent<ObsticlesScript>().DifCounter = 9;
						CreateTeam(5, false);
					}
				}
				// In the championship mode the player's country item, looked up by the saved
				// "YourCountry", supplies the perks and the bonus, and the opponent's item
				// supplies the name, the flag, the kit and the goalkeeper strength.
				if (GameMode == 5)
				{
					// From this point every write to TimerText goes to the championship timer
					// label, including those in CalcShootHitted and the end routines.
					TimerText = ChampionTimerText;
					// The multiplier is the saved perk count for the country's flag, plus the
					// country's ExtraMultiplier, plus the saved UsedBoosts, and it never falls
					// below 1. For example, 2 + 1 + 0 gives x3.
					MultiPlayer = ObscuredPrefs.GetInt("Perks" + AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().FlagName);
					MultiPlayer += AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().ExtraMultiplier;
					MultiPlayer += ObscuredPrefs.GetInt("UsedBoosts");
					if (MultiPlayer < 1)
					{
						MultiPlayer = 1;
					}
					MultiPlayerText.text = "x" + MultiPlayer;
					ExtraMultiplier = AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().ExtraMultiplier;
					Player1CountryNameText.text = AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().FlagName;
					Player2CountryNameText.text = AllTeamsItems[ObscuredPrefs.GetInt("ChampionOpponent")].GetComponent<ClothScript>().FlagName;
					Player1CountryImage.sprite = Resources.Load("EuroFlags/" + AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					Player2CountryImage.sprite = Resources.Load("EuroFlags/" + AllTeamsItems[ObscuredPrefs.GetInt("ChampionOpponent")].GetComponent<ClothScript>().FlagName + "1", typeof(Sprite)) as Sprite;
					GoalKeeperLevel_Text = GoalKeeperLevel_TextChampionchip;
					// A stronger opponent starts with a higher goalkeeper level. An opponent
					// ExtraMultiplier of 2, for example, gives level 3.
					GoalKeeperLevel = 1 + AllTeamsItems[ObscuredPrefs.GetInt("ChampionOpponent")].GetComponent<ClothScript>().ExtraMultiplier;
					GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
					GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
					gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
					for (var i = 0; i < DefenderMeshes.Length; i++)
					{
						int RandomPlayerTshirt = Random.Range(0, 17);
						Texture LOADED_Skin_Texture = Resources.Load("Skins/Skin " + RandomPlayerTshirt) as Texture;
						DefenderMeshes[i].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", LOADED_Skin_Texture);
						Texture LOADED_COUNTRY_CLOTH_Texture = Resources.Load("Cloth/" + AllTeamsItems[ObscuredPrefs.GetInt("ChampionOpponent")].GetComponent<ClothScript>().ClothName) as Texture;
						DefenderMeshes[i].GetComponent<Renderer>().materials[0].SetTexture("_MainTex", LOADED_COUNTRY_CLOTH_Texture);
						Debug.Log("JUHUUU");
					}

					int RandomHead = Random.Range(0, 25);
					DefenderHairs1[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs1[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs2[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs2[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs3[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs3[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs4[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs4[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
					RandomHead = Random.Range(0, 25);
					DefenderHairs5[RandomHead].SetActive(true);
					ColorSwitchFunc();
					DefenderHairs5[RandomHead].GetComponent<Renderer>().materials[0].SetColor("_Color", HairColorSetup);
				}
				// Starting values per mode: modes 1, 5 and 6 run for 60 s, mode 2 for 25 s and
				// modes 7 and 8 for 90 s. Modes 3 and 4 count balls instead, with 10 and 1 balls.
				if (GameMode == 1)
				{
					ScoreText.text = "0";
					Timer = 60f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
				if (GameMode == 2)
				{
					ScoreText.text = "0";
					Timer = 25f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
				if (GameMode == 3)
				{
					ScoreText.text = "0";
					Avaible_Balls_Int = 10;
					TimerText.text = Avaible_Balls_Int.ToString();
					Timer_GameMode_Bool = false;
				}
				if (GameMode == 4)
				{
					ScoreText.text = "0";
					Avaible_Balls_Int = 1;
					TimerText.text = Avaible_Balls_Int.ToString();
					Timer_GameMode_Bool = false;
				}
				if (GameMode == 5)
				{
					ScoreText.text = "0";
					Timer = 60f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
				if (GameMode == 6)
				{
					ScoreText.text = "0";
					Timer = 60f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
				if (GameMode == 7)
				{
					ScoreText.text = "0";
					Timer = 90f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
				if (GameMode == 8)
				{
					ScoreText.text = "0";
					Timer = 90f;
					TimerText.text = Timer.ToString();
					Timer_GameMode_Bool = true;
				}
			}
			else
			{
				// The two-player match always runs for 60 s at goalkeeper level 3, with dust shown
				// regardless of location.
				ScoreText.text = "0";
				Timer = 60f;
				TimerText.text = Timer.ToString();
				Timer_GameMode_Bool = true;
				if (Dust_GO)
				{
					Dust_GO.SetActive(true);
				}
				GoalKeeperLevel = 3;
				GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
				GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
				gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
			}
			// Outside the championship the multiplier comes from the saved kit's item prefab under
			// "Cloth/Item". In target mode the block further down overwrites it with the saved
			// carry-over value.
			if (GameMode != 5)
			{
				var LOADED_GOLD_PREMIUM_Cloth = Resources.Load("Cloth/Item" + ObscuredPrefs.GetInt("Cloth")) as GameObject;
				MultiPlayer = ObscuredPrefs.GetInt("Perks" + LOADED_GOLD_PREMIUM_Cloth.GetComponent<ClothScript>().FlagName);
				MultiPlayer += LOADED_GOLD_PREMIUM_Cloth.GetComponent<ClothScript>().ExtraMultiplier;
				MultiPlayer += ObscuredPrefs.GetInt("UsedBoosts");
				if (MultiPlayer < 1)
				{
					MultiPlayer = 1;
				}
				MultiPlayerText.text = "x" + MultiPlayer;
			}
			// Adds StagesWind (20) false flags to IncreaseWindOnce for modes 1, 3 and 4 only.
			if (GameMode == 1 || GameMode == 3 || GameMode == 4)
			{
				for (var i = 0; i < StagesWind; i++)
				{
					IncreaseWindOnce.Add(false);
				}
			}
			// The start pose is stored so that the end routines can put the player back. Player
			// 2's pose is stored only in the two-player match.
			Player1StartPos = Player1_Start.transform.position;
			Player1StartRotation = Player1_Start.transform.eulerAngles;
			if (GameMode == 100)
			{
				Player2StartPos = Player2_Start.transform.position;
				Player2StartRotation = Player2_Start.transform.eulerAngles;
			}
			// Target mode continues from the previous stage's saved score, multiplier and progress
			// instead of starting again from zero.
			if (GameMode == 2)
			{
				int LoadedScorebyTargetMode = ObscuredPrefs.GetInt("TargetSafedScore");
				ScoreText.text = LoadedScorebyTargetMode.ToString();
				ScoreInt = LoadedScorebyTargetMode;
				int LoadedMultiplierbyTargetMode = ObscuredPrefs.GetInt("TargetSafeMultiplier");
				// A saved multiplier of 0, which is also what a stage-100 reset stores, is treated
				// as x1 and written back.
				if (LoadedMultiplierbyTargetMode == 0)
				{
					ObscuredPrefs.SetInt("TargetSafeMultiplier", 1);
					LoadedMultiplierbyTargetMode = 1;
				}
				MultiPlayer = LoadedMultiplierbyTargetMode;
				MultiPlayerText.text = "x" + MultiPlayer;
				int LoadedMultiplierCounter = ObscuredPrefs.GetInt("TargetSafeMultiplierCounter");
				// The country's ExtraMultiplier is added to the saved progress count here. The
				// loop below lights that many markers, so the sum must not exceed
				// MultiPlayerProgress.Length.
				MultiplierCounter = LoadedMultiplierCounter + AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().ExtraMultiplier;
				for (var i = 0; i < MultiPlayerProgress.Length; i++)
				{
					MultiPlayerProgress[i].SetActive(false);
				}
				for (var i = 0; i < MultiplierCounter; i++)
				{
					MultiPlayerProgress[i].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Prepares another 60 s round. Here the multiplier takes only the kit's ExtraMultiplier, at
	/// least 1, without perks or boosts.
	/// </summary>
	public void RematchFunction2()
	{
		ScoreText.text = "0";
		Timer = 60f;
		TimerText.text = Timer.ToString();
		Timer_GameMode_Bool = true;
		var LOADED_GOLD_PREMIUM_Cloth = Resources.Load("Cloth/Item" + ObscuredPrefs.GetInt("Cloth")) as GameObject;
		MultiPlayer = LOADED_GOLD_PREMIUM_Cloth.GetComponent<ClothScript>().ExtraMultiplier;
		if (MultiPlayer < 1)
		{
			MultiPlayer = 1;
		}
		MultiPlayerText.text = "x" + MultiPlayer;
	}

	/// <summary>
	/// Called when play actually begins. It recomputes the multiplier, then enables the shooting
	/// components and StartBool, which lets Update start the countdown.
	/// </summary>
	public void StartGame2()
	{

		// Reloads the target-mode carry-over values. Unlike Awake, it does not add the country's
		// ExtraMultiplier to MultiplierCounter.
		if (GameMode == 2)
		{
			int LoadedScorebyTargetMode = ObscuredPrefs.GetInt("TargetSafedScore");
			ScoreText.text = LoadedScorebyTargetMode.ToString();
			ScoreInt = LoadedScorebyTargetMode;
			int LoadedMultiplierbyTargetMode = ObscuredPrefs.GetInt("TargetSafeMultiplier");
			if (LoadedMultiplierbyTargetMode == 0)
			{
				ObscuredPrefs.SetInt("TargetSafeMultiplier", 1);
				LoadedMultiplierbyTargetMode = 1;
			}
			MultiPlayer = LoadedMultiplierbyTargetMode;
			MultiPlayerText.text = "x" + MultiPlayer;
			int LoadedMultiplierCounter = ObscuredPrefs.GetInt("TargetSafeMultiplierCounter");
			MultiplierCounter = LoadedMultiplierCounter;
			for (var i = 0; i < MultiPlayerProgress.Length; i++)
			{
				MultiPlayerProgress[i].SetActive(false);
			}
			for (var i = 0; i < MultiplierCounter; i++)
			{
				MultiPlayerProgress[i].SetActive(true);
			}
		}
		else
		{
			if (GameMode != 5)
			{
				var LOADED_GOLD_PREMIUM_Cloth = Resources.Load("Cloth/Item" + ObscuredPrefs.GetInt("Cloth")) as GameObject;
				MultiPlayer = ObscuredPrefs.GetInt("Perks" + LOADED_GOLD_PREMIUM_Cloth.GetComponent<ClothScript>().FlagName);
				MultiPlayer += LOADED_GOLD_PREMIUM_Cloth.GetComponent<ClothScript>().ExtraMultiplier;
				MultiPlayer += ObscuredPrefs.GetInt("UsedBoosts");
				if (MultiPlayer < 1)
				{
					MultiPlayer = 1;
				}
				// UsedBoosts is cleared once it has been added here, so a boost counts for one
				// match. Awake reads it without clearing it, so the value it shows beforehand
				// already includes the boost.
				ObscuredPrefs.SetInt("UsedBoosts", 0);
			}
			else
			{
				MultiPlayer = ObscuredPrefs.GetInt("Perks" + AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().FlagName);
				MultiPlayer += AllTeamsItems[ObscuredPrefs.GetInt("YourCountry")].GetComponent<ClothScript>().ExtraMultiplier;
				MultiPlayer += ObscuredPrefs.GetInt("UsedBoosts");
				if (MultiPlayer < 1)
				{
					MultiPlayer = 1;
				}
				ObscuredPrefs.SetInt("UsedBoosts", 0);
			}
			MultiPlayerText.text = "x" + MultiPlayer;
			ScoreText.text = "0";
		}
		// StartBool is set before the controls are enabled, so the timer and end checks in Update
		// are active from the first frame of play.
		StartBool = true;
		GetComponent<MouseSwipe>().enabled = true;
		GetComponent<ShootScript>().enabled = true;
		if (GetComponent<ChampionChipIngame>())
		{
			GetComponent<ChampionChipIngame>().StartBool = true;
		}
	}

	/// <summary>
	/// Called by ScoreFunc after ShootsHitted has been raised. If the hits no longer match the
	/// started shots, a shot was missed: both counters restart from 0, and in a ball-count mode one
	/// ball is taken away.
	/// </summary>
	public void CalcShootHitted()
	{
		if (ShootsHitted != Shoots_Started)
		{
			Shoots_Started = 0;
			ShootsHitted = 0;
			if (Timer_GameMode_Bool == false)
			{
				Avaible_Balls_Int--;
				TimerText.text = Avaible_Balls_Int.ToString();
			}
		}
	}

	/// <summary>
	/// Re-enables the goal triggers that ScoreFunc switched off when a goal was scored.
	/// </summary>
	public void ResetGoal()
	{
		for (var i = 0; i < AllGoalTriggers.Length; i++)
		{
			AllGoalTriggers[i].SetActive(true);
		}
	}

	/// <summary>
	/// Handles one goal: bonus counters, the streak, the multiplier, extra balls or time,
	/// distance-based points, and a new ball via ShootScript. In the tutorial it instead gives
	/// fixed top-tier points and advances the tutorial steps.
	/// </summary>
	public void ScoreFunc()
	{
		if (TutorialBool == false)
		{
			// With the counter starting at 1, the movable target is armed on the first goal and
			// then on every second goal after it (1→2 arms, 0→1, 1→2 arms).
			ExtraPointsCounter++;
			if (ExtraPointsCounter % 2 == 0 && ExtraPointsCounter != 0)
			{
				GetComponent<ShootScript>().ActivateMovableTargetBool = true;
				ExtraPointsCounter = 0;
			}
			PowerShotcounter++;
			// A power shot is armed every (7 − WindBreaker) goals. For example, WindBreaker 2 arms
			// it every fifth goal; the divisor has to stay above zero, so WindBreaker must be
			// below 7.
			if (PowerShotcounter % (7 - ObscuredPrefs.GetInt("WindBreaker")) == 0 && PowerShotcounter != 0)
			{
				GetComponent<ShootScript>().PowerShotBool = true;
				PowerShotcounter = 0;
			}
			// The triggers stay off after a goal, so the same ball cannot score twice, until
			// ResetGoal switches them back on.
			for (var i = 0; i < AllGoalTriggers.Length; i++)
			{
				AllGoalTriggers[i].SetActive(false);
			}
			ShootsHitted++;
			MultiplierCounter++;
			TotalShootsHitted++;
			// Hits are counted before the check, so a shot that was started and hit leaves both
			// counters equal and keeps the streak alive.
			CalcShootHitted();
			if (GameMode != 100)
			{
				// On a streak of 3, 6, 9 … hits, the BallMultiplier perk adds an extra progress
				// step, and in the timed modes the BallExtraTime perk adds 1 s. The nonzero tests
				// fail once CalcShootHitted has reset the streak.
				if (Shoots_Started % 3 == 0 && ShootsHitted % 3 == 0 && Shoots_Started != 0 && ShootsHitted != 0)
				{
					if (ObscuredPrefs.GetInt("BallMultiplier") == 1)
					{
						MultiplierCounter++;
					}
				}
				if (Timer_GameMode_Bool == true)
				{
					if (Shoots_Started % 3 == 0 && ShootsHitted % 3 == 0 && Shoots_Started != 0 && ShootsHitted != 0)
					{
						if (ObscuredPrefs.GetInt("BallExtraTime") == 1)
						{
							Timer = Timer + 1f;
						}
					}
				}
			}
			// Past 5 steps the progress restarts at 0 and the multiplier rises by one. For
			// example, a counter of 5 plus a goal gives 6, which becomes 0 with x2 turning into
			// x3. Outside target mode the goalkeeper also levels up, but only up to level 10.
			if (MultiplierCounter > 5)
			{
				MultiplierCounter = 0;
				MultiPlayer++;
				MultiPlayerText.text = "x" + MultiPlayer;
				if (GameMode != 2)
				{
					GoalKeeperLevel++;
					if (GoalKeeperLevel <= 10)
					{
						GetComponent<AllDefenders>().DefenderLevelInt = GoalKeeperLevel - 1;
						GoalKeeperLevel_Text.text = GoalKeeperLevel.ToString();
						gameObject.GetComponent<GoalKeeperLevelUp>().LevelGoalKeeperUp2(GoalKeeperLevel);
						GetComponent<ObsticlesScript>().ObistclesLevel = GoalKeeperLevel - 1;
					}
				}
			}
			// All markers are cleared first and then the first MultiplierCounter ones are lit.
			// MultiplierCounter is at most 5 here, so at least five markers are needed.
			for (var i = 0; i < MultiPlayerProgress.Length; i++)
			{
				MultiPlayerProgress[i].SetActive(false);
			}
			for (var i = 0; i < MultiplierCounter; i++)
			{
				MultiPlayerProgress[i].SetActive(true);
			}
			if (GameMode != 100)
			{
				// Streak rewards apply only to modes up to 4, excluding target mode 2.
				if (GameMode <= 4 && GameMode != 2)
				{
					// The first reward comes after 5 straight hits, and each extra-ball award
					// raises the threshold. For example, 5 hits, then 6, then 7 in ball mode; with
					// BonusBall the threshold grows by two per award.
					if (Shoots_Started % (5 + ExtraBallCounter) == 0 && ShootsHitted % (5 + ExtraBallCounter) == 0 && Shoots_Started != 0 && ShootsHitted != 0)
					{
						// The timed modes start ice time and pause the countdown through
						// StartBool. They do not reset the streak or ExtraBallCounter, so ice time
						// returns at 10, 15 … straight hits.
						if (Timer_GameMode_Bool == true)
						{
							IceTimeGO.GetComponent<IceTimeScript>().StartIceTime();
							StartBool = false;
							GetComponent<ChampionChipIngame>().StartBool = false;
						}
						else
						{
							// The BonusBall perk doubles the award: two balls instead of one, with
							// the threshold raised twice.
							if (ObscuredPrefs.GetInt("BonusBall") == 1)
							{
								ExtraBallInt++;
								Avaible_Balls_Int++;
								ExtraBallCounter++;
								ExtrBallInt++;
							}
							ExtrBallInt++;
							Shoots_Started = 0;
							ShootsHitted = 0;
							ExtraBallCounter++;
							Avaible_Balls_Int++;
							TimerText.text = Avaible_Balls_Int.ToString();
							ExtraBallText.text = ExtrBallInt.ToString();
							ExtraBallImage.GetComponent<Animator>().Play("ExtraBallAnimation");
						}
					}
				}
			}

			// ExtrBallInt counts only the balls awarded by this goal for the label, so it is
			// cleared after every goal.
			ExtrBallInt = 0;
			TargetGO.SetActive(true);
			// The distance from the player to the first goal trigger picks the points tier: up to
			// 8 gives 10, between 8 and 15 gives 20, and 15 or more gives 30.
			float distance = Vector3.Distance(Player.transform.position, AllGoalTriggers[0].transform.position);
			if (distance <= 8)
			{
				// For example, at distance 10 with x3, MultiplikatorInt 2 and ExtraPoint 1, the
				// goal is worth 3 × 20 × 2 × 1 = 120. In the two-player match NewScoreInt also
				// gains 1, 2 or 3.
				PointsInt = MultiPlayer * 10 * MultiplikatorInt * ExtraPoint;
				if (GameMode == 100)
				{
					NewScoreInt += 1;
				}
			}
			if (distance > 8 && distance < 15)
			{
				PointsInt = MultiPlayer * 20 * MultiplikatorInt * ExtraPoint;
				if (GameMode == 100)
				{
					NewScoreInt += 2;
				}
			}
			if (distance >= 15)
			{
				PointsInt = MultiPlayer * 30 * MultiplikatorInt * ExtraPoint;
				if (GameMode == 100)
				{
					NewScoreInt += 3;
				}
			}
			// Overwrites whatever ExtraMultiplier held, including the country bonus Awake stored
			// for the championship.
			ExtraMultiplier = ExtraPoint * MultiplikatorInt;
			EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
			EarnedPointsGO.GetComponent<Text>().text = "+" + PointsInt;
			EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");
			ScoreInt = ScoreInt + PointsInt;
			Time.timeScale = 1f;
			GetComponent<ShootScript>().StartNewBallDelay();
		}
		else
		{
			TargetGO.SetActive(true);
			Time.timeScale = 1f;
			GetComponent<ShootScript>().StartNewBallDelay();
			PointsInt = MultiPlayer * 30 * MultiplikatorInt * ExtraPoint;
			ScoreInt = ScoreInt + PointsInt;
			EarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
			EarnedPointsGO.GetComponent<Text>().text = "+" + PointsInt;
			EarnedPointsGO.GetComponent<Animator>().Play("PointsEarnedAnimation");
			// The checks run from the highest counter value down, so if a step raises
			// TutorialCounterInt, no later check in this same call matches the new value.
			if (CornerHittedBool && TutorialScript.TutorialCounterInt == 8)
			{
				TutorialScript.Step15();
			}
			if (TutorialScript.TutorialCounterInt == 7 && CornerHittedBool)
			{
				TutorialScript.Step13();
				for (var i = 0; i < GoalTargetsGO.Length; i++)
				{
					GoalTargetsGO[i].GetComponent<ExtraBonus>().TutorialBool = false;
				}
			}
			if (TutorialScript.TutorialCounterInt == 6)
			{
				TutorialScript.Step10();
			}
			if (TutorialScript.TutorialCounterInt == 5)
			{
				TutorialScript.Step7();
			}
			if (TutorialScript.TutorialCounterInt == 4)
			{
				TutorialScript.Step5();
			}
			CornerHittedBool = false;
			GetComponent<ShootScript>().StartNewBallDelay();
		}
		// In the championship and two-player modes every full 1000 points counts as a goal and
		// plays its animation and sound once. For example, a score of 2350 gives 2 and sets flags
		// 0 and 1; scores beyond Once.Length thousands play nothing.
		if (GameMode == 5 || GameMode == 100)
		{
			ScoreGoooalsInt = ScoreInt / 1000;
			for (var i = 0; i < Once.Length; i++)
			{
				if (ScoreGoooalsInt > i)
				{
					if (Once[i] == false)
					{
						GoooalGO.GetComponent<Animator>().Play("ExtraTimeAnimation");
						GoooalGO.GetComponent<PlaySingleSound>().PlaySound();
						Once[i] = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Tells ShootScript which side the ball lies on relative to the target. Equal x positions
	/// count as left.
	/// </summary>
	public void PositionPlayer()
	{
		if (BallGO.transform.position.x > TargetGO.transform.position.x)
		{
			GetComponent<ShootScript>().LeftBool = false;
		}
		else
		{
			GetComponent<ShootScript>().LeftBool = true;
		}
	}

	/// <summary>
	/// Shows 30 × MultiPlayer bonus points and hands them to SendPointsBack, for example 120 at x4.
	/// ScoreInt itself is not changed here.
	/// </summary>
	public void ExtraScoreFunc()
	{
		int PointsInt = 30 * MultiPlayer;
		ExtraEarnedPointsGO.GetComponent<Text>().text = "+" + PointsInt;
		ExtraEarnedPointsGO.GetComponent<SendPointsBack>().Points = PointsInt;
		ExtraEarnedPointsGO.GetComponent<Animator>().Play("ExtraPointsEarned");
	}

	/// <summary>
	/// Adds 2 s only in the timed mode 1 (mode 3 counts balls). Mode 2 and modes 4 and above get nothing.
	/// </summary>
	public void ExtraTimeFunc()
	{
		// Mode 100 is excluded through the field, while the other conditions read the saved mode.
		int LOADED_GAME_MODE = ObscuredPrefs.GetInt("GameMode");
		if (GameMode != 100)
		{
			if (Timer_GameMode_Bool == true)
			{
				if (LOADED_GAME_MODE < 4 && LOADED_GAME_MODE != 2)
				{
					Timer = Timer + 2f;
				}
			}
		}
	}

	/// <summary>
	/// Fills the results board that matches the mode. The two-player and normal boards receive the
	/// score and shot totals, and target mode shows its own banner instead.
	/// </summary>
	public void StartWinboard()
	{
		if (GameMode == 100)
		{
			WinBoard_MultiPlayerGO.SetActive(true);
			WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt2 = ScoreInt;
			WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalShotsInt = TotalShootsStarted;
			WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().HitShotsInt = TotalShootsHitted;
			WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().StartWinBoard();
		}
		else
		{
			if (GameMode != 2)
			{
				if (GameMode == 5)
				{
					// The field is replaced for good, so later calls in this scene also use the
					// championship board.
					WinBoardGO = WinBoardChampionChipGO;
				}
				WinBoardGO.SetActive(true);
				WinBoardGO.GetComponent<WinBoard>().TotalScoreInt2 = ScoreInt;
				WinBoardGO.GetComponent<WinBoard>().TotalShotsInt = TotalShootsStarted;
				WinBoardGO.GetComponent<WinBoard>().HitShotsInt = TotalShootsHitted;
				WinBoardGO.GetComponent<WinBoard>().StartWinBoard();
			}
			else
			{
				// On a passed stage the player earns experience, the high score is updated, the
				// next target is shown, and every tenth stage pays gold.
				if (GotItBool)
				{
					TargetScoreEnd_Banner.SetActive(true);
					TargetScoreEnd_Banner_Score_Text.text = ScoreInt.ToString();

					// Example with 10 shots, 8 hits and score 3000: Percentage = 80, and
					// Calculation = (8·50·80 + 300) / 100 = 323 experience.
					float Percentage = (float)TotalShootsHitted / (float)TotalShootsStarted;
					Percentage = Percentage * 100;
					int Calculation = (int)((TotalShootsHitted * 50 * Percentage + ScoreInt / 10) / 100);

					int Experience = ObscuredPrefs.GetInt("Experience");
					Experience = Experience + Calculation;
					ObscuredPrefs.SetInt("Experience", Experience);

					int LoadedTargetLevel = ObscuredPrefs.GetInt("TargetScoreStage");
					int HighscoreTargetMode = ObscuredPrefs.GetInt("HighscoreTargetMode");
					// Only a higher score replaces the target-mode high score; an equal score
					// leaves it unchanged.
					if (ScoreInt > HighscoreTargetMode)
					{
						ObscuredPrefs.SetInt("HighscoreTargetMode", ScoreInt);
					}
					// The target is 240 × level², rounded down to whole hundreds; for example,
					// level 3 gives 2160, so 2100. When EndGameFunction set GotItBool it also
					// raised TargetScoreStage, so this label shows the next stage's target.
					float Roundmal100 = 120f * LoadedTargetLevel * 10f / 5f * LoadedTargetLevel;
					int RoundmalEinher = (int)(Roundmal100 / 100f);
					RoundmalEinher *= 100;
					TargetScoreEnd_Banner_Next_Score_Text.text = RoundmalEinher.ToString("0");
					TargetScoreEnd_Banner_Retry_Next_Btn_Text.text = "NEXT";
					TargetScoreEnd_Banner_Level_Text.text = LoadedTargetLevel.ToString();
					int Stage = ObscuredPrefs.GetInt("TargetScoreStage");
					// Every tenth stage pays gold, doubling each time: 10, 20, 40 … 5120 at stage
					// 100. With DoubleGold the reward doubles; the saved gold gains only the reward.
					if (Stage == 10)
					{
						int GoldReward = 10;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 20)
					{
						int GoldReward = 20;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldAnimation_Text.gameObject.SetActive(true);
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 30)
					{
						int GoldReward = 40;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 40)
					{
						int GoldReward = 80;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
							TargetScore_Gold_Text.text = GoldReward.ToString();
							int GoldTotal = ObscuredPrefs.GetInt("Gold");
							GoldTotal = GoldTotal + GoldReward;
							ObscuredPrefs.SetInt("Gold", GoldTotal);
						}
					if (Stage == 50)
					{
						int GoldReward = 160;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 60)
					{
						var GoldReward = 320;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 70)
					{
						var GoldReward = 640;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 80)
					{
						var GoldReward = 1280;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					if (Stage == 90)
					{
						var GoldReward = 2560;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
					}
					// Finishing stage 100 marks target mode as finished and resets the stage,
					// multiplier, progress and score carry-over to 0. Awake and StartGame2 read a
					// multiplier of 0 as x1.
					if (Stage == 100)
					{
						var GoldReward = 5120;
						if (ObscuredPrefs.GetInt("DoubleGold") == 1)
						{
							GoldReward *= 2;
						}
						TargetScore_Gold_Text.gameObject.SetActive(true);
						GoldAnimation_Text.gameObject.SetActive(true);
						TargetScore_Gold_Text.text = GoldReward.ToString();
						int GoldTotal = ObscuredPrefs.GetInt("Gold");
						GoldTotal = GoldTotal + GoldReward;
						ObscuredPrefs.SetInt("Gold", GoldTotal);
						LoadedTargetLevel = 0;
						ObscuredPrefs.SetInt("FinishedTargetMode", 1);
						ObscuredPrefs.SetInt("TargetScoreStage", LoadedTargetLevel);
						MultiPlayer = 0;
						ObscuredPrefs.SetInt("TargetSafeMultiplier", MultiPlayer);
						MultiplierCounter = 0;
						ObscuredPrefs.SetInt("TargetSafeMultiplierCounter", MultiplierCounter);
						ObscuredPrefs.SetInt("TargetSafedScore", 0);
						ObscuredPrefs.SetInt("TargetScoreStage", 0);
						ObscuredPrefs.SetInt("TargetSafeMultiplier", 0);
						Taret_Score_Final_end_Banner.SetActive(true);
					}
				}
				else
				{
					// On a failed stage the banner shows the score carried into the stage, not the
					// one just reached, along with the target of the same stage and a RETRY label.
					TargetScoreEnd_Banner.SetActive(true);
					TargetScoreEnd_Banner_Score_Text.text = ObscuredPrefs.GetInt("TargetSafedScore").ToString();
					ResetBanner.SetActive(true);
					int TargetLevel = ObscuredPrefs.GetInt("TargetScoreStage");
					float Roundmal100 = 120f * TargetLevel * 10f / 5f * TargetLevel;
					int RoundmalEinher = (int)(Roundmal100 / 100f);
					RoundmalEinher *= 100;
					TargetScoreEnd_Banner_Next_Score_Text.text = RoundmalEinher.ToString("0");
					TargetScoreEnd_Banner_Retry_Next_Btn_Text.text = "RETRY";
					TargetScoreEnd_Banner_Level_Text.text = TargetLevel.ToString();
				}
			}
		}
	}

	/// <summary>
	/// Answer to the extra-time offer: 10 s at normal speed, with controls back after a short
	/// delay.
	/// </summary>
	public void GetExtraTime()
	{
		Timer = 10;
		Time.timeScale = 1f;
		DontEndIt = false;
		StartCoroutine(DelayControlBack());
	}

	/// <summary>
	/// Answer to the extra-ball offer: exactly one ball, whatever was left before.
	/// </summary>
	public void GetExtraBall()
	{
		Avaible_Balls_Int = 1;
		TimerText.text = Avaible_Balls_Int.ToString();
		Time.timeScale = 1f;
		DontEndIt = false;
		StartCoroutine(DelayControlBack());
	}

	/// <summary>
	/// Declining leaves the timer at 0. The next countdown tick in Update takes it below zero and
	/// ends the match, as long as StartBool is still set.
	/// </summary>
	public void DontGotExtraTime()
	{
		Timer = 0f;
		Time.timeScale = 1f;
		DontEndIt = false;
		StartCoroutine(DelayControlBack());
	}

	/// <summary>
	/// Declining sets the balls to 0, which meets Update's ball-mode end condition.
	/// </summary>
	public void DontGotExtraBall()
	{
		Avaible_Balls_Int = 0;
		Time.timeScale = 1f;
		DontEndIt = false;
		StartCoroutine(DelayControlBack());
	}

	/// <summary>
	/// Waits half a second before re-enabling the shooting components. WaitForSeconds uses scaled
	/// time, which is why the callers set timeScale back to 1 first.
	/// </summary>
	private System.Collections.IEnumerator DelayControlBack()
	{
		yield return new WaitForSeconds(0.5f);
		GetComponent<MouseSwipe>().enabled = true;
		GetComponent<ShootScript>().enabled = true;
	}

	/// <summary>
	/// Counts the timer down each frame and checks whether the match has ended: by time in the
	/// timed modes, by balls in the others.
	/// </summary>
	void Update()
	{

		// The countdown runs only while the match is started, in a timed mode and outside the
		// tutorial.
		if (StartBool == true && Timer_GameMode_Bool == true)
		{
			if (TutorialBool == false)
			{
				Timer = Timer - Time.deltaTime;
				TimerText.text = Timer.ToString("0.0");
			}
		}
		if (DontEndIt == false)
		{
			if (Timer_GameMode_Bool == true)
			{

				// The match ends only once the timer is below zero, not at exactly zero.
				if (Timer < 0f)
				{
					if (StartBool == true)
					{
						if (GameMode != 100)
						{
							// From the third stage of the championship on, a draw is not allowed.
							if (GameMode == 5)
							{
								int StageCounter = ObscuredPrefs.GetInt("StageCounter");
								if (StageCounter >= 3)
								{
									// ScoreInt / 1000 is integer division before it is stored as a
									// float. For example, 2999 gives 2 goals, so only full
									// thousands are compared.
									PointsPlayer1F = ScoreInt / 1000;
									PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
									PointsPlayer1 = (int)PointsPlayer1F;
									PointsPlayer2 = (int)PointsPlayer2F;
									// If the goal counts are equal, 20 s are added and the match
									// continues instead of ending. Update then keeps checking the
									// timer as before.
									if (PointsPlayer1 == PointsPlayer2)
									{
										Timer = Timer + 20;
										ExtraTimeGO.GetComponent<PlaySingleSound>().PlaySound();
										ExtraTimeGO.GetComponent<Animator>().Play("ExtraTimeAnimation");
									}
									else
									{
										PointsPlayer1F = ScoreInt / 1000;
										PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
										PointsPlayer1 = (int)PointsPlayer1F;
										PointsPlayer2 = (int)PointsPlayer2F;
										EndGameFunction();
									}
								}
								else
								{
									PointsPlayer1F = ScoreInt / 1000;
									PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
									PointsPlayer1 = (int)PointsPlayer1F;
									PointsPlayer2 = (int)PointsPlayer2F;
									EndGameFunction();
								}
							}
							else
							{
								// Reads ChampionChipIngame even outside the championship, so that
								// component has to be present on this object.
								PointsPlayer1F = ScoreInt / 1000;
								PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
								PointsPlayer1 = (int)PointsPlayer1F;
								PointsPlayer2 = (int)PointsPlayer2F;
								EndGameFunction();
							}
						}
						else
						{
							EndGameFunction_MultiPlayer();
						}
					}
				}
			}
			else if (Timer_GameMode_Bool == false)
			{
				if (StartBool == true)
				{
					if (Avaible_Balls_Int <= 0)
					{
						if (GameMode != 100)
						{
							if (GameMode == 5)
							{
								int StageCounter = ObscuredPrefs.GetInt("StageCounter");
								if (StageCounter >= 3)
								{
									PointsPlayer1F = ScoreInt / 1000;
									PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
									PointsPlayer1 = (int)PointsPlayer1F;
									PointsPlayer2 = (int)PointsPlayer2F;
									if (PointsPlayer1 == PointsPlayer2)
									{
										Timer = Timer + 20;
										ExtraTimeGO.GetComponent<PlaySingleSound>().PlaySound();
										ExtraTimeGO.GetComponent<Animator>().Play("ExtraTimeAnimation");
									}
									else
									{
										PointsPlayer1F = ScoreInt / 1000;
										PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
										PointsPlayer1 = (int)PointsPlayer1F;
										PointsPlayer2 = (int)PointsPlayer2F;
										EndGameFunction();
									}
								}
								else
								{
									PointsPlayer1F = ScoreInt / 1000;
									PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
									PointsPlayer1 = (int)PointsPlayer1F;
									PointsPlayer2 = (int)PointsPlayer2F;
									EndGameFunction();
								}
							}
							else
							{
								PointsPlayer1F = ScoreInt / 1000;
								PointsPlayer2F = GetComponent<ChampionChipIngame>().TotalScorePlayer2 / 1000;
								PointsPlayer1 = (int)PointsPlayer1F;
								PointsPlayer2 = (int)PointsPlayer2F;
								EndGameFunction();
							}
						}
						else
						{
							EndGameFunction_MultiPlayer();
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Ends a two-player match. It plays the result animations, restores both start poses, switches
	/// to the main camera and disables shooting.
	/// </summary>
	private void EndGameFunction_MultiPlayer()
	{

		Time.timeScale = 1f;
		RotationBallGO.GetComponent<Animator>().Play("NoAnimation");
		// Shows player 2's first shadow if it exists, otherwise the second one.
		if (GetComponent<StartMultiPlayerGame>().Player2Shadows[0])
		{
			GetComponent<StartMultiPlayerGame>().Player2Shadows[0].SetActive(true);
		}
		else
		{
			GetComponent<StartMultiPlayerGame>().Player2Shadows[1].SetActive(true);
		}

		Player1_Start.transform.position = Player1StartPos;
		Player1_Start.transform.eulerAngles = Player1StartRotation;
		Player2_Start.transform.position = Player2StartPos;
		Player2_Start.transform.eulerAngles = Player2StartRotation;
		StartBool = false;
		if (GetComponent<ChampionChipIngame>())
		{
			GetComponent<ChampionChipIngame>().StartBool = false;
		}
		int LOADED_GAME_MODE = ObscuredPrefs.GetInt("GameMode");

		if (LOADED_GAME_MODE == 100)
		{
			MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.SetActive(true);
			// Player 1 wins only with a strictly higher score than the board's
			// TotalScoreInt_Player22.
			if (ScoreInt > WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22)
			{
				Player.GetComponent<Animator>().Play("VictoryJump2");
				MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("DefeatAnimation");
			}
			else
			{
				Player.GetComponent<Animator>().Play("DefeatAnimation");
				MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.GetComponent<Animator>().Play("VictoryJump2");
			}
			// On a draw, player 1's animation is switched to the victory jump, while player 2
			// keeps the victory animation from the branch above.
			if (ScoreInt == WinBoard_MultiPlayerGO.GetComponent<MultiPlayer_winBoard>().TotalScoreInt_Player22)
			{
				Player.GetComponent<Animator>().Play("VictoryJump2");
				Player.GetComponent<Animator>().Play("VictoryJump2");
			}
		}
		Player1_Start.transform.position = Player1StartPos;
		Player1_Start.transform.eulerAngles = Player1StartRotation;
		Player2_Start.transform.position = Player2StartPos;
		Player2_Start.transform.eulerAngles = Player2StartRotation;
		// Leaves the in-game camera and plays the two-player end animation on the main camera.
		IngameCamGO.SetActive(false);
		MainCamGO.SetActive(true);
		MainCamGO.GetComponent<Animator>().enabled = true;
		MainCamGO.GetComponent<Animator>().Play("EndAnimation_MultiPlayer");
		for (var i = 0; i < MultiPlayerProgress.Length; i++)
		{
			MultiPlayerProgress[i].SetActive(false);
		}
		// Tells the matchmaker that no match is running anymore.
		MatchMakerGO.GetComponent<Matchmaker>().WasPlaying = false;
		GetComponent<MouseSwipe>().enabled = false;
		GetComponent<ShootScript>().enabled = false;
		GetComponent<ShootScript>().ResetGame2();
		IceTimeGO.GetComponent<GameSounds>().PlayEndSoundF();
		if (GetComponent<ObsticlesScript>().CreatedGO)
		{
			GetComponent<ObsticlesScript>().CreatedGO.SetActive(false);
		}
	}

	/// <summary>
	/// Ends a single-player match. It picks the result animation per mode, stores target-mode
	/// progress, switches cameras, resets the multiplier display and disables shooting.
	/// </summary>
	private void EndGameFunction()
	{
		Time.timeScale = 1f;
		RotationBallGO.GetComponent<Animator>().Play("NoAnimation");
		Player1_Start.transform.position = Player1StartPos;
		Player1_Start.transform.eulerAngles = Player1StartRotation;

		int LOADED_GAME_MODE = ObscuredPrefs.GetInt("GameMode");

		// The result depends on the saved high score: above it gives a victory jump, above half of
		// it a win, otherwise a defeat. For example, with a high score of 1000: 1200 wins big, 600
		// wins, 400 loses.
		if (LOADED_GAME_MODE == 1)
		{
			if (ScoreInt != 0)
			{
				int LOADED_TIMEATTACKHIGHSCORE = ObscuredPrefs.GetInt("HighscoreTimeAttack");
				if (ScoreInt > LOADED_TIMEATTACKHIGHSCORE)
				{
					Player.GetComponent<Animator>().Play("VictoryJump2");
				}
				else if (ScoreInt > LOADED_TIMEATTACKHIGHSCORE / 2)
				{
					Player.GetComponent<Animator>().Play("WinAnimation");
					// The win animation is played slightly lower, 0.1 units down.
					Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
				}
				else
				{
					Player.GetComponent<Animator>().Play("DefeatAnimation");
				}
			}
			else
			{
				Player.GetComponent<Animator>().Play("DefeatAnimation");
			}
		}
		// Target mode checks the score against the stage's target and carries the progress over
		// into the next stage.
		if (LOADED_GAME_MODE == 2)
		{

			int LoadedTargetLevel = ObscuredPrefs.GetInt("TargetScoreStage");
			// Stage 0 is treated and saved as stage 1, so the first target is 240, rounded down to
			// 200.
			if (LoadedTargetLevel < 1)
			{
				LoadedTargetLevel = 1;
				ObscuredPrefs.SetInt("TargetScoreStage", 1);
			}
			float Roundmal100 = 120f * LoadedTargetLevel * 10f / 5f * LoadedTargetLevel;
			int RoundmalEinher = (int)(Roundmal100 / 100f);
			RoundmalEinher *= 100;
			// Reaching the target raises the saved stage and saves the multiplier, progress and
			// score as the next stage's starting values. For example, stage 3 with a target of
			// 2100 and a score of 2200 saves stage 4.
			if (ScoreInt >= RoundmalEinher)
			{
				GotItBool = true;
				LoadedTargetLevel++;
				ObscuredPrefs.SetInt("TargetScoreStage", LoadedTargetLevel);
				ObscuredPrefs.SetInt("TargetSafeMultiplier", MultiPlayer);
				ObscuredPrefs.SetInt("TargetSafeMultiplierCounter", MultiplierCounter);
				ObscuredPrefs.SetInt("TargetSafedScore", ScoreInt);
				Player.GetComponent<Animator>().Play("VictoryJump2");
				int CommercialCounter = ObscuredPrefs.GetInt("CommercialCounter");
				CommercialCounter++;
				ObscuredPrefs.SetInt("CommercialCounter", CommercialCounter);
				// A fullscreen ad is shown every sixth counted result. After a pass it is skipped
				// when the new stage is a multiple of 10, the stages that pay gold.
				if (CommercialCounter % 6 == 0 && CommercialCounter != 0 && LoadedTargetLevel % 10 != 0)
				{
					CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
				}
			}
			else
			{
				// A failed stage saves nothing, so the retry starts again from the saved score and
				// multiplier.
				int CommercialCounter = ObscuredPrefs.GetInt("CommercialCounter");
				CommercialCounter++;
				ObscuredPrefs.SetInt("CommercialCounter", CommercialCounter);
				if (CommercialCounter % 6 == 0 && CommercialCounter != 0)
				{
					CommercialGO.GetComponent<MyBannerAds>().ShowFullScreenVideo();
				}
				Player.GetComponent<Animator>().Play("DefeatAnimation");
			}
		}
		if (LOADED_GAME_MODE == 3)
		{
			if (ScoreInt != 0)
			{
				int LOADED_ARCADEHIGHSCORE = ObscuredPrefs.GetInt("HighscoreArcade");
				if (ScoreInt > LOADED_ARCADEHIGHSCORE)
				{
					Player.GetComponent<Animator>().Play("VictoryJump2");
				}
				else if (ScoreInt > LOADED_ARCADEHIGHSCORE / 2)
				{
					var PlayerAnimator = Player.GetComponent<Animator>();
					// In the arcade mode root motion is turned off before the win animation.
					PlayerAnimator.applyRootMotion = false;
					PlayerAnimator.Play("WinAnimation");
					Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
				}
				else
				{
					Player.GetComponent<Animator>().Play("DefeatAnimation");
				}
			}
			else
			{
				Player.GetComponent<Animator>().Play("DefeatAnimation");
			}
		}
		if (LOADED_GAME_MODE == 4)
		{
			if (ScoreInt != 0)
			{
				int LOADED_EXPERTHIGHSCORE = ObscuredPrefs.GetInt("HighscoreExpert");
				if (ScoreInt > LOADED_EXPERTHIGHSCORE)
				{
					Player.GetComponent<Animator>().Play("VictoryJump2");
				}
				else if (ScoreInt > LOADED_EXPERTHIGHSCORE / 2)
				{
					Player.GetComponent<Animator>().Play("WinAnimation");
					Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y - 0.1f, Player.transform.position.z);
				}
				else
				{
					Player.GetComponent<Animator>().Play("DefeatAnimation");
				}
			}
			else
			{
				Player.GetComponent<Animator>().Play("DefeatAnimation");
			}
		}
		// In the championship the winner is decided by whole thousands of points. A win on
		// StageCounter 6 starts the celebration instead of the jump.
		if (LOADED_GAME_MODE == 5)
		{

			int StageCounter = ObscuredPrefs.GetInt("StageCounter");
			if (StageCounter == 6)
			{
				if (PointsPlayer1 > PointsPlayer2)
				{
					gameObject.GetComponent<CelebrationScript>().StartCelebration();

				}
				else
				{
					Player.GetComponent<Animator>().Play("DefeatAnimation");
				}
			}
			else
			{
				if (PointsPlayer1 > PointsPlayer2)
				{
					Player.GetComponent<Animator>().Play("VictoryJump2");
				}
				else
				{
					Player.GetComponent<Animator>().Play("DefeatAnimation");
				}
			}
		}
		Player1_Start.transform.position = Player1StartPos;
		Player1_Start.transform.eulerAngles = Player1StartRotation;

		// After a final win (StageCounter 6) the main camera stays off while the celebration runs.
		int StageCounter2 = ObscuredPrefs.GetInt("StageCounter");
		if (StageCounter2 == 6 && PointsPlayer1 > PointsPlayer2)
		{
			MainCamGO.SetActive(false);
		}
		else
		{
			MainCamGO.SetActive(true);
		}
		IngameCamGO.SetActive(false);
		MainCamGO.GetComponent<Animator>().enabled = true;
		MainCamGO.GetComponent<Animator>().Play("EndAnimation");
		Timer = 0f;
		TimerText.text = "0";
		// Target mode keeps MultiPlayer and MultiplierCounter, since they were just saved as the
		// next stage's starting values. All other modes reset to x1.
		if (LOADED_GAME_MODE != 2)
		{
			MultiPlayer = 1;
			MultiPlayerText.text = "x" + MultiPlayer;
			MultiplierCounter = 0;
		}
		for (var i = 0; i < MultiPlayerProgress.Length; i++)
		{
			MultiPlayerProgress[i].SetActive(false);
		}
		StartBool = false;
		if (GetComponent<ChampionChipIngame>())
		{
			GetComponent<ChampionChipIngame>().StartBool = false;
		}
		GetComponent<MouseSwipe>().enabled = false;
		GetComponent<ShootScript>().enabled = false;
		// Controls are disabled before ShootScript resets the game, so no shot can start during
		// the end sequence.
		GetComponent<ShootScript>().ResetGame2();
		IceTimeGO.GetComponent<GameSounds>().PlayEndSoundF();
		if (GetComponent<ObsticlesScript>().CreatedGO)
		{
			GetComponent<ObsticlesScript>().CreatedGO.SetActive(false);
		}
		// The defenders are hidden once the match is over.
		AllDefendersGO.SetActive(false);
	}
}
