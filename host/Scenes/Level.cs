// The battle ("Level", and "TutorialLevel" for the first fight): the field with both sides'
// buildings, the cameras, the spell deck, mana, the bot, and the prefabs of spells, runes and units.
// Light holds the -z half of the field, Dark the +z half; the ground is layer 17.
using System.Collections.Generic;
using System.Linq;
using MagicalFX;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Each mask sets the bit of its layer: Heal1 is layer 8, Heal2 is 9, Building1 is 12,
        /// Building2 is 13 and Ground is 17, which is why the ground object is put on layer 17.
        /// </summary>
        const int Heal1 = 1 << 8, Heal2 = 1 << 9, Building1 = 1 << 12, Building2 = 1 << 13, Ground = 1 << 17;
        /// <summary>The spells by AllMagicClass set, each at its index; the summons' units beside.</summary>
        static readonly Dictionary<TypeMagic, string[]> SpellSets = new Dictionary<TypeMagic, string[]>
        {
            [TypeMagic.BadCast] = new[] { "Ice Hammer", "Dark Ball", "Frost Bolt", "Fire Ball", "Fire Meteor", "Toxic Smoke" },
            [TypeMagic.GoodCast] = new[] { "Gift Of Nature", "Water Ball" },
            [TypeMagic.BadMagicOnEarth] = new[] { "Ice Aura", "Storm", "Burning Earth" },
            [TypeMagic.GoodMagicOnEarth] = new[] { "Healing Aura", "Healing Rain" },
            [TypeMagic.CharacterOnEarth] = new[] { "Stone Golem", "Zombie Army", "Fire Golem", "Beholder", "Ice Golem", "Dragon" },
        };
        /// <summary>
        /// The units in the same order as the CharacterOnEarth spells, so "Zombie Army" at index 1
        /// summons "Zombie".
        /// </summary>
        static readonly string[] Summoned = { "Stone Golem", "Zombie", "Fire Golem", "Beholder", "Ice Golem", "Dragon" };
        /// <summary>
        /// The spells whose DamageObject gets Slow set.
        /// </summary>
        static readonly string[] Slowing = { "Ice Hammer", "Frost Bolt", "Ice Aura" };

        static void BuildLevel() { Battle(false); }
        static void BuildTutorialLevel() { Battle(true); }

        static void Battle(bool tutorial)
        {
            string side = GameStats.GetSide();
            // The value is -1 for "Light" and +1 for any other side. It puts the player's slot and
            // the Magic caster on the player's half, and the bot's slots on the other half.
            float z = side == "Light" ? -1 : 1;
            Root("Monster").tag = "Monster";

            // Prefabs: kept inactive so their scripts wait for Instantiate.
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            // Arrow is shared by the Archer and the Tower, and Bolt goes to the Beholder.
            GameObject arrow = Shot(prefabs, "Arrow"), bolt = Shot(prefabs, "Bolt");
            // Every set except CharacterOnEarth becomes spell prefabs in SpellSets order, so an
            // index here matches a deck card's num; the CharacterOnEarth slot gets the units
            // instead.
            var sets = SpellSets.Where(s => s.Key != TypeMagic.CharacterOnEarth)
                .ToDictionary(s => s.Key, s => s.Value.Select(k => Spell(prefabs, k, s.Key, tutorial)).ToArray());
            // The Beholder shoots bolts and the Dragon gets a front blast; the other summons
            // strike in melee.
            GameObject[] units = Summoned.Select(n => Unit(prefabs, n, n == "Beholder" ? bolt : null, n == "Dragon")).ToArray();
            GameObject archer = Unit(prefabs, "Archer", arrow, false), swordsman = Unit(prefabs, "Swordsman", null, false);
            // Index 0 is the archer building and index 1 the swordsman building; HouseGenerate and
            // the SelectorClass numbers below rely on this order.
            GameObject[] houses = { House(prefabs, "Archer Building", archer), House(prefabs, "Swordsman Building", swordsman) };
            // The castle is size 4 and never shoots; the tower is size 2.5 and shoots arrows.
            GameObject castle = Building(prefabs, "Castle", 4, null), tower = Building(prefabs, "Tower", 2.5f, arrow);
            Root("AllMagicClass").Add<AllMagicClass>(a =>
            {
                a.BadCast = sets[TypeMagic.BadCast]; a.GoodCast = sets[TypeMagic.GoodCast];
                a.BadMagicOnEarth = sets[TypeMagic.BadMagicOnEarth]; a.GoodMagicOnEarth = sets[TypeMagic.GoodMagicOnEarth];
                a.CharacterOnEarth = units;
                a.RunaCharacterOnEarth = new[] { Child(prefabs, "Runa Light"), Child(prefabs, "Runa Dark") };
            });

            // The field: ground, both sides' castle, towers and unit buildings, building slots, the score.
            GameObject field = Root("Field");
            // A 200 by 200 box with height 1 centred at -0.5, so its top surface lies at y = 0.
            Child(field, "Ground").Add<BoxCollider>(c => { c.center = new Vector3(0, -0.5f, 0); c.size = new Vector3(200, 1, 200); }).gameObject.layer = 17;
            var built = new Dictionary<string, GameObject>();
            var towns = new List<BuildingType>();
            // Each side is mirrored by sz: the castle at z = ±60, the towers at x = ±15 and z =
            // ±45, the unit buildings at x = ±25 and z = ±55; Dark's castle stands at (0,0,60).
            foreach (string s in new[] { "Light", "Dark" })
            {
                float sz = s == "Light" ? -1 : 1;
                // Only the three castles and towers of each side go into towns, which WinClass
                // receives; the unit buildings don't.
                towns.Add(Place(field, castle, s, "Castle", new Vector3(0, 0, 60 * sz)).GetComponent<BuildingType>());
                towns.Add(Place(field, tower, s, "TowerLeft", new Vector3(-15, 0, 45 * sz)).GetComponent<BuildingType>());
                towns.Add(Place(field, tower, s, "TowerRight", new Vector3(15, 0, 45 * sz)).GetComponent<BuildingType>());
                // Keys such as "LightArcher" or "DarkSwordsman", which are looked up later as side
                // + kind to find the player's own building.
                built[s + "Archer"] = Place(field, houses[0], s, "ArcherBuilding", new Vector3(-25, 0, 55 * sz));
                built[s + "Swordsman"] = Place(field, houses[1], s, "SwordsmanBuilding", new Vector3(25, 0, 55 * sz));
            }
            GameObject slot = Child(field, "Slot");
            slot.transform.position = new Vector3(-30, 0, 35 * z);
            // The player's build slot is a 6 by 6 box with BuildClass switched on.
            slot.Add<BoxCollider>(c => c.size = new Vector3(6, 1, 6)).gameObject.Add<BuildClass>(b => b.enabled = true);
            GameObject ring = Child(field, "Circle");
            ring.tag = "Build0";
            // The ring tagged "Build0" starts at zero scale.
            ring.transform.localScale = Vector3.zero;
            GameObject[] botSlots = { Child(field, "BotSlot"), Child(field, "BotSwamper") };
            botSlots[0].tag = "Slot2";
            botSlots[1].tag = "Swamper";
            // The bot's slots sit on the opposite half: for a Light player (z = -1) the player's
            // slot is at z = -35 and both bot slots are at z = +35.
            botSlots[0].transform.position = new Vector3(-30, 0, -35 * z);
            botSlots[1].transform.position = new Vector3(30, 0, -35 * z);
            Root("WinClass").Add<WinClass>(w => w.Towns = towns.ToArray());

            // The cameras and the one who casts for the player. The main camera pans and zooms itself: its
            // collider, just in front of it, takes the drags and scrolls on the field; raycasts ignore it.
            GameObject rig = Root("CameraRoot");
            // Tagged MainCamera so that Camera.main returns this camera, which is the one
            // Game.Reachable uses for taps.
            rig.tag = "MainCamera";
            rig.Add<BoxCollider>(c => c.center = Vector3.forward).gameObject.layer = 2;
            Camera camera = rig.Add<Camera>();
            rig.Add<CameraZoomClass>(c => c.camera = camera);
            // CameraSide gets the rig's own transform plus a RootForBounds and a SelfManagment
            // added to the rig.
            rig.Add<CameraSide>(c => { c.MyTrans = rig.transform; c.MyCameraRoot = rig.Add<RootForBounds>(); c.MySelfManagment = rig.Add<SelfManagment>(); });
            Root("BotCamera").Add<BotManagment>();
            Root("BotStart").Add<BotCameraStartPosition>();
            GameObject magic = Root("Magic");
            // Placed 20 units up at z = ±70, beyond the player's own castle at ±60.
            magic.transform.position = new Vector3(0, 20, 70 * z);
            GameObject circle = Child(magic, "Circle");
            circle.Add<SpriteRenderer>();
            magic.Add<Magic>(m =>
            {
                // Both cast masks are Ground alone, so aiming is done against layer 17.
                m.Circle = circle; m.camera = camera; m.layerforcast = Ground; m.layerforMagicOnEarth = Ground;
                m.Radius = 5; m.damageicon = Resources.Load<Sprite>("damage"); m.healicon = Resources.Load<Sprite>("heal"); m.createicon = Resources.Load<Sprite>("create");
            });

            // The bot: it casts from above the middle of the field.
            GameObject bot = Root("Bot");
            bot.transform.position = new Vector3(0, 20, 0);
            bot.Add<BotMagicClass>(b => b.localayer = Ground);
            bot.Add<BotSearcher>(b =>
            {
                // Light's enemies are layers 9 and 13 and its friends 8 and 12; Dark's masks are
                // the mirror image, matching the layers that Sided gives each side's characters.
                b.LayerForLightEnemy = Heal1 | Building1; b.LayerForLightFriend = Heal2 | Building2;
                b.LayerForDarkEnemy = Heal2 | Building2; b.LayerForDarkFriend = Heal1 | Building1;
            });
            bot.Add<ManaCostEnemy>();
            bot.Add<BotDictinaryAvailable>();
            // The bot picks between the two objects tagged "Slot2" and "Swamper".
            bot.Add<BotSelectHouse>(b => b.PossibleObject = botSlots.ToList());
            // Both of the bot's house choices are towers.
            bot.Add<BotHouseGenerate>(b => b.Houses = new[] { tower, tower });

            // The interface: mana, the deck of spell cards, unit cards, bars, numbers, the build choice,
            // the opponent's or the tutorial's panel, the result.
            GameObject ui = Root("UIRoot");
            // As NGUI's root: the layout shrunk to its camera's units, the screen's height 2 units.
            ui.transform.localScale = Vector3.one * 2f / UIHeight;
            // With an orthographic size of 1 the camera spans 2 units of height, so after the
            // root's 2/UIHeight scale a widget at y = UIHeight/2 lands on the screen's top edge.
            Child(ui, "Camera").Add<Camera>(c => { c.orthographic = true; c.orthographicSize = 1f; });
            GameObject mana = Child(ui, "Mana");
            mana.Add<UI2DSprite>();
            mana.Add<ManaCost>(m => m.UISLow = Child(mana, "Low").Add<UI2DSprite>());
            GameObject x2 = Child(ui, "Manax2");
            // The "Mana" trigger is given the single event ManaUp with a delay of 1.
            Clip(x2.Add<Animator>(), "Mana", "ManaUp", 1f);
            x2.Add<Manax2>();
            // The deck's AvailableMagicModification finds this object by its name, "Aim".
            Child(ui, "Aim").transform.localPosition = new Vector3(0, -300, 0);
            GameObject deck = Child(Child(ui, "Cards").Add<MagicGrid>().gameObject, "Deck");
            // All five sets get cards, summons included. Card names drop spaces, so "Fire Ball"
            // becomes "FireBall", and num is the index in its set, so "Fire Ball" is 3 among
            // BadCast.
            foreach (var set in SpellSets)
                for (int i = 0; i < set.Value.Length; i++)
                {
                    string key = set.Value[i];
                    GameObject card = Child(deck, key.Replace(" ", ""));
                    // Cards start at y = -2000, off screen.
                    card.transform.localPosition = new Vector3(0, -2000, 0);
                    DragMagic dm = card.Add<DragMagic>(d =>
                    {
                        // Every key must exist in SpellParser.Range, or the lookup throws.
                        d.Key = key; d.TypeOfMagic = set.Key; d.num = i; d.RadiusAOE = SpellParser.Range[key];
                        // "Zombie Army" summons five units; every other card summons one.
                        d.CharacterCount = key == "Zombie Army" ? 5 : 1; d.ManaLabel = Child(card, "Mana").Add<UILabel>();
                    });
                    Child(card, "Level").Add<UILabel>().gameObject.Add<LevelInformationInGame>(l => l.DM = dm);
                    Child(card, "Face").Add<MovingMagicOnSelect>();
                    // Only the tutorial's cards get OnDragClickTurorial.
                    if (tutorial) card.Add<OnDragClickTurorial>();
                }
            deck.Add<AvailableMagicModification>(a => a.AimName = "Aim");
            GameObject unitCards = Child(ui, "Units");
            unitCards.Add<CreateObjectClass>();
            string[] kinds = { "Archer", "Swordsman" };
            for (int i = 0; i < kinds.Length; i++)
            {
                GameObject card = Child(unitCards, kinds[i]);
                // The player's own building is found as side + kind, for example "Light" +
                // "Archer"; a side other than Light or Dark would have no entry here.
                CharacteristicCard cc = card.Add<CharacteristicCard>(c => c.GC = built[side + kinds[i]].GetComponent<GenerateClass>());
                // CharacterNumber is 0 for the Archer and 1 for the Swordsman.
                card.Add<ClickGenerate>(c => { c.GC = cc; c.CharacterNumber = i; });
            }
            // The bar prefab lives under the inactive Prefabs object, and BarPool is handed it as
            // its prefab.
            GameObject bar = Child(prefabs, "Bar");
            bar.Add<BarClass>(b => b.Fill = Child(bar, "Fill").Add<UISprite>());
            Child(ui, "Bars").Add<BarPool>(b => b.Prefab = bar);
            Child(ui, "Numbers").Add<RemoveHPGenerate>(r => r.Prefab = Child(prefabs, "Number").Add<UILabel>().gameObject);
            GameObject black = Child(ui, "BlackForUpgrade");
            black.tag = "BlackForUpgrade";
            // Tagged so it can be found by tag, and kept at y = 2000, off screen.
            black.transform.localPosition = new Vector3(0, 2000, 0);
            black.Add<HouseGenerate>(h => h.Houses = houses);
            // Selectors named without spaces, "ArcherBuilding" as 0 and "SwordsmanBuilding" as 1,
            // both in group 1, matching the order of houses.
            for (int i = 0; i < houses.Length; i++) Child(black, houses[i].name.Replace(" ", "")).Add<SelectorClass>(s => { s.Group = 1; s.Number = i; });
            // FightCheckPanel is given Tutorial = true in both kinds of battle.
            Child(ui, "TutorialHand").Add<FightCheckPanel>(f => f.Tutorial = true);
            Root("WinMusic").Add<AudioSource>().gameObject.Add<WinMusic>(w => w.clips = Load<AudioClip>("Win", "Star"));
            // Both panels are built under the inactive Prefabs, and PanelCreator receives each
            // one.
            Child(ui, "Panel").Add<PanelCreator>(p => { p.Main = Opponent(prefabs); p.Tutorial = Tutorial(prefabs); });
            End(Child(ui, "End"));
        }

        /// <summary>The opponent's panel: name, and the player's or the opponent's spell levels on a button.</summary>
        static GameObject Opponent(GameObject prefabs)
        {
            GameObject panel = Child(prefabs, "Opponent");
            Child(panel, "Name").Add<UILabel>().gameObject.Add<NameEnemy>();
            Child(panel, "You").Add<StatsCallClass>(s => s.Player = true);
            Child(panel, "Enemy").Add<StatsCallClass>();
            GameObject stats = Child(panel, "Stats");
            foreach (string key in PossibleMagic.Magic)
                Child(stats, key.Replace(" ", "")).Add<UILabel>().gameObject.Add<LevelEnemyInformationInGame>(l => l.DM = l.gameObject.Add<Surprise>(n => n.Name = key));
            return panel;
        }

        /// <summary>The first fight's hints, one a step, each growing in.</summary>
        static GameObject Tutorial(GameObject prefabs)
        {
            GameObject panel = Child(prefabs, "Tutorial");
            // One hint per HintText entry, named Hint0, Hint1 and so on, each scaling from zero to
            // one over 0.5 seconds.
            panel.Add<TutorialClass>(t => t.Steps = PossibleMagic.HintText.Select((text, i) =>
            {
                GameObject hint = Child(panel, "Hint" + i);
                hint.Add<UILabel>().text = text;
                return (TutorialSelect)hint.Add<SelectTutorialScaleClass>(h => { h.FROM = Vector3.zero; h.TO = Vector3.one; h.time = 0.5f; });
            }).ToArray());
            return panel;
        }

        /// <summary>The result: both sides' stars, the effects, the rewards and the way back.</summary>
        static void End(GameObject end)
        {
            // "Stars" is the player's star label (You true) and "EnemyStars" the opponent's; each
            // has its own ParticleSystem.
            foreach (bool you in new[] { true, false })
            {
                GameObject star = Child(end, you ? "Stars" : "EnemyStars");
                star.Add<UILabel>();
                star.Add<StarLabel>(s => { s.You = you; s.PS = star.Add<ParticleSystem>(); });
            }
            end.Add<ParticleWinEffect>(p => { p.PSwin = Child(end, "Win").Add<ParticleSystem>(); p.PSlose = Child(end, "Lose").Add<ParticleSystem>(); });
            GameObject xp = Child(end, "XP"), rating = Child(end, "Rating"), silver = Child(end, "Silver");
            // The rewards and the way back stay invisible until their scripts show them at the end.
            xp.Add<NumberOfXP>(n => n.goldlabel = xp.Add<UILabel>(l => l.alpha = 0));
            rating.Add<AddRating>(a => a.raitinglabel = rating.Add<UILabel>(l => l.alpha = 0));
            silver.Add<AddSilver>(a => a.silverlabel = silver.Add<UILabel>(l => l.alpha = 0));
            GameObject go = Child(end, "Continue");
            // The Continue button's sprite starts fully transparent.
            go.Add<UISprite>(s => s.alpha = 0);
            go.Add<AddContinueButton>();
            go.Add<ChangeFight>();
            go.Add<NextScene>();
        }

        /// <summary>
        /// Assigning the trigger's entry replaces any events set before for that trigger with this
        /// single one.
        /// </summary>
        static void Clip(Animator animator, string trigger, string method, float delay)
        {
            animator.Events[trigger] = new[] { new KeyValuePair<string, float>(method, delay) };
        }

        /// <summary>The side's layers and masks: a character's own layer, its enemies', or for a spell those it touches.</summary>
        static MagicSide Sided(GameObject g, string layer, int light, int dark, int lightBuildings, int darkBuildings)
        {
            // Layer names come from a prefix: "Heal" gives "Heal1" for Light and "Heal2" for Dark.
            // For a unit, Sided(g, "Heal", Heal2, Heal1, Building2, Building1) makes
            // LayerForLightAll 512 | 8192 = 8704.
            return g.Add<MagicSide>(m =>
            {
                m.LayerForLight = layer + "1"; m.LayerForDark = layer + "2";
                m.LayerForLightPlayer = light; m.LayerForDarkPlayer = dark;
                m.LayerForLightBuildings = lightBuildings; m.LayerForDarkBuildings = darkBuildings;
                m.LayerForLightAll = light | lightBuildings; m.LayerForDarkAll = dark | darkBuildings;
            });
        }

        static CharacterStats Stats(GameObject g, string name, TypeOfCharacter type, float radius, float size)
        {
            // The box rests on the ground, from 0 to 2 × size. A castle (size 4) gets a box 8 high
            // centred at y = 4 and a YOffSet of 9.
            g.Add<BoxCollider>(c => { c.center = new Vector3(0, size, 0); c.size = Vector3.one * size * 2; });
            return g.Add<CharacterStats>(s => { s.Name = name; s.TypeOfCharacter = type; s.RadiusAttack = radius; s.YOffSet = size * 2 + 1; });
        }

        /// <summary>A spell: a bolt flies to its point, other spells act where they land.</summary>
        static GameObject Spell(GameObject prefabs, string key, TypeMagic type, bool tutorial)
        {
            GameObject g = Child(prefabs, key);
            // Only GoodCast and GoodMagicOnEarth spells count as healing.
            bool heal = type == TypeMagic.GoodCast || type == TypeMagic.GoodMagicOnEarth;
            g.Add<CharacterStats>(s =>
            {
                s.Name = key; s.TypeOfCharacter = TypeOfCharacter.Magic; s.RadiusAOE = SpellParser.Range[key];
                // Every spell lasts 5 time units with a slow factor of 0.5.
                s.TimeForAction = 5; s.SlowSpeed = 0.5f;
            });
            // A Light heal touches Heal1, Building1 and Ground, Light's own layers; damage spells
            // below swap the two sides.
            if (heal) Sided(g, "Heal", Heal1 | Building1 | Ground, Heal2 | Building2 | Ground, 0, 0).gameObject.Add<HealObject>();
            else
            {
                Sided(g, "Heal", Heal2 | Building2 | Ground, Heal1 | Building1 | Ground, 0, 0);
                // In the tutorial a TutorialCast takes the DamageObject's place and also gets the
                // Slow flag.
                DamageObject d = tutorial ? g.Add<TutorialCast>() : g.Add<DamageObject>();
                d.Slow = Slowing.Contains(key);
            }
            // Only the two Cast sets fly to their point; the MagicOnEarth spells get no mover.
            if (type == TypeMagic.GoodCast || type == TypeMagic.BadCast) g.Add<FX_Direction_Mover>();
            return g;
        }

        static GameObject Shot(GameObject prefabs, string name)
        {
            GameObject g = Child(prefabs, name);
            // Shots fly at speed 40 and deal damage through DamageObject.
            g.Add<FX_Direction_Mover>(m => m.Speed = 40);
            g.Add<DamageObject>();
            return g;
        }

        static Wizard Shooter(GameObject g, GameObject shot)
        {
            // The Wizard's single skill is the shot, with Up set 8 units above.
            return g.Add<Wizard>(w => { w.Skills = new[] { shot }; w.Up = new Vector3(0, 8, 0); });
        }

        /// <summary>A walking character: it shoots with a shot, breathes fire with a front blast, or else strikes.</summary>
        static GameObject Unit(GameObject prefabs, string name, GameObject shot, bool front)
        {
            GameObject g = Child(prefabs, name);
            // Shooters attack from 12 units and the others from 3. Size 1 gives a 2-unit box and a
            // YOffSet of 3.
            CharacterStats cs = Stats(g, name, TypeOfCharacter.Unit, shot ? 12 : 3, 1);
            cs.Speed = 3; cs.RadiusAOE = 4;
            // Archers and Swordsmen come from buildings; every other unit comes from magic.
            cs.TypeOfMaking = name == "Archer" || name == "Swordsman" ? TypeOfMaking.Building : TypeOfMaking.Magic;
            // A Light unit is on layer "Heal1" and targets Heal2 and Building2; a Dark unit is the
            // reverse.
            Sided(g, "Heal", Heal2, Heal1, Building2, Building1);
            NavMeshAgent agent = g.Add<NavMeshAgent>();
            TargetSystem ts = g.Add<TargetSystem>();
            Animator animator = g.Add<Animator>();
            // The Beholder gets RangeAttack, the Dragon FrontAOE and the rest MeleeAttack, each
            // after 0.3.
            Clip(animator, "Attack", shot ? "RangeAttack" : front ? "FrontAOE" : "MeleeAttack", 0.3f);
            GameObject blast = null;
            if (front)
            {
                // The breath sits 3 units ahead and 1 up, and is handed over as P_C; other units
                // get null.
                blast = Child(g, "Breath");
                blast.transform.localPosition = new Vector3(0, 1, 3);
                blast.Add<DamageObject>();
            }
            g.Add<CharacterClass>(c =>
            {
                c.CS = cs; c.NMA = agent; c.TS = ts; c.AC = g.Add<AnimationClass>(a => a.animator = animator);
                c.PS = new ParticleSystem[0]; c.P_C = blast;
                if (shot) c.wizard = Shooter(g, shot);
            });
            return g;
        }

        /// <summary>A building: a tower shoots from its top; a unit building sends out its unit.</summary>
        static GameObject Building(GameObject prefabs, string name, float size, GameObject shot)
        {
            GameObject g = Child(prefabs, name);
            // Buildings attack from 15 units, and CoefOfNearest equals their size.
            CharacterStats cs = Stats(g, name, TypeOfCharacter.Building, 15, size);
            cs.CoefOfNearest = size;
            cs.RadiusAOE = 2;
            // The "Building" prefix puts Light buildings on "Building1" and Dark ones on
            // "Building2".
            Sided(g, "Building", Heal2, Heal1, Building2, Building1);
            g.Add<BuildingType>(b => { b.Town = new GameObject[0]; b.Destroyer = new GameObject[0]; });
            // Only the tower receives a shot here, so only it gets targeting, an attack clip with
            // delay 0.2 and a shooter; the castle and the houses get none.
            if (shot != null)
            {
                TownTargetSystem ts = g.Add<TownTargetSystem>(t => t.coef = 1);
                Clip(g.Add<Animator>(), "Attack", "RangeAttack", 0.2f);
                g.Add<TownCharacterClass>(t => { t.CS = cs; t.TS = ts; t.wizard = Shooter(g, shot); });
            }
            return g;
        }

        static GameObject House(GameObject prefabs, string name, GameObject unit)
        {
            // Houses are size 3 and don't shoot. The name picks the TypeOfBuilding, and
            // GenerateClass receives the unit prefab to send out.
            GameObject g = Building(prefabs, name, 3, null);
            g.GetComponent<CharacterStats>().TypeOfBuilding = name == "Archer Building" ? TypeOfBuilding.ArcherBuilding : TypeOfBuilding.SwordsmanBuilding;
            g.Add<GenerateClass>(c => c.PrefabEnemy = unit);
            return g;
        }

        /// <summary>A building of a side, facing the other side.</summary>
        static GameObject Place(GameObject field, GameObject prefab, string side, string name, Vector3 position)
        {
            // The copy is parented to the field, out from under the inactive Prefabs object.
            GameObject g = Object.Instantiate(prefab, field.transform);
            // Names such as "DarkTowerLeft".
            g.name = side + name;
            g.transform.position = position;
            // Light buildings keep a yaw of 0 and Dark ones are turned 180 degrees about y, so
            // each side faces the other.
            g.transform.rotation = Quaternion.Euler(0, side == "Light" ? 0 : 180, 0);
            // Every placed prefab comes from Building, which adds both BuildingType and MagicSide,
            // so each of them gets the side.
            g.GetComponent<BuildingType>().Side = side;
            g.GetComponent<MagicSide>().Side = side;
            return g;
        }
    }
}
