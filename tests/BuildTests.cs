/*
 * Tests for the kit shop, the championship team selection, the level computed from experience, and
 * the total power saved from the chosen ball and the stats. Each test seeds ObscuredPrefs, builds
 * components with the helpers inherited from Scene (Add, Text, Obj, Team, Gold, Sounding), steps
 * the host so start-up code runs, then checks the saved keys and the shown texts. Shop and
 * Selection are internal so the other test classes reuse the same wiring.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BuildTests : Scene
    {
        // The kit shop with every team, started.
        internal static BuyCloth Shop()
        {
            // The shop gets its own sounding object, and the twenty-four objects from Team(0) to
            // Team(23) form its full kit list.
            var shop = Add<BuyCloth>(Sounding("shop"));
            shop.AllAvaibleCloth = Enumerable.Range(0, 24).Select(Team).ToList();
            shop.ChangeBallMaterial = new Material();
            shop.Gold_Price_Text = Text(); shop.AccuarcyText = Text(); shop.ExtraMultiplierText = Text();
            shop.Global_Gold_GO = Gold().gameObject;
            // The step comes after every field is set, so the shop's start-up sees complete
            // wiring; callers read the first kit's price without stepping again.
            Host.Step();
            return shop;
        }

        [Fact]
        public void BuyingAKitTakesItsPriceAndMarksItOwned()
        {
            // Gold is set high enough for the purchase to go through; the expected balance below
            // is derived as 10000 minus the kit's price.
            ObscuredPrefs.SetInt("Gold", 10000);
            var shop = Shop();

            // AvaibleCloth holds the kits still for sale, and its first entry is the one shown, so
            // its price must be the shown price.
            var kit = shop.AvaibleCloth[0].GetComponent<ClothScript>();
            Assert.Equal(kit.Price.ToString(), shop.Gold_Price_Text.text);
            shop.BuyClothFunc();

            // A purchase has four effects checked here: gold reduced by the price, the global gold
            // label updated to match, the kit's '<ClothName>Store' key set to 1, and the kit
            // removed from the kits still for sale.
            Assert.Equal(10000 - kit.Price, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal((10000 - kit.Price).ToString(), shop.Global_Gold_GO.GetComponent<GlobalGoldScript>().GoldText.text);
            Assert.Equal(1, ObscuredPrefs.GetInt(kit.ClothName + "Store"));
            Assert.DoesNotContain(shop.AvaibleCloth, c => c.GetComponent<ClothScript>() == kit);
        }

        internal static ChampionSelection Selection()
        {
            // Unlike Shop this is not stepped, so each caller steps when it wants start-up to run.
            // NotEnougGold starts inactive so a test can see the script switch it on.
            var sel = Add<ChampionSelection>(Sounding("selection"));
            sel.MultiPlier_Text = Text(); sel.Power_Text = Text(); sel.Accuracy_Text = Text();
            sel.CountryName_Text = Text(); sel.Country_Price_Text = Text(); sel.GoldPrizeText = Text();
            sel.CountryImage = Add<UnityEngine.UI.Image>();
            sel.SecondSoundGO = Sounding();
            sel.UnlockBorder = Obj("unlock"); sel.GoldPrizeBorder = Obj("price"); sel.BuyNowBtn = Obj("buy");
            sel.NotEnougGold = Obj("notEnough", false);
            sel.GOldGO = Gold().gameObject;
            sel.AllAvaibleCountrys = Enumerable.Range(0, 24).Select(Team).ToList();
            return sel;
        }

        [Fact]
        public void ALockedTeamShowsItsPriceAndTooLittleGoldShowsTheBorder()
        {
            // 100 gold is below team 1's price, so the purchase attempted below must be refused.
            ObscuredPrefs.SetInt("Gold", 100);
            var sel = Selection();
            Host.Step();
            Assert.False(sel.UnlockBorder.activeSelf);       // team 0 is owned from the start

            sel.SwipeRight();                                   // team 1, locked
            var team = Team(1).GetComponent<ClothScript>();
            Assert.True(sel.UnlockBorder.activeSelf);
            Assert.True(sel.BuyNowBtn.activeSelf);
            Assert.Equal(team.Price.ToString(), sel.Country_Price_Text.text);
            Assert.Equal(team.FlagName, sel.CountryName_Text.text);

            // A refused purchase shows NotEnougGold and leaves both the gold and team 1's
            // 'Cloth1Store' key untouched.
            sel.BuyCurrentClub();
            Assert.True(sel.NotEnougGold.activeSelf);
            Assert.Equal(100, ObscuredPrefs.GetInt("Gold"));
            Assert.Equal(0, ObscuredPrefs.GetInt("Cloth1Store"));
        }

        [Theory]
        [InlineData(2500, "1")]
        [InlineData(4200, "2")]
        public void ExperienceTurnsIntoALevel(int experience, string level)
        {
            // Level_Function reads 'Experience' at start-up and writes the level both to its own
            // text and to 'MyLevel'; per the two cases, 2500 gives level 1 and 4200 gives level 2.
            ObscuredPrefs.SetInt("Experience", experience);
            var text = Text("level");
            text.gameObject.AddComponent<Level_Function>();
            Host.Step();
            Assert.Equal(level, text.text);
            Assert.Equal(int.Parse(level), ObscuredPrefs.GetInt("MyLevel"));
        }

        [Fact]
        public void TheChosenBallAndTheStatsSaveTheSummedPower()
        {
            // Expected power: PlayerPower 10 + ClothBoostPower 15 + the ball's Speed 30 = 55,
            // saved as 'TotalPOWER' and shown; the accuracy label shows the ball's Prezission, 20.
            ObscuredPrefs.SetInt("PlayerPower", 10);
            ObscuredPrefs.SetInt("ClothBoostPower", 15);
            var ball = Add<SuperBall>();
            ball.Speed = 30; ball.Prezission = 20;
            var stats = Add<TotalStatsWindow>();
            stats.AccuracyText = Text(); stats.PowerText = Text();

            // CreateBall runs first so the values CalcIt sums already include the chosen ball.
            ball.CreateBall();
            stats.CalcIt();

            Assert.Equal(55, ObscuredPrefs.GetInt("TotalPOWER"));
            Assert.Equal("55", stats.PowerText.text);
            Assert.Equal("20", stats.AccuracyText.text);
        }
    }
}
