// The host's part for the play scene ("Level1"): what the scene file holds in Unity (its objects,
// components and the references the inspector sets), built in code, and the clip events the
// animations would fire (the kick, the points pop-ups, the end-of-round camera).
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the play scene's objects and wires their references, then stands in for clip events:
    /// Step advances the host and calls Events, which schedules actions on the due list and runs
    /// those whose time has come. Build must run before any other member, because every reference
    /// below is null until BuildScene has filled it.
    /// </summary>
    public class PlayScene
    {
        public GameObject Main, Ball, Keeper, SpawnGO, MainCamGO, IngameCamGO, Goal;
        public StartScript Round;
        public ShootScript Shooter;
        public MouseSwipe Swipe;
        public StartScene Countdown;
        public WinBoard Board, ChampionBoard;
        public ChampionChipIngame Opponent;
        public GameObject[] Players;
        public MyBannerAds Ads;
        public StartMultiPlayerGame Online;
        public MultiPlayer_winBoard OnlineBoard;
        /// <summary>
        /// Every object made through O is added here, in creation order. Objects made with new
        /// GameObject directly are not.
        /// </summary>
        public readonly List<GameObject> Objects = new List<GameObject>();

        // Clip lengths: when the host fires each clip's event after its clip started.
        public float KickDelay = 0.35f, PointsDelay = 0.8f, EndCameraDelay = 1.5f;
        /// <summary>
        /// Maps each animator to how many entries its Played list had at the last Started call.
        /// Started compares against this count to detect a newly started clip.
        /// </summary>
        readonly Dictionary<Animator, int> seen = new Dictionary<Animator, int>();
        /// <summary>
        /// Pending actions, each stored with an absolute Time.time deadline rather than a delay.
        /// Events runs and removes the ones that are due.
        /// </summary>
        readonly List<(float at, System.Action action)> due = new List<(float, System.Action)>();
        /// <summary>
        /// Players whose current ShootBool has already scheduled a kick. An entry is removed once
        /// the bool goes false, so the next true schedules exactly one new kick.
        /// </summary>
        readonly HashSet<PlayerScript> kicking = new HashSet<PlayerScript>();
        /// <summary>
        /// One-shot latches for the gold count-up and the online start and end. They are never
        /// reset here, so each fires at most once per PlayScene.
        /// </summary>
        bool counting, onlineStarted, onlineEnded;

        /// <summary>
        /// Returns the component already on the object, or adds one. Objects created with that type
        /// in O's list therefore get no second copy.
        /// </summary>
        static T Add<T>(GameObject go) where T : Component { return go.GetComponent<T>() ?? go.AddComponent<T>(); }

        /// <summary>
        /// Parents with worldPositionStays false, so the child's local transform is kept as its
        /// local values. Components are added in the order given, and the active state is set only
        /// after all of them are added.
        /// </summary>
        GameObject O(string name, GameObject parent = null, bool active = true, params System.Type[] types)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            foreach (var t in types) go.AddComponent(t);
            go.SetActive(active);
            Objects.Add(go);
            return go;
        }
        /// <summary>
        /// Sets the world position, not the local one, and returns the same object so calls can be
        /// chained. It is distinct from the At(float, Action) overload, which schedules an action.
        /// </summary>
        GameObject At(GameObject go, float x, float y, float z) { go.transform.position = new Vector3(x, y, z); return go; }
        /// <summary>
        /// Every call makes a new unparented object. Repeated names, such as "Points" from both win
        /// boards, give separate objects.
        /// </summary>
        Text T(string name) { return Add<Text>(O(name)); }
        GameObject Animated(string name, bool active = true) { return O(name, null, active, typeof(Animator)); }
        GameObject Sound(string name) { return O(name, null, true, typeof(AudioSource), typeof(PlaySingleSound)); }
        GameObject Meshed(string name, GameObject parent = null, bool active = true)
        {
            var go = O(name, parent, active);
            // Each mesh gets its own two fresh materials, so changing one mesh's materials does
            // not touch another's.
            Add<SkinnedMeshRenderer>(go).materials = new[] { new Material(), new Material() };
            return go;
        }
        /// <summary>
        /// The position is applied in world space after parenting, so the parent's transform does
        /// not shift the box. The box is a trigger sized in the object's own units.
        /// </summary>
        GameObject Trigger(string name, GameObject parent, Vector3 position, Vector3 size)
        {
            var go = At(O(name, parent), position.x, position.y, position.z);
            var box = Add<BoxCollider>(go); box.isTrigger = true; box.size = size;
            return go;
        }
        /// <summary>
        /// Names are suffixed 0 to n-1; for example, Many("Arrow", 6) gives Arrow0 to Arrow5.
        /// ToArray creates all of them immediately.
        /// </summary>
        GameObject[] Many(string name, int n, bool active = true) { return Enumerable.Range(0, n).Select(i => O(name + i, null, active)).ToArray(); }

        // Builds the scene for the mode saved in "GameMode" (the round reads it in Awake); an online
        // match is wired to the kept Matchmaker object.
        public static PlayScene Build(GameObject matchMaker = null) { var s = new PlayScene(); s.BuildScene(matchMaker); return s; }

        /// <summary>
        /// Order matters in this method. Round.ScoreText must be set before PopUp copies it, Ads
        /// must exist before WinBoardObject reads Ads.gameObject, and Main must exist before the
        /// boards take it as GameLogicGO.
        /// </summary>
        void BuildScene(GameObject matchMaker)
        {
            // Loads the 24 team prefabs Cloth/Item0 to Cloth/Item23 once. The round, the opponent
            // and the celebration all share this list.
            var teams = Enumerable.Range(0, 24).Select(i => (GameObject)Resources.Load("Cloth/Item" + i)).ToList();

            // The pitch: the goal (its line at z -10.5, centre x -1.05), the keeper, the spawn area.
            Goal = At(O("GoalCenter"), -1.05f, 1.2f, -10.5f);
            Goal.transform.eulerAngles = new Vector3(0, 180, 0);   // its right is the shooter's right
            // A box of 7.32 by 2.44 centred at x -1.05, y 1.22 spans x -4.71 to 2.61 and y 0 to
            // 2.44. Its centre at z -11 lies half a unit behind the goal line at z -10.5.
            var goalTrigger = Trigger("GoalTrigger", null, new Vector3(-1.05f, 1.22f, -11f), new Vector3(7.32f, 2.44f, 1f));
            var goalTriggers = O("GoalTriggers");
            // SetParent with its default arguments keeps the trigger's world position. The group
            // only collects the triggers for Shooter.GoalTriggerGO.
            goalTrigger.transform.SetParent(goalTriggers.transform);
            Keeper = At(O("GoalKeeper", null, true, typeof(Animator), typeof(RootMotion.FinalIK.BipedIK)), -1.05f, 0.022f, -10f);
            var area = At(O("SpawnArea"), -1.05f, 0f, 4f);
            area.transform.localScale = new Vector3(6f, 1f, 8f);
            SpawnGO = At(O("Spawn"), -1.05f, 0f, 4f);
            SpawnGO.transform.eulerAngles = new Vector3(0, 180, 0);

            // The ball is a child of the spawn point, which is turned 180 degrees about y. Its
            // local (0.497, 0.124, 0.77) therefore maps to world (-1.547, 0.124, 3.23). Layer 10
            // is the layer ExtraBonus tests for.
            Ball = O("Ball", SpawnGO, true, typeof(Rigidbody), typeof(SphereCollider), typeof(TrailRenderer), typeof(HitScript), typeof(projectileTargeter));
            Ball.layer = 10;
            Ball.transform.localPosition = new Vector3(0.497f, 0.124f, 0.77f);
            Ball.GetComponent<SphereCollider>().radius = 0.11f;
            var targeter = Ball.GetComponent<projectileTargeter>();
            // The projectile targeter gets its own inactive FinalTarget object.
            targeter.FinalTargetP = O("FinalTarget", null, false);

            Players = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Both players share one local spot, world (-1.242, 0, 5.619) after the spawn's
                // turn. The round chooses from AllAvaibleChars which of them is used.
                Players[i] = O("Player" + i, SpawnGO, true, typeof(Animator), typeof(AudioSource), typeof(PlayerScript), typeof(ShootSoundScript), typeof(LookAtScript));
                Players[i].transform.localPosition = new Vector3(0.1921369f, 0f, -1.618881f);
                Players[i].GetComponent<LookAtScript>().LookAtGO = Goal;
            }
            // Only the first player gets the tackle detector. The attackers and the countdown also
            // point at Players[0].
            var tackle = Add<DetectHit>(Players[0]);
            tackle.PlayerAnim = Players[0].GetComponent<Animator>();

            // Cameras, texts, pop-ups, boards.
            MainCamGO = Animated("MainCamera");
            // The in-game camera starts inactive. The countdown, the online start and the
            // celebration all hold it alongside MainCamGO.
            IngameCamGO = O("IngameCamera", null, false, typeof(Animator), typeof(Camera), typeof(ReplayCams));
            At(IngameCamGO, -1.05f, 2f, 10f);
            IngameCamGO.GetComponent<ReplayCams>().BallGO = Ball;

            // All these game-logic components sit on one object. IceTimeScript relies on this,
            // because it reaches ChampionChipIngame through GetComponent on StartScript's object.
            Main = O("GameLogic");
            Round = Main.AddComponent<StartScript>();
            Shooter = Main.AddComponent<ShootScript>();
            Swipe = Main.AddComponent<MouseSwipe>();
            var defenders = Main.AddComponent<AllDefenders>();
            var keeperLevel = Main.AddComponent<GoalKeeperLevelUp>();
            var obstacles = Main.AddComponent<ObsticlesScript>();
            Opponent = Main.AddComponent<ChampionChipIngame>();
            var celebration = Main.AddComponent<CelebrationScript>();
            var props = Main.AddComponent<RandomPositions>();
            Main.AddComponent<AudioSource>();
            Countdown = Main.AddComponent<StartScene>();

            foreach (var p in Players) p.GetComponent<PlayerScript>().ShootScript_Script = Shooter;
            Ball.GetComponent<HitScript>().StartScript_Script = Round;
            keeperLevel.GoalKeeperGO = Keeper;
            Swipe.AimCenterGO = Goal;
            Swipe.AimWidth = 10f;
            // Swiping and shooting start disabled. ReadyToShoot stays false until Swipe is enabled
            // again.
            Swipe.enabled = false;
            Shooter.enabled = false;

            // Defenders: a wall of four and two attackers, all with their looks.
            var wall = At(O("DefenderWall"), -1.05f, 0f, -1f);
            defenders.AllDefGO = wall; defenders.BallGO = Ball; defenders.GoalPosGO = Goal;
            for (int i = 0; i < 4; i++)
            {
                var d = O("Defender" + i, wall, true, typeof(Animator), typeof(LookAtScript));
                // The local x values -0.9, -0.3, 0.3 and 0.9 space the four defenders 0.6 apart,
                // centred on the wall at the goal's centre x.
                d.transform.localPosition = new Vector3(i * 0.6f - 0.9f, 0f, 0f);
                d.GetComponent<LookAtScript>().LookAtGO = Ball;
                defenders.AllDefendersList.Add(d);
            }
            for (int i = 0; i < 2; i++)
            {
                // The attackers keep local position zero at the wall's centre, and both watch and
                // chase Players[0].
                var a = O("Attacker" + i, wall, true, typeof(Animator), typeof(LookAtScript), typeof(DefendersScript));
                a.GetComponent<LookAtScript>().LookAtGO = Players[0];
                var ds = a.GetComponent<DefendersScript>();
                ds.ThisAnim = a.GetComponent<Animator>(); ds.PlayerGO = Players[0];
                defenders.AllDefendersAttack.Add(a);
            }

            // The movable multiplier target and the bonus targets sit in the goal, before its trigger.
            var movableTarget = Animated("MovableTarget", false);
            // The parent starts inactive, so this trigger is inactive in the hierarchy. At z -10.2
            // it sits in front of the goal line, so a ball hits it before the goal trigger.
            var movable = Trigger("Movable", movableTarget, new Vector3(-1.05f, 1.2f, -10.2f), new Vector3(1.5f, 1.5f, 0.2f));
            var multiplier = movable.AddComponent<MultiplierScript>();
            multiplier.Start_script = multiplier.StartScript = Round;
            multiplier.Movable_TargetGO = movableTarget;
            multiplier.SpriteTargets = new[] { new Sprite(), new Sprite(), new Sprite() };
            multiplier.TargetSpriteGO = Add<SpriteRenderer>(O("TargetSprite"));
            multiplier.MatGO = new Material();
            multiplier.ParticleGO = Enumerable.Range(0, 3).Select(i => O("Particles" + i, null, false, typeof(ParticleSystem))).ToArray();
            multiplier.SoundGO = Sound("TargetSound");
            // With the goal spanning x -4.71 to 2.61, x -4.1 and 2 each sit 0.61 inside a post. At
            // y 2.1 with height 0.8, each box spans 1.7 to 2.5, near the upper corners. ToArray
            // forces the creation once; the lazy Select would otherwise build new targets on every
            // enumeration.
            var bonus = new[] { -4.1f, 2f }.Select((x, i) =>
            {
                var b = Trigger("BonusTarget" + i, null, new Vector3(x, 2.1f, -10.2f), new Vector3(0.8f, 0.8f, 0.2f));
                b.AddComponent<ExtraBonus>().StartScript_Script = Round;
                return b;
            }).ToArray();

            // The round's references.
            Shooter.StartScript_Script = Round;
            Shooter.AllAvaibleChars = Players.ToList();
            Shooter.Ball = Shooter.BallGO = Ball;
            Shooter.ProjecTileTarget = targeter;
            Shooter.MouseSwipeScript = Swipe;
            Shooter.VisualBallGO = Animated("VisualBall");
            Shooter.CamGO = IngameCamGO;
            Shooter.AllDefendersS = defenders;
            // This shares the defenders' list instance, while the next line copies the attackers
            // into a separate array.
            Shooter.AllDefendersList = defenders.AllDefendersList;
            Shooter.DefenderAttacker = defenders.AllDefendersAttack.ToArray();
            Shooter.GoalKeeperGO = Keeper;
            Shooter.TargetGO2 = Goal;
            Shooter.GlowGameObject = O("Glow", null, false);
            Shooter.MovableGO = movable;
            Shooter.MainTargetGO = O("MainTarget", null, false);
            Shooter.AreasGO = O("KeeperAreas");
            Shooter.GoalTriggerGO = goalTriggers;
            var spawn = SpawnGO.AddComponent<RandomSpawnPosition>();
            spawn.Area = area; spawn.PlayerGO = Players[0]; spawn.CamGO = IngameCamGO; spawn.BallGO = Ball;
            Shooter.RandomSpawnGO = SpawnGO;
            Shooter.HitScriptPlayer = tackle;
            tackle.MouseSwipeScript = Swipe; tackle.ShootScript = Shooter;
            Shooter.Ball_Max_Timer = 3f;
            Shooter.SwipeBonusSpeed = 5f;
            Shooter.SwipeBonusHeight = 60f;
            // The preference is read twice. The result is true only for modes 5 to 8.
            Shooter.ChallangeRandomizeBool = PlayerPrefsMode() >= 5 && PlayerPrefsMode() <= 8;

            Round.StartBtnGO = O("StartButton");
            Round.TimerText = T("Timer"); Round.ChampionTimerText = T("ChampionTimer");
            Round.ExtraBallText = T("ExtraBalls"); Round.ScoreText = T("Score");
            Round.BallGO = Ball;
            Round.ExtraBallImage = Animated("ExtraBallImage");
            Round.Dust_GO = O("Dust", null, false);
            Round.RotationBallGO = Animated("RotationBall");
            Round.DefendersMaterial = new Material(); Round.DefendersMaterialSkin = new Material();
            Round.DefenderMeshes = Enumerable.Range(0, 6).Select(i => Meshed("DefenderMesh" + i)).ToArray();
            Round.AllAvaibleChars = Players.ToList();
            // This makes five lists of 25 inactive meshed objects each, 125 in all, one list per
            // DefenderHairs field.
            var hairs = Enumerable.Range(0, 5).Select(h => Enumerable.Range(0, 25).Select(i => Meshed("Hair" + h + "_" + i, null, false)).ToList()).ToArray();
            Round.DefenderHairs1 = hairs[0]; Round.DefenderHairs2 = hairs[1]; Round.DefenderHairs3 = hairs[2]; Round.DefenderHairs4 = hairs[3]; Round.DefenderHairs5 = hairs[4];
            Round.AllTeamsItems = teams;
            Round.Player1CountryNameText = T("Player1Country"); Round.Player2CountryNameText = T("Player2Country");
            Round.Player1CountryImage = Add<Image>(O("Player1Flag")); Round.Player2CountryImage = Add<Image>(O("Player2Flag"));
            Round.Player1_Start = Players[0];
            Round.Player2_Start = O("Player2Start");
            Round.TargetGO = O("Target");
            Round.IceTimeGO = O("IceTime", null, true, typeof(AudioSource), typeof(IceTimeScript), typeof(GameSounds));
            var ice = Round.IceTimeGO.GetComponent<IceTimeScript>();
            ice.StartScript_Script = Round; ice.IceEffectGO = O("IceEffect", null, false);
            Round.MultiPlayerProgress = Many("MultiplierProgress", 8, false);   // mode 2 lights a saved 5 plus a country bonus of up to 3
            Round.MultiPlayerText = T("Multiplier");
            Round.WindGO = O("Wind");
            Round.Player2_Score_Text = T("Player2Score");
            Round.GoalKeeperLevel_Text = T("KeeperLevel"); Round.GoalKeeperLevel_TextChampionchip = T("ChampionKeeperLevel");
            // HitScript scores only on objects in this array, so this single trigger is the only
            // one that counts a goal.
            Round.AllGoalTriggers = new[] { goalTrigger };
            Round.MultiplikatorInt = 1;
            Round.Once = new bool[10];
            Round.GoalTargetsGO = bonus;
            // PopUp copies Round.ScoreText at call time, so it must come after ScoreText is set
            // above.
            Round.EarnedPointsGO = PopUp("EarnedPoints", false);
            Round.ExtraEarnedPointsGO = PopUp("ExtraEarnedPoints", true);
            Round.TargetScoreEnd_Banner = O("TargetBanner", null, false);
            Round.TargetScoreEnd_Banner_Level_Text = T("TargetBannerLevel");
            Round.TargetScoreEnd_Banner_Score_Text = T("TargetBannerScore");
            Round.TargetScoreEnd_Banner_Next_Score_Text = T("TargetBannerNext");
            Round.TargetScoreEnd_Banner_Retry_Next_Btn_Text = T("TargetBannerButton");
            Round.TargetScore_Gold_Text = T("TargetGold"); Round.TargetScore_Gold_Text.gameObject.SetActive(false);
            Round.GoldAnimation_Text = O("GoldAnimation", null, false);
            Round.ResetBanner = O("ResetBanner", null, false);
            Round.Taret_Score_Final_end_Banner = O("FinalBanner", null, false);
            Round.GoooalGO = O("Goooal", null, true, typeof(Animator), typeof(AudioSource), typeof(PlaySingleSound));
            Round.ExtraTimeGO = O("ExtraTime", null, true, typeof(Animator), typeof(AudioSource), typeof(PlaySingleSound));
            Round.MainCamGO = MainCamGO; Round.IngameCamGO = IngameCamGO;
            Round.AllDefendersGO = wall;
            // The ad object must exist before WinBoardObject runs, since each board copies
            // Ads.gameObject.
            Ads = O("Commercial", null, true, typeof(MyBannerAds)).GetComponent<MyBannerAds>();
            Round.CommercialGO = Ads.gameObject;

            // The same builder makes both boards, and only ChampionBool differs. Program reads
            // ChampionBoard in mode 5 and Board otherwise.
            Board = WinBoardObject("WinBoard", false);
            ChampionBoard = WinBoardObject("ChampionWinBoard", true);
            Round.WinBoardGO = Board.gameObject;
            Round.WinBoardChampionChipGO = ChampionBoard.gameObject;

            obstacles.BallGO = Ball; obstacles.GoalGO = Goal;
            obstacles.ObsticlesGO = Enumerable.Range(0, 3).Select(i => O("Obstacle" + i, null, false)).ToList();

            Opponent.AllTeamsItems = teams;
            Opponent.GoalKeeperText = T("OpponentKeeper"); Opponent.MultiPlierText = T("OpponentMultiplier"); Opponent.ScoreText = T("OpponentScore");
            Opponent.ArrowsGO = Many("Arrow", 6, false);
            Opponent.WinBoardS = ChampionBoard;
            // The opponent's points pop-up gets no SendPointsBack, so Events does not schedule
            // points for it.
            Opponent.ScoreBoxTextPointsGO = O("OpponentPoints", null, true, typeof(Text), typeof(Animator));

            celebration.AllTeamsItems = teams.ToArray();
            celebration.MyTeamMeshes = new[] { Meshed("TeamMesh") };
            celebration.CelebrationGuys = O("CelebrationGuys", null, false);
            celebration.CelebrationAnimators = Enumerable.Range(0, 6).Select(i => Animated("Celebrating" + i).GetComponent<Animator>()).ToArray();
            celebration.Particles = new[] { Animated("Confetti", false) };
            celebration.MyPlayerGO = Players[0];
            celebration.AllCams = new[] { MainCamGO, IngameCamGO };
            celebration.CelebrationCamGO = O("CelebrationCamera", null, false);
            celebration.ChampionStandGO = O("ChampionStand", null, false);

            props.TrashGrous = Many("Trash", 3).ToList(); props.SignSGroup = Many("Signs", 3).ToList();
            props.BarelGroup = Many("Barrels", 3).ToList(); props.WheelGroup = Many("Wheels", 3).ToList();

            Countdown.StartCounterImage = Add<Image>(O("Countdown", null, false));
            // The sprites are named in countdown order: 3, then 2, then 1.
            Countdown.StartImages = new[] { new Sprite { name = "3" }, new Sprite { name = "2" }, new Sprite { name = "1" } };
            Countdown.PlayerGO = Players[0];
            Countdown.MainCamGO = MainCamGO;
            Countdown.IngameCamGO = IngameCamGO;
            Countdown.GameLogicGO = Main;
            Countdown.DestroyGO = new GameObject[0];

            // The online match (mode 100): the opponent's models, the match start, its board.
            Online = Main.AddComponent<StartMultiPlayerGame>();
            // The online start shares the countdown's image and sprite array rather than copies of
            // them.
            Online.StartCounterImage = Countdown.StartCounterImage;
            Online.StartImages = Countdown.StartImages;
            Online.AllAvaibleChars = Players.ToList();
            Online.AllAvaibleChars_Player2 = Enumerable.Range(0, 2).Select(i => Animated("Opponent" + i)).ToList();
            // Both get the same Matchmaker object, which is null when Build is called without one.
            Online.MatchMakerGO = Round.MatchMakerGO = matchMaker;
            Online.MainCamGO = MainCamGO;
            Online.IngameCameraGO = IngameCamGO;
            Online.Player1Shadows = Many("Player1Shadow", 2, false);
            Online.Player2Shadows = Many("Player2Shadow", 2, false);
            Online.Ingame_Border_GO = O("IngameBorder", null, false);
            OnlineBoard = O("OnlineWinBoard", null, false, typeof(MultiPlayer_winBoard)).GetComponent<MultiPlayer_winBoard>();
            OnlineBoard.ScoreText = T("OnlineScore"); OnlineBoard.ScorePlayer2Text = T("OnlineScore2");
            OnlineBoard.ShotsText = T("OnlineShots"); OnlineBoard.HitsText = T("OnlineHits"); OnlineBoard.ResultText = T("OnlineResult");
            OnlineBoard.GoldCountGO = O("OnlineGold", null, false, typeof(Text), typeof(AudioSource), typeof(PlaySingleSound), typeof(addGold));
            var count = OnlineBoard.GoldCountGO.GetComponent<addGold>();
            // The gold text object serves as its own display target. When it becomes active,
            // Events drives ADDGOLD on it.
            count.GoldTextGO = OnlineBoard.GoldCountGO; count.StartCalcBool = true;
            Round.WinBoard_MultiPlayerGO = OnlineBoard.gameObject;
            // This object is not kept in a field and is reached only through Objects.
            O("Player2Points", null, true, typeof(AddPoints_Player2)).GetComponent<AddPoints_Player2>().GameLogicGO = Main;

            // Mode 2: the wind the ball flies through between the wall and the goal (its Start
            // keeps it only from stage 50), pushing sideways to the ball's flight; the sky, stadium
            // and grass of the stage.
            var windBox = Add<BoxCollider>(At(Round.WindGO, -1.05f, 4f, -5.5f));
            windBox.isTrigger = true; windBox.size = new Vector3(30f, 8f, 8f);
            var wind = Round.WindGO.AddComponent<WindScript>();
            wind.BallGO = Ball; wind.WindOnBool = true;
            // The four directions alternate -20 and +20 along x, with indices 0 and 2 one way and
            // 1 and 3 the other.
            wind.DirWind0 = wind.DirWind2 = new Vector3(-20f, 0f, 0f);
            wind.DirWind1 = wind.DirWind3 = new Vector3(20f, 0f, 0f);
            var location = O("Location").AddComponent<LocationScript>();
            location.FloorMaterial = new Material(); location.GoalKeeperMaterial = new Material(); location.StadiumGO = new Material();
            location.SkyNormalGO = O("SkyDay", null, false); location.SkyNightGO = O("SkyNight", null, false);
        }

        static int PlayerPrefsMode() { return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("GameMode"); }

        /// <summary>
        /// Both pop-ups report to the round and to its score text; only ExtraPointsBool tells them
        /// apart.
        /// </summary>
        GameObject PopUp(string name, bool extra)
        {
            var go = O(name, null, true, typeof(Text), typeof(Animator), typeof(SendPointsBack));
            var back = go.GetComponent<SendPointsBack>();
            back.StartScript_Script = Round; back.ScoreText = Round.ScoreText; back.ExtraPointsBool = extra;
            return go;
        }

        /// <summary>
        /// Each board makes its own text objects, so the two boards' texts stay separate even
        /// though their names repeat.
        /// </summary>
        WinBoard WinBoardObject(string name, bool champion)
        {
            var board = O(name, null, false, typeof(AudioSource), typeof(WinBoard)).GetComponent<WinBoard>();
            board.GameLogicGO = Main;
            board.HightScoreGO = Animated(name + "HighScore", false);
            board.TotalPointsText = T("Points"); board.TotalShotsText = T("Shots"); board.TotalHitsText = T("Hits");
            board.PercentageText = T("Percentage"); board.ExperienceText = T("Experience"); board.GoldText = T("Gold");
            board.CommercialGO = Ads.gameObject;
            board.ChampionBool = champion;
            board.PointsPlayer1Text = T("MatchGoals1"); board.PointsPlayer2Text = T("MatchGoals2");
            board.TotalScorePlayer2Text = T("Points2"); board.HitTextPlayer2Text = T("Hits2");
            board.TotalShotsPlayer2Text = T("Shots2"); board.PercentagePlayer2Text = T("Percentage2");
            return board;
        }

        /// <summary>
        /// Advancing the host comes first, so Events sees the animator and object states of the new
        /// frame.
        /// </summary>
        public void Step(float seconds = Host.Frame) { Host.Step(seconds); Events(); }

        // The clip events, fired when the clips that started them would reach their event.
        public void Events()
        {
            foreach (var player in Players)
            {
                var kicker = player.GetComponent<PlayerScript>();
                var anim = player.GetComponent<Animator>();
                // HashSet.Add returns false while the player is already in the set. This schedules
                // one kick per rise of ShootBool, not one per frame.
                if (anim.GetBool("ShootBool") && kicking.Add(kicker))
                    At(KickDelay, () => { kicker.RealShoot(); player.GetComponent<ShootSoundScript>().PlaySound(); });
                if (!anim.GetBool("ShootBool")) kicking.Remove(kicker);
            }
            foreach (var popUp in new[] { Round.EarnedPointsGO, Round.ExtraEarnedPointsGO })
                if (Started(popUp.GetComponent<Animator>())) { var back = popUp.GetComponent<SendPointsBack>(); At(PointsDelay, back.SendPoints); }
            var cam = MainCamGO.GetComponent<Animator>();
            // Started consumes the count for this camera, so it is called once per Events. The end
            // camera fires only on a step where a new clip started and the state is EndAnimation.
            if (Started(cam) && cam.CurrentState == "EndAnimation") At(EndCameraDelay, Round.StartWinboard);
            // The online end is tested on the state alone, and the latch keeps it to one board per
            // scene.
            if (!onlineEnded && cam.CurrentState == "EndAnimation_MultiPlayer") { onlineEnded = true; At(EndCameraDelay, Round.StartWinboard); }
            // Start_MultiPlayer_GameNow runs once, 2 seconds after the multiplayer start clip
            // first appears in the camera's played list.
            if (!onlineStarted && cam.Played.Contains("MultiPlayerStartCam")) { onlineStarted = true; At(2f, Online.Start_MultiPlayer_GameNow); }
            if (OnlineBoard.GoldCountGO.activeInHierarchy && !counting)
            {
                counting = true;
                var count = OnlineBoard.GoldCountGO.GetComponent<addGold>();
                // This queues 19 ADDGOLD calls, 0.05 s apart, landing from 0.05 to 0.95 s after
                // the board's gold object shows.
                for (int i = 1; i <= 19; i++) At(0.05f * i, count.ADDGOLD);
            }
            // Copying to a list lets actions call At while the loop runs. Anything they add waits
            // for a later Events call.
            foreach (var d in due.Where(d => d.at <= Time.time).ToList()) { due.Remove(d); d.action(); }
        }

        /// <summary>
        /// Converts the delay to an absolute deadline against the current Time.time.
        /// </summary>
        void At(float delay, System.Action action) { due.Add((Time.time + delay, action)); }

        bool Started(Animator anim)
        {
            // An animator not yet seen counts as 0, so the first call is true if it has already
            // played any clip. For example, from 3 played clips to 4, the call returns true and
            // stores 4.
            seen.TryGetValue(anim, out int n);
            seen[anim] = anim.Played.Count;
            return anim.Played.Count > n;
        }

        /// <summary>
        /// The small epsilon keeps accumulated float error from adding one extra frame when the sum
        /// ends just below the requested seconds.
        /// </summary>
        public void Run(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += Host.Frame) Step(); }

        // One swipe of the first finger from the lower middle of the screen, over a few frames.
        public void SwipeBy(float dx, float dy)
        {
            // The swipe starts at the horizontal centre, 15% up from the bottom of the screen.
            var from = new Vector2(Screen.width / 2f, Screen.height * 0.15f);
            Host.Touch(TouchPhase.Began, from); Step();
            // The finger moves through 20%, 40%, 60% and 80% of the path, then ends at 100%, with
            // one Step each. For example, dy 600 passes y offsets 120, 240, 360, 480 and 600.
            for (int i = 1; i <= 4; i++) { Host.Touch(TouchPhase.Moved, from + new Vector2(dx, dy) * (i / 5f)); Step(); }
            Host.Touch(TouchPhase.Ended, from + new Vector2(dx, dy)); Step();
        }

        /// <summary>
        /// True only while the round runs, swiping is enabled and the shooter's timer is off.
        /// </summary>
        public bool ReadyToShoot { get { return Round.StartBool && Swipe.enabled && !Shooter.StartTimerBool; } }
        /// <summary>
        /// True once either win board or the target-score banner is active. Program treats this as
        /// the round's end.
        /// </summary>
        public bool BoardShown { get { return Board.gameObject.activeSelf || ChampionBoard.gameObject.activeSelf || Round.TargetScoreEnd_Banner.activeSelf; } }
    }
}
