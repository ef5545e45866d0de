/*
 * Tests the Base scene's spell cards and upgrade panel. Each test sets a spell's level, cards and
 * gold in prefs, clicks a card or its Info and then Upgrade. It checks the labels, GameStats, the
 * scene moved to and what reached the server. The numbers follow one path: Fire Ball at level 1
 * takes 2 cards and 1 gold to reach level 2, which then needs 3 cards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SpellsTests
    {
        /// <summary>
        /// Both helpers prefix UIRoot/, so the paths below are relative to the UI root.
        /// </summary>
        static T Get<T>(string path) { return Session.Get<T>("UIRoot/" + path); }
        static string Text(string path) { return Session.Label("UIRoot/" + path); }

        [Fact]
        public void EachSpellHasACardWithItsLevelManaCardsAndStars()
        {
            Session.Open("Base", "{\"Fire BallLevel\":12,\"Fire BallCurrentCards\":25}");
            Session.Run("wait 2.5");
            Assert.Equal(19, Session.Find("UIRoot/Cards").transform.childCount);
            Assert.Equal("12", Text("Cards/Fire Ball/LevelBack/Level"));
            Assert.Equal("3", Text("Cards/Fire Ball/Mana"));
            // At level 12 the next upgrade needs 30 cards, so 25 held shows 25/30. The bar fills
            // to about 0.833, checked to three decimals.
            Assert.Equal("25/30", Text("Cards/Fire Ball/Cards"));
            Assert.Equal(25f / 30, Get<UI2DSprite>("Cards/Fire Ball/Fill").fillAmount, 3);
            Assert.Equal(0f, Get<UISprite>("Cards/Fire Ball/Arrow").alpha);
            Assert.Equal("star_2", Get<UISprite>("Cards/Fire Ball/Star1").spriteName);
            Assert.Equal("star_1", Get<UISprite>("Cards/Fire Ball/Star2").spriteName);
            Assert.Equal("icon_fireball", Get<UISprite>("Cards/Fire Ball/Icon").spriteName);
            Assert.Equal(0f, Get<UISprite>("Cards/Ice Hammer/LevelBack").alpha);
            // Power shows as four digits, with the leading zeros in NGUI colour markup: 15 becomes
            // [504343]00[-]15.
            Assert.Equal("[504343]00[-]15", Text("Power"));
            Assert.Equal(PossibleMagic.HintText[0], Text("Hint/Text"));
            Assert.Equal(0, PlayerPrefs.GetInt("FirstTime"));
        }

        [Fact]
        public void ClickingACardShowsItOnTheUpgradePanel()
        {
            Session.Open("Base", "{\"Stone GolemCurrentCards\":3,\"Gold\":0}");
            Session.Run("click UIRoot/Cards/Stone Golem");
            Assert.Equal("STONE GOLEM", Text("Upgrade/Name"));
            // Each label pairs the current value with its gain in green markup. The 3 cards cover
            // the 2 needed, but with 0 gold the cost of 1 is drawn red.
            Assert.Equal("1[ABFF00] +1[-]", Text("Upgrade/Level"));
            Assert.Equal("3/2", Text("Upgrade/Cards"));
            Assert.Equal("25[ABFF00] +5[-]", Text("Upgrade/Stat1"));
            Assert.Equal("400[ABFF00] +80[-]", Text("Upgrade/Stat2"));
            Assert.Equal("+80", Text("Upgrade/Gain4"));
            Assert.Equal("2", Text("Upgrade/Range"));
            Assert.Equal("1", Text("Upgrade/Cost"));
            Assert.Equal(Color.red, Get<UILabel>("Upgrade/Cost").color);
            Assert.Equal(1f, Get<UILabel>("Upgrade/Phrase").alpha);
            Assert.Equal("b_upgrade_2", Get<UISprite>("Upgrade/Button").spriteName);
        }

        [Theory]
        [InlineData(2, 10, true)]
        [InlineData(5, 3, false)]
        public void UpgradingSpendsCardsAndGoldAndSavesUnlessTheNextIsAffordable(int cards, int gold, bool saved)
        {
            // Either case spends 2 cards and 1 gold. With 2 cards and 10 gold, 0 cards remain
            // against the 3 the next level needs, so the profile is saved and the server holds
            // level 2. With 5 and 3, 3 cards and 2 gold remain, so the UID stays empty.
            Session.Open("Base", "{\"Fire BallCurrentCards\":" + cards + ",\"Gold\":" + gold + "}");
            Session.Run("click UIRoot/Cards/Fire Ball");
            Session.Run("click UIRoot/Upgrade/Button");
            Session.Run("wait 0.5");
            Assert.Equal(2, GameStats.GetSpell_Level("Fire Ball"));
            Assert.Equal(cards - 2, GameStats.GetSpell_Card("Fire Ball"));
            Assert.Equal(gold - 1, GameStats.GetGold());
            Assert.Equal((cards - 2) + "/3", Text("Cards/Fire Ball/Cards"));
            // Fire Ball at level 2 gives power 5, padded to 0005.
            Assert.Equal("[504343]000[-]5", Text("Power"));
            Assert.Equal(saved, GameStats.GetUID() != "");
            if (saved) Assert.Contains("\"Fire Ball\":2", global::Host.Game.Server.Profiles[GameStats.GetUID()]["Spell Level"]);
        }

        [Fact]
        public void ACardsInfoBringsBackTheUpgradePanelThatAnUpgradeClosed()
        {
            Session.Open("Base", "{\"Fire BallCurrentCards\":2,\"Gold\":1,\"Stone GolemCurrentCards\":3}");
            Session.Run("click UIRoot/Cards/Fire Ball/Info");
            Session.Run("click UIRoot/Upgrade/Button");
            Assert.Equal("Sounds/Upgrade", Session.Get<AudioSource>("UIRoot").clip.name);
            Session.Run("wait 0.5");
            // After the upgrade the button no longer takes clicks. Run accepts this reply because
            // it carries no error prefix.
            Assert.Equal("not clickable: UIRoot/Upgrade/Button", Session.Run("click UIRoot/Upgrade/Button"));
            Session.Run("click UIRoot/Cards/Stone Golem/Info");
            Assert.Equal("STONE GOLEM", Text("Upgrade/Name"));
            // The Fire Ball upgrade left 0 gold, so Stone Golem's upgrade, with its cards covered,
            // goes to the Bank.
            Assert.EndsWith("scene Bank", Session.Run("click UIRoot/Upgrade/Button"));
        }

        [Theory]
        [InlineData(2, 0, "Bank")]
        [InlineData(1, 10, "Shop")]
        public void ShortOfGoldGoesToTheBankAndShortOfCardsToTheShop(int cards, int gold, string scene)
        {
            Session.Open("Base", "{\"Fire BallCurrentCards\":" + cards + ",\"Gold\":" + gold + "}");
            Session.Run("click UIRoot/Cards/Fire Ball");
            // 2 cards with no gold is short only of gold and goes to Bank. 1 card with 10 gold is
            // short of cards and goes to Shop. In both cases Base is recorded to return to and the
            // level stays at 1.
            Assert.Contains("scene " + scene, Session.Run("click UIRoot/Upgrade/Button"));
            Assert.Equal("Base", BackScene.SceneName);
            Assert.Equal(1, GameStats.GetSpell_Level("Fire Ball"));
        }

        [Fact]
        public void ASpellNotYetOwnedGoesToTheShopHoweverManyCardsItHas()
        {
            Session.Open("Base", "{\"Ice HammerCurrentCards\":2,\"Gold\":10}");
            Session.Run("click UIRoot/Cards/Ice Hammer");
            // At level 0 the click goes to the Shop, and neither the 2 cards nor the 10 gold are
            // spent.
            Assert.Contains("scene Shop", Session.Run("click UIRoot/Upgrade/Button"));
            Assert.Equal(0, GameStats.GetSpell_Level("Ice Hammer"));
            Assert.Equal(2f, GameStats.GetSpell_Card("Ice Hammer"));
            Assert.Equal(10f, GameStats.GetGold());
        }

        [Theory]
        [InlineData(48)]
        [InlineData(49)]
        public void SpellsUpgradeUpToTheCapOfFifty(int level)
        {
            // A million cards and a million gold rule out any shortage, so 49 must still reach 50.
            Session.Open("Base", "{\"Fire BallLevel\":" + level + ",\"Fire BallCurrentCards\":1000000,\"Gold\":1000000}");
            Session.Run("click UIRoot/Cards/Fire Ball");
            Session.Run("click UIRoot/Upgrade/Button");
            Assert.Equal(level + 1, GameStats.GetSpell_Level("Fire Ball"));
            Assert.Equal(level + 1 + "", Text("Cards/Fire Ball/LevelBack/Level"));
        }

        [Theory]
        [InlineData("{}", false, "Shop")]
        [InlineData("{\"Silver\":0}", false, "OtherMenu Battle")]
        [InlineData("{\"Silver\":0,\"Fire BallCurrentCards\":2}", false, "")]
        [InlineData("{\"PlayCount\":5}", false, "")]
        [InlineData("{\"PlayCount\":5}", true, "Shop")]
        public void MenuLightsBlinkOnTheButtonsWorthAVisit(string prefs, bool lose, string lit)
        {
            Session.Open("Base", prefs);
            // Set after Open, because Boot resets the lost flag to false.
            WinLabel.lose = lose;
            // Lights blink, so the test keeps the highest alpha over 60 frames and counts a light
            // as lit above 0.5.
            float[] max = new float[4];
            string[] names = { "Spells", "Shop", "OtherMenu", "Battle" };
            for (int f = 0; f < 60; f++)
            {
                Engine.Frame();
                for (int i = 0; i < 4; i++) max[i] = Mathf.Max(max[i], Get<UISprite>("Lights/" + names[i]).alpha);
            }
            Assert.Equal(lit, string.Join(" ", names.Where((n, i) => max[i] > 0.5f)));
        }
    }
}
