// Ads, the rating request and the game speed: the countdown before an interstitial and the
// speed keys from the first scene on, the Mac video banner kept for every scene, the no-ads
// offer, the rating request and the ad cooldown in the main menu, and the rewarded video in
// the Bank.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scenes.Build runs this after BuildStart because its name starts with "ExtendStart_",
        /// while every root is still inactive, so each field set here is in place before any Awake
        /// runs.
        /// </summary>
        static void ExtendStart_Ads()
        {
            Root("PlayerPrefsdelete").Add<PlayerPrefsdelete>();
            GameObject speed = Root("Speed");
            speed.Add<Timescaele>();
            speed.Add<TapPause>(t => t.Timescale = 0f);
            // Pause sets a time scale of 0, and Play leaves ChangeTimeScale's own default, so the
            // two buttons differ only in that field.
            Child(speed, "Pause").Add<ChangeTimeScale>(c => c.timescale = 0f);
            Child(speed, "Play").Add<ChangeTimeScale>();

            GameObject advert = Root("Advert");
            GameObject countdown = Child(advert, "Countdown");
            GameObject text = Child(countdown, "Text");
            GameObject content = Child(advert, "Content");
            // AplicationLoaded gets its two panels and label from here: One on the countdown, Two
            // on the content, and text on the countdown's child.
            countdown.Add<AplicationLoaded>(a => { a.One = countdown.Add<UIPanel>(); a.Two = content.Add<UIPanel>(); a.text = text.Add<UILabel>(); });

            GameObject video = Root("VideoBanner");
            video.Add<DontDestroy>();
            // This single AudioSource goes to both the banner and its mute button, so the mute
            // acts on the banner's own sound.
            AudioSource sound = video.Add<AudioSource>(s => s.clip = Resources.Load<AudioClip>("Sounds/VideoBanner"));
            video.Add<VideoBannerShow>(v => { v.UIT = video.Add<UITexture>(); v.AS = sound; });
            GameObject cross = Child(video, "Cross");
            GameObject label = Child(cross, "Label");
            cross.Add<BoxCollider>();
            cross.Add<CrossVideoBannerButton>(c => { c.Label = label.Add<UILabel>(); c.Button = cross.Add<UIButton>(); });
            GameObject mute = Child(video, "Sound");
            mute.Add<SoundBannerOption>(s =>
            {
                s.AS = sound;
                s.UI2D = mute.Add<UI2DSprite>();
                s.SoundMute_on = Resources.Load<Sprite>("Sprites/SoundMute_on");
                s.SoundMute_off = Resources.Load<Sprite>("Sprites/SoundMute_off");
            });
        }

        static void ExtendMainMenu_Ads()
        {
            GameObject root = Root("AdsMenu");
            root.Add<StartSceneAnalytics>();
            // True makes the offer pop: AdsPanel adds a NewLocalScale on the "BadAds" key besides
            // the move, and parks it at y 3000.
            GameObject offer = AdsPanel(root, "BadAds", true);
            GameObject text = Child(offer, "Text"), answer = Child(offer, "Answer");
            offer.Add<SaveLabel>(s => { s.Text = text.Add<UILabel>(); s.Answer = answer.Add<UILabel>(); });
            GameObject ok = Child(offer, "Ok");
            ok.Add<SelectPhrase>(s => s.Ok = true);
            ok.Add<PurchaseClick>(p => p.buyId = 5);
            GameObject cancel = Child(offer, "Cancel");
            cancel.Add<SelectPhrase>();
            cancel.Add<BannerShowOnCancel>();
            // Cancel sends the "BadAds" panel back to y 3000, the same off-screen spot that
            // AdsPanel starts it at.
            cancel.Add<UpgradeMenuLocalPosition>(u => { u.Key = "BadAds"; u.NewPosition = Vector3.up * 3000; });

            GameObject rate = AdsPanel(root, "ApplyScore", true);
            Child(rate, "Rate").Add<ApplyScore>();
            // Later passes "False"; Rate keeps ApplyScore's default value.
            Child(rate, "Later").Add<ApplyScore>(a => a.value = "False");

            AdsPanel(root, "Ads", false);
            GameObject wait = AdsPanel(root, "AdsWait", false);
            GameObject time = Child(wait, "Time");
            // The timer sits on the root but writes into the Time label inside the AdsWait panel.
            root.Add<TimerForAds>(t => t.Text = time.Add<UILabel>());

            // Last, so that the panels listen when it opens the offer; it reads the starts that
            // FirstShow counted before this one.
            GameObject show = Child(root, "BannerShow");
            show.Add<BannerShow>(b => b.Show = true);
            show.Add<FirstShow>();
        }

        /// <summary>
        /// Scenes.Build runs this for "Bank" after BuildBank and, by name order, after
        /// ExtendBank_Back.
        /// </summary>
        static void ExtendBank_Rewarded()
        {
            GameObject root = Root("Rewarded");
            GameObject watch = Child(AdsPanel(root, "RewardedAvailable", false), "Watch");
            AdsPanel(root, "RewardedNotAvailable", false);
            GameObject time = Child(AdsPanel(root, "RewardedNotAvailableWithTimer", false), "Time");
            // The Watch button drives the timer, whose label lives in a different panel; all three
            // panels start at y 3000 and move only by their keys.
            watch.Add<TimerForRewarded>(t => t.Text = time.Add<UILabel>());
        }
    }
}
