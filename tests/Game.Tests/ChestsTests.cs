/*
 * Drives the shop and chest screens through Session with a profile given as JSON, clicking and
 * waiting as a player would. It then checks gold, silver, card counts, screen positions, server
 * reports and analytics events. A screen in view sits at the origin and one out of view sits 3000
 * units up, so positions stand for visibility. The card checks assume the opened profile starts
 * with no cards, so any count is what the chests dealt.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ChestsTests
    {
        /// <summary>
        /// Total cards over every spell in PossibleMagic.Magic; from an empty starting profile this
        /// is the number of cards dealt so far.
        /// </summary>
        static float AllCards() { return PossibleMagic.Magic.Sum(GameStats.GetSpell_Card); }

        [Fact]
        public void BuyingAGoldChestTakesThePriceAndOpensTheChestScreen()
        {
            Session.Open("Shop", "{\"Gold\":1000}");
            // Read before the click so the later check counts only this purchase's one report,
            // whatever earlier tests sent.
            int reports = global::Host.Game.Server.Count("/api/stat/chest_purchase", "Small Gold Chest");
            Assert.Equal("100", Session.Label("UIRoot/Shop/SmallGoldChest/Price"));
            Session.Run("click UIRoot/Shop/SmallGoldChest");
            Assert.Equal(900f, GameStats.GetGold());
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Chest").transform.localPosition);
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Chest/SmallGoldChest").transform.localPosition);
            Assert.Equal(Vector3.up * 3000, Session.Find("UIRoot/Chest/LargeGoldChest").transform.localPosition);
            // Counts the cards still to come after the first: the next test finds ten spells
            // holding cards, and the label reaches 0 after nine more clicks.
            Assert.Equal("9", Session.Label("UIRoot/Chest/CardsLeft"));
            Assert.Equal(reports + 1, global::Host.Game.Server.Count("/api/stat/chest_purchase", "Small Gold Chest"));
            Assert.Equal("Button: SuccessSmallGoldChest", Analytics.Events.Last());
        }

        [Fact]
        public void OpeningAChestDealsItsCardsOneByOneAndClosesBackToTheShop()
        {
            Session.Open("Shop", "{\"Gold\":100}");
            Session.Run("click UIRoot/Shop/SmallGoldChest");
            Session.Run("wait 2.5");
            string spell = PossibleMagic.Magic.Single(s => GameStats.GetSpell_Card(s) > 0);
            float cards = GameStats.GetSpell_Card(spell);
            Assert.InRange(cards, 10, 19);
            Assert.Equal(PossibleMagic.Name[spell], Session.Label("UIRoot/Chest/Card/Name"));
            Assert.Equal("x10", Session.Label("UIRoot/Chest/Card/Count"));
            // The fill label reads cards/needed, where needed is the Phibonachi number at the
            // spell's current level.
            Assert.Equal(cards + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(spell)], Session.Label("UIRoot/Chest/Card/Filler/FillLabel"));
            // Nine more clicks, each followed by a half-second wait, deal the other nine; ten
            // spells then hold cards, so each card went to a different spell.
            for (int i = 0; i < 9; i++) { Session.Run("click UIRoot/Chest/SmallGoldChest"); Session.Run("wait 0.5"); }
            string[] dealt = PossibleMagic.Magic.Where(s => GameStats.GetSpell_Card(s) > 0).ToArray();
            Assert.Equal(10, dealt.Length);
            Assert.All(dealt, s => Assert.True(GameStats.GetSpell_Level(s) >= 1));
            Assert.Equal("0", Session.Label("UIRoot/Chest/CardsLeft"));
            // With no cards left, one more click sends the chest screen up and brings the shop
            // back to the origin.
            Session.Run("click UIRoot/Chest/SmallGoldChest");
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Shop").transform.localPosition);
            Assert.Equal(Vector3.up * 3000, Session.Find("UIRoot/Chest").transform.localPosition);
        }

        [Fact]
        public void AChestBoughtWithoutEnoughGoldGoesToTheBank()
        {
            Session.Open("Shop", "{\"Gold\":1999}");
            Session.Run("click UIRoot/Shop/LargeGoldChest");
            // The Large Gold Chest costs more than 1999 gold, so the click opens the Bank, records
            // Shop to come back to and takes no gold.
            Assert.Equal("Bank", Application.loadedLevelName);
            Assert.Equal("Shop", BackScene.SceneName);
            Assert.Equal(1999f, GameStats.GetGold());
        }

        [Fact]
        public void TheSilverChestIsBoughtAsOftenAsTheSilverCoversAndDealsSmallChestCardsWhichEscapeDoesNotLeave()
        {
            Session.Open("Shop", "{\"Silver\":1250}");
            BackScene.SceneName = "MainMenu";
            // 1250 silver covers two chests: one click buys both and leaves 250, so each costs 500
            // (1250 - 2 × 500 = 250).
            Assert.Equal("2 x ", Session.Label("UIRoot/Shop/SilverChest/Count"));
            Session.Run("click UIRoot/Shop/SilverChest");
            Assert.Equal(250f, GameStats.GetSilver());
            Assert.Equal("0 x ", Session.Label("UIRoot/Shop/SilverChest/Count"));
            Assert.Equal("1", Session.Label("UIRoot/Chest/CardsLeft"));
            Session.Run("wait 1");
            float first = AllCards();
            Assert.InRange(first, 2, 6);
            // BackScene was set to MainMenu above, yet Escape answers with the Shop scene, and the
            // second bought chest still opens afterwards.
            Assert.EndsWith("scene Shop", Session.Run("key Escape"));
            Session.Run("click UIRoot/Chest/SilverChest");
            Session.Run("wait 1");
            Assert.InRange(AllCards() - first, 2, 6);
        }

        [Theory]
        [InlineData(2, true)]
        [InlineData(1, false)]
        public void TheDailyChestOpensAfterTheCooldownOnceThePlayerHasFoughtTwice(int fights, bool opens)
        {
            Session.Open("Shop", "{\"PlayCount\":" + fights + "}");
            Session.Run("click UIRoot/Shop/DailyChest");
            Assert.Equal(opens, Session.Find("UIRoot/Chest").transform.localPosition == Vector3.zero);
            if (!opens) return;
            Assert.Equal("2", Session.Label("UIRoot/Chest/CardsLeft"));
            // The cooldown is stored as a date string about eight hours ahead; the 0.1-hour margin
            // allows for time passing during the test.
            Assert.InRange((DateTime.Parse(GameStats.GetDailyChestCoolDown()) - DateTime.Now).TotalHours, 7.9, 8.1);
            Session.Run("wait 1");
            Assert.InRange(AllCards(), 2, 6);
            Assert.False(Session.Get<Collider>("UIRoot/Shop/DailyChest").enabled);
            Assert.Equal("8h 00m", Session.Label("UIRoot/Shop/DailyChest/Timer"));
        }

        [Fact]
        public void TheDailyGoldLimitIsResetOnceItsDayIsOver()
        {
            // The stored Limit date is in the past, so opening the shop clears GoldLimit to 0 and
            // sets a new Limit about a day ahead.
            Session.Open("Shop", "{\"Limit\":\"01/01/2020 00:00:00\",\"GoldLimit\":5}");
            Assert.Equal(0, PlayerPrefs.GetInt("GoldLimit"));
            Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("Limit")) - DateTime.Now).TotalHours, 23.9, 24.1);
        }

        [Fact]
        public void TheTapChestGrantsItsCardsThroughChestCards()
        {
            Session.Open("Shop");
            // The chest screen is brought to the origin directly, without buying, before its tap
            // chest is clicked.
            MenuAgregator.LocalPosition("Chest", Vector3.zero);
            Session.Run("click UIRoot/Chest/TapChest");
            Session.Run("wait 1.5");
            Assert.InRange(AllCards(), 2, 6);
        }
    }
}
