/*
 * Tests advertising, the no-ads offer, the rewarded video, the rating request, the pause keys,
 * analytics events and the PlayerPrefsdelete component. Some tests run a scripted session through
 * Session.Host and search its printed output. Others open a scene in process and check panel
 * positions: a panel at local position zero is on screen and one moved away is hidden.
 * AMEvents.Ad.Asked lists the ad kinds requested and Analytics.Events lists event strings in
 * order. Tests take a count before an action and compare only what was added after it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsTests
    {
        /// <summary>
        /// Local position of the object at a scene path; zero means the panel is showing.
        /// </summary>
        static Vector3 At(string path) { return Session.Find(path).transform.localPosition; }

        [Theory]
        [InlineData(null, "wait 9", true)]
        [InlineData("{\"Paid\":1}", "wait 9", false)]
        [InlineData(null, "click Advert/Countdown", false)]
        public void TheCountdownEndsInAnInterstitialUnlessPaidOrSkipped(string prefs, string command, bool shown)
        {
            // The script waits 3 s, opens the Advert countdown, then either waits it out or clicks
            // the countdown, and waits 9 s more. With null prefs the player is unpaid; Paid 1
            // turns the countdown off entirely.
            string output = Session.Host(Session.Prefs(prefs), null, "wait 3", "show Advert", command, "wait 9");
            // The countdown text appears in both unpaid rows, including the skipped one, and never
            // for a paid player.
            Assert.Equal(prefs == null, output.Contains("Text \"An advertisement starts in 9 seconds\""));
            Assert.Equal(shown, output.Contains("Ad shown: interstitial"));
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("{\"FirstShow\":1}", true)]
        [InlineData("{\"FirstShow\":1,\"Paid\":1}", false)]
        public void TheNoAdsOfferOpensFromTheSecondStartWhileUnpaid(string prefs, bool offered)
        {
            // FirstShow 1 marks an earlier start. With it, the offer panel sits at zero and the
            // last analytics event is the offer's call.
            Session.Open("MainMenu", prefs, Time.Step);
            Assert.Equal(offered, At("AdsMenu/BadAds") == Vector3.zero);
            Assert.Equal(offered, Analytics.Events.Last() == "Button: Call Phrases");
            // The offer's text is one of the two phrase sets, NoAdsPhrases or NoAdsPhrases2.
            Assert.Contains(Session.Label("AdsMenu/BadAds/Text"), new[] { Words.GetWords("NoAdsPhrases"), Words.GetWords("NoAdsPhrases2") });
        }

        [Fact]
        public void CancellingTheOfferShowsAnInterstitialAndClosesIt()
        {
            Session.Open("MainMenu", "{\"FirstShow\":1}", Time.Step);
            // The count is taken first so that only the requests made by the Cancel click are
            // compared.
            int asked = AMEvents.Ad.Asked.Count;
            Session.Run("click AdsMenu/BadAds/Cancel");
            Assert.Equal("Button: Cancel Button", Analytics.Events.Last());
            Assert.Equal(new[] { "interstitial" }, AMEvents.Ad.Asked.Skip(asked));
            Engine.Wait(1f);
            // One second after cancelling, the panel has been moved 3000 up, out of view.
            Assert.Equal(Vector3.up * 3000, At("AdsMenu/BadAds"));
        }

        [Fact]
        public void TheBottomBannerRotatesItsPromotionsAndAnSdkBannerTapClicksIt()
        {
            Session.Open("Bank", null, Time.Step);
            // 15.1 seconds is long enough for the bottom banner to have moved on to a sprite whose
            // name starts with Banners/Promo.
            Engine.Wait(15.1f);
            Assert.StartsWith("Banners/Promo", Session.Get<UI2DSprite>("UIRoot/DownBanner").sprite2D.name);
            // The banner tap prints its OpenURL line to the console, so standard output is
            // captured. It is restored in finally, so an exception from Tap cannot leave later
            // tests writing into this buffer.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { AMEvents.Ad.Banner.Tap(); }
            finally { Console.SetOut(console); }
            Assert.StartsWith("OpenURL https://", output.ToString());
        }

        [Fact]
        public void ABottomBannerLeftWithoutPromotionsStillShows()
        {
            Session.Open("Bank", null, Time.Step);
            GameObject banner = new GameObject("EmptyBanner");
            banner.AddComponent<UI2DSprite>();
            // A DownBanner given an empty sprite array must still bring its sprite to full alpha
            // within a second.
            banner.AddComponent<DownBanner>().downBanner = new Sprite[0];
            Engine.Wait(1f);
            Assert.Equal(1f, banner.GetComponent<UI2DSprite>().alpha);
        }

        [Theory]
        [InlineData(0, "Ads", "AdsWait")]
        [InlineData(2, "AdsWait", "Ads")]
        public void TheAdCooldownShowsTheAdsOrTheWait(int minutes, string shown, string hidden)
        {
            // CooldownAds is written with DateTime.ToString in the local format. With 0 minutes
            // the wait is already over and the Ads panel shows; with 2 minutes the wait panel
            // shows instead.
            Session.Open("MainMenu", "{\"FirstTimeAds\":1,\"CooldownAds\":\"" + DateTime.Now.AddMinutes(minutes).ToString() + "\"}", Time.Step);
            Assert.Equal(Vector3.zero, At("AdsMenu/" + shown));
            Assert.NotEqual(Vector3.zero, At("AdsMenu/" + hidden));
            // Between 01:50 and 01:59 allows for the time that passes between writing the
            // preference and reading the label.
            if (minutes > 0) Assert.Matches("^01:5[0-9]$", Session.Label("AdsMenu/AdsWait/Time"));
        }

        [Fact]
        public void TheRewardedVideoPaysAGoldSavesAndStartsItsWait()
        {
            // A reward pays one gold: 5 becomes 6, the earned-gold counter becomes 1, and the host
            // server's profile for this UID stores "6".
            Session.Open("Bank", "{\"Gold\":5}", Time.Step);
            Assert.Equal(Vector3.zero, At("Rewarded/RewardedAvailable"));
            Session.Run("click Rewarded/RewardedAvailable/Watch");
            Assert.Equal("rewarded video", AMEvents.Ad.Asked.Last());
            Assert.Equal(6f, GameStats.GetGold());
            Assert.Equal(1f, GameStats.GetAchieveGold());
            Assert.Equal("6", global::Host.Game.Server.Profiles[GameStats.GetUID()]["Gold"]);
            // One frame is needed before the timer label shows the new wait, which starts just
            // under four minutes.
            Engine.Frame();
            Assert.Matches("^3m 5[0-9]s$", Session.Label("Rewarded/RewardedNotAvailableWithTimer/Time"));
            Assert.Equal(Vector3.zero, At("Rewarded/RewardedNotAvailableWithTimer"));
            Assert.NotEqual(Vector3.zero, At("Rewarded/RewardedAvailable"));
            // During the wait the Watch button refuses the click and the gold stays at 6.
            Assert.StartsWith("not clickable", Session.Run("click Rewarded/RewardedAvailable/Watch"));
            Assert.Equal(6f, GameStats.GetGold());
        }

        [Fact]
        public void TheMacVideoBannerPlaysClosesAfterFiveSecondsAndMutes()
        {
            Session.Boot();
            // Only the Mac branches play it (ResizeManager.IsMac is false here): played as they would.
            VideoBannerShow.PlayVideo();
            Assert.Equal(1f, Session.Get<UITexture>("VideoBanner").alpha);
            Assert.True(Session.Get<AudioSource>("VideoBanner").isPlaying);
            // The cross is disabled at first and only accepts a click once five seconds have
            // passed.
            Assert.StartsWith("not clickable", Session.Run("click VideoBanner/Cross"));
            Engine.Wait(5.1f);
            Assert.True(Session.Get<UIButton>("VideoBanner/Cross").isEnabled);
            Session.Run("click VideoBanner/Sound");
            Assert.True(Session.Get<AudioSource>("VideoBanner").mute);
            Session.Run("click VideoBanner/Cross");
            Assert.Equal(0f, Session.Get<UITexture>("VideoBanner").alpha);
        }

        [Theory]
        [InlineData("Rate", "True", false)]
        [InlineData("Later", "False", true)]
        public void TheRatingRequestKeepsTheAnswer(string button, string answer, bool askedAgain)
        {
            // ApplyScore.Req is static and is reset before each menu load, so the request can
            // appear again. Only the answer saved by the button decides whether it is shown on the
            // next load: Rate saves "True", Later saves "False".
            ApplyScore.Req = false;
            Session.Open("MainMenu", null, Time.Step);
            Assert.Equal(Vector3.zero, At("AdsMenu/ApplyScore"));
            Session.Run("click AdsMenu/ApplyScore/" + button);
            Assert.Equal(answer, GameStats.GetApplyScore());
            Engine.Wait(1f);
            Assert.NotEqual(Vector3.zero, At("AdsMenu/ApplyScore"));
            ApplyScore.Req = false;
            Session.Scene("MainMenu");
            Engine.Wait(1f);
            Assert.Equal(askedAgain, At("AdsMenu/ApplyScore") == Vector3.zero);
        }

        [Fact]
        public void SpaceAndThePauseButtonStopTheGameAndEscapeOrPlayResumeIt()
        {
            Session.Boot();
            // timeScale is global, so finally sets it back to 1; a failed assertion could
            // otherwise leave later tests with the clock stopped.
            try
            {
                Session.Run("key Space");
                Assert.Equal(0f, Time.timeScale);
                Session.Run("key Escape");
                Assert.Equal(1f, Time.timeScale);
                Session.Run("click Speed/Pause");
                Assert.Equal(0f, Time.timeScale);
                Session.Run("click Speed/Play");
                Assert.Equal(1f, Time.timeScale);
            }
            finally { Time.timeScale = 1f; }
        }

        [Fact]
        public void SceneButtonAndPurchaseEventsReachAnalytics()
        {
            Session.Open("Bank", null, Time.Step);
            // The slice starts one event back, so it includes the "Scene: Bank" event logged when
            // the scene opened.
            int start = Analytics.Events.Count - 1;
            Session.Run("click UIRoot/Gold300");
            // The frame lets the store's refusal arrive, which logs the Cancel event after the
            // Call event.
            Engine.Frame();
            Assert.Equal(new[] { "Scene: Bank", "Purchase: purchase Call 300 GOLDS", "Purchase: purchase Cancel 300 GOLDS" }, Analytics.Events.Skip(start));
        }

        [Theory]
        [InlineData(true, 10f)]
        [InlineData(false, 50f)]
        public void PlayerPrefsdeleteClearsTheSavedStateOnlyWhenSwitchedOn(bool delete, float gold)
        {
            // With delete on, the saved 50 gold is cleared within one frame and GetGold reports
            // 10. With delete off, 50 remains.
            Session.Boot("{\"Gold\":50}");
            new GameObject("Dev").AddComponent<PlayerPrefsdelete>().delete = delete;
            Engine.Frame();
            Assert.Equal(gold, GameStats.GetGold());
        }
    }
}
