// Target-score stages (mode 2): the stage ladder carried between rounds, the keeper and team of a
// stage, the gold stages, the last stage's reset, the wind from stage 50, the sky and grass.
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test writes the saved stage prefs, builds a mode-2 round and drives it to its end
    /// banner, then checks the banner texts and what the round wrote back to ObscuredPrefs for the
    /// next round.
    /// </summary>
    public class TargetStageTests : Scene
    {
        /// <summary>
        /// The stage and carried score are written before RoundTests.Level(2) builds the round,
        /// since the tests check the stage's keeper, wind and scenery right after building.
        /// </summary>
        static PlayScene Level(int stage, int score = 0)
        {
            ObscuredPrefs.SetInt("TargetScoreStage", stage);
            ObscuredPrefs.SetInt("TargetSafedScore", score);
            return RoundTests.Level(2);
        }

        // The next round, as the banner's button loads "Level1" again with the saved prefs.
        static PlayScene Reload()
        {
            // Stays null unless loading Level1 runs the registered builder, so a reload that
            // builds nothing fails at the first use of its result.
            PlayScene next = null;
            Host.Scene("Level1", () => next = PlayScene.Build());
            Host.LoadScene("Level1");
            return next;
        }

        // Plays the round out with the given score: time runs out and the end camera's clip
        // event opens the banner.
        static void EndWith(PlayScene scene, int score)
        {
            // Steps until StartBool turns true; the score and timer are set only after the round
            // has started.
            scene.Countdown.StartGame();
            while (!scene.Round.StartBool) scene.Step();
            scene.Round.ScoreInt = score;
            // With 0.05 s left the round ends within a few frames; the 4 s run leaves time for the
            // end camera's clip.
            scene.Round.Timer = 0.05f;
            scene.Run(4f);
            Assert.True(scene.Round.TargetScoreEnd_Banner.activeSelf);
        }

        /// <summary>
        /// Counts the active multiplier progress objects: before the start the saved counter plus
        /// the country bonus, after it the saved counter alone.
        /// </summary>
        static int Lit(PlayScene scene) { return scene.Round.MultiPlayerProgress.Count(p => p.activeSelf); }

        [Fact]
        public void AClearedStageIsSavedAndTheNextRoundStartsThere()
        {
            var scene = Level(0);
            // One straight swipe of 600 upwards is the whole round's input, and Play must report
            // true.
            Assert.True(Program.Play(scene, new List<float[]> { new[] { 0f, 600f } }, _ => { }));

            var round = scene.Round;
            Assert.True(round.ScoreInt >= 200);                          // stage 0 counts as 1: 240, shown as 200
            Assert.Equal("NEXT", round.TargetScoreEnd_Banner_Retry_Next_Btn_Text.text);
            Assert.Equal("2", round.TargetScoreEnd_Banner_Level_Text.text);
            // The next target is for stage 2: 240 * 2 * 2 = 960, shown rounded down as 900.
            Assert.Equal("900", round.TargetScoreEnd_Banner_Next_Score_Text.text);
            Assert.False(scene.Board.gameObject.activeSelf);
            // Clearing stage 0, which counts as stage 1, saves stage 2 as the next.
            Assert.Equal(2, ObscuredPrefs.GetInt("TargetScoreStage"));
            Assert.Equal(round.ScoreInt, ObscuredPrefs.GetInt("TargetSafedScore"));
            Assert.Equal(round.MultiPlayer, ObscuredPrefs.GetInt("TargetSafeMultiplier"));
            // The counter is read after the round, must lie between 1 and 5, and the same value is
            // saved for the next round.
            int counter = round.MultiplierCounter;
            Assert.InRange(counter, 1, 5);
            Assert.Equal(counter, ObscuredPrefs.GetInt("TargetSafeMultiplierCounter"));

            // The next round starts from the saved stage, score and multiplier; before the start
            // the progress shows the saved goals plus the country's bonus (France, 3).
            var next = Reload();
            // Score, its text and the multiplier text come from the saved prefs; the keeper is
            // still level 1 at stage 2.
            Assert.Equal(round.ScoreInt, next.Round.ScoreInt);
            Assert.Equal(round.ScoreInt.ToString(), next.Round.ScoreText.text);
            Assert.Equal("x" + round.MultiPlayer, next.Round.MultiPlayerText.text);
            Assert.Equal(1, next.Round.GoalKeeperLevel);
            Assert.Equal(counter + 3, Lit(next));
            next.Countdown.StartGame();
            while (!next.Round.StartBool) next.Step();
            // Once the round starts the country bonus no longer lights the progress.
            Assert.Equal(counter, Lit(next));
        }

        [Fact]
        public void AMissedStageOffersARetryWithTheSavedScore()
        {
            var scene = Level(5, 5000);
            EndWith(scene, 5900);                                        // 240 * 25 = 6000

            var round = scene.Round;
            Assert.Equal("RETRY", round.TargetScoreEnd_Banner_Retry_Next_Btn_Text.text);
            // The banner shows the saved 5000, not the 5900 played, because the 6000 target was
            // missed.
            Assert.Equal("5000", round.TargetScoreEnd_Banner_Score_Text.text);
            Assert.Equal("5", round.TargetScoreEnd_Banner_Level_Text.text);
            Assert.Equal("6000", round.TargetScoreEnd_Banner_Next_Score_Text.text);
            Assert.True(round.ResetBanner.activeSelf);
            // A miss leaves both the stage and the saved score as they were.
            Assert.Equal(5, ObscuredPrefs.GetInt("TargetScoreStage"));
            Assert.Equal(5000, ObscuredPrefs.GetInt("TargetSafedScore"));
        }

        [Theory]
        [InlineData(0, 1, 0, 13)]
        [InlineData(47, 9, 0, 9)]
        [InlineData(62, 10, 2, 15)]
        [InlineData(99, 10, 9, 5)]
        public void TheStageSetsTheKeeperAndTheDefendingTeam(int stage, int keeper, int difficulty, int team)
        {
            // The keeper rises with the stage up to 10: stage 47 gives 9, stages 62 and 99 give
            // 10; in each case the obstacle level is one below the keeper and every defender wears
            // the named team's cloth.
            var round = Level(stage).Round;
            Assert.Equal(keeper, round.GoalKeeperLevel);
            Assert.Equal(keeper.ToString(), round.GoalKeeperLevel_Text.text);
            Assert.Equal(keeper, round.GetComponent<GoalKeeperLevelUp>().GoalKeeperLevelInt);
            Assert.Equal(keeper - 1, round.GetComponent<ObsticlesScript>().ObistclesLevel);
            Assert.Equal(difficulty, round.GetComponent<ObsticlesScript>().DifCounter);
            Assert.All(round.DefenderMeshes, m => Assert.Equal("Cloth/Cloth" + team, m.GetComponent<Renderer>().materials[0].GetTexture("_MainTex").name));
        }

        [Theory]
        [InlineData(0, 10)]
        [InlineData(1, 20)]
        public void TheTenthStagePaysItsGoldOnce(int doubleGold, int reward)
        {
            // Gold starts at 500; with DoubleGold set the stage reward of 10 becomes 20.
            ObscuredPrefs.SetInt("Gold", 500);
            ObscuredPrefs.SetInt("DoubleGold", doubleGold);
            var scene = Level(9);
            // The 8 hits of 10 shots feed the experience sum checked below.
            scene.Round.TotalShootsStarted = 10; scene.Round.TotalShootsHitted = 8;
            EndWith(scene, 19400);                                       // 240 * 81, rounded down

            Assert.Equal(339, ObscuredPrefs.GetInt("Experience"));      // (8 * 50 * 80% + 19400 / 10) / 100
            Assert.Equal(500 + reward, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal(reward.ToString(), scene.Round.TargetScore_Gold_Text.text);
            Assert.True(scene.Round.GoldAnimation_Text.activeSelf);
            Assert.False(scene.Board.gameObject.activeSelf);
            // Five more seconds change nothing, so the reward is paid only once.
            scene.Run(5f);
            Assert.Equal(500 + reward, ObscuredPrefs.GetInt("Gold"));

            // The next stage pays nothing.
            EndWith(Reload(), 30000);
            Assert.Equal(11, ObscuredPrefs.GetInt("TargetScoreStage"));
            Assert.Equal(500 + reward, ObscuredPrefs.GetInt("Gold"));
        }

        [Fact]
        public void TheLastStageResetsTheLadderAndTheMenuReportsIt()
        {
            // A non-zero multiplier is saved first so that its reset to 0 shows.
            ObscuredPrefs.SetInt("TargetSafeMultiplier", 12);
            var scene = Level(99, 2000000);
            // 2352200 is the last target: 240 * 99 * 99 = 2352240, rounded down.
            EndWith(scene, 2352200);

            Assert.True(scene.Round.Taret_Score_Final_end_Banner.activeSelf);
            Assert.Equal(5120, ObscuredPrefs.GetInt("Gold"));
            // All four carried keys go back to 0, so the next round starts the ladder afresh,
            // while FinishedTargetMode records the finish.
            foreach (var key in new[] { "TargetScoreStage", "TargetSafedScore", "TargetSafeMultiplier", "TargetSafeMultiplierCounter" })
                Assert.Equal(0, ObscuredPrefs.GetInt(key));
            Assert.Equal(1, ObscuredPrefs.GetInt("FinishedTargetMode"));

            // The menu is wired with an avatar image, login object, level loader and info text,
            // and one host step runs before ShowAchivements is called.
            var gui = Add<MainGui>();
            gui.G_Play_Image = Add<Image>(Obj("avatar", false));
            gui.LoginBtnGO = Obj("login", false);
            gui.LoadLeveGO = Add<LoadLevel>().gameObject;
            gui.InfoText3 = Text();
            Host.Step();
            gui.ShowAchivements();
            // The achievement id must be among the keys the Play Games platform has recorded.
            Assert.Contains("CgkIuMSRsLUFEAIQBg", PlayGamesPlatform.Instance.Achievements.Keys);
        }

        [Theory]
        [InlineData(49, 0, 0, -1, 0f, 0f)]
        [InlineData(55, 0, 0, 0, 0.1f, 0.45f)]
        [InlineData(75, 0, 0, 2, 0.2f, 0.8f)]
        [InlineData(75, 1, 0, 2, 0.08f, 0.32f)]
        [InlineData(60, 1, 1, 0, 0f, 0f)]
        public void TheWindBlowsFromStageFifty(int stage, int breaker, int strongBreaker, int firstDirection, float least, float most)
        {
            // Stage 49 leaves the wind off. WindBreaker scales the strength range by 0.4 (0.2 to
            // 0.8 becomes 0.08 to 0.32 at stage 75), and StrongWindBreaker keeps the wind object
            // on with zero strength.
            ObscuredPrefs.SetInt("WindBreaker", breaker);
            ObscuredPrefs.SetInt("StrongWindBreaker", strongBreaker);
            var scene = Level(stage);
            var wind = scene.Round.WindGO.GetComponent<WindScript>();
            Assert.Equal(firstDirection >= 0, wind.gameObject.activeSelf);

            // The ball flying through the wind, facing straight down the pitch.
            var ball = scene.Ball.GetComponent<Rigidbody>();
            // The ball starts at the wind object's position with no sideways velocity, so any x
            // velocity after three steps comes from the wind.
            scene.Ball.transform.position = wind.transform.position;
            scene.Ball.transform.rotation = Quaternion.identity;
            ball.velocity = new Vector3(0f, 0f, -15f);
            scene.Step(); scene.Step(); scene.Step();

            // With the wind off the ball's x velocity stays exactly 0.
            if (firstDirection < 0) { Assert.Equal(0f, ball.velocity.x); return; }
            Assert.InRange(wind.Directions, firstDirection, firstDirection + 1);
            Assert.InRange(wind.Strength, least, most);
            // The expected push is the x of the DirWind vector picked by Directions times
            // Strength; only signs are compared, so zero strength expects an x velocity of 0.
            var push = new[] { wind.DirWind0, wind.DirWind1, wind.DirWind2, wind.DirWind3 }[wind.Directions].x * wind.Strength;
            Assert.Equal(Math.Sign(push), Math.Sign(ball.velocity.x));
        }

        [Theory]
        [InlineData(15, "Floor/grass2", true)]
        [InlineData(45, "Floor/grass1", false)]
        [InlineData(100, "Floor/grass2", true)]
        public void TheStageSetsTheSkyAndTheGrass(int stage, string grass, bool day)
        {
            // Stages 15 and 100 give the day sky with grass2, stage 45 the night sky with grass1;
            // the keeper material is left with no texture.
            Level(stage);
            var location = UnityEngine.Object.FindObjectOfType<LocationScript>();
            Assert.Equal(grass, location.FloorMaterial.GetTexture("_MainTex").name);
            Assert.Equal(day ? "Floor/Day" : "Floor/Night", location.StadiumGO.GetTexture("_MainTex").name);
            Assert.Equal(day, location.SkyNormalGO.activeSelf);
            Assert.Equal(!day, location.SkyNightGO.activeSelf);
            Assert.Null(location.GoalKeeperMaterial.GetTexture("_MainTex"));
        }
    }
}
