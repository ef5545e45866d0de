/*
 * Walks through the Menu scene's first-run steps: choosing a side and sex, typing a name and
 * pressing Ok. It checks what GameStats and PlayerPrefs store, what the test server keeps under
 * the player's UID, and where the Loading scene leads, including with the server unreachable.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FirstRunTests
    {
        [Fact]
        public void PickingACharacterStoresItAndThePicturesFollow()
        {
            Session.Boot();
            Session.Scene("Menu");
            Session.Run("click UIRoot/Gender/DarkFemale");
            Assert.Equal("Dark", GameStats.GetSide());
            Assert.Equal("Female", GameStats.GetSex());
            Assert.Equal("DarkFemale", Session.Get<UI2DSprite>("UIRoot/Gender/Picture").sprite2D.name);
            // A FirstGender of 1 is what marks a character as picked; the main menu tests start a
            // known player from it.
            Assert.Equal(1, PlayerPrefs.GetInt("FirstGender"));
        }

        [Theory]
        [InlineData(3, "MainMenu")]
        public void NamingStoresTheNameAndGoesOnThroughLoading(int fights, string next)
        {
            Session.Boot("{\"PlayCount\":" + fights + "}");
            Session.Scene("Menu");
            Session.Run("input UIRoot/Name/Input Merlin");
            Assert.Contains("scene Loading", Session.Run("click UIRoot/Name/Ok"));
            // Gives the Loading scene time to move on to the next scene.
            Engine.Wait(0.3f);
            Assert.Equal("Merlin", GameStats.GetName());
            Assert.Equal(next, Application.loadedLevelName);
        }

        [Fact]
        public void AnEmptyNameGetsADefaultOneForTheSideAndSex()
        {
            Session.Boot();
            Session.Scene("Menu");
            Session.Run("click UIRoot/Gender/LightFemale");
            Session.Run("click UIRoot/Name/Ok");
            Engine.Wait(0.3f);
            // With no name typed, the name is taken from the default list for a light-side woman.
            Assert.Contains(GameStats.GetName(), DefaulNickName.LightWoman);
        }

        [Fact]
        public void TheProfileIsSavedToTheServerUnderTheUidItGives()
        {
            Session.Boot();
            Session.Scene("Menu");
            Session.Run("input UIRoot/Name/Input Merlin");
            Session.Run("click UIRoot/Name/Ok");
            Engine.Wait(0.3f);
            string uid = GameStats.GetUID();
            Assert.Equal("Merlin", global::Host.Game.Server.Profiles[uid]["Name"]);

            // Naming again in a fresh Menu scene keeps the same UID and overwrites the name the
            // server holds under it.
            Session.Scene("Menu");
            Session.Run("input UIRoot/Name/Input Morgana");
            Session.Run("click UIRoot/Name/Ok");
            Engine.Wait(0.3f);
            Assert.Equal(uid, GameStats.GetUID());
            Assert.Equal("Morgana", global::Host.Game.Server.Profiles[uid]["Name"]);
        }

        [Fact]
        public void WithTheServerDownTheNameIsKeptAndLoadingGoesToTheMainMenu()
        {
            string prefs = Session.Prefs();
            string output = Session.Host(prefs, "127.0.0.1:1", "wait 1", "scene Menu", "input UIRoot/Name/Input Merlin", "click UIRoot/Name/Ok", "wait 0.1", "prefs");
            Assert.Contains("Error downloading", output);
            Assert.Contains("clicked UIRoot/Name/Ok; scene Loading", output);
            Assert.Contains("scene MainMenu", output);
            // With the download failing, Loading goes to MainMenu rather than the tutorial, the
            // name is kept locally and no UID is stored.
            Assert.DoesNotContain("TutorialLevel", output);
            Assert.Contains("YourName = Merlin", output);
            Assert.DoesNotContain("UID =", output);
        }
    }
}
