using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void DataLoadsFromTheServerAndIsCached()
        {
            string prefs = Session.Prefs();
            string output = Session.Host(prefs, null, "wait 3", "prefs");
            Assert.Contains("Parametrs = {", output);
            Assert.Contains("Spells = {\"Ice Hammer\"", output);
            Assert.Contains("Units = {", output);
            Assert.Contains("BotInformation = {\"1\"", output);
        }

        [Fact]
        public void WithTheServerDownTheCachedCopyIsUsed()
        {
            string prefs = Session.Prefs("{\"Spells\":\"{\\\"Fire Ball\\\":{\\\"Mana\\\":\\\"9\\\",\\\"Range\\\":\\\"1\\\",\\\"HP\\\":\\\"0\\\",\\\"Damage\\\":\\\"1\\\",\\\"Heal\\\":\\\"0\\\",\\\"Periodic Damage\\\":\\\"0\\\",\\\"Periodic Heal\\\":\\\"0\\\",\\\"BaseLevel\\\":\\\"1\\\",\\\"BaseCurrentCards\\\":\\\"0\\\"}}\"}");
            string output = Session.Host(prefs, "127.0.0.1:1", "wait 1", "prefs");
            Assert.Contains("Error downloading", output);
            Assert.Contains("Spells = {\"Fire Ball\":{\"Mana\":\"9\"", output);
        }

        [Fact]
        public void OnAFirstRunWithNoServerTheBundledFilesLoad()
        {
            string output = Session.Host(Session.Prefs(), "127.0.0.1:1", "wait 3", "scene Base", "wait 0.1", "show UIRoot/Cards/Fire Ball/Mana", "prefs");
            Assert.DoesNotContain("error", output);
            Assert.Contains("Mana \"3\"", output);
            Assert.DoesNotContain("Spells =", output);
        }

        [Fact]
        public void TheProfileKeepsItsValuesFromOneRunToTheNext()
        {
            Session.Boot();
            GameStats.SetName("Merlin");
            GameStats.SetGold(42);
            GameStats.SetSpell_Level("Storm", 3);
            Engine.Frame();
            PlayerPrefs.Reload();
            Assert.Equal("Merlin", GameStats.GetName());
            Assert.Equal(42f, GameStats.GetGold());
            Assert.Equal(3, GameStats.GetSpell_Level("Storm"));
        }
    }
}
