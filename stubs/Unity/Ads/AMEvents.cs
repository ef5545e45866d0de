// Stand-in for the ads SDK (AMEvents): not the real SDK. Nothing is drawn: it records the ads it
// is asked to show and prints them; a rewarded video plays to its end at once and reports it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AMEvents
{
    public static class Ad
    {
        /// <summary>The ads asked for so far, in order.</summary>
        public static readonly List<string> Asked = new List<string>();
        static bool cross;
        public static event Action CrossClicked;

        public static void EnableCross(bool enable) { cross = enable; }
        /// <summary>The player taps the SDK's cross-promotion button, which shows while enabled.</summary>
        public static void TapCross() { if (cross && CrossClicked != null) CrossClicked(); }

        static void Show(string ad)
        {
            Asked.Add(ad);
            Debug.Log((Banner.IsAdDisabled() && ad != "rewarded video" ? "Ad not shown, ads are off: " : "Ad shown: ") + ad);
        }

        public static class Banner
        {
            static bool disabled;
            public static event Action Click;
            public static void DisableAd() { disabled = true; }
            public static bool IsAdDisabled() { return disabled; }
            /// <summary>The player taps the banner.</summary>
            public static void Tap() { if (Click != null) Click(); }
        }

        public static class Interstitial
        {
            public static void ShowInterstitial() { Show("interstitial"); }
            public static void ShowMandatoryInterstitial() { Show("mandatory interstitial"); }
            public static bool IsVideoLoaded() { return true; }
            public static bool IsInterstitialLoaded() { return true; }
        }

        public static class RewardedVideo
        {
            public static event Action<int> Success;
            public static event Action Closed;
            public static event Action Ready;
            public static bool IsRewardedVideoReady() { return true; }
            public static void ShowRewardedVideo()
            {
                Show("rewarded video");
                if (Success != null) Success(1);
                if (Closed != null) Closed();
                if (Ready != null) Ready();
            }
        }
    }
}
