// The spells screen "Base": a card for each spell, the upgrade panel, the menu lights, the force and the hints.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildBase()
        {
            // Local helpers that add a child with a UILabel or a UISprite and return the child, so
            // that further scripts can be added to it.
            GameObject LabelChild(GameObject parent, string name) { GameObject g = Child(parent, name); g.Add<UILabel>(); return g; }
            GameObject SpriteChild(GameObject parent, string name) { GameObject g = Child(parent, name); g.Add<UISprite>(); return g; }

            GameObject ui = Root("UIRoot");
            Sounds(ui);
            LabelChild(ui, "Power").Add<PowerCost>();
            GameObject lights = Child(ui, "Lights");
            // One sprite per Lighter value, named after the value, and each GreenLight is given
            // its own value.
            foreach (Lighter l in Enum.GetValues(typeof(Lighter))) SpriteChild(lights, l.ToString()).Add<GreenLight>(g => g.Green = l);

            GameObject hint = Child(ui, "Hint");
            ChangeNotionIcon text = LabelChild(hint, "Text").Add<ChangeNotionIcon>();
            // ChangeMagicIcon gets the label's ChangeNotionIcon, plus a UIPanel and a
            // LoadAssetBundles added to the hint itself. Its scroller and vector lists are empty,
            // and StartVec and FinishVec share one empty array.
            hint.Add<ChangeMagicIcon>(c => { c.CNI = text; c.Pan = hint.Add<UIPanel>(); c.LAB = hint.Add<LoadAssetBundles>();
                c.Scroller = new GameObject[0]; c.StartVec = c.FinishVec = new Vector3[0]; });

            GameObject cards = Child(ui, "Cards");
            // Cards are named by the spell string as is, spaces included, for example "Cards/Fire
            // Ball".
            foreach (string spell in PossibleMagic.Magic)
            {
                GameObject card = Child(cards, spell);
                SpellLevel sl = card.Add<SpellLevel>(s => s.Spell = spell);
                // Every display on the card reads from this MagicInformation, except the icon,
                // which reads the SpellLevel.
                MagicInformation mi = card.Add<MagicInformation>(m => m.SL = sl);
                SpriteChild(card, "Icon").Add<IconGenerate>(c => c.SL = sl);
                // The level label sits inside its backing sprite, so its path is
                // Cards/<spell>/LevelBack/Level.
                LabelChild(SpriteChild(card, "LevelBack"), "Level").Add<LevelInformation>(c => c.MI = mi);
                LabelChild(card, "Mana").Add<ManaInformation>(c => c.MI = mi);
                LabelChild(card, "Cards").Add<CardsInformation>(c => c.MI = mi);
                Child(card, "Fill").Add<UI2DSprite>().gameObject.Add<CardsFillInformation>(c => { c.MI = mi;
                    c.OrangeSprite = Resources.Load<Sprite>("orange"); c.GreenSprite = Load<Sprite>("green"); });
                SpriteChild(card, "Arrow").Add<CardsFillArrowInformation>(c => c.MI = mi);
                // The loop value is copied into n, so each lambda keeps its own star number from 1
                // to 5 even if it runs later.
                for (int i = 1; i <= 5; i++) { int n = i; SpriteChild(card, "Star" + n).Add<StarInformation>(c => { c.MI = mi; c.StarNumber = n; }); }
                // Info also brings back the panel that an upgrade closed.
                Child(card, "Info").Add<UpgradeInformation>(c => c.MI = mi).gameObject.Add<UpgradeMenuLocalPosition>(u => u.Key = "Upgrade");
            }

            GameObject up = Child(ui, "Upgrade");
            // The panel is moved by the key "Upgrade", the same key each card's Info object uses
            // to bring it back.
            up.Add<NewLocalPosition>(n => n.key = "Upgrade");
            LabelChild(up, "Name").Add<UpgradeNameInformation>();
            LabelChild(up, "Discription").Add<UpgradeDiscriptionInformation>();
            SpriteChild(up, "Icon").Add<UpgradeSpriteNameInformation>();
            // Each stat comes as a pair of the same script: the "Name" label has NameMagic set,
            // and the value label doesn't.
            LabelChild(up, "LevelName").Add<UpgradeLevelInformation>(c => c.NameMagic = true);
            LabelChild(up, "Level").Add<UpgradeLevelInformation>();
            LabelChild(up, "ManaName").Add<UpgradeManaInformation>(c => c.NameMagic = true);
            LabelChild(up, "Mana").Add<UpgradeManaInformation>();
            LabelChild(up, "Cards").Add<UpgradeCardsInformation>();
            SpriteChild(up, "CardsFill").Add<UpgradeFillCardsInformation>();
            LabelChild(up, "Stat1Name").Add<UpgradePropertiesInformation>(c => c.NameMagic = true);
            LabelChild(up, "Stat1").Add<UpgradePropertiesInformation>();
            LabelChild(up, "Stat2Name").Add<UpgradePropertiesInformation2>(c => c.NameMagic = true);
            LabelChild(up, "Stat2").Add<UpgradePropertiesInformation2>();
            LabelChild(up, "RangeName").Add<UpgradePropertiesInformation3>(c => c.NameMagic = true);
            LabelChild(up, "Range").Add<UpgradePropertiesInformation3>();
            // Health has a value label but no name label.
            LabelChild(up, "Health").Add<UpgradePropertiesInformation4>();
            LabelChild(up, "Gain1").Add<UpgradePropertiesNumbersInformation>();
            LabelChild(up, "Gain2").Add<UpgradePropertiesNumbersInformation2>();
            LabelChild(up, "Gain3").Add<UpgradePropertiesNumbersInformation3>();
            LabelChild(up, "Gain4").Add<UpgradePropertiesNumbersInformation4>();
            LabelChild(up, "LevelGain").Add<UpgradePropertiesNumbersInformation5>();
            // The same copy of the loop value gives the panel's five stars their numbers.
            for (int i = 1; i <= 5; i++) { int n = i; SpriteChild(up, "Star" + n).Add<UpgradeStarInformation>(c => c.StarNumber = n); }
            LabelChild(up, "Cost").Add<UpgradeLabel>();
            SpriteChild(up, "Coin").Add<UpgradeSprite>();
            LabelChild(up, "CostNumber").Add<UpgradeNumberLabel>();
            LabelChild(up, "Phrase").Add<PhraseUpgradeLabel>();
            GameObject button = SpriteChild(up, "Button");
            // The BoxCollider is what NGUI's raycast hits, and Game.Reachable also requires it to
            // be enabled.
            button.Add<BoxCollider>();
            button.Add<UpgradeButton>();
        }
    }
}
