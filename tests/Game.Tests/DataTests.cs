/*
 * Checks how the data tables for spells, units, bot information and parameters are fetched, cached
 * in PlayerPrefs and parsed, whether the server answers, fails, or has never been reached. It also
 * checks that the profile survives a reload of PlayerPrefs. Session.Host runs the game from the
 * given prefs and server address, executes commands such as wait and prefs, and returns the
 * printed output. The in-process tests instead reload the Start scene through StartAgain.
 */
using System.Globalization;
using System.IO;
using System.Linq;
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
            // The Spells value is itself a JSON string, hence the double escaping.
            string prefs = Session.Prefs("{\"Spells\":\"{\\\"Fire Ball\\\":{\\\"Mana\\\":\\\"9\\\",\\\"Range\\\":\\\"1\\\",\\\"HP\\\":\\\"0\\\",\\\"Damage\\\":\\\"1\\\",\\\"Heal\\\":\\\"0\\\",\\\"Periodic Damage\\\":\\\"0\\\",\\\"Periodic Heal\\\":\\\"0\\\",\\\"BaseLevel\\\":\\\"1\\\",\\\"BaseCurrentCards\\\":\\\"0\\\"}}\"}");
            // Port 1 on the loopback address makes the download fail, as the asserted error line
            // shows, so the seeded Fire Ball with Mana 9 must come from the cache.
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
            // The Base scene shows the bundled Mana of 3, and prefs hold no Spells entry, so
            // bundled data is not cached.
            Assert.DoesNotContain("Spells =", output);
        }

        // Loads the first scene once more in this process and lets it run; then ends the kept objects
        // (the store, the banner) that it made anew, so that the tests after this one find each once.
        static void StartAgain()
        {
            GameObject[] kept = Engine.Objects.Where(g => g.transform.parent == null).ToArray();
            Session.Scene("Start");
            Engine.Wait(2.5f);
            // Each earlier root object that now has a same-named root twin is destroyed, so the
            // new copy stays; the k check skips objects already gone.
            foreach (GameObject g in kept.Where(k => k && Engine.Objects.Any(n => n != k && n.transform.parent == null && n.name == k.name)).ToArray()) Object.Destroy(g);
            // Destroy takes effect at the end of a frame, so one frame runs before the test goes
            // on.
            Engine.Frame();
        }

        [Fact]
        public void LoadingTheFirstSceneAgainReadsAndCachesTheDataOnceMore()
        {
            Session.Boot();
            // Cleared first, so finding it true proves this reload ran the bot parser again.
            BotInformationParser.NewParser = false;
            StartAgain();
            Assert.True(BotInformationParser.NewParser);
            Assert.Equal(19, BotInformationParser.SpellKeys["1"].Count);
            Assert.StartsWith("{", PlayerPrefs.GetString("Spells"));
            Assert.StartsWith("{", PlayerPrefs.GetString("Units"));
            Assert.StartsWith("{", PlayerPrefs.GetString("BotInformation"));
            Assert.StartsWith("{", PlayerPrefs.GetString("Parametrs"));
        }

        [Fact]
        public void WithACommaForTheDecimalPointTheFractionsReadTheSame()
        {
            Session.Boot();
            CultureInfo before = CultureInfo.CurrentCulture;
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            // The culture changes only around the reload and is restored in finally, so a failure
            // cannot leave later tests parsing with a comma.
            try
            {
                CultureInfo.CurrentCulture = comma;
                StartAgain();
            }
            finally { CultureInfo.CurrentCulture = before; }
            Assert.Equal(1.5f, UnitParser.ReloadAttack["Zombie"]);
            Assert.Equal(0.3f, BotInformationParser.Frequency["1"]);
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
