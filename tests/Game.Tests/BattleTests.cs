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
            Assert.False(slot);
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
    }
}
