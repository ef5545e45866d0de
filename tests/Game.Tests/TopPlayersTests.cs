/*
 * Tests the rating table. A new player typed in on the Menu scene is saved and sent through
 * Loading, which fills TopPlayersStats slots and sets an opponent index. The MainMenu table then
 * shows a league's rows from those slots. One test runs the host program instead and reads its
 * printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TopPlayersTests
    {
        // A new player named Merlin (with the given prefs) saves the profile and goes through "Loading".
        static void NameAndLoad(string prefs = null)
        {
            Session.Boot(prefs);
            Session.Scene("Menu");
            Session.Run("input UIRoot/Name/Input Merlin");
            Session.Run("click UIRoot/Name/Ok");
        }

        [Fact]
        public void LoadingFetchesTheLeaguesMovesTheBarAndGoesOn()
        {
            NameAndLoad();
            Engine.Frame();
            // One frame into Loading the bar has moved, and 0.3 seconds later the tutorial level
            // is loaded.
            Assert.True(Session.Get<UISlider>("Loading/Bar").value > 0f);
            Engine.Wait(0.3f);
            Assert.Equal("TutorialLevel", Application.loadedLevelName);
            Assert.Equal("1", TopPlayersStats.GetPlace(0));
            // A fresh player is named at slot 7, and the opponent index is one of 3 to 6.
            Assert.Equal("Merlin", TopPlayersStats.GetName(7));
            Assert.InRange(TableRatingInformation.NumberOfEnemy, 3, 6);
        }

        [Theory]
        [InlineData(599, Leagues.Wood, 0)]
        [InlineData(600, Leagues.Stone, 14)]
        [InlineData(6000, Leagues.Diamond, 47)]
        public void ThePlayerIsRankedInTheLeagueOfTheRating(int rating, Leagues league, int slot)
        {
            NameAndLoad("{\"Rating\":" + rating + "}");
            Engine.Wait(0.3f);
            Assert.Equal(league, TableRatingInformation.MyLeague);
            Assert.Equal(GameStats.GetUID(), TopPlayersStats.GetUID(slot));
        }

        [Fact]
        public void TheTableShowsTheLeaguesAndMarksThePlayerAndTheOpponent()
        {
            NameAndLoad();
            Engine.Wait(0.3f);
            Session.Scene("MainMenu");
            Engine.Frame();
            Assert.Equal("1", Session.Label("TopPlayers/Table/Row0/Place"));
            Assert.Equal("Merlin", Session.Label("TopPlayers/Table/Row7/Name"));
            // Row 7, the player's row, shows the You marker and row 6 does not.
            Assert.True(Session.Find("TopPlayers/Table/Row7/You").activeSelf);
            Assert.False(Session.Find("TopPlayers/Table/Row6/You").activeSelf);
            Assert.InRange(TableRatingInformation.NumberOfEnemy, 3, 6);

            Session.Run("click TopPlayers/Leagues/Stone");
            // Stone's first row is slot 8, after Wood's rows from slots 0 to 7, and the selector
            // moves to the clicked league's height.
            Assert.Equal(TopPlayersStats.GetName(8), Session.Label("TopPlayers/Table/Row0/Name"));
            Assert.Equal(Session.Find("TopPlayers/Leagues/Stone").transform.position.y,
                Session.Find("TopPlayers/Leagues/Selector").transform.position.y);
            Session.Run("click TopPlayers/Leagues/Wood");
            Assert.Equal("Merlin", Session.Label("TopPlayers/Table/Row7/Name"));
        }

        [Fact]
        public void TheTableFollowsTheLeaguesAgainOnceItIsShownAgain()
        {
            NameAndLoad();
            Engine.Wait(0.3f);
            Session.Scene("MainMenu");
            Engine.Frame();
            GameObject table = Session.Find("TopPlayers/Table");
            // Turning the table off and on again must leave it still answering league clicks.
            table.SetActive(false);
            table.SetActive(true);
            Session.Run("click TopPlayers/Leagues/Stone");
            Assert.Equal(TopPlayersStats.GetName(8), Session.Label("TopPlayers/Table/Row0/Name"));
        }

        [Fact]
        public void ALeagueAboveStoneShowsEightRowsAndTheOpponentFoughtIsOneOfThem()
        {
            NameAndLoad("{\"Rating\":2000}");
            Engine.Wait(0.3f);
            string enemy = TopPlayersStats.GetName(TableRatingInformation.NumberOfEnemy);
            Session.Scene("MainMenu");
            Engine.Frame();
            // All eight rows are filled, and apart from the player they include the opponent
            // recorded by Loading.
            string[] names = Enumerable.Range(0, 8).Select(i => Session.Label("TopPlayers/Table/Row" + i + "/Name")).ToArray();
            Assert.DoesNotContain("", names);
            Assert.Contains("Merlin", names);
            Assert.Contains(enemy, names.Where(n => n != "Merlin"));
        }

        [Theory]
        [InlineData(9, 5, 5)]
        [InlineData(14, 11, 15)]
        public void AnOpponentIsPickedOnlyFromPlaceFourDown(int slot, int min, int max)
        {
            Session.Boot("{\"UID\":\"me\",\"Top" + slot + "UID\":\"me\"}");
            TableRatingInformation.MyLeague = Leagues.Stone;
            // Stone starts at slot 8, so slot 11 is its fourth place. With the player at slot 9,
            // the preset opponent 5 is kept. At slot 14 a new opponent is drawn from 11 to 15,
            // never the player's own slot.
            TableRatingInformation.NumberOfEnemy = 5;
            Session.Scene("MainMenu");
            Session.Run("click TopPlayers/Leagues/Stone");
            Session.Run("click TopPlayers/Leagues/Stone");
            Assert.InRange(TableRatingInformation.NumberOfEnemy, min, max);
            Assert.NotEqual(slot, TableRatingInformation.NumberOfEnemy);
        }

        [Theory]
        [InlineData(null, "Online : 100")]
        [InlineData("127.0.0.1:1", "Online \"\"")]
        public void TheOnlineCountIsTheServersPlusOneHundred(string server, string shown)
        {
            string output = Session.Host(Session.Prefs(), server, "wait 1", "scene MainMenu", "wait 0.1", "show TopPlayers/Online");
            Assert.Contains(shown, output);
        }
    }
}
