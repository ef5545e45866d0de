// The spells screen "Base": a card for each spell, the upgrade panel, the menu lights, the force and the hints.
using System;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildBase()
        {
            GameObject L(GameObject parent, string name) { GameObject g = Child(parent, name); g.Add<UILabel>(); return g; }
            GameObject S(GameObject parent, string name) { GameObject g = Child(parent, name); g.Add<UISprite>(); return g; }

            GameObject ui = Root("UIRoot");
            Sounds(ui);
            L(ui, "Power").Add<PowerCost>();
            GameObject lights = Child(ui, "Lights");
            foreach (Lighter l in Enum.GetValues(typeof(Lighter))) S(lights, l.ToString()).Add<GreenLight>(g => g.Green = l);

            GameObject hint = Child(ui, "Hint");
            ChangeNotionIcon text = L(hint, "Text").Add<ChangeNotionIcon>();
            hint.Add<ChangeMagicIcon>(c => { c.CNI = text; c.Pan = hint.Add<UIPanel>(); c.LAB = hint.Add<LoadAssetBundles>();
                c.Scroller = new GameObject[0]; c.StartVec = c.FinishVec = new Vector3[0]; });

            GameObject cards = Child(ui, "Cards");
            foreach (string spell in PossibleMagic.Magic)
            {
                GameObject card = Child(cards, spell);
                SpellLevel sl = card.Add<SpellLevel>(s => s.Spell = spell);
                MagicInformation mi = card.Add<MagicInformation>(m => m.SL = sl);
                S(card, "Icon").Add<IconGenerate>(c => c.SL = sl);
                L(S(card, "LevelBack"), "Level").Add<LevelInformation>(c => c.MI = mi);
                L(card, "Mana").Add<ManaInformation>(c => c.MI = mi);
                L(card, "Cards").Add<CardsInformation>(c => c.MI = mi);
                Child(card, "Fill").Add<UI2DSprite>().gameObject.Add<CardsFillInformation>(c => { c.MI = mi;
                    c.OrangeSprite = Resources.Load<Sprite>("orange"); c.GreenSprite = Load<Sprite>("green"); });
                S(card, "Arrow").Add<CardsFillArrowInformation>(c => c.MI = mi);
                for (int i = 1; i <= 5; i++) { int n = i; S(card, "Star" + n).Add<StarInformation>(c => { c.MI = mi; c.StarNumber = n; }); }
                // Info also brings back the panel that an upgrade closed.
                Child(card, "Info").Add<UpgradeInformation>(c => c.MI = mi).gameObject.Add<UpgradeMenuLocalPosition>(u => u.Key = "Upgrade");
            }

            GameObject up = Child(ui, "Upgrade");
            up.Add<NewLocalPosition>(n => n.key = "Upgrade");
            L(up, "Name").Add<UpgradeNameInformation>();
            L(up, "Discription").Add<UpgradeDiscriptionInformation>();
            S(up, "Icon").Add<UpgradeSpriteNameInformation>();
            L(up, "LevelName").Add<UpgradeLevelInformation>(c => c.NameMagic = true);
            L(up, "Level").Add<UpgradeLevelInformation>();
            L(up, "ManaName").Add<UpgradeManaInformation>(c => c.NameMagic = true);
            L(up, "Mana").Add<UpgradeManaInformation>();
            L(up, "Cards").Add<UpgradeCardsInformation>();
            S(up, "CardsFill").Add<UpgradeFillCardsInformation>();
            L(up, "Stat1Name").Add<UpgradePropertiesInformation>(c => c.NameMagic = true);
            L(up, "Stat1").Add<UpgradePropertiesInformation>();
            L(up, "Stat2Name").Add<UpgradePropertiesInformation2>(c => c.NameMagic = true);
            L(up, "Stat2").Add<UpgradePropertiesInformation2>();
            L(up, "RangeName").Add<UpgradePropertiesInformation3>(c => c.NameMagic = true);
            L(up, "Range").Add<UpgradePropertiesInformation3>();
            L(up, "Health").Add<UpgradePropertiesInformation4>();
            L(up, "Gain1").Add<UpgradePropertiesNumbersInformation>();
            L(up, "Gain2").Add<UpgradePropertiesNumbersInformation2>();
            L(up, "Gain3").Add<UpgradePropertiesNumbersInformation3>();
            L(up, "Gain4").Add<UpgradePropertiesNumbersInformation4>();
            L(up, "LevelGain").Add<UpgradePropertiesNumbersInformation5>();
            for (int i = 1; i <= 5; i++) { int n = i; S(up, "Star" + n).Add<UpgradeStarInformation>(c => c.StarNumber = n); }
            L(up, "Cost").Add<UpgradeLabel>();
            S(up, "Coin").Add<UpgradeSprite>();
            L(up, "CostNumber").Add<UpgradeNumberLabel>();
            L(up, "Phrase").Add<PhraseUpgradeLabel>();
            GameObject button = S(up, "Button");
            button.Add<BoxCollider>();
            button.Add<UpgradeButton>();
        }
    }
}
