/*
 * Exercises single-player rounds on a PlayScene built by Level, which saves the mode and steps the
 * new scene once, or by Playing, which also runs the countdown until the round has started. Tests
 * drive the round through Program.Play with scripted swipes, through direct ScoreFunc calls
 * preceded by a started-shot increment, or by setting the timer or ball count and running time.
 * They check scoring, the multiplier and keeper level, the next-ball timer, extra balls, the ice
 * time, the end of the round, the win board, and where best scores are saved for the menu.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RoundTests : Scene
    {
        // The play scene for a mode, woken and started, as after loading "Level1".
        internal static PlayScene Level(int mode)
        {
            // The mode is written before Build so the scene built next starts in that mode.
            ObscuredPrefs.SetInt("GameMode", mode);
            var scene = PlayScene.Build();
            scene.Step();
            return scene;
        }

        /// <summary>
        /// Starts the countdown and steps until the round's StartBool is set, so later shots and
        /// ScoreFunc calls count.
        /// </summary>
        internal static PlayScene Playing(int mode)
        {
            var scene = Level(mode);
            scene.Countdown.StartGame();
            while (!scene.Round.StartBool) scene.Step();
            return scene;
        }

        [Fact]
        public void ARoundPlaysFromSwipesToTheWinBoard()
        {
            var scene = Level(3);
            var shots = new List<string>();
            // Two swipes: one straight ahead, then one 520 pixels to the side, which the shot log
            // records as a miss.
            var swipes = new List<float[]> { new[] { 0f, 600f }, new[] { 520f, 600f } };   // aimed, then wide

            Assert.True(Program.Play(scene, swipes, shots.Add));

            Assert.StartsWith("shot 1 (0,600): goal +", shots[0]);
            Assert.Equal("shot 2 (520,600): miss", shots[1]);
            var round = scene.Round;
            // The round stops with no balls left and the main camera plays its end clip. The win
            // board copies the score, shots and hits.
            Assert.False(round.StartBool);
            Assert.Equal(0, round.Avaible_Balls_Int);
            Assert.Contains("EndAnimation", scene.MainCamGO.GetComponent<Animator>().Played);
            Assert.True(round.TotalShootsHitted > 0 && round.TotalShootsHitted < round.TotalShootsStarted);
            Assert.Equal(round.ScoreInt.ToString(), round.ScoreText.text);
            var board = scene.Board;
            Assert.Equal(round.ScoreInt.ToString(), board.TotalPointsText.text);
            Assert.Equal(round.TotalShootsStarted.ToString(), board.TotalShotsText.text);
            Assert.Equal(round.TotalShootsHitted.ToString(), board.TotalHitsText.text);
            int experience = int.Parse(board.ExperienceText.text);
            Assert.Equal(experience, ObscuredPrefs.GetInt("Experience"));
            // Gold is the integer quotient of the experience by 27, so 300 experience gives 11.
            Assert.Equal(experience / 27, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal(round.ScoreInt, ObscuredPrefs.GetInt("HighscoreArcade"));
        }

        [Fact]
        public void PointsAreTheDistanceBandTimesTheMultiplier()
        {
            var scene = Playing(1);
            var round = scene.Round;
            // With multiplier 3, distances 6, 12 and 20 from the first goal trigger give 30, 60
            // and 90 points. That is bands worth 10, 20 and 30, each times 3.
            round.MultiPlayer = 3;
            var goal = round.AllGoalTriggers[0].transform.position;
            foreach (var (distance, points) in new[] { (6f, 30), (12f, 60), (20f, 90) })
            {
                round.Player.transform.position = goal + new Vector3(0, 0, distance);
                int before = round.ScoreInt;
                round.Shoots_Started++;
                round.ScoreFunc();
                Assert.Equal(points, round.ScoreInt - before);
                Assert.Equal("+" + points, round.EarnedPointsGO.GetComponent<UnityEngine.UI.Text>().text);
            }
        }

        [Fact]
        public void SixGoalsRaiseTheMultiplierAndTheKeeper()
        {
            var scene = Playing(1);
            var round = scene.Round;
            int multiplier = round.MultiPlayer;
            // Five goals light five progress markers but leave the multiplier as it was. The sixth
            // raises it by one and clears every marker.
            for (int i = 0; i < 5; i++) { round.Shoots_Started++; round.ScoreFunc(); }
            Assert.Equal(multiplier, round.MultiPlayer);
            Assert.Equal(5, System.Array.FindAll(round.MultiPlayerProgress, p => p.activeSelf).Length);

            round.Shoots_Started++; round.ScoreFunc();

            Assert.Equal(multiplier + 1, round.MultiPlayer);
            Assert.Equal("x" + (multiplier + 1), round.MultiPlayerText.text);
            // The same sixth goal lifts the keeper to level 2 with a dive speed of 1.1 (checked to
            // 3 decimals) and the obstacles to level 1.
            Assert.Equal(2, round.GoalKeeperLevel);
            Assert.Equal("2", round.GoalKeeperLevel_Text.text);
            Assert.Equal(1.1f, scene.Keeper.GetComponent<Animator>().GetFloat("DiveSpeed"), 3);
            Assert.Equal(1, round.GetComponent<ObsticlesScript>().ObistclesLevel);
            Assert.All(round.MultiPlayerProgress, p => Assert.False(p.activeSelf));
        }

        [Fact]
        public void TheNextBallComesAfterTheTimer()
        {
            var scene = Playing(1);
            Assert.False(scene.IngameCamGO.GetComponent<Animator>().enabled);   // its intro clip stops at Go
            // A shot over the bar turns the swipe off and starts the shooter's timer.
            scene.SwipeBy(0, 1100);                   // over the bar
            Assert.False(scene.Swipe.enabled);
            Assert.True(scene.Shooter.StartTimerBool);
            // The next ball is not ready after 2.5 seconds but is after 5.5 in all. It comes back
            // at rest, with its hit count at 0 and the shoot flag off.
            scene.Run(2.5f);
            Assert.False(scene.ReadyToShoot);
            scene.Run(3f);                             // the timer runs on slowed time near the goal
            Assert.True(scene.ReadyToShoot);
            Assert.Equal(0, scene.Ball.GetComponent<HitScript>().HitCounterInt);
            Assert.Equal(Vector3.zero, scene.Ball.GetComponent<Rigidbody>().velocity);
            Assert.False(scene.Players[0].GetComponent<Animator>().GetBool("ShootBool"));
        }

        [Theory]
        [InlineData(0, 11)]
        [InlineData(1, 12)]
        public void FiveCleanGoalsInTheBallModeGiveAnExtraBall(int bonusBall, int balls)
        {
            // The two rows differ by one ball, so a BonusBall of 1 adds one ball beyond what five
            // goals give.
            ObscuredPrefs.SetInt("BonusBall", bonusBall);
            var scene = Playing(3);
            var round = scene.Round;
            for (int i = 0; i < 5; i++) { round.Shoots_Started++; round.ScoreFunc(); }
            Assert.Equal(balls, round.Avaible_Balls_Int);
            // In this mode TimerText shows the balls left.
            Assert.Equal(balls.ToString(), round.TimerText.text);
            Assert.Contains("ExtraBallAnimation", round.ExtraBallImage.GetComponent<Animator>().Played);
        }

        // Records the clock on each frame the ice effect shows.
        class IceWatch : MonoBehaviour { public StartScript Round; public readonly List<float> Clock = new List<float>(); void Update() { Clock.Add(Round.Timer); } }

        [Fact]
        public void FiveCleanGoalsOnTheClockStopItForTheIceTimeAndTheRoundGoesOn()
        {
            // The clock starts at 25 seconds. The watch sits on the ice effect object, so its
            // Update records only while that object is active.
            var scene = Level(1);
            scene.Round.Timer = 25f;
            var watch = scene.Round.IceTimeGO.GetComponent<IceTimeScript>().IceEffectGO.AddComponent<IceWatch>();
            watch.Round = scene.Round;
            var shots = new List<string>();

            // Only one swipe is given but more than five shots are logged, so the same swipe
            // serves each shot.
            Assert.True(Program.Play(scene, new List<float[]> { new[] { 0f, 600f } }, shots.Add));

            Assert.True(watch.Clock.Count > 60);                    // shown for its seconds, on the clock stopped
            // Every recorded frame shows the same clock value, so the clock stood still for the
            // whole effect.
            Assert.All(watch.Clock, t => Assert.Equal(watch.Clock[0], t));
            Assert.True(scene.Round.Timer < watch.Clock[0]);        // and running again after it
            Assert.True(shots.Count > 5);
            Assert.True(scene.Board.gameObject.activeSelf);
        }

        [Fact]
        public void TheRoundEndsOnTimeAndOnBalls()
        {
            var timed = Playing(1);
            // With 0.05 seconds left the round ends within 0.2. The board follows 2 seconds later
            // and, with no shot taken, shows a percentage of 0.
            timed.Round.Timer = 0.05f;
            timed.Run(0.2f);
            Assert.False(timed.Round.StartBool);
            Assert.False(timed.Swipe.enabled);
            Assert.Equal("EndAnimation", timed.MainCamGO.GetComponent<Animator>().CurrentState);
            timed.Run(2f);
            Assert.True(timed.Board.gameObject.activeSelf);
            timed.Run(2f);
            Assert.Equal("0", timed.Board.PercentageText.text);    // no shot taken

            // Host.Reset clears the engine for a second scene in the same test. In the ball mode,
            // running out of balls stops the round on the next step and hides the defenders.
            Host.Reset();
            var balls = Playing(3);
            balls.Run(1f);
            Assert.True(balls.Round.StartBool);
            balls.Round.Avaible_Balls_Int = 0;
            balls.Step();
            Assert.False(balls.Round.StartBool);
            Assert.False(balls.Round.AllDefendersGO.activeSelf);
        }

        [Theory]
        [InlineData(4000, 5000)]
        [InlineData(6000, 6000)]
        public void TheBestScoreIsKeptOnlyWhenBeaten(int score, int best)
        {
            // The stored best is 5000. A score of 4000 leaves it and keeps the high-score marker
            // hidden; 6000 replaces it and shows the marker.
            ObscuredPrefs.SetInt("HighscoreArcade", 5000);
            var scene = Level(3);
            // The board is filled by hand with 5 hits in 10 shots, and StartWinBoard is given 3
            // seconds to save.
            scene.Board.gameObject.SetActive(true);
            scene.Board.TotalScoreInt2 = score;
            scene.Board.TotalShotsInt = 10;
            scene.Board.HitShotsInt = 5;
            scene.Board.StartWinBoard();
            scene.Run(3f);
            Assert.Equal(best, ObscuredPrefs.GetInt("HighscoreArcade"));
            Assert.Equal(score > 5000, scene.Board.HightScoreGO.activeSelf);
        }

        [Theory]
        [InlineData(2, "HighscoreTargetMode", false)]
        [InlineData(6, "HighscorePolesChallenge", true)]
        public void LeavingMidRoundStoresTheBestWhereTheMenuReadsIt(int mode, string key, bool challenge)
        {
            // On leaving, mode 2 saves under HighscoreTargetMode and mode 6 under
            // HighscorePolesChallenge. Two steps carry the load of MainMenu.
            var scene = Playing(mode);
            scene.Round.ScoreInt = 700;
            var leave = scene.Main.AddComponent<IngameGoOut>();
            leave.GameLogicGO = scene.Main;
            leave.GoOutIngame();
            Host.Step(); Host.Step();
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.Equal(700, ObscuredPrefs.GetInt(key));

            var menu = Add<UIHighScore>();
            // With ChallangeScene set, the menu reads the challenge key; in both rows it shows 700
            // in TargetScoreHighScoreText.
            menu.ChallangeScene = challenge;
            menu.TimeAttackHighScoreText = Text(); menu.TargetScoreHighScoreText = Text();
            menu.ArcadeModeHighScoreText = Text(); menu.ExpertMode_HighScoreText = Text();
            Host.Step();
            Assert.Equal("700", menu.TargetScoreHighScoreText.text);
        }
    }
}
