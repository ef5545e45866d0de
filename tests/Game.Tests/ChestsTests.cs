using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ChestsTests
    {
        static void Shop(string prefs)
        {
            Session.Boot(prefs);
            Session.Scene("Shop");
            Session.Run("wait 0.1");
        }
        static GameObject Find(string path) { return global::Host.Game.Find(path); }
        static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }
        static float AllCards() { return PossibleMagic.Magic.Sum(GameStats.GetSpell_Card); }

        [Fact]
        public void BuyingAGoldChestTakesThePriceAndOpensTheChestScreen()
        {
            Shop("{\"Gold\":1000}");
            int reports = global::Host.Game.Server.Count("/api/stat/chest_purchase", "Small Gold Chest");
            Assert.Equal("100", Label("UIRoot/Shop/SmallGoldChest/Price"));
            Session.Run("click UIRoot/Shop/SmallGoldChest");
            Assert.Equal(900f, GameStats.GetGold());
            Assert.Equal(Vector3.zero, Find("UIRoot/Chest").transform.localPosition);
            Assert.Equal(Vector3.zero, Find("UIRoot/Chest/SmallGoldChest").transform.localPosition);
            Assert.Equal(Vector3.up * 3000, Find("UIRoot/Chest/LargeGoldChest").transform.localPosition);
            Assert.Equal("9", Label("UIRoot/Chest/CardsLeft"));
            Assert.Equal(reports + 1, global::Host.Game.Server.Count("/api/stat/chest_purchase", "Small Gold Chest"));
            Assert.Equal("Button: SuccessSmallGoldChest", Analytics.Events.Last());
        }

        [Fact]
        public void OpeningAChestDealsItsCardsOneByOneAndClosesBackToTheShop()
        {
            Shop("{\"Gold\":100}");
            Session.Run("click UIRoot/Shop/SmallGoldChest");
            Session.Run("wait 2.5");
            string spell = PossibleMagic.Magic.Single(s => GameStats.GetSpell_Card(s) > 0);
            float cards = GameStats.GetSpell_Card(spell);
            Assert.InRange(cards, 10, 19);
            Assert.Equal(PossibleMagic.Name[spell], Label("UIRoot/Chest/Card/Name"));
            Assert.Equal("x10", Label("UIRoot/Chest/Card/Count"));
            Assert.Equal(cards + "/" + Phibonachi.Numbers[GameStats.GetSpell_Level(spell)], Label("UIRoot/Chest/Card/Filler/FillLabel"));
            for (int i = 0; i < 9; i++) { Session.Run("click UIRoot/Chest/SmallGoldChest"); Session.Run("wait 0.5"); }
            string[] dealt = PossibleMagic.Magic.Where(s => GameStats.GetSpell_Card(s) > 0).ToArray();
            Assert.Equal(10, dealt.Length);
            Assert.All(dealt, s => Assert.True(GameStats.GetSpell_Level(s) >= 1));
            Assert.Equal("0", Label("UIRoot/Chest/CardsLeft"));
            Session.Run("click UIRoot/Chest/SmallGoldChest");
            Assert.Equal(Vector3.zero, Find("UIRoot/Shop").transform.localPosition);
            Assert.Equal(Vector3.up * 3000, Find("UIRoot/Chest").transform.localPosition);
        }

        [Fact]
        public void AChestBoughtWithoutEnoughGoldGoesToTheBank()
        {
            Shop("{\"Gold\":1999}");
            Session.Run("click UIRoot/Shop/LargeGoldChest");
            Assert.Equal("Bank", Application.loadedLevelName);
            Assert.Equal("Shop", BackScene.SceneName);
            Assert.Equal(1999f, GameStats.GetGold());
        }

        [Fact]
        public void TheSilverChestIsBoughtAsOftenAsTheSilverCoversAndDealsSmallChestCards()
        {
            Shop("{\"Silver\":1250}");
            Assert.Equal("2 x ", Label("UIRoot/Shop/SilverChest/Count"));
            Session.Run("click UIRoot/Shop/SilverChest");
            Assert.Equal(250f, GameStats.GetSilver());
            Assert.Equal("0 x ", Label("UIRoot/Shop/SilverChest/Count"));
            Assert.Equal("1", Label("UIRoot/Chest/CardsLeft"));
            Session.Run("wait 1");
            float first = AllCards();
            Assert.InRange(first, 2, 6);
            Session.Run("click UIRoot/Chest/SilverChest");
            Session.Run("wait 1");
            Assert.InRange(AllCards() - first, 2, 6);
        }

        [Theory]
        [InlineData(2, true)]
        [InlineData(1, false)]
        public void TheDailyChestOpensAfterTheCooldownOnceThePlayerHasFoughtTwice(int fights, bool opens)
        {
            Shop("{\"PlayCount\":" + fights + "}");
            Session.Run("click UIRoot/Shop/DailyChest");
            Assert.Equal(opens, Find("UIRoot/Chest").transform.localPosition == Vector3.zero);
            if (!opens) return;
            Assert.Equal("2", Label("UIRoot/Chest/CardsLeft"));
            Assert.InRange((DateTime.Parse(GameStats.GetDailyChestCoolDown()) - DateTime.Now).TotalHours, 7.9, 8.1);
            Session.Run("wait 1");
            Assert.InRange(AllCards(), 2, 6);
            Assert.False(Find("UIRoot/Shop/DailyChest").GetComponent<Collider>().enabled);
            Assert.Equal("8h 00m", Label("UIRoot/Shop/DailyChest/Timer"));
        }

        [Fact]
        public void TheDailyGoldLimitIsResetOnceItsDayIsOver()
        {
            Shop("{\"Limit\":\"01/01/2020 00:00:00\",\"GoldLimit\":5}");
            Assert.Equal(0, PlayerPrefs.GetInt("GoldLimit"));
            Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("Limit")) - DateTime.Now).TotalHours, 23.9, 24.1);
        }

        [Fact]
        public void TheTapChestGrantsItsCardsThroughChestCards()
        {
            Shop(null);
            Session.Run("click UIRoot/Chest/TapChest");
            Session.Run("wait 1.5");
            Assert.InRange(AllCards(), 2, 6);
        }
    }
}
