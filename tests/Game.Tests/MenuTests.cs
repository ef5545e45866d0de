using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        static GameObject Find(string path) { return global::Host.Game.Find(path); }
        static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }

        static void Menu(string prefs = null)
        {
            Session.Boot(prefs);
            Session.Scene("MainMenu");
            Session.Run("wait 0.1");
        }

        [Fact]
        public void ATabMarksItselfForTheNextScreenThatShowsTheTabs()
        {
            StartMenuSelect.sel = MenuSelector.Menu;
            Menu();
            Assert.Equal(0f, Find("UIRoot/Tabs/Marker").transform.position.y);
            Assert.Equal(Vector3.one * 1.1f, Find("UIRoot/Tabs/Menu").transform.localScale);
            Session.Run("click UIRoot/Tabs/Spells");
            Assert.Equal("Base", Application.loadedLevelName);
            Assert.Equal(State.Base, EscapeStateClass.state);
            Assert.Equal("MainMenu", BackScene.SceneName);
            Session.Scene("MainMenu");
            Session.Run("wait 0.1");
            Assert.Equal(200f, Find("UIRoot/Tabs/Marker").transform.position.y);
            Assert.Equal(Vector3.one * 1.1f, Find("UIRoot/Tabs/Spells").transform.localScale);
            Assert.Equal(Vector3.one, Find("UIRoot/Tabs/Menu").transform.localScale);
        }

        [Theory]
        [InlineData(0, "TutorialLevel")]
        [InlineData(3, "Level")]
        public void TheBattleButtonLoadsTheTutorialFirstThroughTheLoadingScreen(int fights, string battle)
        {
            Menu("{\"PlayCount\":" + fights + "}");
            Session.Run("click UIRoot/Battle");
            Assert.Equal("Loading", Application.loadedLevelName);
            Assert.Equal(battle, Loading.scenename);
            Assert.Equal(SceneMusic.Game, MusicManager.SM);
            MusicManager.SM = SceneMusic.Menu;
        }

        [Fact]
        public void TheTopPlayersTabGoesThroughLoadingOnlyTheFirstTime()
        {
            CheckTopPlayers.Check = false;
            Menu();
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
            Menu();
            Session.Run("click UIRoot/SettingsButton");
            Assert.Equal(Vector3.zero, Find("UIRoot/Shade").transform.localPosition);
            Assert.NotEqual(Vector3.zero, Find("UIRoot/Settings").transform.localPosition);
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.zero, Find("UIRoot/Settings").transform.localPosition);
            Assert.Equal(Vector3.one, Find("UIRoot/Settings").transform.localScale);
            Session.Run("click UIRoot/ProfileButton");
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.one, Find("UIRoot/Profile").transform.localScale);
            Session.Run("click UIRoot/Profile/Close");
            Session.Run("wait 0.6");
            Assert.Equal(Vector3.zero, Find("UIRoot/Profile").transform.localScale);
        }

        [Theory]
        [InlineData(150, "Menu", 50, State.Menu)]
        [InlineData(99, "Bank", 99, State.Bank)]
        public void RenamingCosts100GoldElseGoesToTheBank(float gold, string scene, float left, State state)
        {
            Menu("{\"Gold\":" + gold + "}");
            Assert.Equal("100", Label("UIRoot/Profile/Rename/Price"));
            Assert.Equal("100 GOLD COINS", Label("UIRoot/Profile/Rename/Coins"));
            Session.Run("click UIRoot/Profile/Rename");
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(left, GameStats.GetGold());
            Assert.Equal(state, EscapeStateClass.state);
        }

        [Fact]
        public void EscapeClosesTheSettingsThenQuitsTheMainMenu()
        {
            Menu();
            Session.Run("click UIRoot/SettingsButton");
            Session.Run("wait 0.6");
            Assert.Equal(State.MenuSettings, EscapeStateClass.state);
            Session.Run("key Escape");
            Session.Run("wait 0.6");
            Assert.Equal(new Vector3(0, 1500, 0), Find("UIRoot/Settings").transform.localPosition);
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
            Assert.Contains("key Escape; scene MainMenu\n", output);
            Assert.Contains("key Escape; scene MainMenu; quit", output);
        }

        [Fact]
        public void CoinsFlyToTheGoldCounterWhichClimbsAsTheyLand()
        {
            Menu("{\"Gold\":500,\"Silver\":700,\"Rating\":1234}");
            Assert.Equal("[504343]00[-][FFFFFF]500[-]", Label("UIRoot/Top/Gold"));
            Assert.Equal("[504343]0000[-]700", Label("UIRoot/Top/Silver"));
            Assert.Equal("1234", Label("UIRoot/Top/Rating"));
            Assert.Equal("500", Label("UIRoot/Profile/Gold"));
            GameStats.SetGold(800);
            GameStats.AddGoldVoid(Vector3.zero, 300);
            Session.Run("wait 0.3");
            Assert.Equal("[504343]00[-][FFFFFF]530[-]", Label("UIRoot/Top/Gold"));
            Assert.True(Find("UIRoot/Top/Gold/Coins/Coin0").activeSelf);
            Session.Run("wait 1.5");
            Assert.Equal("[504343]00[-][FFFFFF]800[-]", Label("UIRoot/Top/Gold"));
            Assert.False(Find("UIRoot/Top/Gold/Coins/Coin9").activeSelf);
            Assert.Equal("Sounds/Coin", Find("UIRoot").GetComponent<AudioSource>().clip.name);
            Assert.Equal("800", Label("UIRoot/Profile/Gold"));
        }

        [Fact]
        public void SilverPulsesItsCounterAndLightsTheShopTabFromAChest()
        {
            Menu("{\"Silver\":499,\"PlayCount\":5}");
            UIWidget glow = Find("UIRoot/Tabs/Shop/Glow").GetComponent<UISprite>();
            float[] Blink() { return Enumerable.Range(0, 4).Select(i => { Session.Run("wait 0.2"); return glow.alpha; }).ToArray(); }
            Assert.DoesNotContain(1f, Blink());
            GameStats.SetSilver(1500);
            Assert.Equal("[504343]000[-]1500", Label("UIRoot/Top/Silver"));
            Session.Run("wait 0.3");
            Assert.Equal(Vector3.one * 1.1f, Find("UIRoot/Top/Silver").transform.localScale);
            Assert.DoesNotContain(1f, Blink());
            WinLabel.lose = true;
            Assert.Contains(1f, Blink());
            WinLabel.lose = false;
            Session.Run("wait 1");
            Assert.Equal(Vector3.one, Find("UIRoot/Top/Silver").transform.localScale);
            Assert.Equal(Color.white, Find("UIRoot/Top/Silver").GetComponent<UILabel>().color);
        }

        [Fact]
        public void MusicFollowsTheSceneAndItsButtonsAndLosingFocusPausesTheGame()
        {
            MusicManager.SM = SceneMusic.Menu;
            Menu();
            MusicManager music = Object.FindObjectsOfType<MusicManager>().Single();
            Assert.True(music.start);
            Assert.Equal("Music/Menu", music.source.clip.name);
            MusicManager.SM = SceneMusic.Game;
            Session.Scene("MainMenu");
            Assert.Equal("Music/Game", music.source.clip.name);
            MusicManager.SM = SceneMusic.Menu;
            Session.Run("click UIRoot/Settings/MusicOff");
            AudioSource player = Find("UIRoot/Settings").GetComponent<AudioSource>();
            Assert.True(player.isPlaying);
            Assert.True(Find("UIRoot/Settings/MusicOff").GetComponent<MusicSnapshoter>().MixerGet());
            Assert.Equal(-80f, Volume());
            Session.Run("click UIRoot/Settings/MusicOn");
            Assert.Equal(0f, Volume());
            Assert.EndsWith("time scale 0", Session.Run("focus off"));
            Assert.True(AudioListener.pause);
            float time = Time.time;
            Session.Run("wait 1");
            Assert.Equal(time, Time.time);
            Assert.EndsWith("time scale 1", Session.Run("focus on"));
            Assert.False(AudioListener.pause);
        }

        static float Volume()
        {
            Find("UIRoot/Settings/MusicOn").GetComponent<MusicSnapshoter>().mixer.GetFloat("MusicVolume", out float v);
            return v;
        }

        [Theory]
        [InlineData(1280, 720, 1f, 1266, -4.29f, 0.359375f)]
        [InlineData(1024, 768, 0.85f, 1070, -4.59f, 0.3125f)]
        public void TheMenuFitsTheScreen(int width, int height, float scale, int top, float z, float viewX)
        {
            Screen.width = width;
            Screen.height = height;
            Menu();
            Screen.width = 1280;
            Screen.height = 720;
            Assert.Equal(Vector3.one * scale, Find("UIRoot/Settings").transform.localScale);
            Assert.Equal(top, Find("UIRoot/Top").GetComponent<UIWidget>().width);
            Assert.Equal(z, Find("Town/Camera").transform.localPosition.z);
            Camera town = Find("Town/Camera").GetComponent<Camera>();
            Assert.Equal(viewX, town.rect.x, 4);
            Assert.Equal(0.25f, town.rect.y, 4);
            Assert.Equal(0.5f, town.orthographicSize, 4);
        }
    }
}
