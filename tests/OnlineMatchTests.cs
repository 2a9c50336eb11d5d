/*
 * Drives two simulated devices through an online match inside one engine. Menu builds each
 * device's menu objects, and Pair registers a builder that makes both PlayScenes side by side when
 * the match scene loads. Pair then starts a quick match from each device and steps frames until
 * both Matchmakers report the game started. Frame advances the host once, then runs A's match
 * events before B's. Both devices share one ObscuredPrefs store, so the gold checks see both fees
 * and the payout together.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Deriving from Scene resets the host when the test is constructed and again on Dispose, so
    /// each test starts from a reset host.
    /// </summary>
    public class OnlineMatchTests : Scene
    {
        // One player's device: the kept Matchmaker, the menu's online object and its loader.
        class Player
        {
            public GameObject MatchMakerGO;
            public Matchmaker Matchmaker;
            /// <summary>
            /// StartQuickmatch is called on Start. Match stays null until the match scene loads, as
            /// Pair asserts after A's request alone.
            /// </summary>
            public MultiPlayer_Start Start;
            public PlayScene Match;
        }

        /// <summary>
        /// The name prefix keeps A's and B's objects apart. MultiPlayer_Start is given both the
        /// matchmaker object and the loader, which holds LoadLevel and LoadMultiPlayerLevel.
        /// </summary>
        static Player Menu(string name)
        {
            var p = new Player { MatchMakerGO = Obj(name + "Matchmaker") };
            p.Matchmaker = p.MatchMakerGO.AddComponent<Matchmaker>();
            p.MatchMakerGO.AddComponent<MultiPlayer_Opponent>();
            var loader = Obj(name + "Loader");
            loader.AddComponent<LoadLevel>(); loader.AddComponent<LoadMultiPlayerLevel>();
            p.Start = Add<MultiPlayer_Start>(Obj(name + "Online"));
            p.Start.MatchMakerGO = p.MatchMakerGO; p.Start.LoadLevelGO = loader;
            return p;
        }

        static void Frame(Player a, Player b) { Host.Step(); a.Match.Events(); b.Match.Events(); }

        // Both ask for a quick game, are paired, load the match scene (one per device, built side
        // by side) and play up to "Go". B takes no swipes; it scores through the round's ScoreFunc.
        static (Player a, Player b) Pair()
        {
            // The entry fee is 100 against 1000 gold. YourPlayer is 1, the value the first test
            // reads back as B's CharacterInt.
            ObscuredPrefs.SetInt("Gold", 1000);
            ObscuredPrefs.SetInt("EntyFee", 100);
            ObscuredPrefs.SetInt("YourPlayer", 1);
            Player a = Menu("A"), b = Menu("B");
            // Only A sets a special look, cloth 7. The first test expects B to receive it as
            // OpponentSpecialBool and OpponentSpecialLook[0] = 7, while A's OpponentSpecialBool
            // stays false.
            a.Matchmaker.SpecialPlayerBool2 = true;
            a.Matchmaker.ClothIntSpecial = 7;
            // The builder runs when "Level1" loads and makes both devices' matches at once. B's
            // minimum swipe length of 1e6 means no touch ever counts as a swipe for B.
            Host.Scene("Level1", () =>
            {
                a.Match = PlayScene.Build(a.MatchMakerGO);
                b.Match = PlayScene.Build(b.MatchMakerGO);
                b.Match.Swipe.MinSwipeLength = 1e6f;
            });
            Host.Step();
            a.Start.StartQuickmatch();
            // One request alone loads nothing; the pairing happens on B's request.
            Assert.Null(a.Match);
            b.Start.StartQuickmatch();
            // Because the prefs are shared, 1000 − 100 for A − 100 for B = 800.
            Assert.Equal(800, ObscuredPrefs.GetInt("Gold"));    // both paid the entry fee
            // Two steps carry the scene load, after which the mode pref reads 100.
            Host.Step(); Host.Step();
            Assert.Equal(100, ObscuredPrefs.GetInt("GameMode"));
            a.Match.Online.StartFirstAnimation();
            b.Match.Online.StartFirstAnimation();
            while (!a.Matchmaker.GameStartedBool || !b.Matchmaker.GameStartedBool) Frame(a, b);
            return (a, b);
        }

        [Fact]
        public void TwoPlayersArePairedPlayAMatchAndAgreeOnTheWinner()
        {
            var (a, b) = Pair();
            Assert.Equal(1, b.Matchmaker.CharacterInt);
            Assert.True(b.Matchmaker.OpponentSpecialBool);
            Assert.Equal(7, b.Matchmaker.OpponentSpecialLook[0]);
            Assert.False(a.Matchmaker.OpponentSpecialBool);

            // A shoots four times straight ahead with SwipeBy(0, 600), each time only once its
            // match is ready to shoot again.
            for (int shot = 0; shot < 4; shot++)
            {
                while (!a.Match.ReadyToShoot) Frame(a, b);
                a.Match.SwipeBy(0, 600);
            }
            // B scores one goal directly. The started-shot count is raised first, as in every
            // direct ScoreFunc call in these tests.
            b.Match.Round.Shoots_Started++;
            b.Match.Round.ScoreFunc();
            while (!a.Match.OnlineBoard.gameObject.activeSelf || !b.Match.OnlineBoard.gameObject.activeSelf) Frame(a, b);
            for (int i = 0; i < 90; i++) Frame(a, b);

            int scoreA = a.Match.Round.ScoreInt, scoreB = b.Match.Round.ScoreInt;
            Assert.True(scoreA > scoreB && scoreB > 0);
            // Each board holds the other device's total in TotalScoreInt_Player22.
            Assert.Equal(scoreB, a.Match.OnlineBoard.TotalScoreInt_Player22);
            Assert.Equal(scoreA, b.Match.OnlineBoard.TotalScoreInt_Player22);
            Assert.Equal(scoreA.ToString(), b.Match.Round.Player2_Score_Text.text);
            Assert.Equal("YOU WIN", a.Match.OnlineBoard.ResultText.text);
            Assert.Equal("YOU LOSE", b.Match.OnlineBoard.ResultText.text);
            Assert.Equal(1, ObscuredPrefs.GetInt("MultiPlayerWins"));
            // The shared gold is 800 after both fees, and the winner's pot of 200 brings it to
            // 1000. The winner's board shows that 200.
            Assert.Equal(1000, ObscuredPrefs.GetInt("Gold"));   // the winner takes the pot of both fees
            Assert.Equal("200", a.Match.OnlineBoard.GoldCountGO.GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(a.MatchMakerGO.GetComponent<MultiPlayer_Opponent>().Player2_GO.activeSelf);
            Assert.False(a.Matchmaker.WasPlaying || a.Matchmaker.GameStartedBool);
        }

        [Fact]
        public void AnOpponentLeavingMidMatchLeavesTheMatchToPlayOn()
        {
            var (a, b) = Pair();
            b.Match.Round.Shoots_Started++;
            b.Match.Round.ScoreFunc();
            Frame(a, b);
            int received = a.Match.OnlineBoard.TotalScoreInt_Player22;
            Assert.True(received > 0);

            PlayGamesPlatform.Instance.RealTime.LeaveRoom();    // the last side to join, B, leaves
            Assert.True(a.Matchmaker.OpponentLeftBool);
            Assert.False(b.Matchmaker.WasPlaying);

            // A's score is set 500 above what it received and its timer to one second, so the
            // round soon ends with A ahead.
            a.Match.Round.ScoreInt = received + 500;
            a.Match.Round.Timer = 1f;
            while (!a.Match.OnlineBoard.gameObject.activeSelf) Frame(a, b);
            Assert.Equal(received, a.Match.OnlineBoard.TotalScoreInt_Player22);
            Assert.Equal(received, b.Match.Round.ScoreInt);     // nothing more reached B
            Assert.Equal("YOU WIN", a.Match.OnlineBoard.ResultText.text);
        }

        /// <summary>
        /// Builds one device's swipe menu and its online object. Gold and the sign-in outcome are
        /// set before the components are added and stepped twice. The inactive Searching, Relog and
        /// NotEnough objects are the three outcomes StartMultiPlayer can show.
        /// </summary>
        SwipeUI Pages(int gold, bool signedIn)
        {
            ObscuredPrefs.SetInt("Gold", gold);
            Host.SignInSucceeds = signedIn;
            var online = Obj("Online");
            var login = online.AddComponent<Ingame_Login>();
            login.G_Play_Image = Add<UnityEngine.UI.Image>(); login.G_Play_Image3 = Add<UnityEngine.UI.Image>();
            login.PlayerName_Text = Text(); login.PlayerScoreBoard_Text = Text();
            var start = online.AddComponent<MultiPlayer_Start>();
            start.MatchMakerGO = Obj("Matchmaker"); start.MatchMakerGO.AddComponent<Matchmaker>();
            online.AddComponent<MultiPlayer_Modes>();
            var ui = Add<SwipeUI>(Sounding("Pages"));
            ui.gameObject.AddComponent<ShowGameObject>();
            ui.UIAnim = Add<Animator>();
            ui.MultiPlayerGO = online; ui.SoundGO = Sounding();
            ui.SearchingBorder = Obj("Searching", false); ui.RelogGO = Obj("Relog", false); ui.NotEnoughGoldGO = Obj("NotEnough", false);
            Host.Step(); Host.Step();
            return ui;
        }

        [Fact]
        public void StartingAMatchNeedsTheGoldAndTheSignIn()
        {
            var poor = Pages(50, true);
            poor.StartMultiPlayer(100);
            Assert.True(poor.NotEnoughGoldGO.activeSelf);
            Assert.False(poor.SearchingBorder.activeSelf);

            // Host.Reset lets a second menu be built in the same test. Signed out with enough
            // gold, the relog notice shows and the gold stays at 1000, so no fee is taken.
            Host.Reset();
            var signedOut = Pages(1000, false);
            signedOut.StartMultiPlayer(100);
            Assert.True(signedOut.RelogGO.activeSelf);
            Assert.False(signedOut.SearchingBorder.activeSelf);
            Assert.Equal(1000, ObscuredPrefs.GetInt("Gold"));
        }

        [Fact]
        public void PagingTheModesSavesTheirEntryFee()
        {
            var ui = Pages(1000, true);
            Assert.Equal(5, ObscuredPrefs.GetInt("EntyFee"));
            // Each touch phase gets its own step, so the menu sees the start, the midpoint and the
            // end of the drag in separate frames.
            void Swipe(float dx)
            {
                var from = new Vector2(540, 960);
                Host.Touch(TouchPhase.Began, from); Host.Step();
                Host.Touch(TouchPhase.Moved, from + new Vector2(dx / 2, 0)); Host.Step();
                Host.Touch(TouchPhase.Ended, from + new Vector2(dx, 0)); Host.Step();
            }
            // Leftward drags page forward with fees 25, 100 and 250, each with its page clip. The
            // fourth drag, already on the last page, keeps 250 and Swipe3_4.
            foreach (var (fee, clip) in new[] { (25, "Swipe1_2"), (100, "Swipe2_3"), (250, "Swipe3_4"), (250, "Swipe3_4") }) { Swipe(-400); Assert.Equal(fee, ObscuredPrefs.GetInt("EntyFee")); Assert.Equal(clip, ui.UIAnim.CurrentState); }
            Swipe(400);
            Assert.Equal(100, ObscuredPrefs.GetInt("EntyFee"));
            Assert.Equal("Swipe4_3", ui.UIAnim.CurrentState);

            // With 1000 gold, sign-in and a fee of 100, the search starts and the page object
            // hides.
            ui.StartMultiPlayer(100);
            Assert.True(ui.SearchingBorder.activeSelf);
            Assert.False(ui.gameObject.activeSelf);
        }
    }
}
