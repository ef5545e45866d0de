using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementsTests
    {
        static void Menu(string prefs)
        {
            Session.Boot(prefs);
            Session.Scene("MainMenu");
            Session.Run("wait 0.1");
        }
        static GameObject Find(string path) { return global::Host.Game.Find(path); }
        static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }
        static bool Claimable(string row) { return Find("Achievements/Grid/" + row + "/Get").GetComponent<UIButton>().isEnabled; }

        [Fact]
        public void ReachingATierInBattleSlidesInItsTitleAndHidesItAgain()
        {
            Session.Boot("{\"PlayCount\":5,\"ProgressSpells\":99}");
            Session.Scene("Level");
            Session.Run("wait 0.2");
            Session.Run("drag UIRoot/Cards/Deck/FireBall 640 620");
            Session.Run("wait 0.6");
            Assert.Equal("I Put a Spell on You", Label("NewAchieve/Text"));
            Assert.Equal(445f, Find("NewAchieve").transform.localPosition.y);
            Session.Run("wait 6");
            Assert.Equal(635f, Find("NewAchieve").transform.localPosition.y);
        }

        [Fact]
        public void EachRowShowsItsTierAndTheMenuIsMarkedWhileOneCanBeClaimed()
        {
            Menu("{\"ProgressKill\":150,\"ProgressSummon\":400,\"AchieveSummonButton\":2}");
            Assert.Equal("Kill 100 enemies", Label("Achievements/Grid/KillNEnemies/Discription"));
            Assert.Equal("150/2500", Label("Achievements/Grid/KillNEnemies/Fill"));
            Assert.Equal("10", Label("Achievements/Grid/KillNEnemies/Gold"));
            Assert.True(Claimable("KillNEnemies"));
            Assert.Equal("Magical Mobilization", Label("Achievements/Grid/SummonNCreatures/Name"));
            Assert.Equal("Summon 3000 creatures", Label("Achievements/Grid/SummonNCreatures/Discription"));
            Assert.Equal("star_2", Find("Achievements/Grid/SummonNCreatures/Stars/Star1").GetComponent<UISprite>().spriteName);
            Assert.Equal("star_1", Find("Achievements/Grid/SummonNCreatures/Stars/Star2").GetComponent<UISprite>().spriteName);
            Assert.False(Claimable("SummonNCreatures"));
            Session.Run("wait 7");
            Assert.NotEqual(Vector3.zero, Find("Achievements/New").transform.localPosition);
        }

        // A counter past one tier pays that tier; past two before a claim, the higher one; a row
        // with nothing to claim pays nothing.
        [Theory]
        [InlineData(150, 0, 10f, 1)]
        [InlineData(3000, 0, 100f, 2)]
        [InlineData(3000, 2, 0f, 2)]
        public void ClaimingPaysTheReachedTierAndRecordsIt(int kills, int claimed, float paid, int recorded)
        {
            Menu("{\"Gold\":50,\"ProgressGold\":295,\"ProgressKill\":" + kills + ",\"AchieveKillButton\":" + claimed + "}");
            Assert.Equal(paid > 0, Claimable("KillNEnemies"));
            Session.Run("click Achievements/Grid/KillNEnemies/Get");
            Assert.Equal(50 + paid, GameStats.GetGold());
            Assert.Equal(295 + paid, GameStats.GetAchieveGold());
            Assert.Equal(recorded, GameStats.GetAchieveKillButton());
            Assert.Equal(paid > 0, Find("UIRoot/Top/Gold/Coins/Coin0").activeSelf);
            Assert.False(Claimable("KillNEnemies"));
            Assert.Equal(paid > 0, Claimable("EarnNGold"));
        }
    }
}
