// The championship (mode 5): choosing a team, the group tables and the knockout rounds
// rebuilt from stored results, the match against the computer, the prizes and the celebration.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ChampionshipTests : Scene
    {
        /// <summary>
        /// Built once for the class; Groups assigns this same list as AllTeamsItems, so Assert.Same
        /// can compare a chosen team with its entry here.
        /// </summary>
        static readonly List<GameObject> Teams = Enumerable.Range(0, 24).Select(Team).ToList();
        static string Name(GameObject team) { return team.GetComponent<ClothScript>().FlagName; }
        /// <summary>
        /// League points live in plain PlayerPrefs under 'League&lt;name&gt;Points', not in
        /// ObscuredPrefs like most other keys.
        /// </summary>
        static int League(string name) { return PlayerPrefs.GetInt("League" + name + "Points"); }
        static string Label(GameObject row) { return row.GetComponent<Text>().text; }

        // The blank texts, images and objects of a script that the inspector would set.
        static void Wire(Component script)
        {
            // Reflection over public fields: any field still null gets a new text, image or object
            // named after the field, so a later lookup by that name finds it. Fields already set
            // are left alone, and fields of other types stay null.
            foreach (var f in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
            {
                if (f.FieldType == typeof(Text)) f.SetValue(script, Text(f.Name));
                if (f.FieldType == typeof(Image)) f.SetValue(script, Add<Image>(Obj(f.Name)));
                // Objects start inactive so a test can see the script switch them on.
                if (f.FieldType == typeof(GameObject)) f.SetValue(script, Obj(f.Name, false));
            }
        }

        // The tournament screen ("Challange"): the six groups of four in item order with their table
        // rows, the bracket's flags, names and score labels, the lost-and-prize board.
        static ChampionGroups Groups()
        {
            var groups = Add<ChampionGroups>();
            groups.gameObject.AddComponent<LoadLevel>();
            groups.AllTeamsItems = Teams;
            for (int i = 0; i < 24; i++)
            {
                // Item i belongs to group "ABCDEF"[i / 4]: items 0 to 3 go to A, 4 to 7 to B, up
                // to 20 to 23 in F. Each item also gets a table row text holding its team name and
                // a points text, added in item order.
                char group = "ABCDEF"[i / 4];
                Field<List<GameObject>>(groups, "CountryItems" + group).Add(Teams[i]);
                var row = Text("row"); row.text = Name(Teams[i]);
                Rows(groups, group).Add(row.gameObject);
                Points(groups, group).Add(Text("points").gameObject);
            }
            // Bracket stage s has 32 >> s slots: 16 for the round of 16 (s = 1), then 8, 4 and 2
            // for the final. Each slot gets a flag image, a name text and a score text.
            for (int s = 1; s <= 4; s++)
                for (int i = 0; i < 32 >> s; i++)
                {
                    Field<List<Image>>(groups, $"Stage{s}Flags").Add(Add<Image>(Obj("flag")));
                    Names(groups, s).Add(Text("name"));
                    Scores(groups, s).Add(Text("score"));
                }
            // The lost-and-prize board starts inactive with its own gold counter; Wire fills its
            // stage and prize objects, which the tests later read through YouLostTheTournamentGO.
            var lost = Add<LostChampionChip>(Obj("Lost", false));
            lost.GoldGO = Gold().gameObject;
            Wire(lost);
            groups.YouLostTheTournamentGO = lost.gameObject;
            // Wire runs after YouLostTheTournamentGO is set, so that field keeps the prepared
            // board instead of receiving a blank object; it fills only what is still null, such as
            // the AllStage objects.
            Wire(groups);
            return groups;
        }

        /// <summary>
        /// Reads a public field of ChampionGroups by name; the helpers below build names such as
        /// 'GroupTeamsA', 'Stage2CountryNames' or 'TeamsStage3Score' from a group letter or stage
        /// number. A misspelt name makes GetField return null and the call throw.
        /// </summary>
        static T Field<T>(ChampionGroups g, string name) { return (T)typeof(ChampionGroups).GetField(name).GetValue(g); }
        static List<GameObject> Rows(ChampionGroups g, char group) { return Field<List<GameObject>>(g, "GroupTeams" + group); }
        static List<GameObject> Points(ChampionGroups g, char group) { return Field<List<GameObject>>(g, "GroupPoints" + group); }
        static List<Text> Names(ChampionGroups g, int stage) { return Field<List<Text>>(g, $"Stage{stage}CountryNames"); }
        static List<Text> Scores(ChampionGroups g, int stage) { return Field<List<Text>>(g, $"TeamsStage{stage}Score"); }

        // The tournament screen loaded again, as after a match.
        static ChampionGroups Visit()
        {
            // Host.Scene registers a builder that runs whenever 'Challange' is loaded, so each
            // visit gets a new screen; the step lets its start-up run before the caller looks at
            // it.
            ChampionGroups groups = null;
            Host.Scene("Challange", () => groups = Groups());
            Host.LoadScene("Challange");
            Host.Step();
            return groups;
        }

        // A match of the play scene that ends on time with these points, up to its filled win board.
        static PlayScene Match(int myPoints, int opponentPoints)
        {
            // The play scene is built in mode 5, the championship match, after 'Level1' is loaded.
            Host.LoadScene("Level1");
            var scene = RoundTests.Level(5);
            scene.Countdown.StartGame();
            while (!scene.Round.StartBool) scene.Step(0.25f);
            scene.Round.ScoreInt = myPoints;
            // The opponent's total and the board's copy are set together so both hold the same
            // points.
            scene.Opponent.TotalScorePlayer2 = scene.ChampionBoard.ScorePlayer2Int = opponentPoints;
            scene.Round.Timer = 0.01f;
            for (int i = 0; i < 24; i++) scene.Step(0.25f);
            return scene;
        }

        static void AssertTablesSorted(ChampionGroups groups, int matchdays)
        {
            // Each group table is checked for descending point labels, rows naming four different
            // teams, and a total that fits the number of matchdays played.
            foreach (var group in "ABCDEF")
            {
                var shown = Points(groups, group).Select(p => int.Parse(Label(p))).ToList();
                Assert.Equal(shown.OrderByDescending(p => p), shown);
                // Row i must name the team whose stored league points equal the shown points at i,
                // so rows and points stay sorted together.
                Assert.Equal(Rows(groups, group).Select(r => League(Label(r))), shown);
                Assert.Equal(4, Rows(groups, group).Select(Label).Distinct().Count());
                Assert.InRange(shown.Sum(), 4 * matchdays, 6 * matchdays);   // two games a matchday, 2 or 3 points each
            }
        }

        [Fact]
        public void ATournamentRunsFromTheChoiceOfTeamToTheTitle()
        {
            var selection = BuildTests.Selection();
            selection.gameObject.AddComponent<LoadLevel>();
            ChampionGroups groups = null;
            Host.Scene("Challange", () => groups = Groups());
            Host.Step();
            selection.SwipeRight();                               // Romania, not owned
            selection.StartChampionChip();
            // Running 0.1 s gives the loader's delayed scene change time to happen; the empty name
            // shows that no scene loaded for the team not owned.
            Host.Run(0.1f);
            Assert.Equal("", Application.loadedLevelName);
            selection.SwipeLeft();                                // France, owned from the start
            selection.StartChampionChip();
            Host.Run(0.1f);
            Assert.Equal("Challange", Application.loadedLevelName);
            Assert.Same(Teams[0], groups.YourTeam);
            Assert.Equal(3, ObscuredPrefs.GetInt("ChampionOpponent"));   // Switzerland on the first matchday

            // Three group matchdays, each won 3000 to 1000. A match sets 'ChampionStage' to 1; the
            // next visit applies the result, resets it to 0, moves 'StageCounter' to the matchday
            // and adds 3 league points to France.
            for (int day = 1; day <= 3; day++)
            {
                Match(3000, 1000);
                Assert.Equal(1, ObscuredPrefs.GetInt("ChampionStage"));
                groups = Visit();
                Assert.Equal(day, ObscuredPrefs.GetInt("StageCounter"));
                Assert.Equal(0, ObscuredPrefs.GetInt("ChampionStage"));
                Assert.Equal(3 * day, League("France"));
                AssertTablesSorted(groups, day);
                if (day == 1) { groups = Visit(); Assert.Equal(3, League("France")); AssertTablesSorted(groups, 1); }   // applied once
            }

            // The round of 16, seeded from the table rows.
            var seeding = "A1 B1 B0 A2 D0 B2 A0 C2 C0 F2 F0 E1 E0 D1 C1 F1".Split(' ');
            // Each seed code is a group letter and a row index: 'A1' is row 1 of group A's sorted
            // table, 'B0' row 0 of group B. Read in order, they must give the sixteen names of the
            // round of 16.
            Assert.Equal(seeding.Select(s => Label(Rows(groups, s[0])[s[1] - '0'])), Names(groups, 1).Select(t => t.text));
            Assert.True(groups.AllStage1GO.activeSelf);
            // Your own team is marked yellow in the bracket.
            Assert.Equal(Color.yellow, Names(groups, 1).Single(t => t.text == "France").color);

            // Rounds 1 to 3: bracket slots pair as 0 with 1, 2 with 3 and so on, so France's
            // opponent is at its index XOR 1, e.g. index 6 pairs with 7, and that team must be the
            // stored 'ChampionOpponent'.
            for (int round = 1; round <= 3; round++)
            {
                var field = Names(groups, round).Select(t => t.text).ToList();
                Assert.Equal(field[field.IndexOf("France") ^ 1], Name(Teams[ObscuredPrefs.GetInt("ChampionOpponent")]));
                Match(3000, 1000);
                groups = Visit();
                // StageCounter continues from 3 after the group stage, reaching 4, 5 and 6.
                Assert.Equal(3 + round, ObscuredPrefs.GetInt("StageCounter"));
                var next = Names(groups, round + 1).Select(t => t.text).ToList();
                // Slot i of the next round must hold one of the pair at 2i and 2i + 1 of this
                // round; its 'KOStage<round><name>' key is 1 for the winner and 0 for the loser.
                for (int i = 0; i < next.Count; i++)
                {
                    var pair = field.Skip(2 * i).Take(2).ToList();
                    Assert.Contains(next[i], pair);
                    Assert.All(pair, t => Assert.Equal(t == next[i] ? 1 : 0, PlayerPrefs.GetInt("KOStage" + round + t)));
                }
                // France's score label shows 3, the 3000 points counted in thousands.
                Assert.Equal("3", Scores(groups, round)[field.IndexOf("France")].text);
                Assert.True(Field<GameObject>(groups, $"AllStage{round + 1}GO").activeSelf);
            }
            Assert.Equal(0, ObscuredPrefs.GetInt("WonChampionchip"));   // not for the semi-final

            // Only the won final sets 'WonChampionchip'; the celebration crowd and camera replace
            // the main camera and the first player plays 'VictoryJump2'.
            var final = Match(3000, 1000);
            var celebration = final.Main.GetComponent<CelebrationScript>();
            Assert.Equal(1, ObscuredPrefs.GetInt("WonChampionchip"));
            Assert.True(celebration.CelebrationGuys.activeSelf && celebration.CelebrationCamGO.activeSelf);
            Assert.False(final.MainCamGO.activeSelf);
            Assert.Equal("VictoryJump2", final.Players[0].GetComponent<Animator>().CurrentState);
            // Gold is read before the visit so the 6000 title prize shows as a difference; the
            // second visit must not pay it again.
            int gold = ObscuredPrefs.GetInt("Gold");
            var prize = Visit().YouLostTheTournamentGO.GetComponent<LostChampionChip>();
            Assert.True(prize.gameObject.activeSelf && prize.Stage5Text.activeSelf && prize.Price5Text.activeSelf);
            Assert.Equal(gold + 6000, ObscuredPrefs.GetInt("Gold"));
            Visit();
            Assert.Equal(gold + 6000, ObscuredPrefs.GetInt("Gold"));
        }

        [Theory]
        [InlineData(2, 0)]      // the last group match lost: out in the group
        [InlineData(3, 500)]    // the round of 16 lost
        public void ALostTournamentPaysItsPrizeOnceAndStartsAgain(int stage, int prize)
        {
            // These keys place the game inside a started tournament at the given stage, facing
            // team 2.
            ObscuredPrefs.SetInt("Gold", 100);
            ObscuredPrefs.SetInt("CalcLooseOnce", 1);
            ObscuredPrefs.SetInt("StartedChampionChip", 1);
            ObscuredPrefs.SetInt("StageCounter", stage);
            ObscuredPrefs.SetInt("ChampionOpponent", 2);
            // The three group rivals hold 6 league points; France holds 0 at stage 2, so the loss
            // leaves it out in the group, or 9 at stage 3, so it reached the knockouts.
            foreach (var team in new[] { "Romania", "Albania", "Switzerland" }) PlayerPrefs.SetInt("League" + team + "Points", 6);
            PlayerPrefs.SetInt("LeagueFrancePoints", stage == 3 ? 9 : 0);
            Assert.Equal("0", Match(1000, 2000).ChampionBoard.PercentageText.text);   // no shot taken

            // The visit applies the loss: the board shows the group-exit texts at stage 2 or the
            // round-of-16 texts at stage 3, pays 0 or 500 gold, and sets 'YouLostChampionChip'.
            var lost = Visit().YouLostTheTournamentGO.GetComponent<LostChampionChip>();
            Assert.True(lost.gameObject.activeSelf);
            Assert.Equal(stage == 2, lost.NoGroupText.activeSelf && lost.NoPriceText.activeSelf);
            Assert.Equal(stage == 3, lost.Stage1Text.activeSelf && lost.Price1Text.activeSelf);
            Assert.Equal(100 + prize, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal(1, ObscuredPrefs.GetInt("YouLostChampionChip"));

            // A second visit pays nothing more; after 0.1 s it returns to 'ChampionChipSelection'
            // with the stage counter, the started flag and the league points cleared.
            Visit();
            Host.Run(0.1f);
            Assert.Equal("ChampionChipSelection", Application.loadedLevelName);
            Assert.Equal(100 + prize, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal(0, ObscuredPrefs.GetInt("StageCounter"));
            Assert.Equal(0, ObscuredPrefs.GetInt("StartedChampionChip"));
            Assert.Equal(0, League("Switzerland"));
        }

        [Fact]
        public void CalcMatchScalesTheStrongerTeamsGoalsWritesOnlyAPendingRoundAndLabelsALostFinal()
        {
            var groups = Add<ChampionGroups>();
            // With StateCounter 3 but no 'ChampionStage' set, CalcMatch writes no 'KOStage1'
            // result for either team.
            groups.StateCounter = 3;
            groups.CalcMatch(Teams[0], Teams[1], null, null);         // France (strength 120) and Romania (20)
            Assert.Equal(0, PlayerPrefs.GetInt("KOStage1France") + PlayerPrefs.GetInt("KOStage1Romania"));

            ObscuredPrefs.SetInt("ChampionStage", 1);
            // Which team is passed first alternates, so the result must not depend on argument
            // order; goals are random, so 100 runs cover their range.
            for (int i = 0; i < 100; i++)
            {
                bool first = i % 2 == 0;
                groups.CalcMatch(Teams[first ? 0 : 1], Teams[first ? 1 : 0], null, null);
                int france = PlayerPrefs.GetInt("KOStage1GoalsFrance"), romania = PlayerPrefs.GetInt("KOStage1GoalsRomania");
                Assert.InRange(france, 2, 4);                         // (1 or 2) x 6 is capped to 3 or 4, less 0 or 1
                Assert.InRange(romania, 0, 2);
                Assert.True(france > romania);                        // a 2:2 draw goes to France
                Assert.Equal(1, PlayerPrefs.GetInt("KOStage1France"));
                Assert.Equal(0, PlayerPrefs.GetInt("KOStage1Romania"));
            }

            // The final lost 0:2 against Italy, France first and second in the pair: each label
            // under a team shows that team's goals.
            groups = Groups();
            // StateCounter 6 with France as YourTeam and 2 opponent goals stored describes the
            // lost final; the 'KOStage4GoalsItaly' check confirms team 17 is Italy.
            groups.StateCounter = 6;
            groups.YourTeam = Teams[0];
            ObscuredPrefs.SetInt("LastMatchOpponentGoals", 2);
            foreach (var pair in new[] { new[] { 0, 17 }, new[] { 17, 0 } })
            {
                groups.TeamsStage4 = pair.Select(i => Teams[i]).ToList();
                groups.Stage4Func();
                // Scores follow pair order: France's label shows 0 and Italy's 2, whichever slot
                // each team holds.
                Assert.Equal(pair.Select(i => i == 0 ? "0" : "2"), Scores(groups, 4).Select(t => t.text));
                Assert.Equal(2, PlayerPrefs.GetInt("KOStage4GoalsItaly"));
            }
        }

        [Fact]
        public void TheMatchAgainstTheComputerEndsOnTimeAndTheBoardKeepsItsResult()
        {
            // Opponent 3 is Switzerland, as the result line below names it; 'PerksFrance' is set
            // for the player's team.
            ObscuredPrefs.SetInt("ChampionOpponent", 3);
            ObscuredPrefs.SetInt("PerksFrance", 20);
            var scene = RoundTests.Level(5);
            scene.Round.Timer = 9f;
            var lines = new List<string>();

            // Program.Play writes its report lines through lines.Add, so the result line can be
            // checked below.
            Assert.True(Program.Play(scene, new List<float[]> { new[] { 0f, 600f } }, lines.Add));

            var opponent = scene.Opponent;
            var board = scene.ChampionBoard;
            Assert.True(board.gameObject.activeSelf);
            Assert.True(opponent.TotalScorePlayer2 > 0);
            Assert.Equal(opponent.TotalScorePlayer2.ToString(), board.TotalScorePlayer2Text.text);
            // Goals are points divided by 1000 with integer division, e.g. 2999 gives 2; the
            // player must end with more goals.
            int me = scene.Round.ScoreInt / 1000, other = opponent.TotalScorePlayer2 / 1000;
            Assert.True(me > other);
            Assert.Equal(me.ToString(), board.PointsPlayer1Text.text);
            Assert.Equal(other.ToString(), board.PointsPlayer2Text.text);
            Assert.Equal(1, ObscuredPrefs.GetInt("WonThisMatchChampionChip"));
            Assert.Equal(me, ObscuredPrefs.GetInt("LastMatchMeGoals"));
            Assert.Equal(other, ObscuredPrefs.GetInt("LastMatchOpponentGoals"));
            Assert.Equal(1, ObscuredPrefs.GetInt("ChampionStage"));
            Assert.Contains($"match {me}:{other} against Switzerland, won", lines);

            // A hit whose base roll is exactly 333 (seed 271) scores 20, times France's 1 + 3.
            Host.Reset();
            opponent = RoundTests.Level(5).Opponent;
            Random.InitState(271);
            // ScoreAI is private, so it is called by reflection, with the random seed fixed to
            // make its roll repeatable.
            typeof(ChampionChipIngame).GetMethod("ScoreAI", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(opponent, null);
            Assert.Equal(80, opponent.TotalScorePlayer2);
        }

        [Theory]
        [InlineData(2, false)]
        [InlineData(3, true)]
        public void ADrawInThousandsAddsTwentySecondsFromTheRoundOf16(int stage, bool extraTime)
        {
            // Both scores round down to 2 thousands (2100 and 2900), a draw in goals; at stage 2
            // the round simply ends, from stage 3 on it gets extra time.
            ObscuredPrefs.SetInt("StageCounter", stage);
            var scene = RoundTests.Playing(5);
            scene.Round.ScoreInt = 2100;
            scene.Opponent.TotalScorePlayer2 = 2900;
            scene.Round.Timer = 0.01f;
            scene.Run(0.1f);

            Assert.Equal(extraTime, scene.Round.StartBool);
            Assert.Equal(extraTime, scene.Round.ExtraTimeGO.GetComponent<Animator>().Played.Contains("ExtraTimeAnimation"));
            if (!extraTime) return;
            // The added 20 s have ticked down a little during the 0.1 s run, hence the range.
            Assert.InRange(scene.Round.Timer, 19.8f, 20f);
            // In extra time, 3000 against 2900 breaks the draw, so the round ends when the clock
            // runs out again.
            scene.Round.ScoreInt = 3000;
            scene.Round.Timer = 0.01f;
            scene.Run(0.1f);
            Assert.False(scene.Round.StartBool);
        }
    }
}
