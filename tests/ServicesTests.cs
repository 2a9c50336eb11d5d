// The services: Play Games sign-in, achievements and leaderboards, ads, the progress backup on the
// game's server (its stand-in on loopback), the cross-promotion banner, the rating prompt, the
// special offers and the offline notice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using GooglePlayGames;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test starts from a reset host (through Scene) with a fixed device id and no ad objects
	/// left over from a previous test.
	/// </summary>
	public class ServicesTests : Scene
	{
		public ServicesTests()
		{
			// These are static fields of MyBannerAds, held by the type rather than by a test
			// instance, so they are cleared for each test. The device id is the key under which
			// the progress server stores this device.
			MyBannerAds.bannerView = null;
			MyBannerAds.FullScreenVideointerstitial = null;
			Host.DeviceId = "device-1";
		}

		static MainGui Menu()
		{
			var gui = Add<MainGui>();
			gui.G_Play_Image = Add<Image>(Obj("avatar", false));
			gui.LoginBtnGO = Obj("login", false);
			gui.LoadLeveGO = Add<LoadLevel>().gameObject;
			gui.InfoText3 = Text();
			return gui;
		}

		// The header of a PNG of the given size, which is all the avatar's texture reads.
		static string PngUrl(int width, int height)
		{
			// Sixteen header bytes are followed by the width and the height. BitConverter's bytes
			// are reversed so that, on a little-endian machine, each size is written most
			// significant byte first, as PNG stores it.
			var png = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }
				.Concat(BitConverter.GetBytes(width).Reverse()).Concat(BitConverter.GetBytes(height).Reverse()).ToArray();
			// A Guid in the name keeps each call's file apart. The file URI returned is the avatar
			// address the platform reports.
			var path = Path.Combine(Path.GetTempPath(), "avatar-" + Guid.NewGuid() + ".png");
			File.WriteAllBytes(path, png);
			return new Uri(path).AbsoluteUri;
		}

		[Fact]
		public void TheMenuSignsInAndShowsTheAvatar()
		{
			var url = PngUrl(40, 30);
			Host.PlayerImageUrl = url;
			var gui = Menu();
			gui.LoginBtnGO.SetActive(true);
			// Signed in on its own start, the menu hides the login button, marks the loader
			// connected, shows the 40-pixel-wide avatar and saves the address under MyUrl.
			Host.Run(0.1f);

			Assert.True(gui.LoggedIN);
			Assert.False(gui.LoginBtnGO.activeSelf);
			Assert.True(gui.LoadLeveGO.GetComponent<LoadLevel>().Connected_Bool);
			Assert.True(gui.G_Play_Image.gameObject.activeSelf);
			Assert.Equal(40, gui.G_Play_Image.sprite.texture.width);
			Assert.Equal(url, ObscuredPrefs.GetString("MyUrl"));
			File.Delete(new Uri(url).LocalPath);
		}

		[Fact]
		public void ARefusedSignInShowsTheLoginButtonWhichSignsInLater()
		{
			Host.SignInSucceeds = false;
			var gui = Menu();
			var load = gui.LoadLeveGO.GetComponent<LoadLevel>();
			// Set to true beforehand to show that a refused sign-in clears it.
			load.Connected_Bool = true;
			Host.Run(2f);

			Assert.False(gui.LoggedIN);
			Assert.True(gui.LoginBtnGO.activeSelf);
			Assert.False(load.Connected_Bool);
			gui.ShowAchivements();
			gui.ShowLeaderBoard();
			Assert.Equal(0, PlayGamesPlatform.Instance.AchievementsUIShown + PlayGamesPlatform.Instance.LeaderboardUIShown);

			Host.SignInSucceeds = true;
			// Login2 counts as signed in and connected at once, without waiting for the avatar.
			Host.AvatarLoaded = false;
			gui.Login2();
			Assert.True(gui.LoggedIN);
			Assert.True(load.Connected_Bool);
		}

		static void Save(string keys, params int[] values)
		{
			// The keys are space-separated and paired with the values in order. Zip stops at the
			// shorter list, so any surplus values are dropped.
			foreach (var (key, value) in keys.Split(' ').Zip(values)) ObscuredPrefs.SetInt(key, value);
		}

		/// <summary>
		/// Each reported id loses its 16-character shared prefix, leaving the two-character suffix.
		/// Ordinal sorting puts capitals before lower case, giving CA, CQ, Cg, Cw.
		/// </summary>
		static string[] Reported() { return PlayGamesPlatform.Instance.Achievements.Keys.Select(k => k.Substring(16)).OrderBy(k => k, StringComparer.Ordinal).ToArray(); }
		/// <summary>
		/// The twelve suffixes counted in AllAchievements; the end of the achievements test expects
		/// each one flagged 1.
		/// </summary>
		static readonly string[] Tiers = { "AQ", "Ag", "Aw", "BA", "BQ", "Bg", "Bw", "CA", "CQ", "Cg", "Cw", "DA" };

		[Fact]
		public void AchievementsAreReportedOnceEachAndCounted()
		{
			// The expert score reaches 10000 and 25000, not 50000.
			Save("HighscoreTimeAttack TargetScoreStage FinishedTargetMode HighscoreArcade HighscoreExpert", 200000, 75, 1, 200000, 30000);
			// Five tiers are already flagged and counted, so only the six unflagged tiers the
			// scores reach are reported: 5 + 6 = 11.
			foreach (var t in new[] { "AQ", "Ag", "Aw", "BA", "BQ" }) ObscuredPrefs.SetInt("CgkIuMSRsLUFEAIQ" + t, 1);
			ObscuredPrefs.SetInt("AllAchievements", 5);
			var gui = Menu();
			Host.Step();

			gui.ShowAchivements();
			Assert.Equal(new[] { "Bg", "Bw", "CA", "CQ", "Cg", "Cw" }, Reported());
			Assert.Equal(11, ObscuredPrefs.GetInt("AllAchievements"));
			Assert.Equal(1, PlayGamesPlatform.Instance.AchievementsUIShown);

			// The last tier reached on a later visit completes the twelve; the championship won has
			// an achievement of its own.
			ObscuredPrefs.SetInt("HighscoreExpert", 50000);
			ObscuredPrefs.SetInt("WonChampionchip", 1);
			// Clearing the reported set leaves only the second visit's reports. DA is the one
			// remaining tier; DQ and Dg are not among the twelve, so the count goes from 11 to 12
			// only.
			PlayGamesPlatform.Instance.Achievements.Clear();
			var again = Menu();
			Host.Step();
			again.ShowAchivements();
			Assert.Equal(new[] { "DA", "DQ", "Dg" }, Reported());
			Assert.Equal(12, ObscuredPrefs.GetInt("AllAchievements"));
			Assert.All(Tiers, t => Assert.Equal(1, ObscuredPrefs.GetInt("CgkIuMSRsLUFEAIQ" + t)));
		}

		[Fact]
		public void TheLeaderboardGetsTheFiveScoresWithWinsAtFifty()
		{
			// The four highscores are posted as they stand, and 3 wins become 150, that is 50 per
			// win, each under its own board suffix.
			Save("HighscoreTimeAttack HighscoreTargetMode HighscoreArcade HighscoreExpert MultiPlayerWins", 1000, 2000, 3000, 4000, 3);
			var gui = Menu();
			Host.Step();

			gui.ShowLeaderBoard();
			var scores = PlayGamesPlatform.Instance.Scores;
			Assert.Equal(new long[] { 1000, 2000, 3000, 4000, 150 }, new[] { "EA", "EQ", "Eg", "Ew", "Dw" }.Select(b => scores["CgkIuMSRsLUFEAIQ" + b]));
			Assert.Equal(1, PlayGamesPlatform.Instance.LeaderboardUIShown);
		}

		[Fact]
		public void SignOutAndQuittingTheGameSignOut()
		{
			var gui = Menu();
			Host.Run(2f);
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
			gui.SignOut();
			Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());

			// With QuitGame present, quitting the host signs the player out again after Login2
			// signed back in.
			Add<QuitGame>();
			gui.Login2();
			Host.Step();
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
			Host.Quit();
			Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		}

		[Fact]
		public void TheInGameLoginFollowsTheService()
		{
			var login = Add<Ingame_Login>();
			login.G_Play_Image = Add<Image>(Obj("avatar", false));
			login.G_Play_Image3 = Add<Image>();
			login.PlayerName_Text = Text();
			login.PlayerScoreBoard_Text = Text();
			// The in-game login follows the service step by step: first a failed sign-in, then a
			// success whose avatar arrives a step later, then a sign-out noticed on the next step.
			Host.SignInSucceeds = false;
			Host.Step();
			Assert.False(login.LoggedIN);

			Host.SignInSucceeds = true;
			Host.AvatarLoaded = false;              // the avatar comes a frame after the sign-in
			Host.Step();
			Assert.True(login.LoggedIN);
			Assert.False(login.G_Play_Image.gameObject.activeSelf);
			Host.AvatarLoaded = true;
			Host.Step();
			Assert.Equal("Local Player", login.PlayerName_Text.text);
			Assert.Equal("Local Player", login.PlayerScoreBoard_Text.text);
			Assert.True(login.G_Play_Image.gameObject.activeSelf);
			Assert.Same(login.G_Play_Image.sprite, login.G_Play_Image3.sprite);

			PlayGamesPlatform.Instance.SignOut();
			Host.SignInSucceeds = false;
			Host.Step();
			Assert.False(login.LoggedIN);

			Host.SignInSucceeds = true;
			Host.AvatarLoaded = false;
			// ReLogin signs in at once, before any avatar arrives.
			login.ReLogin();
			Assert.True(login.LoggedIN);
		}

		[Fact]
		public void AdsShowTheBannerOnceAndTheFullScreenAdOnLoading()
		{
			MyBannerAds next = null;
			// SelectionScene holds two MyBannerAds, only one of which is set to show a banner.
			Host.Scene("SelectionScene", () => { next = Add<MyBannerAds>(); next.SceneWithBanner = true; Add<MyBannerAds>(); });
			var load = Add<LoadLevel>();
			load.CommercialBool = true;
			load.CommercialGO = Add<MyBannerAds>().gameObject;
			Host.Step();
			load.LoadLevelFunc("SelectionScene");
			// Loading with the commercial on, the banner is loaded and shown, then a full-screen
			// ad is loaded and shown, in that order.
			Assert.Equal(new[] { "banner load YOUR_BANNER_AD_UNIT_ID", "banner show", "interstitial load YOUR_INTERSTITIAL_AD_UNIT_ID", "interstitial show" }, Ads.Log);

			// The next scene keeps the banner: shown where the scene has one, not loaded again.
			Ads.Log.Clear();
			// In the new scene the banner is shown but not loaded again. Each of the two new ad
			// objects loads a full-screen ad, and HideBanner then hides the banner.
			Host.Run(0.1f);
			next.HideBanner();
			Assert.Equal(new[] { "banner show", "interstitial load YOUR_INTERSTITIAL_AD_UNIT_ID", "interstitial load YOUR_INTERSTITIAL_AD_UNIT_ID", "banner hide" }, Ads.Log);
		}

		[Fact]
		public void NoCommercialTurnsTheAdsOff()
		{
			ObscuredPrefs.SetInt("NoCommercial", 1);
			var ads = Add<MyBannerAds>();
			Host.Step();
			ads.ShowBanner();
			ads.ShowFullScreenVideo();
			ads.HideBanner();
			Assert.Empty(Ads.Log);
		}

		/// <summary>
		/// The backed-up prefs, in the order of the key/value pairs in the uploaded string.
		/// </summary>
		static readonly List<string> Keys = new List<string> { "Gold", "HighscoreArcade", "ProVersionBool" };

		static AndroidID Backup(bool fullVersion = false, float seconds = 0.1f)
		{
			var backup = Add<AndroidID>();
			backup.PlayerPrefStrings = Keys;
			backup.FullVersionBool = fullVersion;
			backup.FullVersionGO = Obj("fullVersion", false);
			Host.Run(seconds);                      // insert, download and update, a frame each
			return backup;
		}

		[Fact]
		public void TheProgressIsUploadedRestoredAfterAReinstallAndUpdated()
		{
			var server = Host.StartProgressServer();
			Save("Gold HighscoreArcade", 300, 700);
			Backup();
			// Each key and each value is followed by a slash; ProVersionBool, never set, goes up
			// as 0.
			Assert.Equal("Gold/300/HighscoreArcade/700/ProVersionBool/0/", server.Progress["device-1"]);

			ObscuredPrefs.DeleteAll();              // a new install on the same device
			// After DeleteAll, the same device id downloads the stored string and restores gold
			// 300 and score 700.
			Backup();
			Assert.Equal(300, ObscuredPrefs.GetInt("Gold"));
			Assert.Equal(700, ObscuredPrefs.GetInt("HighscoreArcade"));

			ObscuredPrefs.SetInt("Gold", 450);      // a later start
			// On a later start the local gold of 450 is uploaded and kept, not overwritten by the
			// server's 300.
			Backup();
			Assert.Equal("Gold/450/HighscoreArcade/700/ProVersionBool/0/", server.Progress["device-1"]);
			Assert.Equal(450, ObscuredPrefs.GetInt("Gold"));
		}

		[Fact]
		public void WithTheServerDownTheFirstStartRestoresNothing()
		{
			// Started and stopped at once, the server gives nothing on the first start: no
			// full-version object, no restore, and FirstTimeUpload left at 0.
			Host.StartProgressServer().Dispose();
			ObscuredPrefs.SetInt("Gold", 300);
			Assert.False(Backup(true).FullVersionGO.activeSelf);
			Assert.Equal(300, ObscuredPrefs.GetInt("Gold"));
			Assert.Equal(0, ObscuredPrefs.GetInt("FirstTimeUpload"));

			// Registered, then the server goes down before the download: the full version's bonus
			// is still paid. Made during a frame, the backup asks for the download a frame later.
			var server = Host.StartProgressServer();
			AndroidID backup = null;
			// Later creates the backup inside a frame's Update. SpinWait blocks until the server
			// holds the device's registration, and the server is stopped before the following
			// frames ask for the download.
			Add<Later>().Act = () => backup = Backup(true, 0f);
			Host.Step();
			SpinWait.SpinUntil(() => server.Progress.ContainsKey("device-1"));
			server.Dispose();
			Host.Run(0.1f);
			Assert.True(backup.FullVersionGO.activeSelf);
			// The bonus is paid all the same: 300 + 200 = 500, and FirstTimeUpload becomes 1.
			Assert.Equal(500, ObscuredPrefs.GetInt("Gold"));
			Assert.Equal(1, ObscuredPrefs.GetInt("FirstTimeUpload"));
		}

		/// <summary>
		/// Runs its action once, on the first Update after it is set, then drops it.
		/// </summary>
		class Later : MonoBehaviour { public Action Act; void Update() { Act?.Invoke(); Act = null; } }

		[Theory]
		[InlineData(true, 0, true)]
		[InlineData(true, 1, false)]
		[InlineData(false, 0, false)]
		public void TheFullVersionBonusIsPaidWhereFlaggedAndNotYetPro(bool fullVersion, int pro, bool paid)
		{
			var server = Host.StartProgressServer();
			// The server holds 100 gold and the pro flag. The bonus needs both the full-version
			// flag and a pro flag of 0.
			server.Progress["device-1"] = "Gold/100/ProVersionBool/" + pro + "/";
			var backup = Backup(fullVersion);

			Assert.Equal(fullVersion, backup.FullVersionGO.activeSelf);
			// When paid, the device gets 100 + 200 = 300 gold, Cloth19Store and NoCommercial, and
			// a new upload is made. The full-version object shows whenever the flag is set, paid
			// or not.
			Assert.Equal(paid ? 300 : 100, ObscuredPrefs.GetInt("Gold"));
			Assert.Equal(paid ? 1 : 0, ObscuredPrefs.GetInt("Cloth19Store"));
			Assert.Equal(paid ? 1 : 0, ObscuredPrefs.GetInt("NoCommercial"));
			Assert.Equal(paid ? "Gold/300/HighscoreArcade/0/ProVersionBool/0/" : "Gold/100/ProVersionBool/" + pro + "/", server.Progress["device-1"]);
		}

		/// <summary>
		/// Each call makes a new CheckDownload and steps once, which counts as one start.
		/// </summary>
		static CheckDownload Promotion()
		{
			var promo = Add<CheckDownload>();
			promo.ShowDownloadBannerGO = Obj("banner", false);
			promo.ShowRewardBannerGO = Obj("reward", false);
			promo.DontShowItAgainText = Text();
			Host.Step();
			return promo;
		}

		[Fact]
		public void ThePromotionShowsEveryFourthStartUntilTheOptOut()
		{
			// Over nine starts the banner shows on the 4th and the 8th only.
			Assert.Equal(new[] { 4, 8 }, Enumerable.Range(1, 9).Where(_ => Promotion().ShowDownloadBannerGO.activeSelf));

			var promo = Promotion();
			// The opt-out toggles: it reads X after one tap and is empty after two, with
			// DoNotShowItAgainBro2 still 0. A third tap turns it back on, and none of starts 11 to
			// 18 shows the banner, though they include 12 and 16.
			promo.DoNotShotItAgain();
			Assert.Equal("X", promo.DontShowItAgainText.text);
			promo.DoNotShotItAgain();
			Assert.Equal("", promo.DontShowItAgainText.text);
			Assert.Equal(0, ObscuredPrefs.GetInt("DoNotShowItAgainBro2"));
			promo.DoNotShotItAgain();
			Assert.DoesNotContain(Enumerable.Range(1, 8), _ => Promotion().ShowDownloadBannerGO.activeSelf);
		}

		[Fact]
		public void AClickOnThePromotionPaysOnceAfterADelay()
		{
			var promo = Promotion();
			// Two taps open the link twice but register the reward once (GetReward 1). The 1000
			// gold arrive after more than 1.2 and no more than 1.3 seconds, together with the
			// reward banner and GetReward 2.
			promo.ClickOnDownload();
			promo.ClickOnDownload();                // a second tap before the payment
			Assert.Equal(2, Host.OpenedUrls.Count);
			Assert.Equal(1, ObscuredPrefs.GetInt("GetReward"));
			Host.Run(1.2f);
			Assert.Equal(0, ObscuredPrefs.GetInt("Gold"));
			Host.Run(0.1f);
			Assert.Equal(1000, ObscuredPrefs.GetInt("Gold"));
			Assert.True(promo.ShowRewardBannerGO.activeSelf);
			Assert.Equal(2, ObscuredPrefs.GetInt("GetReward"));
			// A tap after the payment pays nothing more, and the promotion no longer shows.
			promo.ClickOnDownload();                // and one after it
			Host.Run(1.3f);

			Assert.DoesNotContain(Enumerable.Range(1, 8), _ => Promotion().ShowDownloadBannerGO.activeSelf);
			Assert.Equal(1000, ObscuredPrefs.GetInt("Gold"));
		}

		static RateTheGame Rating()
		{
			var rate = Add<RateTheGame>();
			rate.ShowRatingBanner = Obj("rating", false);
			Host.Step();
			return rate;
		}

		[Fact]
		public void TheRatingPromptComesOnStartsSevenFourteenAndTwentyOne()
		{
			// Over 35 starts the prompt shows on the 7th, 14th and 21st only, not on the 28th or
			// the 35th.
			Assert.Equal(new[] { 7, 14, 21 }, Enumerable.Range(1, 35).Where(_ => Rating().ShowRatingBanner.activeSelf));
		}

		[Fact]
		public void AClickOnTheRatingEndsThePrompts()
		{
			// The seventh start shows the prompt. A click opens one link, and no later start up to
			// the 35th shows it again.
			var rate = Enumerable.Range(1, 7).Select(_ => Rating()).ToList().Last();
			Assert.True(rate.ShowRatingBanner.activeSelf);
			rate.ClickBanner();
			Assert.Single(Host.OpenedUrls);
			Assert.DoesNotContain(Enumerable.Range(8, 28), _ => Rating().ShowRatingBanner.activeSelf);
		}

		[Fact]
		public void SpecialOffersListTheUnclaimedPageAndHideWhenNoneIsLeft()
		{
			var borders = Enumerable.Range(0, 3).Select(i => Obj("offer" + i, false)).ToList();
			// Offer1 is already claimed, so the pages are offers 0 and 2, and the swaps wrap round
			// in both directions.
			ObscuredPrefs.SetInt("Offer1", 1);
			var popup = Add<SpecialOfferPopup>();
			popup.SpecialOfferBorders = borders;
			popup.SpecialOffersObscuredPrefs = new List<string> { "Offer0", "Offer1", "Offer2" };
			popup.BorderGameObject = Obj("border");
			popup.BtnLeftGO = Obj("left");
			popup.BtnRightGO = Obj("right");
			popup.ALlSpecialOfferGOBorder = Obj("all", false);
			Host.Step();
			int[] Shown() { return Enumerable.Range(0, 3).Where(i => borders[i].activeSelf).ToArray(); }

			popup.StartSpecial();
			Assert.True(popup.ALlSpecialOfferGOBorder.activeSelf);
			Assert.Equal(new[] { 0 }, Shown());
			popup.SwapRight();
			Assert.Equal(new[] { 2 }, Shown());
			popup.SwapRight();
			Assert.Equal(new[] { 0 }, Shown());
			popup.SwapLeft();
			Assert.Equal(new[] { 2 }, Shown());
			popup.ReShowIt();                                   // back on the first offer
			// From the first offer, a left swap wraps to the last unclaimed one.
			popup.SwapLeft();
			Assert.Equal(new[] { 2 }, Shown());

			// With one offer left the arrows hide. A popup started now counts one offer left, and
			// once Offer2 is claimed, both popups and their borders hide.
			ObscuredPrefs.SetInt("Offer0", 1);
			popup.ReShowIt();
			Assert.Equal(new[] { 2 }, Shown());
			Assert.False(popup.BtnLeftGO.activeSelf || popup.BtnRightGO.activeSelf);
			var later = Add<SpecialOfferPopup>();               // counts the offer left on its start
			later.SpecialOffersObscuredPrefs = popup.SpecialOffersObscuredPrefs;
			later.ALlSpecialOfferGOBorder = popup.ALlSpecialOfferGOBorder;
			Host.Step();
			ObscuredPrefs.SetInt("Offer2", 1);
			popup.ReShowIt();
			Assert.False(popup.gameObject.activeSelf || popup.BorderGameObject.activeSelf || popup.ALlSpecialOfferGOBorder.activeSelf);
			later.StartSpecial();                               // all claimed since
			Assert.False(later.gameObject.activeSelf);

			// A popup started with every offer claimed hides itself on its first step.
			var last = Add<SpecialOfferPopup>();
			last.SpecialOffersObscuredPrefs = popup.SpecialOffersObscuredPrefs;
			Host.Step();
			Assert.False(last.gameObject.activeSelf);
		}

		[Theory]
		[InlineData(false, 0, 0, true)]
		[InlineData(true, 0, 0, false)]
		[InlineData(false, 1, 0, false)]
		[InlineData(false, 0, 1, false)]
		public void TheOfflineNoticeShowsAndReturnsToTheMenuOnlyWhenOfflineWithAds(bool online, int offlineMode, int noCommercial, bool notice)
		{
			// Only the first row, offline with both offline mode and ads-off unset, shows the
			// notice. It stays up through 2.4 seconds and loads MainMenu within 0.5 more; the
			// other rows load no scene.
			Save("OfflineMode NoCommercial", offlineMode, noCommercial);
			Host.Online(online);
			Host.Scene("MainMenu", () => Obj("menu"));
			var check = Add<CheckOnline>();
			check.LoadLevelGO = Add<LoadLevel>().gameObject;
			check.NoInternetBorderGO = Obj("notice", false);
			Host.Step();

			Assert.Equal(notice, check.NoInternetBorderGO.activeSelf);
			Host.Run(2.4f);
			Assert.Equal(notice, check.NoInternetBorderGO.activeSelf);
			Host.Run(0.5f);
			Assert.Equal(notice ? "MainMenu" : "", Application.loadedLevelName);
		}
	}
}
