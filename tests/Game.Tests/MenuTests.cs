/*
 * Exercises the MainMenu scene through Session: the tab bar and its marker, the battle and
 * top-players buttons, and sliding and popping panels. It also covers the rename price, Escape and
 * Back between scenes, the animated gold and silver counters, music and pausing, and the layout at
 * two screen sizes. Static values such as StartMenuSelect.sel, MusicManager.SM,
 * CheckTopPlayers.Check, BackScene.SceneName and WinLabel.lose outlive a test, so tests set the
 * ones they rely on first and some restore them afterwards. Session.Run returns a log of what a
 * command caused, such as "key Escape; scene MainMenu", which several tests match.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        [Fact]
        public void ATabMarksItselfForTheNextScreenThatShowsTheTabs()
        {
            // Starting from the Menu tab, the marker sits at y 0 and the active tab is scaled to
            // 1.1.
            StartMenuSelect.sel = MenuSelector.Menu;
            Session.Open("MainMenu");
            Assert.Equal(0f, Session.Find("UIRoot/Tabs/Marker").transform.position.y);
            Assert.Equal(Vector3.one * 1.1f, Session.Find("UIRoot/Tabs/Menu").transform.localScale);
            Session.Run("click UIRoot/Tabs/Spells");
            Assert.Equal("Base", Application.loadedLevelName);
            Assert.Equal(State.Base, EscapeStateClass.state);
            Assert.Equal("MainMenu", BackScene.SceneName);
            // Reloading MainMenu shows the tab picked before leaving: the marker moves to y 200,
            // and the Spells tab takes the 1.1 scale from Menu.
            Session.Scene("MainMenu");
            Session.Run("wait 0.1");
            Assert.Equal(200f, Session.Find("UIRoot/Tabs/Marker").transform.position.y);
            Assert.Equal(Vector3.one * 1.1f, Session.Find("UIRoot/Tabs/Spells").transform.localScale);
            Assert.Equal(Vector3.one, Session.Find("UIRoot/Tabs/Menu").transform.localScale);
        }

        [Theory]
        [InlineData(0, "TutorialLevel")]
        [InlineData(3, "Level")]
        public void TheBattleButtonLoadsTheTutorialFirstThroughTheLoadingScreen(int fights, string battle)
        {
            Session.Open("MainMenu", "{\"PlayCount\":" + fights + "}");
            Session.Run("click UIRoot/Battle");
            Assert.Equal("Loading", Application.loadedLevelName);
            // No fights yet sends the battle to the tutorial; three fights send it to Level.
            Assert.Equal(battle, Loading.scenename);
            Assert.Equal(SceneMusic.Game, MusicManager.SM);
            // MusicManager.SM is static, so it is set back to Menu for the tests that follow.
            MusicManager.SM = SceneMusic.Menu;
        }

        [Fact]
        public void TheTopPlayersTabGoesThroughLoadingOnlyTheFirstTime()
        {
            // With Check false, the first click goes through Loading; afterwards the tab opens
            // within MainMenu without loading.
            CheckTopPlayers.Check = false;
            Session.Open("MainMenu");
            Session.Run("click UIRoot/Tabs/TopPlayers");
            Assert.Equal("Loading", Application.loadedLevelName);
            Session.Run("wait 1");
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Session.Run("click UIRoot/Tabs/TopPlayers");
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.Equal(MenuSelector.TopPlayers, StartMenuSelect.sel);
        }

        [Fact]
        public void PanelsSlideAndPopOnTheirKeys()
        {
            Session.Open("MainMenu");
            Session.Run("click UIRoot/SettingsButton");
            // The shade appears at once while the settings panel is still sliding; after 0.6
            // seconds the panel rests at the origin at full scale.
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Shade").transform.localPosition);
            Assert.NotEqual(Vector3.zero, Session.Find("UIRoot/Settings").transform.localPosition);
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Settings").transform.localPosition);
            Assert.Equal(Vector3.one, Session.Find("UIRoot/Settings").transform.localScale);
            Session.Run("click UIRoot/ProfileButton");
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.one, Session.Find("UIRoot/Profile").transform.localScale);
            // Closing shrinks the profile panel back to zero scale.
            Session.Run("click UIRoot/Profile/Close");
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Profile").transform.localScale);
        }

        /// <summary>
        /// 150 gold pays the 100 and leaves 50 with the Menu scene loaded; 99 is short, so the Bank
        /// opens and no gold is taken.
        /// </summary>
        [Theory]
        [InlineData(150, "Menu", 50, State.Menu)]
        [InlineData(99, "Bank", 99, State.Bank)]
        public void RenamingCosts100GoldElseGoesToTheBank(float gold, string scene, float left, State state)
        {
            Session.Open("MainMenu", "{\"Gold\":" + gold + "}");
            Assert.Equal("100", Session.Label("UIRoot/Profile/Rename/Price"));
            Assert.Equal("100 GOLD COINS", Session.Label("UIRoot/Profile/Rename/Coins"));
            Session.Run("click UIRoot/Profile/Rename");
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(left, GameStats.GetGold());
            Assert.Equal(state, EscapeStateClass.state);
        }

        [Fact]
        public void EscapeFromTheBankThatARenameOpenedReturnsToTheMainMenu()
        {
            Session.Open("MainMenu", "{\"Gold\":60}");
            // BackScene says Menu, yet Escape from this Bank still lands on MainMenu.
            BackScene.SceneName = "Menu";
            Assert.EndsWith("scene Bank", Session.Run("click UIRoot/Profile/Rename"));
            Assert.Equal("key Escape; scene MainMenu", Session.Run("key Escape"));
        }

        [Fact]
        public void AScreenThatBackReturnedToGoesBackToTheMainMenu()
        {
            Session.Open("MainMenu", "{\"Gold\":50}");
            Session.Run("click UIRoot/Tabs/Shop");
            Assert.EndsWith("scene Bank", Session.Run("click UIRoot/Shop/LargeGoldChest"));
            // Back returns to the Shop that sent the player to the Bank, and Escape from that Shop
            // goes to MainMenu.
            Assert.EndsWith("scene Shop", Session.Run("click Back"));
            Assert.Equal("key Escape; scene MainMenu", Session.Run("key Escape"));
        }

        [Fact]
        public void EscapeClosesTheSettingsThenQuitsTheMainMenu()
        {
            Session.Open("MainMenu");
            Session.Run("click UIRoot/SettingsButton");
            Session.Run("wait 0.6");
            Assert.Equal(State.MenuSettings, EscapeStateClass.state);
            Session.Run("key Escape");
            Session.Run("wait 0.6");
            // The first Escape slides the settings up to y 1500 and returns to the MainMenu state
            // without quitting; only the second Escape quits.
            Assert.Equal(new Vector3(0, 1500, 0), Session.Find("UIRoot/Settings").transform.localPosition);
            Assert.Equal(State.MainMenu, EscapeStateClass.state);
            Assert.False(Engine.QuitRequested);
            Assert.EndsWith("quit", Session.Run("key Escape"));
        }

        [Fact]
        public void FromTheStartAKnownPlayerGoesToTheMainMenuWhereEscapeComesBackFromTheBankThenQuits()
        {
            string output = Session.Host(Session.Prefs("{\"FirstGender\":1}"), null, "wait 1", "click UIRoot/Play",
                "click UIRoot/Tabs/Bank", "key Escape", "key Escape");
            Assert.Contains("clicked UIRoot/Play; scene MainMenu", output);
            Assert.Contains("clicked UIRoot/Tabs/Bank; scene Bank", output);
            // The newline ends the first Escape's entry, which tells it apart from the second
            // entry ending in quit.
            Assert.Contains("key Escape; scene MainMenu\n", output);
            Assert.Contains("key Escape; scene MainMenu; quit", output);
        }

        [Fact]
        public void CoinsFlyToTheGoldCounterWhichClimbsAsTheyLand()
        {
            Session.Open("MainMenu", "{\"Gold\":500,\"Silver\":700,\"Rating\":1234}");
            // The gold counter pads to five digits, with the padding in its own colour tag: 500
            // shows as 00 then 500. Silver pads to seven digits, so 700 shows as 0000 then 700.
            Assert.Equal("[504343]00[-][FFFFFF]500[-]", Session.Label("UIRoot/Top/Gold"));
            Assert.Equal("[504343]0000[-]700", Session.Label("UIRoot/Top/Silver"));
            Assert.Equal("1234", Session.Label("UIRoot/Top/Rating"));
            Assert.Equal("500", Session.Label("UIRoot/Profile/Gold"));
            GameStats.SetGold(800);
            // Gold is already 800, but the counter climbs from 500 as coins land: it shows 530
            // after 0.3 seconds, and 800 once they have all landed and the last coin is hidden.
            GameStats.AddGoldVoid(Vector3.zero, 300);
            Session.Run("wait 0.3");
            Assert.Equal("[504343]00[-][FFFFFF]530[-]", Session.Label("UIRoot/Top/Gold"));
            Assert.True(Session.Find("UIRoot/Top/Gold/Coins/Coin0").activeSelf);
            Session.Run("wait 1.5");
            Assert.Equal("[504343]00[-][FFFFFF]800[-]", Session.Label("UIRoot/Top/Gold"));
            Assert.False(Session.Find("UIRoot/Top/Gold/Coins/Coin9").activeSelf);
            Assert.Equal("Sounds/Coin", Session.Get<AudioSource>("UIRoot").clip.name);
            Assert.Equal("800", Session.Label("UIRoot/Profile/Gold"));
        }

        [Fact]
        public void SilverPulsesItsCounterAndLightsTheShopTabFromAChest()
        {
            Session.Open("MainMenu", "{\"Silver\":499,\"PlayCount\":5}");
            UIWidget glow = Session.Get<UISprite>("UIRoot/Tabs/Shop/Glow");
            // Samples the shop tab glow's alpha four times, 0.2 seconds apart; a full 1 means it
            // lit.
            float[] Blink() { return Enumerable.Range(0, 4).Select(i => { Session.Run("wait 0.2"); return glow.alpha; }).ToArray(); }
            Assert.DoesNotContain(1f, Blink());
            GameStats.SetSilver(1500);
            Assert.Equal("[504343]000[-]1500", Session.Label("UIRoot/Top/Silver"));
            Session.Run("wait 0.3");
            Assert.Equal(Vector3.one * 1.1f, Session.Find("UIRoot/Top/Silver").transform.localScale);
            Assert.DoesNotContain(1f, Blink());
            // The glow reaches full alpha only with WinLabel.lose set, and the flag is cleared
            // right after for later tests.
            WinLabel.lose = true;
            Assert.Contains(1f, Blink());
            WinLabel.lose = false;
            Session.Run("wait 1");
            Assert.Equal(Vector3.one, Session.Find("UIRoot/Top/Silver").transform.localScale);
            Assert.Equal(Color.white, Session.Get<UILabel>("UIRoot/Top/Silver").color);
        }

        [Fact]
        public void MusicFollowsTheSceneAndItsButtonsAndLosingFocusPausesTheGame()
        {
            MusicManager.SM = SceneMusic.Menu;
            Session.Open("MainMenu");
            // The reference is kept across the scene reload below, and that same MusicManager
            // switches its clip to the game track.
            MusicManager music = Object.FindObjectsOfType<MusicManager>().Single();
            Assert.True(music.start);
            Assert.Equal("Music/Menu", music.source.clip.name);
            MusicManager.SM = SceneMusic.Game;
            Session.Scene("MainMenu");
            Assert.Equal("Music/Game", music.source.clip.name);
            MusicManager.SM = SceneMusic.Menu;
            Session.Run("click UIRoot/SettingsButton");
            Session.Run("wait 0.5");
            Session.Run("click UIRoot/Settings/MusicOff");
            AudioSource player = Session.Get<AudioSource>("UIRoot/Settings");
            Assert.True(player.isPlaying);
            Assert.True(Session.Get<MusicSnapshoter>("UIRoot/Settings/MusicOff").MixerGet());
            // MusicOff drops the mixer's MusicVolume to -80 and MusicOn raises it to 0.
            Assert.Equal(-80f, Volume());
            Session.Run("click UIRoot/Settings/MusicOn");
            Assert.Equal(0f, Volume());
            // Losing focus sets the time scale to 0 and pauses audio, so Time.time does not move
            // during the wait.
            Assert.EndsWith("time scale 0", Session.Run("focus off"));
            Assert.True(AudioListener.pause);
            float time = Time.time;
            Session.Run("wait 1");
            Assert.Equal(time, Time.time);
            Assert.EndsWith("time scale 1", Session.Run("focus on"));
            Assert.False(AudioListener.pause);
        }

        [Fact]
        public void LosingFocusThenPausingResumesTheGameOnceBothAreBack()
        {
            Session.Open("MainMenu");
            // Unpausing while focus is still lost keeps time at 0; only when focus returns as well
            // does it go back to 1. The finally block puts both back, so a failed assertion cannot
            // leave later tests paused.
            try
            {
                Session.Run("focus off");
                Session.Run("pause on");
                Assert.EndsWith("time scale 0", Session.Run("pause off"));
                Assert.EndsWith("time scale 1", Session.Run("focus on"));
                Assert.False(AudioListener.pause);
            }
            finally { Time.timeScale = 1f; AudioListener.pause = false; }
        }

        static float Volume()
        {
            // Reads the mixer's exposed MusicVolume parameter; the bool that GetFloat returns is
            // ignored.
            Session.Get<MusicSnapshoter>("UIRoot/Settings/MusicOn").mixer.GetFloat("MusicVolume", out float v);
            return v;
        }

        [Theory]
        [InlineData(1280, 720, 1f, 1266, -4.29f, 0.359375f)]
        [InlineData(1024, 768, 0.85f, 1070, -4.59f, 0.3125f)]
        public void TheMenuFitsTheScreen(int width, int height, float scale, int top, float z, float viewX)
        {
            Screen.width = width;
            Screen.height = height;
            Session.Open("MainMenu");
            // The screen is set back to 1280 × 720 right after the scene opens, before any
            // assertion can fail.
            Screen.width = 1280;
            Screen.height = 720;
            Assert.Equal(Vector3.one * scale, Session.Find("UIRoot/Settings").transform.localScale);
            Assert.Equal(top, Session.Get<UIWidget>("UIRoot/Top").width);
            Assert.Equal(z, Session.Find("Town/Camera").transform.localPosition.z);
            Camera town = Session.Get<Camera>("Town/Camera");
            // Checked to four decimal places: the viewport starts 0.359375 × 1280 = 460 pixels in
            // at 1280 wide, and 0.3125 × 1024 = 320 pixels in at 1024 wide.
            Assert.Equal(viewX, town.rect.x, 4);
            Assert.Equal(0.25f, town.rect.y, 4);
            Assert.Equal(0.5f, town.orthographicSize, 4);
        }
    }
}
