// The main menu "MainMenu": the tab bar, the money and rank counters, the panels that slide or pop,
// the music and its settings, Escape, and the scripts that fit the screen.
using System;
using UnityEngine;
using UnityEngine.Audio;

namespace Host
{
    public static partial class Scenes
    {
        // The mixer asset and its two snapshots: one for the whole run, as assets are.
        static readonly AudioMixer mixer = new AudioMixer { parameters = { ["MusicVolume"] = 0f } };
        static readonly AudioMixerSnapshot musicOn = new AudioMixerSnapshot { audioMixer = mixer, values = { ["MusicVolume"] = 0f } };
        static readonly AudioMixerSnapshot musicOff = new AudioMixerSnapshot { audioMixer = mixer, values = { ["MusicVolume"] = -80f } };

        // The tabs, top to bottom, and the scenes they open. The top players are a screen of the main
        // menu, reached through "Loading" the first time.
        static readonly MenuSelector[] tabOrder = { MenuSelector.Spells, MenuSelector.Shop, MenuSelector.Menu, MenuSelector.TopPlayers, MenuSelector.Bank };
        static readonly string[] tabScenes = { "Base", "Shop", "MainMenu", "MainMenu", "Bank" };

        static GameObject Button(GameObject parent, string name) { GameObject g = Child(parent, name); g.Add<BoxCollider>(); return g; }

        /// <summary>The sound effects, by the index that the scripts play them at, on an AudioSource of their own.</summary>
        static void Sounds(GameObject g)
        {
            g.Add<AudioSource>();
            g.Add<SoundManager>(s => s.sounds = Load<AudioClip>("Sounds/Jump", "Sounds/Upgrade", "Sounds/Click", "Sounds/Coin", "Sounds/Purchase", "Sounds/Chest", "Sounds/Card"));
        }

        static void BuildMainMenu()
        {
            Vector3 away = new Vector3(0, 1500, 0);

            GameObject music = Root("Music");
            music.Add<AudioSource>();
            music.Add<MusicManager>(m => m.music = Load<AudioClip>("Music/Game", "Music/Town", "Music/Menu"));
            music.Add<FirstMusic>();
            Root("ApplicationPause").Add<ApplicationPauseSingleton>();

            GameObject ui = Root("UIRoot");
            Sounds(ui);
            ui.Add<MacCorrector>();
            ui.Add<ResizeManager>();
            GameObject camera = Child(ui, "Camera");
            camera.tag = "MainCamera";
            camera.Add<Camera>(c => { c.orthographic = true; c.orthographicSize = UIHeight / 2; });

            TopAndTabs(ui);
            GameObject battle = Button(ui, "Battle");
            battle.Add<ChangeScale>();
            battle.Add<OpenSceneRedactor>(r => r.OS = battle.Add<OpenScene>(o => o.SM = SceneMusic.Game));

            // Settings slide in on their key (the shade behind them snaps); the profile pops.
            Button(ui, "SettingsButton").Add<UpgradeMenuLocalPosition>(u => u.Key = "Settings").gameObject
                .Add<ClickStateClass>(c => c.state = State.MenuSettings);
            GameObject shade = Widget<UISprite>(ui, "Shade").gameObject;
            shade.transform.localPosition = away;
            shade.Add<NewLocalPosition>(n => n.key = "Settings");
            GameObject settings = Child(ui, "Settings");
            settings.transform.localPosition = away;
            settings.Add<TweenLocalPosition>(t => t.key = "Settings");
            settings.Add<WidgetCorrector>();
            Button(settings, "Close").Add<UpgradeMenuLocalPosition>(u => { u.Key = "Settings"; u.NewPosition = away; }).gameObject
                .Add<ClickStateClass>(c => c.state = State.MainMenu);
            AudioSource player = settings.Add<AudioSource>();
            AudioClip[] tracks = Load<AudioClip>("Music/Menu1", "Music/Menu2");
            Button(settings, "MusicOn").Add<MusicSnapshoter>(m => { m.musicSource = player; m.mixer = mixer; m.snapshotForApply = musicOn;
                m.stringNameExposedParameter = "MusicVolume"; m.clip = tracks; });
            Button(settings, "MusicOff").Add<MusicSnapshoter>(m => { m.musicSource = player; m.mixer = mixer; m.snapshotForApply = musicOff;
                m.stringNameExposedParameter = "MusicVolume"; m.clip = tracks; });

            Button(ui, "ProfileButton").Add<MenuLocalScale>(m => m.Key = "Profile");
            GameObject profile = Child(ui, "Profile");
            profile.transform.localScale = Vector3.zero;
            profile.Add<NewLocalScale>(n => n.key = "Profile");
            profile.Add<NewLocalScale>(n => { n.key = "ProfileClose"; n.Startscale = Vector3.one; n.Finishscale = Vector3.zero; });
            Button(profile, "Close").Add<MenuLocalScale>(m => m.Key = "ProfileClose");
            Widget<UILabel>(profile, "Gold").gameObject.Add<GoldCount>();
            Widget<UILabel>(profile, "Silver").gameObject.Add<SilverCount>();
            GameObject rename = Button(profile, "Rename");
            rename.Add<ChangeName>(c => c.text = Widget<UILabel>(rename, "Price"));
            Widget<UILabel>(rename, "Coins").gameObject.Add<GoldLocalization>(g => g.Number = 100);

            // The town seen through a window of the menu, fitted to the screen.
            GameObject view = Child(ui, "View");
            Child(view, "TopLeft").transform.localPosition = new Vector3(-0.25f, 0.25f, 0) * UIHeight;
            Child(view, "BottomRight").transform.localPosition = new Vector3(0.25f, -0.25f, 0) * UIHeight;
            GameObject town = Child(Root("Town"), "Camera");
            town.Add<Camera>();
            town.Add<UIViewport>(v => { v.topLeft = view.transform.Find("TopLeft"); v.bottomRight = view.transform.Find("BottomRight"); });
            town.Add<CameraCorrector>();
            Escape("Escape", State.MainMenu);
        }

