// The "Bank": the gold packs and the no-ads item bought from the store, restoring purchases and
// the ads panels. The store objects live from the first scene on, as every scene may buy.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void ExtendStart_Store()
        {
            GameObject store = Root("Store");
            store.Add<ShopClickServer>();
            store.Add<ShopClickPurchasesServer>();
            store.Add<ShopClickStateServer>();
            store.Add<Purchaser>();
            store.Add<DontDestroy>();
        }

        // The Bank tab's click list also reports a visit to the store.
        static void ExtendMainMenu_Store()
        {
            Game.Find("UIRoot/Tabs/Bank").Add<UIButton>(b => b.onClick.Add(new EventDelegate(ShopClickServer.Instance.Click)));
        }

        static void BuildBank()
        {
            Sounds(Root("SoundManager"));
            GameObject ui = Root("UIRoot");
            ui.Add<StartSceneAnalytics>();
            GameObject ads = AdsPanel(ui, "Ads", false);
            AdsPanel(ui, "NoAds", false);
            int[] gold = { 300, 500, 1000, 3000, 6500 };
            var packs = new Transform[6];
            for (int i = 0; i < 6; i++)
            {
                int id = i;
                GameObject pack = Child(i < 5 ? ui : ads, i < 5 ? "Gold" + gold[i] : "Buy");
                pack.Add<PurchaseClick>(c => c.buyId = id);
                packs[i] = pack.transform;
                GameObject price = Child(pack, "Price");
                price.Add<UILabel>();
                price.Add<InappPurchasePrice>(p => p.type = id);
            }
            ui.Add<BankPurchases>(b =>
            {
                b.Purchases = new[] { packs[3], packs[4] };
                b.Vec = new[] { new Vector3(0, -300, 0), new Vector3(0, -400, 0) };
            });
            Child(ui, "Restore").Add<RestorePurchasesClick>();
            GameObject wait = Child(ui, "Wait");
            wait.Add<WaitAlert>(w => w.root = wait.transform);
            Child(wait, "Close").Add<WaitAlertClose>();
            GameObject offline = Child(ui, "NoInternet");
            offline.Add<NoInternetAlert>(a => a.root = offline.transform);
            Child(offline, "Close").Add<NoInternetAlertClose>();
            GameObject banner = Child(ui, "DownBanner");
            banner.Add<UI2DSprite>();
            banner.Add<DownBanner>(d => d.downBanner = Load<Sprite>("Banners/Promo1", "Banners/Promo2"));
            banner.Add<BannerRegulation>();
            // After the panels, so that they listen when it first places them.
            Child(ui, "AdsPosition").Add<AdsPosition>();
        }

        /// <summary>A panel that MenuAgregator moves by its key (and pops, if it pops), off screen at first.</summary>
        static GameObject AdsPanel(GameObject parent, string key, bool pops)
        {
            GameObject panel = Child(parent, key);
            panel.transform.localPosition = Vector3.up * 3000;
            panel.Add<NewLocalPosition>(p => p.key = key);
            if (pops) panel.Add<NewLocalScale>(s => s.key = key);
            return panel;
        }
    }
}
