using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests
    {
        // With the Light side's camera, these screen points fall on the ground at z -30 and -48.
        const string Near = " 640 620", Far = " 640 500";

        static void Battle(string prefs)
        {
            Session.Boot(prefs);
            Session.Scene("Level");
            Engine.Wait(0.2f);
        }

        static GameObject[] Spawned(string name)
        {
            return GameObject.FindWithTag("Monster").GetComponentsInChildren<Transform>().Select(t => t.gameObject)
                .Where(g => g.name == name + "(Clone)").ToArray();
        }

        static CharacterStats Stats(string path) { return global::Host.Game.Find(path).GetComponent<CharacterStats>(); }

        /// <summary>A creature of the Dark side, summoned as the bot does, with its bar.</summary>
        static CharacterStats Enemy(Vector3 at)
        {
            GameObject g = Object.Instantiate(AllMagicClass.instance.CharacterOnEarth[1], at, Quaternion.identity);
            g.transform.parent = GameObject.FindWithTag("Monster").transform;
            g.GetComponent<MagicSide>().Side = "Dark";
            g.GetComponent<MagicSide>().Review();
            BarPool.instance.CreateBar(g, "red");
            return g.GetComponent<CharacterStats>();
        }

        [Theory]
        [InlineData("Light", 1, -85, 85)]
        [InlineData("Dark", 3, 85, -85)]
        public void ABattleSetsItselfUpForThePlayersSide(string side, int fight, float camera, float bot)
        {
            Battle("{\"Side\":\"" + side + "\",\"PlayCount\":" + fight + ",\"Rating\":250}");
            string other = side == "Light" ? "Dark" : "Light";
            Assert.Equal(camera, Camera.main.transform.localPosition.z);
            Assert.Equal(bot, BotManagment.instance.transform.localPosition.z);
            Assert.Equal(side == "Light" ? (1 << 8 | 1 << 12) : (1 << 9 | 1 << 13), BotMagicClass.instance.enemylayer.value);
            Assert.Equal(1200 * 1.2f, Stats("Field/" + side + "TowerLeft").GetCurrentHP(), 2);
            Assert.Equal(TypeOfHero.Enemy, Stats("Field/" + other + "Castle").TypeOfHero);
            Assert.Equal(StateOfCharacter.Death, Stats("Field/" + other + "ArcherBuilding").StateOfCharacter);
            Assert.Equal(fight <= 1, Stats("Field/" + other + "SwordsmanBuilding").StateOfCharacter == StateOfCharacter.Death);
            Assert.Equal(StateOfCharacter.Live, Stats("Field/" + side + "ArcherBuilding").StateOfCharacter);
        }

        [Fact]
        public void ManaFillsOverTimeAndItsRegenDoublesLater()
        {
            Battle("{\"PlayCount\":1}");
            ManaCost.instance.RemoveMana(10);
            Engine.Wait(4f);
            Assert.Equal(3f, ManaCost.instance.GetMana());
            Assert.Equal(0.3f, ManaCost.instance.UIS.fillAmount, 3);
            Engine.Wait(27f);
            GameObject x2 = global::Host.Game.Find("UIRoot/Manax2");
            Assert.Contains("Mana", x2.GetComponent<Animator>().Triggers);
            Assert.Equal(3000f, x2.transform.localPosition.y);
            Assert.Equal(3f, ManaCost.instance.ManaReg);
        }

        [Fact]
        public void ABoltDroppedOnTheFieldHurtsTheEnemiesThereAndSpendsMana()
        {
            Battle("{\"PlayCount\":5}");
            CharacterStats zombie = Enemy(new Vector3(0, 0, -30));
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            Assert.Equal(7f, ManaCost.instance.GetMana());
            Assert.Single(Spawned("Fire Ball"));
            Engine.Wait(1.5f);
            Assert.Equal(40f, zombie.GetCurrentHP());
            Assert.Empty(Spawned("Fire Ball"));
            Assert.Equal(1f, GameStats.GetAchieveSpells());
        }

        [Fact]
        public void ACardDroppedWithoutEnoughManaCastsNothing()
        {
            Battle("{\"PlayCount\":5}");
            ManaCost.instance.SetMana(2);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            Assert.Equal(2f, ManaCost.instance.GetMana());
            Assert.Empty(Spawned("Fire Ball"));
            Assert.Equal(0f, GameStats.GetAchieveSpells());
        }

        [Fact]
        public void ASummonSetsARuneAndItsCreaturesComeLater()
        {
            Battle("{\"PlayCount\":5,\"Zombie ArmyLevel\":1}");
            Session.Run("drag UIRoot/Cards/Deck/ZombieArmy" + Far);
            Assert.Equal(4f, ManaCost.instance.GetMana());
            Assert.Single(Spawned("Runa Light"));
            Engine.Wait(2.3f);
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
            Battle("{\"PlayCount\":5}");
            CharacterStats zombie = Enemy(new Vector3(-10, 0, -25));
            GameObject bar = BarPool.instance.BarObject.Last();
            CharacterStats tower = Stats("Field/LightTowerLeft");
            Engine.Wait(8f);
            Assert.True(tower.GetCurrentHP() < tower.Health);
            Assert.Equal(StateOfCharacter.Death, zombie.StateOfCharacter);
            Assert.Equal(1f, GameStats.GetAchieveKill());
            Engine.Wait(1.5f);
            Assert.False(zombie);
            Assert.True(bar.GetComponent<BarClass>().Free);
            Assert.False(bar.activeSelf);
        }

        [Fact]
        public void ATappedBuildingSlotTakesTheHouseChosen()
        {
            Battle("{\"PlayCount\":5}");
            GameObject slot = global::Host.Game.Find("Field/Slot");
            Session.Run("tap Field/Slot");
            Assert.True(BuildClass.selected);
            Assert.Same(slot, HouseGenerate.instance.isSelectedGo);
            Engine.Wait(0.6f);
            Assert.Equal(0f, GameObject.FindWithTag("BlackForUpgrade").transform.localPosition.y);
            SelectorClass.OnSelect(1, 1);
            Engine.Frame();
            Assert.False(BuildClass.selected);
            Assert.False(slot.activeSelf);
            GameObject house = global::Host.Game.Find("Field/Swordsman Building(Clone)");
            Assert.Equal(new Vector3(-30, 0, -35), house.transform.position);
            Assert.Equal(1 << 12, 1 << house.layer);
        }

        [Fact]
        public void AUnitCardStartsItsBuildingSendingOutUnits()
        {
            Battle("{\"PlayCount\":5}");
            GameObject card = global::Host.Game.Find("UIRoot/Units/Archer");
            Session.Run("click UIRoot/Units/Archer");
            Assert.False(card.activeSelf);
            Assert.True(card.GetComponent<CharacteristicCard>().GC.AutoReload);
            Engine.Wait(10f);
            Assert.NotNull(global::Host.Game.Find("Field/Archer(Clone)"));
            Assert.True(card.activeSelf);
        }

        [Theory]
        [InlineData("Fire Ball")]
        [InlineData("Dragon")]
        [InlineData("Gift Of Nature")]
        [InlineData(null)]
        public void TheBotCastsTheOpponentsSpellsAsItsManaAllows(string spell)
        {
            TableRatingInformation.NumberOfEnemy = 9;
            Battle("{\"PlayCount\":3,\"Top9ReloadMana\":1" + (spell == null ? "" : ",\"Top9" + spell + "Level\":1") + "}");
            CharacterStats friend = Stats("Field/DarkTowerLeft");
            friend.SetCurrentHP(600);
            Engine.Wait(6f);
            CharacterStats[] player = new[] { "Castle", "TowerLeft", "TowerRight", "ArcherBuilding", "SwordsmanBuilding" }.Select(b => Stats("Field/Light" + b)).ToArray();
            Assert.Equal(spell == "Fire Ball" || spell == "Dragon", player.Any(b => b.GetCurrentHP() < b.Health));
            Assert.Equal(spell == "Dragon" ? 1 : 0, Spawned("Dragon").Length);
            Assert.Equal(spell == "Gift Of Nature", friend.GetCurrentHP() > 600);
            Assert.Equal(spell == "Dragon", Spawned("Runa Dark").Any());
            Assert.Equal(spell == null, ManaCostEnemy.instance.GetMana() == 10f);
        }

        [Fact]
        public void TheOpponentsPanelShowsItsNameAndEitherSidesSpellLevels()
        {
            TableRatingInformation.NumberOfEnemy = 9;
            Battle("{\"PlayCount\":3,\"Top9Name\":\"Zeus\",\"Top9Fire BallLevel\":4}");
            Assert.Null(global::Host.Game.Find("UIRoot/TutorialHand"));
            string panel = "UIRoot/Panel/Opponent(Clone)/";
            Assert.Equal("Zeus", global::Host.Game.Find(panel + "Name").GetComponent<UILabel>().text);
            Session.Run("click " + panel + "Enemy");
            Assert.Equal("4", global::Host.Game.Find(panel + "Stats/FireBall").GetComponent<UILabel>().text);
            Session.Run("click " + panel + "You");
            Assert.Equal("1", global::Host.Game.Find(panel + "Stats/FireBall").GetComponent<UILabel>().text);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheBattleEndsWithTheStarsCountedAndTheRewardsKept(bool win)
        {
            Battle("{\"PlayCount\":3,\"FirstGender\":1,\"Rating\":40,\"YourExperience\":30,\"ProgressOnlyWin\":2}");
            CharacterStats fallen = Stats(win ? "Field/DarkCastle" : "Field/LightTowerLeft");
            fallen.SetRemoveCurrentHP(fallen.GetCurrentHP(), 1e6f);
            Object.FindObjectOfType<WinClass>().BattleTime = 1;
            Engine.Wait(1.7f);
            Assert.True(WinClass.end);
            Assert.Equal(win ? 1 : 0, WinClass.Star);
            Assert.Equal(win ? 0 : 1, WinClass.Star2);
            Assert.Equal(!win, WinLabel.lose);
            string end = "UIRoot/End/";
            Assert.Equal("1", global::Host.Game.Find(end + (win ? "Stars" : "EnemyStars")).GetComponent<UILabel>().text);
            Assert.Equal(win ? "+ 20" : "+ 5", global::Host.Game.Find(end + "XP").GetComponent<UILabel>().text);
            Assert.Equal(win ? "+10" : "-10", global::Host.Game.Find(end + "Rating").GetComponent<UILabel>().text);
            Assert.Equal(win ? "+ 300" : "+ 180", global::Host.Game.Find(end + "Silver").GetComponent<UILabel>().text);
            Assert.True(global::Host.Game.Find(end + (win ? "Win" : "Lose")).GetComponent<ParticleSystem>().isPlaying);
            Assert.Equal(win ? 3f : 0f, GameStats.GetAchieveOnlyWin());
            Session.Run("click " + end + "Continue");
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
            Battle("{\"PlayCount\":3,\"Top9ReloadMana\":1,\"Top9Fire BallLevel\":1}");
            CharacterStats zombie = Enemy(new Vector3(0, 0, -20));
            CharacterStats castle = Stats("Field/DarkCastle");
            castle.SetRemoveCurrentHP(castle.GetCurrentHP(), 1e6f);
            Engine.Wait(0.1f);
            Vector3 at = zombie.transform.position;
            Engine.Wait(3f);
            Assert.Equal(at, zombie.transform.position);
            Assert.Empty(Spawned("Fire Ball"));
        }

        [Fact]
        public void TheTutorialMovesOnAtTheFirstDragAndAtEachHitAndTheBotBuildsAlong()
        {
            Session.Boot("{\"PlayCount\":0,\"Battles\":5}");
            Session.Scene("TutorialLevel");
            Engine.Wait(0.2f);
            Assert.Equal(5f, GameStats.GetBattles());
            Assert.NotNull(global::Host.Game.Find("UIRoot/TutorialHand"));
            string tutorial = "UIRoot/Panel/Tutorial(Clone)/";
            Assert.True(global::Host.Game.Find(tutorial + "Hint0").activeSelf);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            GameObject hint = global::Host.Game.Find(tutorial + "Hint1");
            Assert.True(hint.activeSelf);
            Assert.False(global::Host.Game.Find(tutorial + "Hint0").activeSelf);
            Assert.True(hint.transform.localScale.x < 1);
            Assert.Equal(new Vector3(-30, 0, 35), global::Host.Game.Find("Field/Tower(Clone)").transform.position);
            Engine.Wait(2f);
            Assert.Equal(Vector3.one, hint.transform.localScale);
            Assert.Equal(2, TutorialClass.instance.Number);
            Session.Run("drag UIRoot/Cards/Deck/FireBall" + Near);
            Assert.Equal(2, TutorialClass.instance.Number);
            Engine.Wait(2f);
            Assert.Equal(3, TutorialClass.instance.Number);
            Assert.Equal(new Vector3(30, 0, 35), global::Host.Game.Find("Field/Tower(Clone)").transform.parent.GetChild(global::Host.Game.Find("Field").transform.childCount - 1).position);
        }

        static void Menu(int battles, double cooldownMinutes)
        {
            Session.Boot("{\"PlayCount\":3,\"FirstGender\":1,\"FirstTime\":1,\"Battles\":" + battles + ",\"Cooldown\":\"" + System.DateTime.Now.AddMinutes(cooldownMinutes) + "\"}");
            Session.Scene("MainMenu");
            Engine.Wait(0.2f);
        }

        [Fact]
        public void AFightSpendsABattleAndTheCooldownGivesFiveBack()
        {
            Menu(1, -1);
            Assert.Equal("Available 5 battles", global::Host.Game.Find("UIRoot/Battles").GetComponent<UILabel>().text);
            Assert.True(System.DateTime.Parse(GameStats.GetBattleCoolDown()) > System.DateTime.Now.AddMinutes(119));
            Session.Run("click UIRoot/Battle");
            Engine.Wait(3f);
            Assert.Equal("Level", Application.loadedLevelName);
            Assert.Equal(4f, GameStats.GetBattles());
        }

        [Fact]
        public void WithNoBattlesLeftTheBattleButtonGivesWayToTheCooldown()
        {
            Menu(0, 150.5);
            Assert.Equal(2000f, global::Host.Game.Find("UIRoot/Battle").transform.localPosition.y);
            Assert.Equal(-38f, global::Host.Game.Find("UIRoot/PlayCooldown").transform.localPosition.y);
            Assert.Equal("2h 30m", global::Host.Game.Find("UIRoot/PlayCooldown/Timer").GetComponent<UILabel>().text);
            Assert.Equal("Available 0 battles", global::Host.Game.Find("UIRoot/Battles").GetComponent<UILabel>().text);
        }
    }
}