        // The counters and the tab bar, on the main menu and on each screen that its tabs open.
        static void TopAndTabs(GameObject ui)
        {
            GameObject top = Child(ui, "Top");
            top.Add<UISprite>();
            top.Add<WidthWidgetCorrector>();
            GameObject gold = Child(top, "Gold");
            gold.Add<UILabel>();
            GameObject coins = Child(gold, "Coins");
            for (int i = 0; i < 10; i++)
            {
                GameObject coin = Child(coins, "Coin" + i);
                coin.Add<UISprite>();
                coin.Add<ParticleCoin>(p => p.PS = coin.Add<ParticleSystem>());
            }
            gold.Add<GoldCost>(g => { g.Gold = Widget<UISprite>(gold, "Icon").transform; g.Parent = coins; });
            GameObject silver = Child(top, "Silver");
            silver.Add<UILabel>();
            silver.Add<SilverCost>();
            silver.Add<GoldScale>();
            Widget<UILabel>(top, "Rating").gameObject.Add<RatingCost>();

            // The tabs, top to bottom, and the marker that StartMenuSelect puts on the chosen one.
            GameObject tabs = Child(ui, "Tabs");
            State[] states = { State.Base, State.Shop, State.MainMenu, State.TopPlayers, State.Bank };
            Transform[] emblems = new Transform[5];
            for (int i = 0; i < 5; i++)
            {
                int n = i;
                GameObject tab = Button(tabs, tabOrder[n].ToString());
                tab.transform.localPosition = new Vector3(0, 200 - 100 * n, 0);
                tab.Add<UISprite>();
                tab.Add<MenuSelect>(m => m.sel = tabOrder[n]);
                tab.Add<ClickStateClass>(c => { c.state = states[n]; c.ImpossibleClick = tabOrder[n] == MenuSelector.Menu; });
                tab.Add<OpenScene>(o => { o.FirstSceneName = o.SceneName = tabScenes[n]; o.LoadingScene = false; o.SM = SceneMusic.Menu; });
                if (tabOrder[n] == MenuSelector.TopPlayers) tab.Add<CheckTopPlayers>();
                emblems[n] = tab.transform;
            }
            Widget<UISprite>(tabs.transform.Find("Shop").gameObject, "Glow").gameObject.Add<ButtonShopEffect>();
            Child(tabs, "Marker").Add<StartMenuSelect>(s => s.Emblems = emblems);
        }

        // The way back from the Bank, the spells and the shop, beside their counters and tabs: the
        // button returns to the screen that opened it, with that screen's tab marked, and Escape presses it.
        static void ExtendBank_Back() { Back(State.Bank); }
        static void ExtendBase_Back() { Back(State.Base); }
        static void ExtendShop_Back() { Back(State.Shop); }

        static void Back(State screen)
        {
            GameObject back = Escape("Back", screen);
            back.Add<BoxCollider>();
            back.Add<BackScene>();
            back.Add<ClickStateClass>(c => c.state = State.MainMenu);
            int from = Array.IndexOf(tabScenes, BackScene.SceneName);
            if (from >= 0) back.Add<MenuSelect>(m => m.sel = tabOrder[from]);
            TopAndTabs(Game.Find("UIRoot"));
        }

        /// <summary>A root that sets the screen Escape goes back from, and reads Escape.</summary>
        static GameObject Escape(string name, State screen)
        {
            GameObject g = Root(name);
            g.Add<EscapeStateClass>();
            g.Add<StartStateClass>(s => s.state = screen);
            return g;
        }
    }
}
