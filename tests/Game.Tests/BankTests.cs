/*
 * Tests the in-app store scene: pack prices, paid and unpaid gold and no-ads purchases, restore,
 * the Inapp handlers and the statistics posted to the host game server. UnityPurchasing.Pays
 * decides whether the store accepts a payment. It is only true inside Pay, so a plain click is
 * always an unpaid purchase. Server.Count counts the recorded requests for a path, optionally
 * filtered by a text. Tests compare counts taken before and after an action rather than absolute
 * numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Inapp;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class BankTests
    {
        /// <summary>
        /// The game server held by the in-process host; its Profiles and request counts are read
        /// after each action.
        /// </summary>
        static GameServer.GameServer Server { get { return global::Host.Game.Server; } }
        static Vector3 At(string path) { return Session.Find(path).transform.localPosition; }

        /// <summary>Clicks with the store set to take the payment, and gives its answer.</summary>
        static void Pay(string path)
        {
            // Pays is reset in finally, so an exception from the click cannot leave later
            // purchases paid.
            UnityPurchasing.Pays = true;
            try { Session.Run("click " + path); }
            finally { UnityPurchasing.Pays = false; }
            // The frame lets the store's answer be handled before the caller checks gold, prefs or
            // panels.
            Engine.Frame();
        }

        [Fact]
        public void EachPackShowsItsPriceFromTheStore()
        {
            Session.Open("Bank", null, Time.Step);
            // The store's localized price strings, with the currency sign, end up in each pack's
            // Price label.
            Assert.Equal("$0.99", Session.Label("UIRoot/Gold300/Price"));
            Assert.Equal("$14.99", Session.Label("UIRoot/Gold6500/Price"));
            Assert.Equal("$1.99", Session.Label("UIRoot/Ads/Buy/Price"));
        }

        [Fact]
        public void AnUnpaidPurchaseClosesTheWaitAndGivesNoGold()
        {
            // The script clicks the 500 pack with no payment and then dumps the prefs.
            string output = Session.Host(Session.Prefs(), null, "scene Bank", "wait 0.1", "click UIRoot/Gold500", "wait 0.1", "prefs");
            Assert.Contains("Show wait", output);
            Assert.Contains("Purchase failed: 500 Gold", output);
            Assert.Contains("Analytics Purchase: purchase Cancel 500 GOLDS", output);
            // "Close wait" must come after "Purchase failed", so the wait overlay closes on the
            // failure. No "Gold =" line in the dump means gold was never saved.
            Assert.Contains("Close wait", output.Substring(output.IndexOf("Purchase failed")));
            Assert.DoesNotContain("Gold =", output);
        }

        [Fact]
        public void APaidPackAddsItsGoldFliesTheCoinsSavesAndReports()
        {
            Session.Open("Bank", "{\"Gold\":20}", Time.Step);
            // Counts taken now so that only the requests made by this purchase are compared.
            int clicked = Server.Count("/api/stat/store_item_clicked", "3000 GOLDS"), success = Server.Count("/api/stat/store_item_purchase", "Success");
            var coins = new List<float>();
            // The delegate records the amount each AddGoldRewiewEvent carries. It is detached in
            // finally because the event belongs to the GameStats type and would otherwise keep
            // firing into this list in later tests.
            GameStats.AddGoldRewiewDelegate fly = (at, value) => coins.Add(value);
            GameStats.AddGoldRewiewEvent += fly;
            try { Pay("UIRoot/Gold3000"); }
            finally { GameStats.AddGoldRewiewEvent -= fly; }
            // 20 + 3000 = 3020; the purchase also adds 3000 to the earned-gold counter.
            Assert.Equal(3020f, GameStats.GetGold());
            Assert.Equal(3000f, GameStats.GetAchieveGold());
            // A single event of 3000 is raised, not one per coin.
            Assert.Equal(new[] { 3000f }, coins);
            Assert.Equal("3020", Server.Profiles[GameStats.GetUID()]["Gold"]);
            Assert.Equal(clicked + 1, Server.Count("/api/stat/store_item_clicked", "3000 GOLDS"));
            Assert.Equal(success + 1, Server.Count("/api/stat/store_item_purchase", "Success"));
            Assert.Contains("Purchase: purchase Success 3000 Golds", Analytics.Events);
            // A local scale of zero means the wait overlay has been hidden again.
            Assert.Equal(Vector3.zero, Session.Find("UIRoot/Wait").transform.localScale);
        }

        // Fewer than ten coins fly for 5 gold; once the last lands, the counter shows the whole total.
        [Fact]
        public void TheGoldCounterEndsAtTheTotalWhateverTheNumberOfCoins()
        {
            Session.Open("Bank", "{\"Gold\":500}", Time.Step);
            // The total is already 505 before AddGoldVoid adds its 5. After 1.5 s the label's
            // digits must end at 505 rather than short of it.
            GameStats.SetGold(505);
            GameStats.AddGoldVoid(Vector3.zero, 5);
            Session.Run("wait 1.5");
            Assert.Equal("[504343]00[-][FFFFFF]505[-]", Session.Label("UIRoot/Top/Gold"));
        }

        [Fact]
        public void UnpaidNoAdsShowsAnInterstitialAndKeepsTheAds()
        {
            // A no-ads click with no payment asks for a mandatory interstitial, and no NoAds line
            // is saved.
            string output = Session.Host(Session.Prefs(), null, "scene Bank", "wait 0.1", "click UIRoot/Ads/Buy", "wait 0.1", "prefs");
            Assert.Contains("Ad shown: mandatory interstitial", output);
            Assert.DoesNotContain("NoAds =", output);
        }

        [Fact]
        public void PaidNoAdsSwapsThePanelsAndIsKept()
        {
            Session.Open("Bank", null, Time.Step);
            Assert.Equal(Vector3.zero, At("UIRoot/Ads"));
            // The Gold3000 pack sits at -400 while the Ads panel shows. Buying no-ads moves the
            // Ads panel 6000 up, brings NoAds to zero and lifts the pack to -300.
            Assert.Equal(new Vector3(0, -400, 0), At("UIRoot/Gold3000"));
            Pay("UIRoot/Ads/Buy");
            Assert.Equal(Vector3.up * 6000, At("UIRoot/Ads"));
            Assert.Equal(Vector3.zero, At("UIRoot/NoAds"));
            Assert.Equal(new Vector3(0, -300, 0), At("UIRoot/Gold3000"));
            Assert.Equal(0f, Session.Get<UI2DSprite>("UIRoot/DownBanner").alpha);
            Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
            Assert.Equal(1, PlayerPrefs.GetInt("Paid"));
            // Paying sets both NoAds and Paid to 1, fades the bottom banner to 0 and disables the
            // SDK banner.
            Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        }

        [Fact]
        public void NoAdsStoredIsReadAgainAtStart()
        {
            // With only NoAds stored, the start routine also writes Paid = 1, and no ad is shown
            // in nine seconds.
            string output = Session.Host(Session.Prefs("{\"NoAds\":1}"), null, "wait 9", "prefs");
            Assert.Contains("Paid = 1", output);
            Assert.DoesNotContain("Ad shown", output);
        }

        [Fact]
        public void TheCrossButtonBuysNoAdsOnlyWhileTheSdkShowsIt()
        {
            Session.Open("Bank", null, Time.Step);
            int asked = Server.Count("/api/stat/store_item_purchase", "NO ADS"), events = Analytics.Events.Count;
            // This first tap happens while the SDK hides the cross, so it must add nothing.
            AMEvents.Ad.TapCross();
            Engine.Frame();
            AMEvents.Ad.EnableCross(true);
            // The cross is disabled again in finally so that its state does not leak into other
            // tests.
            try { AMEvents.Ad.TapCross(); }
            finally { AMEvents.Ad.EnableCross(false); }
            Engine.Frame();
            // Only the second tap reaches analytics and the server. Its purchase is unpaid, so it
            // ends in Cancel.
            Assert.Equal(new[] { "Button: crossAdsButton", "Purchase: purchase Cancel NO ADS" }, Analytics.Events.Skip(events));
            Assert.Equal(asked + 1, Server.Count("/api/stat/store_item_purchase", "NO ADS"));
        }

        [Fact]
        public void RestoringGivesBackOnlyWhatWasPaid()
        {
            // A restore before any purchase prints its message but does not grant no-ads.
            string output = Session.Host(Session.Prefs(), null, "scene Bank", "wait 0.1", "click UIRoot/Restore", "wait 0.1", "prefs");
            Assert.Contains("Transactions restored.", output);
            Assert.DoesNotContain("NoAds =", output);
            Session.Open("Bank", null, Time.Step);
            Pay("UIRoot/Ads/Buy");
            Session.Open("Bank", null, Time.Step);
            // After a paid no-ads purchase, a fresh Bank scene shows the Restore button, and
            // restoring leaves NoAds at 1.
            Assert.True(Session.Find("UIRoot/Restore").activeSelf);
            Session.Run("click UIRoot/Restore");
            Engine.Frame();
            Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        }

        [Fact]
        public void TheBankTabReportsAStoreVisit()
        {
            Session.Boot();
            Session.Scene("MainMenu");
            int visits = Server.Count("/api/stat/store_visit");
            // Each click on the Bank tab posts one store_visit.
            Session.Run("click UIRoot/Tabs/Bank");
            Assert.Equal(visits + 1, Server.Count("/api/stat/store_visit"));
        }

        [Fact]
        public void TheInappHandlersDoWhatTheirCodeSays()
        {
            Session.Open("Bank", null, Time.Step);
            // Handle(true) with Golds 500 adds 500 to the 10 gold a fresh profile holds, giving
            // 510, and adds 500 to the earned-gold counter.
            new Purchase { Golds = 500 }.Handle(true);
            Assert.Equal(510f, GameStats.GetGold());
            Assert.Equal(500f, GameStats.GetAchieveGold());
            int asked = AMEvents.Ad.Asked.Count;
            // Handle(false) on a banner-disabling purchase still asks for one ad, and it sets
            // shallShowBanner to 0. Inapp1Handler.Handle(true) sets it back to 1 and hides the Ads
            // panel.
            new Purchase { DisableBanner = true }.Handle(false);
            Assert.Equal(asked + 1, AMEvents.Ad.Asked.Count);
            Assert.Equal(0, PlayerPrefs.GetInt("shallShowBanner"));
            new Inapp1Handler().Handle(true);
            Assert.Equal(1, PlayerPrefs.GetInt("shallShowBanner"));
            Assert.Equal(Vector3.up * 6000, At("UIRoot/Ads"));
            PurchasesContainer catalogue = PurchasesContainer.single;
            // The catalogue holds six purchases. Its prices carry no currency sign, the no-ads
            // item is not consumable and an unknown id gives -1.
            Assert.Equal(6, catalogue.GetPurchasesCount());
            Assert.Equal("0.99", catalogue.GetPurchase(0).price);
            Assert.False(catalogue.GetPurchase("com.evdadex.ClashOfMagic.noads").isConsumable);
            Assert.Equal(-1, catalogue.GetPurchaseNum("unknown"));
        }
    }
}
