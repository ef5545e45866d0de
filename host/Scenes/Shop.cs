// The "Shop" scene: the chests for sale, the daily chest, and the chest screen that deals the cards.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildShop()
        {
            // The five names follow ChestType's order, so index i doubles as the chest type;
            // prices covers only the first four, the chests for sale.
            string[] names = { "SilverChest", "SmallGoldChest", "AvarageGoldChest", "LargeGoldChest", "BonusChest" };
            float[] prices = { 500, 100, 500, 2000 };

            // Server and timer objects sit at the root, outside UIRoot.
            Root("ChestClickServer").Add<ChestClickServer>();
            Root("TimerForLimit").Add<TimerForLimit>();
            GameObject ui = Root("UIRoot");
            Sounds(ui);
            GameObject shop = Child(ui, "Shop");
            shop.Add<NewLocalPosition>(n => n.key = "Shop");
            // Only the four chests for sale get a shop button, and the bonus chest appears as
            // DailyChest below; for example i = 3 gives LargeGoldChest at 2000.
            for (int i = 0; i < 4; i++)
            {
                GameObject button = Child(shop, names[i]);
                UILabel price = Widget<UILabel>(button, "Price");
                ChestCost cost = button.Add<ChestCost>(c => { c.Chest = (ChestType)i; c.Price = prices[i]; c.text = price;
                    c.textSilver = Widget<UILabel>(button, "Count"); c.sprite = Widget<UISprite>(button, "Coin"); });
                // Silver marks the first button, the chest bought for silver.
                price.gameObject.Add<AvailableGoldChestLabel>(a => { a.coins = cost; a.Silver = i == 0; a.color = new[] { Color.white, Color.red }; });
            }
            GameObject daily = Child(shop, "DailyChest");
            daily.Add<BoxCollider>();
            // The daily chest gets no price: it sets only its type and three cards, with a
            // cooldown timer that has its own Animator.
            daily.Add<ChestCost>(c => { c.Chest = ChestType.BonusChest; c.CardsCount = 3; });
            daily.Add<TimerForCooldownOfChest>(t => { t.Text = Widget<UILabel>(daily, "Timer"); t.Anim = daily.Add<Animator>(); });

            GameObject screen = Child(ui, "Chest");
            // The chest screen is placed 3000 units up, apart from the shop, and has its own
            // NewLocalPosition key.
            screen.transform.localPosition = Vector3.up * 3000;
            screen.Add<NewLocalPosition>(n => n.key = "Chest");
            UILabel left = Widget<UILabel>(screen, "CardsLeft");
            GameObject card = Child(screen, "Card");
            card.Add<Animator>();
            GameObject stars = Child(card, "Stars");
            // Five star sprites, Star0 to Star4, sit under one Stars object that
            // NewCardInformation receives whole.
            for (int i = 0; i < 5; i++) Widget<UISprite>(stars, "Star" + i);
            GameObject filler = Child(card, "Filler");
            card.Add<NewCardInformation>(n => { n.Icon = Widget<UISprite>(card, "Icon"); n.NameLabel = Widget<UILabel>(card, "Name");
                n.LevelLabel = Widget<UILabel>(card, "Level"); n.CardsCountLabel = Widget<UILabel>(card, "Count"); n.BonusCountLabel = Widget<UILabel>(card, "Bonus");
                n.Filler = filler; n.Stars = stars; n.Fill = Widget<UI2DSprite>(filler, "Fill"); n.FillLabel = Widget<UILabel>(filler, "FillLabel");
                n.OrangeSprite = Resources.Load<Sprite>("orange"); n.GreenSprite = Load<Sprite>("green"); });
            // Unlike the shop loop, this one runs over all five names, so the bonus chest also has
            // an opening chest on the screen; every chest shares the one Card and the CardsLeft
            // label.
            for (int i = 0; i < names.Length; i++)
            {
                GameObject chest = Child(screen, names[i]);
                chest.Add<BoxCollider>();
                // The clips deal a card through Change at their start (an event named Open would reach
                // ChestAnimation.Open too; a later one would read the count of a click that came since).
                Animator clips = chest.Add<Animator>();
                Clip(clips, "Open", "Change", 0f);
                Clip(clips, "Tap", "Change", 0f);
                ChestAnimation anim = chest.Add<ChestAnimation>();
                chest.Add<OpenChest>(o => { o.CA = anim; o.MagicObject = card; o.CardsCountLabel = left; o.CT2 = (ChestType)i; });
                chest.Add<NewChestPosition>(n => n.Chest = (ChestType)i);
            }
            GameObject tap = Child(screen, "TapChest");
            tap.Add<ChestCards>();
            // SmallWoodChest has the same value as SilverChest.
            tap.Add<TapChest>(t => { t.Chest = ChestType.SmallWoodChest; t.Coll = tap.Add<BoxCollider>();
                t.PCE = tap.Add<Particlechesteffect>(p => p.PS = tap.Add<ParticleSystem>()); });
        }
    }
}
