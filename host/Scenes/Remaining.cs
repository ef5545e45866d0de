// The scripts left over by the other screens, each in the scene where it belongs: the battle
// field's map skin, marks and stars, the spells' upgrade pulse, the shop's chests and card, the
// main menu's profile, shield, garlands and records, the name button and the tutorial's hand.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Build runs this after the scene's Build method whenever the scene name is "Level",
        /// because its name starts with "ExtendLevel_". The name "ExtendTutorialLevel_Remaining"
        /// does not start with that prefix, so the tutorial calls this method itself.
        /// </summary>
        static void ExtendLevel_Remaining()
        {
            // The map's meshes wear one skin, drawn at random for each battle.
            GameObject field = Game.Find("Field");
            // Every value of Map gets a child of the field, named after the value. That child
            // carries a MeshRenderer and a MeshRendererChangeMaterial set to that value.
            foreach (Map m in Enum.GetValues(typeof(Map)))
                Child(field, m.ToString()).Add<MeshRenderer>().gameObject.Add<MeshRendererChangeMaterial>(r => r.map = m);
            // Each map has three skins, at "Maps/<map>0" to "Maps/<map>2" in that order. For
            // example, Map.Tree_Dif loads "Maps/Tree_Dif0", "Maps/Tree_Dif1" and "Maps/Tree_Dif2".
            Material[] Skins(Map m) { return Load<Material>("Maps/" + m + 0, "Maps/" + m + 1, "Maps/" + m + 2); }
            // As a root, the object stays inactive until Build has finished, so these arrays are
            // set before its first Awake.
            Root("Map").Add<ChangeMapMaterial>(c =>
            {
                c._Random = true; c.Alpha_Deka_All = Skins(Map.Alpha_Deka_All); c.Bridge_Stone_Dif = Skins(Map.Bridge_Stone_Dif);
                c.Loca_Dif = Skins(Map.Loca_Dif); c.Tree_Dif = Skins(Map.Tree_Dif);
            });

            // Each town: whose it is, and its star above it.
            GameObject stars = Root("TownStars");
            // The scene's Build method must already have made an object named "WinClass" with a
            // WinClass component. Otherwise the chain of calls fails here.
            foreach (BuildingType town in Game.Find("WinClass").GetComponent<WinClass>().Towns)
            {
                town.gameObject.Add<SearchObject>();
                town.gameObject.Add<SearchObjectRedactor>(s => s.Side = town.Side);
                // Each star is named after its town under the "TownStars" root and follows that
                // town's object.
                Child(stars, town.name).Add<StarFly>(s => s.Parent = town.gameObject);
            }
            // Index 0 is the light side's picture and index 1 the dark side's.
            Sprite[] towns = Load<Sprite>("LightTown", "DarkTown");
            Child(Game.Find("UIRoot/End/Stars"), "Town").Add<UI2DSprite>().gameObject.Add<StarTown>(s => { s.LightTown = towns[0]; s.DarkTown = towns[1]; });

            // The spell cards' stars, and the grid of the deck.
            GameObject deck = Game.Find("UIRoot/Cards/Deck");
            // Iterating a Transform visits only its direct children, so each card of the deck gets
            // five stars, numbered 1 to 5.
            foreach (Transform card in deck.transform)
                for (int i = 1; i <= 5; i++)
                {
                    int n = i;
                    Child(card.gameObject, "Star" + n).Add<UISprite>().gameObject.Add<StarInformationInGame>(s => { s.DM = card.GetComponent<DragMagic>(); s.StarNumber = n; });
                }
            // The grid script goes on the deck's parent, but it reads the deck and the deck's
            // AvailableMagicModification.
            deck.transform.parent.gameObject.Add<GridRedactor>(g => { g.grid = deck; g.AMM = deck.GetComponent<AvailableMagicModification>(); });

            // The opponent's unit cards, paid from the bot's mana.
            GameObject enemy = Child(Game.Find("UIRoot"), "EnemyUnits");
            // The side is read once, while the scene is built. "Light" gives "Dark", and any other
            // value gives "Light".
            string other = GameStats.GetSide() == "Light" ? "Dark" : "Light";
            foreach (string kind in new[] { "Archer", "Swordsman" })
            {
                GameObject card = Child(enemy, kind);
                // For example, a player on the light side gets cards tied to the GenerateClass of
                // "Field/DarkArcherBuilding" and "Field/DarkSwordsmanBuilding".
                card.Add<ClickGenerateEnemy>(c => c.GC = card.Add<CharacteristicCard>(cc => cc.GC = Game.Find("Field/" + other + kind + "Building").GetComponent<GenerateClass>()));
            }

            // The meteor falls as a stone and bursts where it touches down.
            GameObject meteor = Game.Find("Prefabs/Fire Meteor");
            GameObject stone = Child(meteor, "Stone"), burst = Child(meteor, "Burst");
            // The burst starts hidden. TriggerMeteor is handed the burst to show and the stone to
            // hide.
            burst.SetActive(false);
            GameObject trigger = Child(meteor, "Trigger");
            trigger.Add<SphereCollider>(s => { s.isTrigger = true; s.radius = 2; });
            // Unity reports trigger contacts only when one of the two colliders has a Rigidbody.
            trigger.Add<Rigidbody>();
            trigger.Add<TriggerMeteor>(t => { t.Active = burst; t.NotActive = stone; });
        }

        static void ExtendTutorialLevel_Remaining()
        {
            ExtendLevel_Remaining();
            // The tutorial gets the whole battle setup, plus a fading sprite for the hand.
            Child(Game.Find("UIRoot/TutorialHand"), "Hand").Add<UI2DSprite>().gameObject.Add<ChangeAlpha>();
        }

        static void ExtendBase_Remaining()
        {
            GameObject up = Game.Find("UIRoot/Upgrade"), icon = Game.Find("UIRoot/Upgrade/Icon");
            up.Add<Upgrade>();
            // The sparks are a child of the icon, so they follow the icon as Scaller changes it.
            icon.Add<Scaller>();
            GameObject sparks = Child(icon, "Sparks");
            sparks.Add<Emitter>(e => e.PS = sparks.Add<ParticleSystem>());
            Child(Game.Find("UIRoot/Hint"), "Icon").Add<UISprite>().gameObject.Add<ChangeIconNotion>();
        }

        static void ExtendShop_Remaining()
        {
            GameObject silver = Game.Find("UIRoot/Shop/SilverChest");
            silver.Add<UI2DSprite>();
            // The button gets the active sprite first and the gray one second.
            silver.Add<AvailableSilverChestButton>(a => a.Button = Load<Sprite>("SilverChest", "SilverChestGray"));
            silver.Add<ChestRotator>();
            GameObject screen = Game.Find("UIRoot/Chest");
            // Passing true includes inactive children. Only animators whose object also carries a
            // ChestAnimation are kept.
            foreach (Animator clips in screen.GetComponentsInChildren<Animator>(true).Where(a => a.GetComponent<ChestAnimation>()))
            {
                GameObject sparks = Child(clips.gameObject, "Particles");
                sparks.SetActive(false);
                clips.gameObject.Add<ParticleChestAnimation>(p => p.PS = sparks);
                // A "Play" event at time 0 is added after the "Open" events that are already
                // there.
                clips.Events["Open"] = clips.Events["Open"].Append(new KeyValuePair<string, float>("Play", 0f)).ToArray();
            }
            GameObject card = Game.Find("UIRoot/Chest/Card");
            card.Add<CardAnimator>(c => c.Anim = card.GetComponent<Animator>());
            GameObject rays = Child(screen, "Rays");
            rays.Add<MeshRenderer>();
            rays.Add<SetRenderQueue>();
            rays.Add<MC_AutoRotate>(r => r.rotation = new Vector3(0, 0, -30));
        }

        static void ExtendMainMenu_Remaining()
        {
            Game.Find("AdsMenu").Add<ApplicationName>();
            GameObject rating = Game.Find("UIRoot/Top/Rating");
            Child(rating, "Shield").Add<UISprite>().gameObject.Add<ShieldIcon>();
            Child(rating, "ShieldNumber").Add<UILabel>().gameObject.Add<ShieldLabel>();
            Child(Game.Find("UIRoot/Battle"), "Label").Add<UILabel>().gameObject.Add<LabelGradient>();
            Child(Game.Find("UIRoot/Tabs/Spells"), "Notice").Add<UISprite>().gameObject.Add<NotAvailableChest>();
            GameObject garland = Child(Game.Find("UIRoot"), "Garland");
            // Lanterns 1 to 3 each receive the same number in both fields.
            for (int i = 1; i <= 3; i++) { int n = i; Child(garland, "Lantern" + n).Add<UISprite>().gameObject.Add<GarlandClass>(g => { g.NumberOfGarland = n; g.Num = n; }); }

            // The profile: the character, the side's background and icon.
            GameObject profile = Game.Find("UIRoot/Profile");
            Sprite[] characters = Load<Sprite>(Characters);
            // The backgrounds load dark first, then light, which is the reverse of the town
            // pictures' order.
            Child(profile, "Background").Add<UI2DSprite>().gameObject.Add<CharacterBackground>(c => c.Sprit = Load<Sprite>("DarkBackground", "LightBackground"));
            // The character and the icon share one array, ordered as in Characters.
            Child(profile, "Character").Add<UI2DSprite>().gameObject.Add<Character2DSpriteClass>(c => c.Icons = characters);
            Child(profile, "Icon").Add<UI2DSprite>().gameObject.Add<CharacterIconClass>(c => c.Icons = characters);
        }

        // The records, under the top players (built before them by name order): the saved top
        // players and the player, highest rating first.
        static void ExtendMainMenu_TopPlayersRecords()
        {
            GameObject records = Child(Game.Find("TopPlayers"), "Records");
            records.Add<OldRecords>();
            // There are 49 rows. Rows 0 to 47 show saved top players by index, and row 48 is the
            // player.
            for (int i = 0; i <= 48; i++)
            {
                int n = i;
                Child(records, "Row" + n).Add<RatingInformation>(r =>
                {
                    // Ratings and names are copied while the scene is built, so later changes to
                    // the stats are not reflected in these rows.
                    if (n == 48) { r.Player = true; r.CharacterRating = GameStats.GetRating(); r.Level = GameStats.GetLevel(); r.Name = GameStats.GetName(); r.Sex = GameStats.GetSex(); r.Side = GameStats.GetSide(); }
                    else { r.CharacterRating = TopPlayersStats.GetRating(n); r.Name = TopPlayersStats.GetName(n); r.Sex = TopPlayersStats.GetSex(n); r.Side = TopPlayersStats.GetSide(n); }
                });
            }
            // The table is added only after every row exists on the records object.
            records.Add<TableRating>();
        }

        static void ExtendMenu_Remaining()
        {
            GameObject ok = Game.Find("UIRoot/Name/Ok");
            ok.Add<UI2DSprite>();
            // The sprites are given as "Ok" and then "OkGray". The UIInput that BuildMenu put on
            // the name field decides which of them shows.
            ok.Add<GrayButton>(g => { g.Button = Load<Sprite>("Ok", "OkGray"); g.UII = Game.Find("UIRoot/Name/Input").GetComponent<UIInput>(); });
        }
    }
}
