/*
 * Tests the achievement rows in the main menu and the notice that slides in during a battle. Each
 * test seeds saved preferences as JSON through Session, then drives the scene with text commands
 * such as "wait", "drag" and "click". It then reads labels, the state of each row's Get button and
 * the GameStats counters. Together the tests cover the tier text and progress, when a claim is
 * allowed, the gold each tier pays and the claimed tier that gets saved.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementsTests
    {
        /// <summary>
        /// A row can be claimed exactly when its Get button is enabled; row is the child name under
        /// Achievements/Grid, for example KillNEnemies or EarnNGold.
        /// </summary>
        static bool Claimable(string row) { return Session.Get<UIButton>("Achievements/Grid/" + row + "/Get").isEnabled; }

        [Fact]
        public void ReachingATierInBattleSlidesInItsTitleAndHidesItAgain()
        {
            // ProgressSpells starts at 99, so the single Fire Ball cast below is what crosses the
            // tier; Session.Deck returns a key and value fragment that sits inside the JSON
            // braces.
            Session.Boot("{\"PlayCount\":5,\"ProgressSpells\":99," + Session.Deck("Fire Ball") + "}");
            Session.Scene("Level");
            Session.Run("wait 0.2");
            // 640 620 is the same drop point BattleTests calls Near, where the ball lands on the
            // field.
            Session.Run("drag UIRoot/Cards/Deck/FireBall 640 620");
            Session.Run("wait 0.6");
            Assert.Equal("I Put a Spell on You", Session.Label("NewAchieve/Text"));
            // At y 445 the notice has slid into view; six seconds later it is back at 635, out of
            // view.
            Assert.Equal(445f, Session.Find("NewAchieve").transform.localPosition.y);
            Session.Run("wait 6");
            Assert.Equal(635f, Session.Find("NewAchieve").transform.localPosition.y);
        }

        [Fact]
        public void EachRowShowsItsTierAndTheMenuIsMarkedWhileOneCanBeClaimed()
        {
            // 150 kills is past the first kill tier (100) but short of the second (2500). With
            // AchieveSummonButton 2, two summon tiers count as claimed, so that row has moved on
            // to its third tier.
            Session.Open("MainMenu", "{\"ProgressKill\":150,\"ProgressSummon\":400,\"AchieveSummonButton\":2}");
            Assert.Equal("Growing Menace", Session.Label("Achievements/Grid/KillNEnemies/Name"));
            Assert.Equal("Kill 100 enemies", Session.Label("Achievements/Grid/KillNEnemies/Discription"));
            // The fill pairs the counter with 2500, the next goal, while the name, description and
            // gold still describe the 100 tier.
            Assert.Equal("150/2500", Session.Label("Achievements/Grid/KillNEnemies/Fill"));
            Assert.Equal("10", Session.Label("Achievements/Grid/KillNEnemies/Gold"));
            Assert.True(Claimable("KillNEnemies"));
            Assert.Equal("Magical Mobilization", Session.Label("Achievements/Grid/SummonNCreatures/Name"));
            Assert.Equal("Summon 3000 creatures", Session.Label("Achievements/Grid/SummonNCreatures/Discription"));
            Assert.Equal("star_2", Session.Get<UISprite>("Achievements/Grid/SummonNCreatures/Stars/Star1").spriteName);
            Assert.Equal("star_1", Session.Get<UISprite>("Achievements/Grid/SummonNCreatures/Stars/Star2").spriteName);
            // 400 summons is short of 3000, so the summon row cannot be claimed even though two of
            // its tiers are recorded.
            Assert.False(Claimable("SummonNCreatures"));
            Session.Run("wait 7");
            // The kill row can still be claimed, so after seven seconds the New marker has moved
            // away from the origin.
            Assert.NotEqual(Vector3.zero, Session.Find("Achievements/New").transform.localPosition);
        }

        // A counter past one tier pays that tier; past two with the first claimed, the second.
        [Theory]
        [InlineData(150, 0, 10f, 1)]
        [InlineData(3000, 1, 100f, 2)]
        public void ClaimingPaysTheReachedTierAndRecordsIt(int kills, int claimed, float paid, int recorded)
        {
            // The claimed gold is also added to ProgressGold, which starts at 295. Worked cases:
            // 150 kills with none claimed pays 10, giving gold 60, gold progress 305 and tier 1
            // saved. 3000 kills with one claimed pays 100, giving 150, 395 and tier 2.
            Session.Open("MainMenu", "{\"Gold\":50,\"ProgressGold\":295,\"ProgressKill\":" + kills + ",\"AchieveKillButton\":" + claimed + "}");
            Assert.Equal(paid > 0, Claimable("KillNEnemies"));
            Session.Run("click Achievements/Grid/KillNEnemies/Get");
            Assert.Equal(50 + paid, GameStats.GetGold());
            Assert.Equal(295 + paid, GameStats.GetAchieveGold());
            Assert.Equal(recorded, GameStats.GetAchieveKillButton());
            // The first coin becomes active only when the claim actually paid out.
            Assert.Equal(paid > 0, Session.Find("UIRoot/Top/Gold/Coins/Coin0").activeSelf);
            Assert.False(Claimable("KillNEnemies"));
            // The gold just paid lifts ProgressGold past a gold tier, so the EarnNGold row becomes
            // claimable as a knock-on effect.
            Assert.Equal(paid > 0, Claimable("EarnNGold"));
        }

        // Past two tiers before a claim, the first claim pays the first tier and the second the second.
        [Fact]
        public void ACounterPastTwoTiersPaysEachTierInTurn()
        {
            // AchieveKillButton is absent, so no tier counts as claimed even though 3000 is past
            // both 100 and 2500.
            Session.Open("MainMenu", "{\"Gold\":50,\"ProgressKill\":3000}");
            Assert.Equal("Growing Menace", Session.Label("Achievements/Grid/KillNEnemies/Name"));
            Assert.Equal("Kill 100 enemies", Session.Label("Achievements/Grid/KillNEnemies/Discription"));
            Assert.Equal("10", Session.Label("Achievements/Grid/KillNEnemies/Gold"));
            Session.Run("click Achievements/Grid/KillNEnemies/Get");
            // First claim: 50 + 10 = 60 and tier 1 is saved. The row then shows the 2500 tier, and
            // the second claim brings the total to 160.
            Assert.Equal(60f, GameStats.GetGold());
            Assert.Equal(1, GameStats.GetAchieveKillButton());
            Assert.Equal("Kill 2500 enemies", Session.Label("Achievements/Grid/KillNEnemies/Discription"));
            Assert.Equal("100", Session.Label("Achievements/Grid/KillNEnemies/Gold"));
            Assert.True(Claimable("KillNEnemies"));
            Session.Run("click Achievements/Grid/KillNEnemies/Get");
            Assert.Equal(160f, GameStats.GetGold());
            Assert.Equal(2, GameStats.GetAchieveKillButton());
            Assert.False(Claimable("KillNEnemies"));
        }

        [Fact]
        public void AClaimThatPassesTheNextTierCanBeClaimedAgainAtOnce()
        {
            // The first claim's gold is added to this same gold counter, so it carries 995 past
            // the next tier and the second click pays as well.
            Session.Open("MainMenu", "{\"ProgressGold\":995}");
            Session.Run("click Achievements/Grid/EarnNGold/Get");
            Session.Run("click Achievements/Grid/EarnNGold/Get");
            Assert.Equal(2, GameStats.GetAchieveGoldButton());
        }
    }
}
