/*
 * Drives the tutorial and the practice scripts through the test host. Tutorial turns a built play
 * scene into the tutorial setup and wires a TutorialScript to its objects. Goal plays one scored
 * swipe and waits for the next ball, and the walkthrough test calls the Step methods in order
 * between those goals, checking borders, hands, defenders and sounds. The other tests cover the
 * experience on finishing or quitting, the picture carousel's three-second turns, and the
 * Trajectory, Grenade and AwesomeAnimation practice scripts.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class TutorialPracticeTests : Scene
    {
        // The tutorial scene: the play scene with the tutorial flags its inspector sets, the bonus
        // targets under one goal-targets object, and the TutorialScript its buttons call.
        static TutorialScript Tutorial(PlayScene scene)
        {
            var round = scene.Round;
            // The flag is set on the round, countdown and shooter here, and on the defenders,
            // bonus targets and multiplier below.
            round.TutorialBool = scene.Countdown.TutorialBool = scene.Shooter.TutorialBool = true;
            round.GetComponent<AllDefenders>().TutorialBool = true;
            // Multiplier 1 is the value under which the walkthrough expects a score of 30 after
            // its first goal.
            round.MultiPlayer = 1;
            // The bonus targets move under one inactive parent, so toggling TargetsInGoalGO shows
            // or hides them together.
            var targets = Obj("TargetsInGoal", false);
            foreach (var bonus in round.GoalTargetsGO)
            {
                bonus.GetComponent<ExtraBonus>().TutorialBool = true;
                bonus.transform.SetParent(targets.transform);
            }
            scene.Shooter.MovableGO.GetComponent<MultiplierScript>().TutorialBool = true;
            scene.IngameCamGO.SetActive(true);
            scene.SpawnGO.GetComponent<RandomSpawnPosition>().Area.transform.localScale = Vector3.one;

            var t = Add<TutorialScript>(Obj("Tutorial"));
            t.gameObject.AddComponent<AudioSource>();
            t.MainScriptsGO = scene.Main;
            t.StartCamGO = scene.IngameCamGO;
            // Ten borders, Border1 to Border10; only Border1 starts active, and the others are the
            // markers Goal waits on.
            var borders = Enumerable.Range(1, 10).Select(i => Obj("Border" + i, i == 1)).ToArray();
            (t.Border1, t.Border2, t.Border3, t.Border4, t.Border5) = (borders[0], borders[1], borders[2], borders[3], borders[4]);
            (t.Border6, t.Border7, t.Border8, t.Border9, t.Border10) = (borders[5], borders[6], borders[7], borders[8], borders[9]);
            // Range(4, 7) yields 4 to 10, so the hands are HandAnimation4 to HandAnimation10, all
            // inactive.
            var hands = Enumerable.Range(4, 7).Select(i => Obj("Hand" + i, false)).ToArray();
            (t.HandAnimation4, t.HandAnimation5, t.HandAnimation6, t.HandAnimation7) = (hands[0], hands[1], hands[2], hands[3]);
            (t.HandAnimation8, t.HandAnimation9, t.HandAnimation10) = (hands[4], hands[5], hands[6]);
            t.MouseSwipeS = scene.Swipe;
            t.YesSound = new AudioClip { name = "Yes" };
            t.GotItSound = new AudioClip { name = "GotIt" };
            // Defenders is an array of the wall's list, which the walkthrough checks are all shown
            // at Step9 and hidden after the next goal.
            t.Defenders = round.GetComponent<AllDefenders>().AllDefendersList.ToArray();
            t.TargetsInGoalGO = targets;
            // The movable target's parent is the object whose animation and active flag the
            // walkthrough checks.
            t.MovableObjectGO = scene.Shooter.MovableGO.transform.parent.gameObject;
            t.FinishBorderGO = Obj("FinishBorder", false);
            t.LoadingScreen = Obj("Loading", false);
            round.TutorialScript = t;
            return t;
        }

        // A swipe that earns a tutorial step: the frames until its border shows (input off by then),
        // then those until the next ball is at the spot.
        static void Goal(PlayScene scene, float dx, float dy, GameObject border)
        {
            // Waits at most 300 frames for the border; by then the swipe input must be off, and
            // stepping goes on while StartTimerBool holds.
            scene.SwipeBy(dx, dy);
            for (int i = 0; i < 300 && !border.activeSelf; i++) scene.Step();
            Assert.True(border.activeSelf);
            Assert.False(scene.Swipe.enabled);
            while (scene.Shooter.StartTimerBool) scene.Step();
        }

        /// <summary>
        /// Names of the clips the tutorial's AudioSource played, in order.
        /// </summary>
        static string[] Sounds(TutorialScript t) { return t.GetComponent<AudioSource>().Played.Select(c => c.name).ToArray(); }

        [Fact]
        public void ATutorialRoundWalksItsStepsAsGoalsAndCornerHitsCome()
        {
            var scene = PlayScene.Build();
            var t = Tutorial(scene);
            // One step runs the start: the input is off and only the in-game camera plays its
            // animation.
            scene.Step();
            Assert.False(scene.Swipe.enabled);
            Assert.Contains("MainCamAnimation", scene.IngameCamGO.GetComponent<Animator>().Played);
            Assert.Empty(scene.MainCamGO.GetComponent<Animator>().Played);   // no intro camera
            // The wall's position is kept so the end can check that the movable-target goal leaves
            // it in place.
            var wall = scene.Round.AllDefendersGO.transform.position;

            // The Step methods are called in number order; the ones skipped here are reached by
            // the goals.
            t.Step1(); t.Step2();
            Assert.True(scene.Swipe.enabled && scene.Shooter.enabled);
            t.Step3(); t.Step4();
            Assert.True(t.HandAnimation4.activeSelf);
            Goal(scene, 0, 600, t.Border4);                                   // Step5
            Assert.False(t.HandAnimation4.activeSelf);
            Assert.Equal("30", scene.Round.ScoreText.text);
            t.Step6();
            Assert.True(scene.Swipe.enabled);
            Goal(scene, 0, 600, t.Border5);                                   // Step7
            t.Step8();
            Assert.False(scene.Swipe.enabled);
            t.Step9();
            Assert.All(t.Defenders, d => Assert.True(d.activeSelf));
            Goal(scene, 0, 600, t.Border7);                                   // Step10
            Assert.All(t.Defenders, d => Assert.False(d.activeSelf));
            t.Step11(); t.Step12();
            Assert.True(t.TargetsInGoalGO.activeSelf);

            // A straight goal while the targets show hits no corner: Border9 stays off and the
            // counter reads 7.
            scene.SwipeBy(0, 600);                                            // a goal, no corner
            while (scene.Shooter.StartTimerBool) scene.Step();
            Assert.False(t.Border9.activeSelf);
            Assert.Equal(7, t.TutorialCounterInt);
            // The 329, 700 swipe reaches the corner target; after it the targets are hidden and
            // each bonus leaves tutorial mode.
            Goal(scene, 329, 700, t.Border9);                                 // the left corner: Step13
            Assert.False(t.TargetsInGoalGO.activeSelf);
            Assert.All(scene.Round.GoalTargetsGO, b => Assert.False(b.GetComponent<ExtraBonus>().TutorialBool));
            t.Step14();
            Assert.Contains("Animation1", t.MovableObjectGO.GetComponent<Animator>().Played);
            Goal(scene, 0, 600, t.Border10);                                  // through the movable target: Step15
            Assert.False(t.MovableObjectGO.activeSelf);
            Assert.Equal(wall, scene.Round.AllDefendersGO.transform.position);  // the wall is not moved
            Assert.Equal(1, ObscuredPrefs.GetInt("TutorialDone"));
            // The sounds are compared as one sequence, so an extra, missing or reordered play
            // fails.
            Assert.Equal(new[] { "Yes", "GotIt", "Yes", "Yes", "GotIt" }, Sounds(t));
        }

        [Theory]
        [InlineData(true, 2500)]
        [InlineData(false, 500)]
        public void FinishingAddsTheExperienceAndQuittingDoesNot(bool finish, int experience)
        {
            // Finishing adds 2000 to the 500 of experience, giving 2500, and quitting leaves 500;
            // both set TutorialDone and bring the time scale from 5/8 back to 1.
            ObscuredPrefs.SetInt("Experience", 500);
            var t = Tutorial(PlayScene.Build());
            Host.Step();
            Time.timeScale = 5f / 8f;
            if (finish) t.FinishTutorial(); else t.QuitTutorial();
            Assert.True(t.LoadingScreen.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            // Two host steps let the loading screen bring up the MainMenu scene.
            Host.Step(); Host.Step();
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.Equal(experience, ObscuredPrefs.GetInt("Experience"));
            Assert.Equal(1, ObscuredPrefs.GetInt("TutorialDone"));
        }

        [Fact]
        public void TheCarouselShowsItsStagesInTurn()
        {
            var carousel = Add<Tutorial>();
            GameObject[] Three(string name) { return Enumerable.Range(0, 3).Select(i => Obj(name + i)).ToArray(); }
            carousel.Pictures = Three("Picture"); carousel.Texts = Three("Text");
            carousel.AnimationGO = Three("Animation"); carousel.CounterText = Three("Counter");
            Host.Step();
            carousel.StartIt();
            // The carousel shows stage 0, 1, 2, then wraps to 0 and 1, each for 3 s, with only the
            // picture, text, animation and counter of that index active.
            foreach (var stage in new[] { 0, 1, 2, 0, 1 })
            {
                Host.Step();
                foreach (var shown in new[] { carousel.Pictures, carousel.Texts, carousel.AnimationGO, carousel.CounterText })
                    Assert.Equal(Enumerable.Range(0, 3).Select(i => i == stage), shown.Select(g => g.activeSelf));
                Host.Run(3f);
            }
        }

        [Fact]
        public void ThePracticeScriptsPreviewShootFlyAndPlayTheirTrick()
        {
            // The ball starts at (3, 1, 0) with speed 10 and a 30 degree angle, and Trajectory
            // previews 20 copies of the point object.
            var ball = Obj("PracticeBall");
            ball.AddComponent<Rigidbody>();
            ball.transform.position = new Vector3(3, 1, 0);
            var trajectory = ball.AddComponent<Trajectory>();
            trajectory.speed = 10f;
            trajectory.ShootAngle = 30f;                                  // degrees, as the shot turns the ball
            trajectory.EndPosGO = Obj("End").transform;
            trajectory.projectile = Obj("Point");
            var grenade = Add<Grenade>();
            grenade.transform.position = new Vector3(0, 1, 0);
            var trick = Add<AwesomeAnimation>();
            trick.PlayerGO = Add<Animator>(Obj("Player")).gameObject;
            trick.BallGO = Add<Animator>(Obj("Ball")).gameObject;
            Host.Step();

            var points = Host.Objects.Where(o => o.name.StartsWith("Point(")).Select(o => o.transform.position).ToList();
            Assert.Equal(20, points.Count);
            // Point i sits i seconds along the arc: for point 2, x = 3 + 20 * cos 30° ≈ 20.32 and
            // y = 1 + 20 * sin 30° - 4.905 * 4 ≈ -8.62.
            Assert.Equal(3 + 10f * 2 * Mathf.Cos(Mathf.PI / 6), points[2].x, 3);   // from the ball
            Assert.Equal(1 + 10f * 2 * Mathf.Sin(Mathf.PI / 6) - 9.81f / 2 * 4, points[2].y, 3);
            // Alpha1 shoots: the velocity is the ball's forward times the speed, so its magnitude
            // is 10.
            Host.PressKey(KeyCode.Alpha1);
            Host.Step();
            Assert.Equal(10f, ball.GetComponent<Rigidbody>().velocity.magnitude, 3);
            Assert.Equal(ball.transform.forward * 10f, ball.GetComponent<Rigidbody>().velocity);

            Host.Run(0.35f);
            float t = Time.time;   // in flight since the first frame
            // The grenade's x grows by 1 per second and its y falls as 1 - 4.905 t², with t
            // counted from the first frame.
            Assert.Equal(t, grenade.transform.position.x, 3);
            Assert.Equal(1f - 9.81f / 2 * t * t, grenade.transform.position.y, 3);
            Host.Run(0.1f);
            // About 0.1 s later the grenade is destroyed, and Unity's overloaded == reports a
            // destroyed object as null.
            Assert.True(grenade == null);

            // Nothing plays before Alpha2; after it the ball plays Trick and the player its clip,
            // once each.
            Assert.Empty(trick.BallGO.GetComponent<Animator>().Played);
            Host.PressKey(KeyCode.Alpha2);
            Host.Step();
            Assert.Equal(new[] { "Trick" }, trick.BallGO.GetComponent<Animator>().Played);
            Assert.Equal(new[] { "mixamo.com 0" }, trick.PlayerGO.GetComponent<Animator>().Played);
        }
    }
}
