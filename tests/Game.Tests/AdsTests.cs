using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsTests
    {
        static GameObject Find(string path) { return global::Host.Game.Find(path); }
        static Vector3 At(string path) { return Find(path).transform.localPosition; }

        static void Open(string scene, string prefs = null)
        {
            Session.Boot(prefs);
            Session.Scene(scene);
            Engine.Frame();
        }

        [Theory]
        [InlineData(null, "wait 9", true)]
        [InlineData("{\"Paid\":1}", "wait 9", false)]
        [InlineData(null, "click Advert/Countdown", false)]
        public void TheCountdownEndsInAnInterstitialUnlessPaidOrSkipped(string prefs, string command, bool shown)
        {
            string output = Session.Host(Session.Prefs(prefs), null, "wait 3", "show Advert", command, "wait 9");
            Assert.Equal(prefs == null, output.Contains("Text \"An advertisement starts in 9 seconds\""));
            Assert.Equal(shown, output.Contains("Ad shown: interstitial"));
        }

        [Theory]
        [InlineData(null, false)]
        [InlineData("{\"FirstShow\":1}", true)]
        [InlineData("{\"FirstShow\":1,\"Paid\":1}", false)]
        public void TheNoAdsOfferOpensFromTheSecondStartWhileUnpaid(string prefs, bool offered)
        {
            Open("MainMenu", prefs);
            Assert.Equal(offered, At("AdsMenu/BadAds") == Vector3.zero);
            Assert.Equal(offered, Analytics.Events.Last() == "Button: Call Phrases");
            Assert.Contains(Find("AdsMenu/BadAds/Text").GetComponent<UILabel>().text, new[] { Words.GetWords("NoAdsPhrases"), Words.GetWords("NoAdsPhrases2") });
        }

        [Fact]
        public void CancellingTheOfferShowsAnInterstitialAndClosesIt()
        {
            Open("MainMenu", "{\"FirstShow\":1}");
            int asked = AMEvents.Ad.Asked.Count;
            Session.Run("click AdsMenu/BadAds/Cancel");
            Assert.Equal("Button: Cancel Button", Analytics.Events.Last());
            Assert.Equal(new[] { "interstitial" }, AMEvents.Ad.Asked.Skip(asked));
            Engine.Wait(1f);
            Assert.Equal(Vector3.up * 3000, At("AdsMenu/BadAds"));
        }

        [Fact]
        public void TheBottomBannerRotatesItsPromotionsAndAnSdkBannerTapClicksIt()
        {
            Open("Bank");
            Engine.Wait(15.1f);
            Assert.StartsWith("Banners/Promo", Find("UIRoot/DownBanner").GetComponent<UI2DSprite>().sprite2D.name);
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { AMEvents.Ad.Banner.Tap(); }
            finally { Console.SetOut(console); }
            Assert.StartsWith("OpenURL https://", output.ToString());
        }

        [Theory]
        [InlineData(0, "Ads", "AdsWait")]
        [InlineData(2, "AdsWait", "Ads")]
        public void TheAdCooldownShowsTheAdsOrTheWait(int minutes, string shown, string hidden)
        {
            Open("MainMenu", "{\"FirstTimeAds\":1,\"CooldownAds\":\"" + DateTime.Now.AddMinutes(minutes).ToString() + "\"}");
            Assert.Equal(Vector3.zero, At("AdsMenu/" + shown));
            Assert.NotEqual(Vector3.zero, At("AdsMenu/" + hidden));
            if (minutes > 0) Assert.Matches("^01:5[0-9]$", Find("AdsMenu/AdsWait/Time").GetComponent<UILabel>().text);
        }

        [Fact]
        public void TheRewardedVideoPaysAGoldSavesAndStartsItsWait()
        {
            Open("Bank", "{\"Gold\":5}");
            Assert.Equal(Vector3.zero, At("Rewarded/RewardedAvailable"));
            Session.Run("click Rewarded/RewardedAvailable/Watch");
            Assert.Equal("rewarded video", AMEvents.Ad.Asked.Last());
            Assert.Equal(6f, GameStats.GetGold());
            Assert.Equal(1f, GameStats.GetAchieveGold());
            Assert.Equal("6", global::Host.Game.Server.Profiles[GameStats.GetUID()]["Gold"]);
            Engine.Frame();
            Assert.Matches("^3m 5[0-9]s$", Find("Rewarded/RewardedNotAvailableWithTimer/Time").GetComponent<UILabel>().text);
            Assert.Equal(Vector3.zero, At("Rewarded/RewardedNotAvailableWithTimer"));
            Assert.NotEqual(Vector3.zero, At("Rewarded/RewardedAvailable"));
        }

        [Fact]
        public void TheMacVideoBannerPlaysClosesAfterFiveSecondsAndMutes()
        {
            Session.Boot();
            // Only the Mac branches play it (ResizeManager.IsMac is false here): played as they would.
            VideoBannerShow.PlayVideo();
            Assert.Equal(1f, Find("VideoBanner").GetComponent<UITexture>().alpha);
            Assert.True(Find("VideoBanner").GetComponent<AudioSource>().isPlaying);
            Assert.StartsWith("not clickable", Session.Run("click VideoBanner/Cross"));
            Engine.Wait(5.1f);
            Assert.True(Find("VideoBanner/Cross").GetComponent<UIButton>().isEnabled);
            Session.Run("click VideoBanner/Sound");
            Assert.True(Find("VideoBanner").GetComponent<AudioSource>().mute);
            Session.Run("click VideoBanner/Cross");
            Assert.Equal(0f, Find("VideoBanner").GetComponent<UITexture>().alpha);
        }

        [Theory]
        [InlineData("Rate", "True", false)]
        [InlineData("Later", "False", true)]
        public void TheRatingRequestKeepsTheAnswer(string button, string answer, bool askedAgain)
        {
            ApplyScore.Req = false;
            Open("MainMenu");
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
            Open("Bank");
            int start = Analytics.Events.Count - 1;
            Session.Run("click UIRoot/Gold300");
            Engine.Frame();
            Assert.Equal(new[] { "Scene: Bank", "Purchase: purchase Call 300 GOLDS", "Purchase: purchase Cancel 300 GOLDS" }, Analytics.Events.Skip(start));
        }

        [Theory]
        [InlineData(true, 10f)]
        [InlineData(false, 50f)]
        public void PlayerPrefsdeleteClearsTheSavedStateOnlyWhenSwitchedOn(bool delete, float gold)
        {
            Session.Boot("{\"Gold\":50}");
            new GameObject("Dev").AddComponent<PlayerPrefsdelete>().delete = delete;
            Engine.Frame();
            Assert.Equal(gold, GameStats.GetGold());
        }
    }
}
