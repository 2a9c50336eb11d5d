// Player look, shop, perks and boosts, menu navigation, best scores, settings.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuShopTests : Scene
    {
        /// <summary>
        /// Each mesh gets a renderer with two materials: material 0 carries the kit texture,
        /// material 1 the skin texture under '_DiffuseBase', as the assertions read them.
        /// </summary>
        static GameObject Mesh() { var go = Obj("mesh"); go.AddComponent<Renderer>().materials = new[] { new Material(), new Material() }; return go; }
        /// <summary>
        /// Returns the name of the texture on one material and property, which is its resource
        /// path, e.g. 'Cloth/Cloth13'.
        /// </summary>
        static string Tex(GameObject mesh, int material, string property = "_MainTex") { return mesh.GetComponent<Renderer>().materials[material].GetTexture(property).name; }

        // The selection scene's carousel: the custom player, one special player (kit 4) not yet bought.
        PlayerSelection Selection()
        {
            // A carousel of the custom player and one special player; PlayerPrefstring names the
            // key that records the special player's purchase, read later as 'Special1'.
            var sel = Add<PlayerSelection>(Sounding("selection"));
            sel.AllAvaibleChars.Add(Obj("custom"));
            var special = Add<SpecialPlayers>(Obj("Special1"));
            special.ClothInt = 4; special.AccuracyInt = 30; special.PowerInt = 25; special.HairInt = 2; special.HairColorInt = 3;
            special.Height = 196; special.GoldPrice = 5000; special.GoldPriceText = "5000"; special.PlayerPrefstring = "Special1";
            sel.SpecialPlayersL.Add(special.gameObject);
            sel.AllTeamsItems = Enumerable.Range(0, 24).Select(Team).ToList();
            sel.PlayerMesh = Mesh(); sel.GlasseMesh = Mesh(); sel.GlassesGO = Obj("glasses");
            sel.HairsList = new[] { Mesh(), Mesh(), Mesh() };
            // The buy border and the not-enough-gold object start inactive so tests can see the
            // script switch them on.
            sel.BuyBorderGO = Obj("border", false); sel.NotEnoughGold_GO = Obj("notEnough", false);
            sel.NameText = Text(); sel.SpecialPriceText = Text(); sel.SpecialPlayerAccuracyText = Text(); sel.PowerText = Text();
            sel.Global_Gold_GO = Gold().gameObject;
            // The stats window lives on its own object, reached through TotalStatsGO; its accuracy
            // label is what the swipe checks read.
            var stats = Add<TotalStatsWindow>(); stats.AccuracyText = Text(); stats.PowerText = Text();
            sel.TotalStatsGO = stats.gameObject;
            return sel;
        }

        [Fact]
        public void TheSelectionStepsThroughThePlayersAndWearsOnlyOwnedKits()
        {
            ObscuredPrefs.SetInt("Cloth", 13);
            var sel = Selection();
            var accuracy = sel.TotalStatsGO.GetComponent<TotalStatsWindow>().AccuracyText;
            Host.Step();
            // Start-up keeps the saved kit 13 and puts its texture on the custom player.
            Assert.Equal(13, ObscuredPrefs.GetInt("Cloth"));
            Assert.Equal("Cloth/Cloth13", Tex(sel.PlayerMesh, 0));
            Assert.Equal("15", accuracy.text);

            sel.SwipeRight();                                  // the special player, next owned kit
            // The saved kit moves from 13 to 15, yet the mesh shows the special player's own kit
            // 4; its height of 196 scales the model by 196 / 178, about 1.101.
            Assert.Equal(15, ObscuredPrefs.GetInt("Cloth"));
            Assert.Equal("Cloth/Cloth4", Tex(sel.PlayerMesh, 0));
            Assert.Equal(Team(4).GetComponent<ClothScript>().ExtraMultiplier, ObscuredPrefs.GetInt("Multiplier"));
            Assert.Equal(196f / 178f, sel.AllAvaibleChars[0].transform.localScale.y, 3);
            Assert.Equal("30", accuracy.text);
            Assert.True(sel.BuyBorderGO.activeSelf);
            Assert.Equal("POWER: 25%", sel.PowerText.text);

            sel.SwipeRight();                                  // back to the custom player, wrapping the kits
            // The saved kit wraps past the last owned kit back to 0, and the buy border hides
            // again for the custom player.
            Assert.Equal(0, ObscuredPrefs.GetInt("Cloth"));
            Assert.Equal("Cloth/Cloth0", Tex(sel.PlayerMesh, 0));
            Assert.False(sel.BuyBorderGO.activeSelf);
            Assert.Equal("20", accuracy.text);

            sel.SwipeLeft();
            // Swiping left steps the saved kit back to 15.
            Assert.Equal(15, ObscuredPrefs.GetInt("Cloth"));

            // A second selection in main-menu mode starts from the saved state: player 1 and kit
            // 15 saved, while the mesh wears the special player's kit 4.
            var menu = Selection();                            // the main menu's player: the saved player and kit
            menu.MainMenuBool = true;
            Host.Step();
            Assert.Equal(1, ObscuredPrefs.GetInt("YourPlayer"));
            Assert.Equal(15, ObscuredPrefs.GetInt("Cloth"));
            Assert.Equal("Cloth/Cloth4", Tex(menu.PlayerMesh, 0));
        }

        [Fact]
        public void ASpecialPlayerIsBoughtOnlyWithEnoughGold()
        {
            // 100 gold cannot pay the 5000 price, so the not-enough-gold object shows and
            // 'Special1' stays 0.
            ObscuredPrefs.SetInt("Gold", 100);
            var sel = Selection();
            Host.Step();
            sel.SwipeRight();

            sel.BuySpecialPlayer();
            Assert.True(sel.NotEnoughGold_GO.activeSelf);
            Assert.Equal(0, ObscuredPrefs.GetInt("Special1"));

            ObscuredPrefs.SetInt("Gold", 6000);
            // With 6000 the purchase records 'Special1', selects player 1 and leaves 6000 - 5000 =
            // 1000 on the gold label; exactly one sound is recorded, so the refused attempt played
            // none.
            sel.BuySpecialPlayer();
            Assert.Equal(1, ObscuredPrefs.GetInt("Special1"));
            Assert.Equal(1, ObscuredPrefs.GetInt("YourPlayer"));
            Assert.Equal("1000", sel.Global_Gold_GO.GetComponent<GlobalGoldScript>().GoldText.text);
            Assert.False(sel.BuyBorderGO.activeSelf);
            Assert.Single(sel.GetComponent<AudioSource>().Played);
        }

        [Fact]
        public void ABoughtKitIsTheOneWorn()
        {
            ObscuredPrefs.SetInt("Gold", 10000);
            // Kits 0, 13 and 15 are marked owned before the shop starts, so they are left out of
            // the kits for sale.
            foreach (var owned in new[] { 0, 13, 15 }) ObscuredPrefs.SetInt("Cloth" + owned + "Store", 1);
            var shop = BuildTests.Shop();
            shop.SwipeLeft();                                   // the last kit, 23
            shop.BuyClothFunc();
            // Buying a kit also makes it the worn kit, and a selection scene built later keeps and
            // shows it.
            Assert.Equal(23, ObscuredPrefs.GetInt("Cloth"));

            var sel = Selection();
            Host.Step();
            Assert.Equal("Cloth/Cloth23", Tex(sel.PlayerMesh, 0));
            Assert.Equal(23, ObscuredPrefs.GetInt("Cloth"));
        }

        [Fact]
        public void TheSkinSwapWrapsAndIsSavedAndThePlayerTurns()
        {
            // Skin 9 wraps to 0 on a right swipe and back to 9 on a left swipe, so 9 is the last
            // skin index.
            ObscuredPrefs.SetInt("Skins", 9);
            var skin = Add<BodySkinCustom>();
            skin.PlayerMesh = Mesh();
            var turn = Add<TurnPlayerCustom>();
            turn.PlayerGO = Obj("player");
            Host.Step();
            Assert.Equal("Skins/Skin 9", Tex(skin.PlayerMesh, 1, "_DiffuseBase"));

            skin.SkinSwapRight();
            Assert.Equal(0, ObscuredPrefs.GetInt("Skins"));
            Assert.Equal("Skins/Skin 0", Tex(skin.PlayerMesh, 1, "_DiffuseBase"));
            skin.SkinSwapLeft();
            Assert.Equal(9, ObscuredPrefs.GetInt("Skins"));

            turn.Rotation(0.25f);
            // The tolerance of two decimals allows for float error in the Euler angle.
            Assert.Equal(270f, turn.PlayerGO.transform.eulerAngles.y, 2);
        }

        static SuperBall Ball(int i, int experience = 0)
        {
            var ball = Add<SuperBall>(Obj("SuperBall" + i));
            // Ball i costs 1000 × i, so ball 0 is free and ball 3 costs 3000; its texture
            // 'Ball<i>' appears as 'Balls/Ball<i>', and its purchase key is the object name
            // 'SuperBall<i>'.
            ball.TextureName = "Ball" + i; ball.BallName = "Ball " + i; ball.Price = 1000 * i; ball.Experience = experience; ball.SpecialBallInt = 10;
            return ball;
        }

        [Fact]
        public void TheShopSellsABallABoostPackAndAPerkPack()
        {
            ObscuredPrefs.SetInt("Gold", 10000);
            var shop = Add<BuyBallScript>(Sounding("shop"));
            shop.AllAvaibleBalls = Enumerable.Range(0, 4).Select(i => Ball(i, 5000).gameObject).ToList();
            // Each pack is a (price, count) pair; the purchases below show the first as 1 boost
            // for 100 and the fourth as 2 perks for 300.
            shop.BoostPerks = new[] { (100, 1), (250, 3), (400, 5), (300, 2) }.Select(p => { var b = Add<BuyBoostPerks>(); b.Prices = p.Item1; b.Boosts = p.Item2; return b.gameObject; }).ToList();
            shop.ChangeBallMaterial = new Material();
            shop.Gold_Price_Text = Text(); shop.Ball_Name_Text = Text(); shop.Ball_Accuracy_Text = Text(); shop.Ball_Power_Text = Text();
            shop.Special_Ball_Text = Text(); shop.YOU_GOT_ALL_BALLS = Text(); shop.SpecialImage_Headline = Add<Image>();
            shop.GeneralBallGO = Obj(); shop.Gold_GO = Obj(); shop.NotEnoughGold_GO = Obj("notEnough", false);
            shop.Boosts_Text_GO = Text().gameObject; shop.Perks_Text_GO = Text().gameObject;
            shop.Global_Gold_GO = Gold().gameObject;
            Host.Step();
            // The carousel starts on the packs, before the balls.
            Assert.Equal("100", shop.Gold_Price_Text.text);     // the first boost pack

            shop.BuyBall();
            Assert.Equal(1, ObscuredPrefs.GetInt("Boosts"));
            Assert.Equal("X1", shop.Boosts_Text_GO.GetComponent<Text>().text);
            shop.SwipeRight(); shop.SwipeRight(); shop.SwipeRight();
            shop.BuyBall();                                     // the perk pack
            Assert.Equal(2, ObscuredPrefs.GetInt("Perks"));
            Assert.Equal("X2", shop.Perks_Text_GO.GetComponent<Text>().text);

            shop.SwipeRight();                                  // the one ball not owned
            Assert.Equal("3000", shop.Gold_Price_Text.text);
            shop.BuyBall();
            Assert.Equal(1, ObscuredPrefs.GetInt("SuperBall3"));
            Assert.Equal(3, ObscuredPrefs.GetInt("YourCurrentBall"));
            // Gold trace: 10000 less the 100 boost pack, the 300 perk pack and the 3000 ball
            // leaves 6600.
            Assert.Equal(10000 - 100 - 300 - 3000, ObscuredPrefs.GetInt("Gold"));
            Assert.True(shop.YOU_GOT_ALL_BALLS.gameObject.activeSelf);
        }

        [Fact]
        public void TheEquippedBallIsSavedAndShownOnTheLoadingScreen()
        {
            var gold = Ball(2); gold.DoubleGold = true;
            gold.CreateBall();
            Assert.Equal(1, ObscuredPrefs.GetInt("DoubleGold"));
            Ball(1).CreateBall();                               // a plain ball clears the previous flag
            Assert.Equal(0, ObscuredPrefs.GetInt("DoubleGold"));

            // The loading screen takes list entry 2 from 'YourCurrentBall' and puts that ball's
            // texture on the shared material.
            ObscuredPrefs.SetInt("YourCurrentBall", 2);
            var screen = Add<LoadingScreenBall>();
            screen.ChangeBallMaterial = new Material();
            screen.AllAvaibleBalls = new[] { Ball(0), Ball(1), gold }.Select(b => b.gameObject).ToList();
            Host.Step();
            Assert.Equal("Balls/Ball2", screen.ChangeBallMaterial.mainTexture.name);
        }

        // The selection scene's Play button: its loader with the ball check and the loading screen.
        static LoadLevel BallCheck(out ShowGameObject show)
        {
            var load = Add<LoadLevel>();
            show = Add<ShowGameObject>(load.gameObject);
            // The null second entry checks that hiding passes over an empty slot without failing.
            show.ShowGameObjectGO = new[] { Obj("loading", false) }; show.HideGameObjectsGO = new[] { Obj("menu"), null };
            load.SelectionBallGO = Add<SelectionBall>().gameObject;
            load.SpecialPayerGO = Obj("special", false);
            Host.Step();
            return load;
        }

        [Fact]
        public void TheLevelLoadsOnlyForAnOwnedBallAndShowsTheLoadingScreen()
        {
            // Ball 3 is selected but not owned, so no level loads; once 'SuperBall3' is 1, an
            // active special-player object still blocks the load.
            ObscuredPrefs.SetInt("YourCurrentBall", 3);
            var load = BallCheck(out var show);

            load.LoadLevelCheckBall();
            Host.Run(0.1f);
            Assert.Equal("", Application.loadedLevelName);

            ObscuredPrefs.SetInt("SuperBall3", 1);
            load.SpecialPayerGO.SetActive(true);
            Host.Step();
            load.LoadLevelCheckBall();
            Host.Run(0.1f);
            Assert.Equal("", Application.loadedLevelName);

            load.SpecialPayerGO.SetActive(false);
            // With the special-player object inactive, the loading screen shows, the menu hides,
            // and 'Level1' loads after the delay.
            load.LoadLevelCheckBall();
            Assert.True(show.ShowGameObjectGO[0].activeSelf);
            Assert.False(show.HideGameObjectsGO[0].activeSelf);
            Host.Run(0.1f);
            Assert.Equal("Level1", Application.loadedLevelName);

            Host.Reset();                                       // a new player, the shop never opened: free ball 0
            ObscuredPrefs.SetInt("YourCurrentBall", 0);
            BallCheck(out show).LoadLevelCheckBall();
            Host.Run(0.1f);
            Assert.Equal("Level1", Application.loadedLevelName);
        }

        PerkAndBoostScript Perks(out BlizzardScriptUI blizzard)
        {
            var p = Add<PerkAndBoostScript>(Sounding("perks"));
            p.BoostText = Text(); p.PerkText = Text(); p.GloabalBoostText = Text(); p.GloabalPerkText = Text();
            p.TeamImage = Add<Image>(); p.CountryText = Text(); p.MultiplierText = Text();
            blizzard = Add<BlizzardScriptUI>(Obj("blizzard", false));
            blizzard.UiMaterial = new Material();
            // 32 frames named 'fx0' to 'fx31', so an effect frame can be told from any other
            // texture by its prefix.
            blizzard.BlizzardTexture = Enumerable.Range(0, 32).Select(i => (Texture)new Texture2D { name = "fx" + i }).ToArray();
            p.BlizzardS = blizzard;
            return p;
        }

        [Fact]
        public void PerksAreSpentUpToTenWithTheKitsBonusAndBoostsWhileAnyAreLeft()
        {
            ObscuredPrefs.SetInt("Cloth", 13);                 // Czech Republic, multiplier 2
            ObscuredPrefs.SetInt("Perks", 12);
            ObscuredPrefs.SetInt("Boosts", 1);
            var p = Perks(out var blizzard);
            Host.Step();
            p.GetCurrentTeam();
            Assert.Equal("Czech Republic", p.CountryText.text);
            Assert.Equal("MULTIPLIER: X2", p.MultiplierText.text);

            // One perk raises the shown multiplier from 2 to 3 and starts the blizzard, whose
            // frames reach the material after 0.1 s.
            p.ClickOnPerks();
            Assert.Equal("MULTIPLIER: X3", p.MultiplierText.text);
            Assert.True(blizzard.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.StartsWith("fx", blizzard.UiMaterial.mainTexture.name);
            // Trace: 12 perks and 11 clicks in all; spending stops at 8 on the kit's team, where 8
            // plus the kit's 2 reaches the cap of 10, leaving 12 - 8 = 4 perks and 8 sounds
            // played.
            for (int i = 0; i < 10; i++) p.ClickOnPerks();
            Assert.Equal(8, ObscuredPrefs.GetInt("PerksCzech Republic"));
            Assert.Equal(4, ObscuredPrefs.GetInt("Perks"));
            Assert.Equal(8, p.GetComponent<AudioSource>().Played.Count);

            p.ClickOnBoosts();
            p.ClickOnBoosts();                                  // none left: nothing more is spent
            Assert.Equal(1, ObscuredPrefs.GetInt("UsedBoosts"));
            Assert.Equal(0, ObscuredPrefs.GetInt("Boosts"));
            // The label reads 11: the kit's 2, plus 8 perks, plus the 1 boost used.
            Assert.Equal("MULTIPLIER:X11", p.MultiplierText.text);

            p.ChampionShipBool = true;                          // the championship panel, the kit's team at its cap
            ObscuredPrefs.SetInt("YourCountry", 1);             // Romania, multiplier 1
            ObscuredPrefs.SetInt("PerksRomania", 7);
            // Romania's multiplier of 1 caps it at 9 perks: of four clicks only two are spent,
            // taking 'PerksRomania' from 7 to 9 and the pool from 4 to 2.
            for (int i = 0; i < 4; i++) p.ClickOnPerks();
            Assert.Equal(9, ObscuredPrefs.GetInt("PerksRomania"));
            Assert.Equal(2, ObscuredPrefs.GetInt("Perks"));
        }

        LoadLevel Loader()
        {
            // The menu loader with mode selection and a menu loading screen; the locked, pop-up
            // and connect-prompt objects start inactive.
            var load = Add<LoadLevel>(Sounding("loader"));
            load.gameObject.AddComponent<GameModeSelection>();
            load.gameObject.AddComponent<LoadMenuScene>().LoadingScreen = Obj("loading", false);
            load.LockedGO = Obj("locked", false); load.PopUpGO = Obj("popup", false); load.PleaseConnectGO = Obj("connect", false);
            return load;
        }

        [Fact]
        public void AModeOpensTheSelectionUnlessLockedOrTargetAtNightAndOnlineNeedsAConnection()
        {
            Host.LoadScene("MainMenu");
            ObscuredPrefs.SetInt("LocationDesign", 5);
            var load = Loader();
            Host.Step();

            // Mode 2 here only opens the pop-up, mode 3 does nothing while the locked object is
            // active, and online play without a connection shows the prompt; together they play
            // two sounds, save no mode and load no scene.
            load.GameMode(2);
            Assert.True(load.PopUpGO.activeSelf);
            load.LockedGO.SetActive(true);
            load.GameMode(3);
            load.MultiPlayer("MultiPlayerScene");              // not connected
            Assert.True(load.PleaseConnectGO.activeSelf);
            Assert.Equal(2, load.GetComponent<AudioSource>().Played.Count);
            Assert.Equal(0, ObscuredPrefs.GetInt("GameMode"));
            Host.Run(0.1f);
            Assert.Equal("MainMenu", Application.loadedLevelName);

            load.LockedGO.SetActive(false);
            // Unlocked, mode 3 is saved along with the current scene name as 'LastMenuScene', and
            // the selection scene loads.
            load.GameMode(3);
            Assert.Equal(3, ObscuredPrefs.GetInt("GameMode"));
            Assert.Equal("MainMenu", ObscuredPrefs.GetString("LastMenuScene"));
            Host.Run(0.1f);
            Assert.Equal("SelectionScene", Application.loadedLevelName);
        }

        [Theory]
        [InlineData(0, "ChampionChipSelection")]
        [InlineData(1, "Challange")]
        public void TheChampionshipOpensTheSelectionOrTheTournament(int started, string scene)
        {
            // 'StartedChampionChip' 0 opens the team choice, and 1 goes straight to the tournament
            // screen.
            ObscuredPrefs.SetInt("StartedChampionChip", started);
            var load = Loader();
            Host.Step();
            load.LoadChampionChip();
            Host.Run(0.1f);
            Assert.Equal(scene, Application.loadedLevelName);
        }

        [Fact]
        public void BackReturnsToTheMenuSceneLeft()
        {
            Host.LoadScene("Challange");
            BackMenuScene back = null;
            // Shop's builder adds a back button; loading Shop from 'Challange' and going back must
            // return to 'Challange', the scene left.
            Host.Scene("Shop", () => { back = Add<BackMenuScene>(); back.LoadingScreen = Obj("loading", false); });
            var menu = Add<LoadMenuScene>();
            menu.LoadingScreen = Obj("loading", false);
            Host.Step();

            menu.LoadLevelFunc("Shop");
            Host.Run(0.1f);
            Assert.Equal("Shop", Application.loadedLevelName);
            back.LoadLevelFunc();
            Host.Run(0.1f);
            Assert.Equal("Challange", Application.loadedLevelName);
        }

        [Fact]
        public void LoadingUnfreezesTimeAndShowsTheFullScreenAdOnlyWhereSet()
        {
            var ads = Add<MyBannerAds>().gameObject;
            var load = Loader();
            load.CommercialGO = ads;
            load.LoadingScreen = Obj("loading", false);
            Host.Step();
            // TimeFreeze sets the time scale to 0, and a level load must restore it to 1.
            load.gameObject.AddComponent<ShowGameObject>().TimeFreeze();
            Assert.Equal(0f, Time.timeScale);

            load.LoadLevelFunc("Level1");
            Assert.Equal(1f, Time.timeScale);
            Assert.DoesNotContain("interstitial show", Ads.Log);

            // Only with CommercialBool set does a load show the full-screen ad, recorded in the
            // Ads log.
            load.CommercialBool = true;
            load.LoadLevelFunc("Level1");
            Assert.Contains("interstitial show", Ads.Log);
            Host.Run(0.1f);
            Assert.Equal("Level1", Application.loadedLevelName);
        }

        static UIHighScore Scores(bool challenge)
        {
            var s = Add<UIHighScore>();
            // ChallangeScene picks which best scores the texts show: off, the time-attack text
            // shows 'HighscoreTimeAttack'; on, the same text shows 'HighscoreBarricade'.
            s.ChallangeScene = challenge;
            s.TimeAttackHighScoreText = Text(); s.TargetScoreHighScoreText = Text(); s.ArcadeModeHighScoreText = Text(); s.ExpertMode_HighScoreText = Text();
            return s;
        }

        [Fact]
        public void TheBestScoresAndTheStartBannerShowTheirFigures()
        {
            ObscuredPrefs.SetInt("HighscoreTimeAttack", 1200);
            ObscuredPrefs.SetInt("HighscoreExpert", 800);
            ObscuredPrefs.SetInt("HighscoreBarricade", 450);
            var modes = Scores(false);
            var challenges = Scores(true);
            var banner = Add<StartBannerScript>();
            banner.Score_Text = Text(); banner.Next_Target_Text = Text(); banner.Level_Text = Text();
            Host.Step();
            Assert.Equal("1200", modes.TimeAttackHighScoreText.text);
            Assert.Equal("800", modes.ExpertMode_HighScoreText.text);
            Assert.Equal("450", challenges.TimeAttackHighScoreText.text);
            // With the banner's keys left unset, it shows score 1000, next target 1250 and level
            // 1.
            Assert.Equal(new[] { "1000", "1250", "1" }, new[] { banner.Score_Text, banner.Next_Target_Text, banner.Level_Text }.Select(t => t.text));
        }

        [Fact]
        public void SoundFollowsTheSettingAndResetGrantsOnlyTheStartingGold()
        {
            // A 'Sounds' value of 1 disables the listener and 0 keeps it enabled; each listener
            // reads the value set before its own start-up step.
            ObscuredPrefs.SetInt("Sounds", 1);
            var off = Add<AudioListener>();
            off.gameObject.AddComponent<Sounds_OFF_ON>();
            Host.Step();
            ObscuredPrefs.SetInt("Sounds", 0);
            var on = Add<AudioListener>();
            on.gameObject.AddComponent<Sounds_OFF_ON>();
            Host.Step();
            Assert.False(off.enabled);
            Assert.True(on.enabled);

            ObscuredPrefs.SetInt("Experience", 5000);
            ObscuredPrefs.SetInt("Gold", 3);
            // ResetAll deletes stored keys such as 'Experience' and grants 100000 gold in place of
            // the 3 held.
            Add<resetall>().ResetAll();
            Assert.False(ObscuredPrefs.HasKey("Experience"));
            Assert.Equal(100000, ObscuredPrefs.GetInt("Gold"));
        }

        [Fact]
        public void ObjectsAndTheCameraFitATallScreen()
        {
            Host.SetScreen(1080, 2340);
            var cam = Add<Camera>(Obj("camera"));
            cam.gameObject.tag = "MainCamera";
            var fit = cam.gameObject.AddComponent<reziseSceene>();
            fit.SetUpX = 720; fit.SetUpY = 1280;
            var scale = Add<ReScaleGO>();
            scale.RescaleGOS = new[] { Obj("panel") };
            Host.Step();
            // Screen 1080 × 2340 against a 720 × 1280 design, whose ratio 720 / 1280 is 0.5625:
            // the camera's size is 5 × 2340 / 1080 × 0.5625 ≈ 6.094, and objects scale by 0.5625 ×
            // 2340 / 1080 ≈ 1.219.
            Assert.Equal(5f * 2340f / 1080f * 0.5625f, cam.orthographicSize, 3);
            Assert.Equal(0.5625f * 2340f / 1080f, scale.RescaleGOS[0].transform.localScale.x, 3);
        }
    }
}
