/*
 * Plays the Level and TutorialLevel scenes in process. Tests cover the setup for each side, mana,
 * spell and summon cards dropped on the field, towers and building slots, the bot's spells, the
 * end of a battle and the battle counter in the main menu. Each test opens a scene with saved
 * prefs and moves simulated time forward with Engine.Wait or commands. It then checks
 * CharacterStats health and state, the clones spawned under the object tagged Monster, and the
 * GameStats counters. Static values such as TableRatingInformation.NumberOfEnemy are set before
 * the scene opens because the scene reads them at setup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        // With the Light side's camera, these screen points fall on the ground at z -30 and -48.
        const string Near = " 640 620", Far = " 640 500";

        /// <summary>
        /// Finds spells, runes and units by the "(Clone)" suffix Unity gives to instantiated
        /// copies, looking only under the Monster-tagged object. GetComponentsInChildren leaves
        /// inactive objects out, so objects that have been switched off are not counted.
        /// </summary>
        static GameObject[] Spawned(string name)
        {
            return GameObject.FindWithTag("Monster").GetComponentsInChildren<Transform>().Select(t => t.gameObject)
                .Where(g => g.name == name + "(Clone)").ToArray();
        }

        static CharacterStats Stats(string path) { return Session.Get<CharacterStats>(path); }

        /// <summary>A creature of the Dark side, summoned as the bot does, with its bar.</summary>
        static CharacterStats Enemy(Vector3 at)
        {
            // The creature is parented under Monster so that Spawned and the battle code find it.
            // Setting Side and then calling Review puts it on the Dark side.
            GameObject g = Object.Instantiate(AllMagicClass.instance.CharacterOnEarth[1], at, Quaternion.identity);
            g.transform.parent = GameObject.FindWithTag("Monster").transform;
            g.GetComponent<MagicSide>().Side = "Dark";
            g.GetComponent<MagicSide>().Review();
            // The red bar comes from BarPool, so the pool's last entry is this creature's bar.
            BarPool.instance.CreateBar(g, "red");
            return g.GetComponent<CharacterStats>();
        }

        [Theory]
        [InlineData("Light", 1, -85, 85)]
        [InlineData("Dark", 3, 85, -85)]
        public void ABattleSetsItselfUpForThePlayersSide(string side, int fight, float camera, float bot)
        {
            // The Light side puts the camera at z -85 and the bot at 85; the Dark side mirrors
            // both.
            Session.Open("Level", "{\"Side\":\"" + side + "\",\"PlayCount\":" + fight + ",\"Rating\":250}", 0.2f);
            string other = side == "Light" ? "Dark" : "Light";
            Assert.Equal(camera, Camera.main.transform.position.z);
            Assert.Equal(bot, BotManagment.instance.transform.localPosition.z);
            Assert.Equal(side == "Light" ? (1 << 8 | 1 << 12) : (1 << 9 | 1 << 13), BotMagicClass.instance.enemylayer.value);
            // The player's tower has 1200 × 1.2 = 1440 HP, checked to two decimals.
            Assert.Equal(1200 * 1.2f, Stats("Field/" + side + "TowerLeft").GetCurrentHP(), 2);
            Assert.Equal(TypeOfHero.Enemy, Stats("Field/" + other + "Castle").TypeOfHero);
            Assert.Equal(StateOfCharacter.Death, Stats("Field/" + other + "ArcherBuilding").StateOfCharacter);
            // The opponent's archer building is always dead. Its swordsman building is dead only
            // while PlayCount is 1 or less.
            Assert.Equal(fight <= 1, Stats("Field/" + other + "SwordsmanBuilding").StateOfCharacter == StateOfCharacter.Death);
            Assert.Equal(StateOfCharacter.Live, Stats("Field/" + side + "ArcherBuilding").StateOfCharacter);
        }

        [Fact]
        public void ManaFillsOverTimeAndItsRegenDoublesLater()
        {
            Session.Open("Level", "{\"PlayCount\":1}", 0.2f);
            // After emptying the pool, four seconds refill it to 3. The fill image shows mana out
            // of 10, so 3 gives 0.3.
            ManaCost.instance.RemoveMana(10);
            Engine.Wait(4f);
            Assert.Equal(3f, ManaCost.instance.GetMana());
            Assert.Equal(0.3f, ManaCost.instance.UIS.fillAmount, 3);
            // After 31 s in total the x2 notice has fired its Mana trigger and been moved to y
            // 3000. Regen then reads 3.
            Engine.Wait(27f);
            GameObject x2 = Session.Find("UIRoot/Manax2");
            Assert.Contains("Mana", x2.GetComponent<Animator>().Triggers);
            Assert.Equal(3000f, x2.transform.localPosition.y);
            Assert.Equal(3f, ManaCost.instance.ManaReg);
        }

        [Fact]
        public void ABoltDroppedOnTheFieldHurtsTheEnemiesThereAndSpendsMana()
        {
            Session.Open("Level", "{\"PlayCount\":5," + Session.Deck("Fire Ball") + "}", 0.2f);
            CharacterStats zombie = Enemy(new Vector3(0, 0, -30));
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            // The Fire Ball costs 3, taking mana from 10 to 7, and spawns one ball.
            Assert.Equal(7f, ManaCost.instance.GetMana());
            Assert.Single(Spawned("Fire Ball"));
            Engine.Wait(1.5f);
            // By 1.5 s the ball has landed, leaving the zombie at 40 HP, and it has been removed.
            // Only then does the spell counter read 1.
            Assert.Equal(40f, zombie.GetCurrentHP());
            Assert.Empty(Spawned("Fire Ball"));
            Assert.Equal(1f, GameStats.GetAchieveSpells());
        }

        [Fact]
        public void DraggingTheFieldPansTheCameraWithinItsBoundsSoABoltReachesTheCastle()
        {
            Session.Open("Level", "{\"PlayCount\":5," + Session.Deck("Fire Ball") + "}", 0.2f);
            CharacterStats castle = Stats("Field/DarkCastle");
            // Each camera drag reports where the camera ended up. A 2440-pixel drag brings it to z
            // 37, where a ball dropped at the screen centre reaches the Dark castle.
            Assert.EndsWith("(0.0, 40.0, 37.0)", Session.Run("drag CameraRoot 0 -2440"));
            Session.Run("drag UIRoot/Cards/Deck/FireBall 640 360");
            Engine.Wait(5f);
            Assert.True(castle.GetCurrentHP() < castle.Health);
            // A far larger drag stops at (-3, 40, 50), so the pan is bounded. The scrolls set the
            // field of view to 50 and then to 70.
            Assert.EndsWith("(-3.0, 40.0, 50.0)", Session.Run("drag CameraRoot 1000 -9000"));
            Assert.EndsWith("field of view 50", Session.Run("scroll CameraRoot 2"));
            Assert.EndsWith("field of view 70", Session.Run("scroll CameraRoot -10"));
        }

        [Fact]
        public void ACardDroppedWithoutEnoughManaCastsNothing()
        {
            Session.Open("Level", "{\"PlayCount\":5," + Session.Deck("Fire Ball") + "}", 0.2f);
            // With 2 mana, below the cost of 3, the drop does nothing: mana, spawns and the spell
            // counter stay unchanged.
            ManaCost.instance.SetMana(2);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            Assert.Equal(2f, ManaCost.instance.GetMana());
            Assert.Empty(Spawned("Fire Ball"));
            Assert.Equal(0f, GameStats.GetAchieveSpells());
        }

        [Fact]
        public void OnlyTheUnlockedCardAtTheAimCanBeDragged()
        {
            Session.Open("Level", "{\"PlayCount\":5}", 0.5f);
            // Mana is set to 0 so that a successful drag cannot cast. Each card's drag result is
            // checked for "dragged".
            ManaCost.instance.SetMana(0);
            string[] dragged = Session.Find("UIRoot/Cards/Deck").transform.Cast<Transform>().Select(t => t.name)
                .Where(card => Session.Run("drag UIRoot/Cards/Deck/" + card + Near).StartsWith("dragged")).ToArray();
            // Single throws unless exactly one card could be dragged, and that card's spell must
            // have a level above 0. The Dragon card is refused.
            Assert.True(GameStats.GetSpell_Level(Session.Get<DragMagic>("UIRoot/Cards/Deck/" + dragged.Single()).Key) > 0);
            Assert.StartsWith("not clickable", Session.Run("drag UIRoot/Cards/Deck/Dragon" + Near));
        }

        [Fact]
        public void ASummonSetsARuneAndItsCreaturesComeLater()
        {
            Session.Open("Level", "{\"PlayCount\":5," + Session.Deck("Zombie Army") + "}", 0.2f);
            Session.Run("drag UIRoot/Cards/Deck/ZombieArmy" + Far);
            // Zombie Army costs 6 (10 to 4) and first sets a Light rune.
            Assert.Equal(4f, ManaCost.instance.GetMana());
            Assert.Single(Spawned("Runa Light"));
            Engine.Wait(2.3f);
            // The zombies appear between 2.3 and 2.6 s after the drop: five of them, on the ground
            // at y 0, each with an active green bar.
            Assert.Empty(Spawned("Zombie"));
            Engine.Wait(0.3f);
            GameObject[] zombies = Spawned("Zombie");
            Assert.Equal(5, zombies.Length);
            Assert.All(zombies, z => Assert.Equal(0f, z.transform.position.y));
            Assert.Equal(5, BarPool.instance.BarObject.Count(b => b.activeSelf && b.GetComponent<BarClass>().color == "green"));
            Assert.Equal(1f, GameStats.GetAchieveSummon());
        }

        [Fact]
        public void AnEnemyWalksToATowerThatShootsItDown()
        {
            Session.Open("Level", "{\"PlayCount\":5}", 0.2f);
            // The zombie is placed near the Light left tower. Its bar is the pool's last entry
            // because Enemy has just created it.
            CharacterStats zombie = Enemy(new Vector3(-10, 0, -25));
            GameObject bar = BarPool.instance.BarObject.Last();
            CharacterStats tower = Stats("Field/LightTowerLeft");
            Engine.Wait(8f);
            Assert.True(tower.GetCurrentHP() < tower.Health);
            Assert.Equal(StateOfCharacter.Death, zombie.StateOfCharacter);
            Assert.Equal(1f, GameStats.GetAchieveKill());
            Engine.Wait(1.5f);
            // 1.5 s after its death the zombie has been destroyed; Unity's bool operator reports
            // false for a destroyed object. Its bar is back in the pool, free and inactive.
            Assert.False(zombie);
            Assert.True(bar.GetComponent<BarClass>().Free);
            Assert.False(bar.activeSelf);
        }

        [Fact]
        public void ATappedBuildingSlotTakesTheHouseChosen()
        {
            Session.Open("Level", "{\"PlayCount\":5}", 0.2f);
            GameObject slot = Session.Find("Field/Slot");
            Session.Run("tap Field/Slot");
            // Tapping a slot selects it and records it in HouseGenerate. The building button
            // refuses clicks until 0.6 s have passed.
            Assert.True(BuildClass.selected);
            Assert.Same(slot, HouseGenerate.instance.isSelectedGo);
            Assert.StartsWith("not clickable", Session.Run("click UIRoot/BlackForUpgrade/SwordsmanBuilding"));
            Engine.Wait(0.6f);
            Vector3 camera = Camera.main.transform.position;
            // While a slot is selected, a camera drag leaves the camera where it was.
            Assert.EndsWith(camera.ToString(), Session.Run("drag CameraRoot 0 -400"));
            Session.Run("click UIRoot/BlackForUpgrade/SwordsmanBuilding");
            // Choosing a building clears the selection and hides the slot. It also moves the
            // upgrade panel to y 2000 and builds the house at (-30, 0, -35) on layer 12. After
            // that, dragging moves the camera again.
            Assert.False(BuildClass.selected);
            Assert.False(slot.activeSelf);
            Assert.Equal(2000f, GameObject.FindWithTag("BlackForUpgrade").transform.localPosition.y);
            GameObject house = Session.Find("Field/Swordsman Building(Clone)");
            Assert.Equal(new Vector3(-30, 0, -35), house.transform.position);
            Assert.Equal(1 << 12, 1 << house.layer);
            Assert.DoesNotContain(camera.ToString(), Session.Run("drag CameraRoot 0 -400"));
        }

        [Fact]
        public void AUnitCardStartsItsBuildingSendingOutUnits()
        {
            Session.Open("Level", "{\"PlayCount\":5}", 0.2f);
            GameObject card = Session.Find("UIRoot/Units/Archer");
            Session.Run("click UIRoot/Units/Archer");
            // Clicking the card hides it and turns on AutoReload for its building. Within 10 s an
            // archer clone exists and the card is shown again.
            Assert.False(card.activeSelf);
            Assert.True(card.GetComponent<CharacteristicCard>().GC.AutoReload);
            Engine.Wait(10f);
            Assert.NotNull(Session.Find("Field/Archer(Clone)"));
            Assert.True(card.activeSelf);
        }

        [Theory]
        [InlineData("Fire Ball")]
        [InlineData("Dragon")]
        [InlineData("Gift Of Nature")]
        [InlineData(null)]
        public void TheBotCastsTheOpponentsSpellsAsItsManaAllows(string spell)
        {
            // NumberOfEnemy 9 makes the bot read the prefs prefixed Top9. The bot is given
            // ReloadMana 1 and at most one spell at level 1.
            TableRatingInformation.NumberOfEnemy = 9;
            Session.Open("Level", "{\"PlayCount\":3,\"Top9ReloadMana\":1" + (spell == null ? "" : ",\"Top9" + spell + "Level\":1") + "}", 0.2f);
            CharacterStats friend = Stats("Field/DarkTowerLeft");
            // The bot's own tower is lowered to 600 so that a Gift Of Nature heal shows as HP
            // above 600.
            friend.SetCurrentHP(600);
            Engine.Wait(6f);
            CharacterStats[] player = new[] { "Castle", "TowerLeft", "TowerRight", "ArcherBuilding", "SwordsmanBuilding" }.Select(b => Stats("Field/Light" + b)).ToArray();
            // Only Fire Ball and Dragon damage the player's buildings. Dragon also spawns exactly
            // one dragon and a Dark rune.
            Assert.Equal(spell == "Fire Ball" || spell == "Dragon", player.Any(b => b.GetCurrentHP() < b.Health));
            Assert.Equal(spell == "Dragon" ? 1 : 0, Spawned("Dragon").Length);
            Assert.Equal(spell == "Gift Of Nature", friend.GetCurrentHP() > 600);
            Assert.Equal(spell == "Dragon", Spawned("Runa Dark").Any());
            // Each spell row leaves the bot below its full 10 mana; with no spell the mana stays
            // full.
            Assert.Equal(spell == null, ManaCostEnemy.instance.GetMana() == 10f);
        }

        [Fact]
        public void TheOpponentsPanelShowsItsNameAndEitherSidesSpellLevels()
        {
            TableRatingInformation.NumberOfEnemy = 9;
            Session.Open("Level", "{\"PlayCount\":3,\"Top9Name\":\"Zeus\",\"Top9Fire BallLevel\":4}", 0.2f);
            // At PlayCount 3 no tutorial hand is shown.
            Assert.Null(Session.Find("UIRoot/TutorialHand"));
            string panel = "UIRoot/Panel/Opponent(Clone)/";
            Assert.Equal("Zeus", Session.Label(panel + "Name"));
            Session.Run("click " + panel + "Enemy");
            // The Enemy tab shows the opponent's Fire Ball level, 4, and the You tab shows the
            // player's, 1.
            Assert.Equal("4", Session.Label(panel + "Stats/FireBall"));
            Session.Run("click " + panel + "You");
            Assert.Equal("1", Session.Label(panel + "Stats/FireBall"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheBattleEndsWithTheStarsCountedAndTheRewardsKept(bool win)
        {
            Session.Open("Level", "{\"PlayCount\":3,\"FirstGender\":1,\"Rating\":40,\"YourExperience\":30,\"ProgressOnlyWin\":2}", 0.2f);
            // Continue refuses clicks until the battle has ended.
            Assert.StartsWith("not clickable", Session.Run("click UIRoot/End/Continue"));
            CharacterStats fallen = Stats(win ? "Field/DarkCastle" : "Field/LightTowerLeft");
            // A huge hit finishes the Dark castle for a win or the player's left tower for a loss.
            // BattleTime 1 lets the end come within 1.7 s.
            fallen.SetRemoveCurrentHP(fallen.GetCurrentHP(), 1e6f);
            Object.FindObjectOfType<WinClass>().BattleTime = 1;
            Engine.Wait(1.7f);
            Assert.True(WinClass.end);
            Assert.Equal(win ? 1 : 0, WinClass.Star);
            Assert.Equal(win ? 0 : 1, WinClass.Star2);
            Assert.Equal(!win, WinLabel.lose);
            string end = "UIRoot/End/";
            Assert.Equal("1", Session.Label(end + (win ? "Stars" : "EnemyStars")));
            // A win shows +20 XP, +10 rating and +300 silver, and raises ProgressOnlyWin from 2 to
            // 3. A loss shows +5, -10 and +180, and resets that counter to 0.
            Assert.Equal(win ? "+ 20" : "+ 5", Session.Label(end + "XP"));
            Assert.Equal(win ? "+10" : "-10", Session.Label(end + "Rating"));
            Assert.Equal(win ? "+ 300" : "+ 180", Session.Label(end + "Silver"));
            Assert.True(Session.Get<ParticleSystem>(end + (win ? "Win" : "Lose")).isPlaying);
            Assert.Equal(win ? 3f : 0f, GameStats.GetAchieveOnlyWin());
            Session.Run("click " + end + "Continue");
            // Continue saves the result: the level is 2 after a win and 1 after a loss, the fight
            // count goes from 3 to 4, the matching win or lose counter becomes 1, and MainMenu
            // loads.
            Assert.Equal(win ? 2 : 1, GameStats.GetLevel());
            Assert.Equal(4f, GameStats.GetFight());
            Assert.Equal(win ? 1f : 0f, GameStats.GetWin());
            Assert.Equal(win ? 0f : 1f, GameStats.GetLose());
            Assert.Equal("MainMenu", Application.loadedLevelName);
        }

        [Fact]
        public void AfterTheEndUnitsAndTheBotStandStill()
        {
            TableRatingInformation.NumberOfEnemy = 9;
            Session.Open("Level", "{\"PlayCount\":3,\"Top9ReloadMana\":1,\"Top9Fire BallLevel\":1}", 0.2f);
            CharacterStats zombie = Enemy(new Vector3(0, 0, -20));
            CharacterStats castle = Stats("Field/DarkCastle");
            castle.SetRemoveCurrentHP(castle.GetCurrentHP(), 1e6f);
            Engine.Wait(0.1f);
            // The position is taken 0.1 s after the castle falls. Three seconds later the zombie
            // has not moved and the bot has cast no Fire Ball, even though it has one.
            Vector3 at = zombie.transform.position;
            Engine.Wait(3f);
            Assert.Equal(at, zombie.transform.position);
            Assert.Empty(Spawned("Fire Ball"));
        }

        [Fact]
        public void TheTutorialMovesOnAtTheFirstDragAndAtEachHitAndTheBotBuildsAlong()
        {
            // Battles 5 is read back unchanged in the tutorial.
            Session.Open("TutorialLevel", "{\"PlayCount\":0,\"Battles\":5," + Session.Deck("Fire Ball") + "}", 0.2f);
            Assert.Equal(5f, GameStats.GetBattles());
            Assert.NotNull(Session.Find("UIRoot/TutorialHand"));
            string tutorial = "UIRoot/Panel/Tutorial(Clone)/";
            Assert.True(Session.Find(tutorial + "Hint0").activeSelf);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            GameObject hint = Session.Find(tutorial + "Hint1");
            Assert.True(hint.activeSelf);
            Assert.False(Session.Find(tutorial + "Hint0").activeSelf);
            // The first drop hides Hint0 and shows Hint1 still scaling up. The bot builds its
            // tower at (-30, 0, 35).
            Assert.True(hint.transform.localScale.x < 1);
            Assert.Equal(new Vector3(-30, 0, 35), Session.Find("Field/Tower(Clone)").transform.position);
            Engine.Wait(2f);
            // Two seconds later Hint1 is at full scale and the tutorial is at step 2.
            Assert.Equal(Vector3.one, hint.transform.localScale);
            Assert.Equal(2, TutorialClass.instance.Number);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            // The second drop does not advance the tutorial by itself. The step becomes 3 only
            // once that ball hits, 2 s later.
            Assert.Equal(2, TutorialClass.instance.Number);
            Engine.Wait(2f);
            Assert.Equal(3, TutorialClass.instance.Number);
            // The bot's second tower, at (30, 0, 35), is the newest child of the tower's parent,
            // indexed by Field's child count.
            Assert.Equal(new Vector3(30, 0, 35), Session.Find("Field/Tower(Clone)").transform.parent.GetChild(Session.Find("Field").transform.childCount - 1).position);
        }

        static void Menu(int battles, double cooldownMinutes)
        {
            // Cooldown is written with DateTime's default local format. Negative minutes put the
            // cooldown in the past.
            Session.Open("MainMenu", "{\"PlayCount\":3,\"FirstGender\":1,\"FirstTime\":1,\"Battles\":" + battles + ",\"Cooldown\":\"" + System.DateTime.Now.AddMinutes(cooldownMinutes) + "\"}", 0.2f);
        }

        [Fact]
        public void AFightSpendsABattleAndTheCooldownGivesFiveBack()
        {
            Menu(1, -1);
            // A cooldown that ended one minute ago refills the count from 1 to 5 and sets a new
            // cooldown more than 119 minutes ahead.
            Assert.Equal("Available 5 battles", Session.Label("UIRoot/Battles"));
            Assert.True(System.DateTime.Parse(GameStats.GetBattleCoolDown()) > System.DateTime.Now.AddMinutes(119));
            Session.Run("click UIRoot/Battle");
            Engine.Wait(3f);
            Assert.Equal("Level", Application.loadedLevelName);
            // Starting a fight loads Level within 3 s and spends one battle: 5 becomes 4.
            Assert.Equal(4f, GameStats.GetBattles());
        }

        [Fact]
        public void WithNoBattlesLeftTheBattleButtonGivesWayToTheCooldown()
        {
            Menu(0, 150.5);
            // With no battles left, the Battle button moves to y 2000 and the cooldown panel to
            // -38. 150.5 minutes shows as "2h 30m".
            Assert.Equal(2000f, Session.Find("UIRoot/Battle").transform.localPosition.y);
            Assert.Equal(-38f, Session.Find("UIRoot/PlayCooldown").transform.localPosition.y);
            Assert.Equal("2h 30m", Session.Label("UIRoot/PlayCooldown/Timer"));
            Assert.Equal("Available 0 battles", Session.Label("UIRoot/Battles"));
            // The button refuses the click, so the menu stays and the count stays at 0.
            Assert.StartsWith("not clickable", Session.Run("click UIRoot/Battle"));
            Engine.Wait(3f);
            Assert.Equal("MainMenu", Application.loadedLevelName);
            Assert.Equal(0f, GameStats.GetBattles());
        }
    }
}
