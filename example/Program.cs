// The start: plays one free-kick round of the play scene on the engine stand-in, from the mode and
// swipes given on the command line ("dx,dy" in screen pixels, upward positive), and prints each
// shot, the final score and the win board's figures. Prefs are kept in example.prefs.
using System;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIn;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        static readonly string[] FixedSwipes = { "0,600", "150,650", "-120,600", "520,600", "0,1100", "60,620" };

        public static int Main(string[] args)
        {
            int mode = args.Length > 0 ? int.Parse(args[0]) : 1;
            var swipes = (args.Length > 1 ? args.Skip(1) : FixedSwipes)
                .Select(s => s.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();

            Host.PrefsFile("example.prefs");
            ObscuredPrefs.SetInt("GameMode", mode);
            var scene = PlayScene.Build();
            scene.Step();
            Console.WriteLine($"Level1, mode {mode}");
            if (mode == 2)   // the stage ladder: where this round starts (stage 0 counts as 1)
                Console.WriteLine($"stage {Math.Max(1, ObscuredPrefs.GetInt("TargetScoreStage"))}: keeper level {scene.Round.GoalKeeperLevel}, score {scene.Round.ScoreInt}, x{scene.Round.MultiPlayer}");

            var result = Play(scene, swipes, Console.WriteLine);
            PlayerPrefs.Save();
            return result ? 0 : 1;
        }

        // Presses Start, plays the swipes in turn (again from the first while the round goes on),
        // and waits for the win board (or the target banner) to fill. False if the round never ends.
        public static bool Play(PlayScene scene, System.Collections.Generic.List<float[]> swipes, Action<string> print, int maxShots = 60)
        {
            scene.Countdown.StartGame();
            for (int i = 0; i < 60 * 5 && !scene.Round.StartBool; i++) scene.Step();

            // Ice time after a streak stops the clock while its effect shows; it is no round's end.
            var ice = scene.Round.IceTimeGO.GetComponent<IceTimeScript>().IceEffectGO;
            bool On() => scene.Round.StartBool || ice.activeSelf;
            // Up to 10 s for the next ball, or the round's end.
            void NextBall() { for (int i = 0; i < 60 * 10 && On() && !scene.ReadyToShoot; i++) scene.Step(); }

            int shot = 0;
            while (On() && shot < maxShots)
            {
                NextBall();
                scene.Step();
                if (!scene.Round.StartBool) break;
                var s = swipes[shot % swipes.Count];
                int hits = scene.Round.TotalShootsHitted, score = scene.Round.ScoreInt;
                scene.SwipeBy(s[0], s[1]);
                shot++;
                NextBall();
                bool goal = scene.Round.TotalShootsHitted > hits;
                print($"shot {shot} ({s[0]},{s[1]}): " + (goal ? $"goal +{scene.Round.ScoreInt - score}" : "miss"));
            }
            for (int i = 0; i < 60 * 10 && !scene.BoardShown; i++) scene.Step();
            scene.Run(4f);
            if (!scene.BoardShown) { print("the round did not end"); return false; }

            print($"final score {scene.Round.ScoreInt}");
            var board = ObscuredPrefs.GetInt("GameMode") == 5 ? scene.ChampionBoard : scene.Board;
            if (scene.Round.TargetScoreEnd_Banner.activeSelf)
                print($"stage {scene.Round.TargetScoreEnd_Banner_Level_Text.text}: {scene.Round.TargetScoreEnd_Banner_Retry_Next_Btn_Text.text}, target {scene.Round.TargetScoreEnd_Banner_Next_Score_Text.text}");
            else
                print($"win board: points {board.TotalPointsText.text}, shots {board.TotalShotsText.text}, hits {board.TotalHitsText.text}, " +
                      $"accuracy {board.PercentageText.text}%, experience {board.ExperienceText.text}, gold {board.GoldText.text}");
            if (ObscuredPrefs.GetInt("GameMode") == 5)
                print($"match {board.PointsPlayer1Text.text}:{board.PointsPlayer2Text.text} against {scene.Round.Player2CountryNameText.text}, " +
                      new[] { "", "won", "lost", "drawn" }[ObscuredPrefs.GetInt("WonThisMatchChampionChip")]);
            print($"prefs: experience {ObscuredPrefs.GetInt("Experience")}, gold {ObscuredPrefs.GetInt("Gold")}");
            return true;
        }
    }
}
