/*
 * Covers the other scenes. Each test boots the game in-process through Session with fresh prefs
 * given as JSON and an emptied server, so no test builds on another's state. It then loads a
 * scene, drives it with typed commands or engine frames, and reads component state by scene path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RemainingTests
    {
        /// <summary>
        /// Returns the name of the sprite a UI2DSprite shows, so the test can compare it as a plain
        /// string such as "OkGray".
        /// </summary>
        static string Sprite2D(string path) { return Session.Get<UI2DSprite>(path).sprite2D.name; }

        [Fact]
        public void EachBattleDrawsOneSkinForAllTheMapsMeshes()
        {
            // Until two battles have drawn different skins (at most 50): the meshes never keep the last battle's.
            var skins = new System.Collections.Generic.HashSet<int>();
            for (int battle = 0; battle < 50 && skins.Count < 2; battle++)
            {
                Session.Open("Level");
                int skin = Session.Get<ChangeMapMaterial>("Map").rand;
                skins.Add(skin);
                MeshRendererChangeMaterial[] meshes = Session.Find("Field").GetComponentsInChildren<MeshRendererChangeMaterial>();
                Assert.Equal(4, meshes.Length);
                // The skin number is appended straight after the mesh's own map string, so with
                // skin 2 each material name must be "Maps/", then its map, then "2".
                Assert.All(meshes, m => Assert.Equal("Maps/" + m.map + skin, m.GetComponent<MeshRenderer>().material.name));
            }
            Assert.Equal(2, skins.Count);
        }

        [Theory]
        [InlineData("Light")]
        [InlineData("Dark")]
        public void TheFieldsMarksFollowThePlayersSide(string side)
        {
            // Fire BallLevel 12 sets the deck card's stars checked at the end. These are the same
            // star_2/star_1 pair SpellsTests expects on Base at level 12, while the castle
            // position is expected to be the same for both sides.
            Session.Open("Level", "{\"Side\":\"" + side + "\",\"PlayCount\":5,\"Fire BallLevel\":12}");
            Assert.Equal(side == "Light", Session.Get<SearchObject>("Field/LightCastle").Player);
            Assert.Equal(side == "Dark", Session.Get<SearchObject>("Field/DarkTowerLeft").Player);
            Assert.Equal(side + "Town", Sprite2D("UIRoot/End/Stars/Town"));
            Assert.Equal(new Vector3(0, 9, 60), Session.Find("TownStars/DarkCastle").transform.position);
            Assert.Equal("star_2", Session.Get<UISprite>("UIRoot/Cards/Deck/FireBall/Star1").spriteName);
            Assert.Equal("star_1", Session.Get<UISprite>("UIRoot/Cards/Deck/FireBall/Star2").spriteName);
        }

        [Fact]
        public void TheOpponentsCardSendsItsUnitsAndAMeteorBurstsWhereItLands()
        {
            // Session.Deck leaves Fire Meteor the only spell at level 1, so the card dragged below
            // is that spell's.
            Session.Open("Level", "{\"PlayCount\":5," + Session.Deck("Fire Meteor") + "}");
            GenerateClass house = Session.Get<GenerateClass>("Field/DarkSwordsmanBuilding");
            Session.Run("click UIRoot/EnemyUnits/Swordsman");
            Assert.True(house.AutoReload);
            Session.Run("drag UIRoot/Cards/Deck/FireMeteor 640 620");
            // Single throws unless exactly one meteor clone sits under the Monster-tagged object,
            // so the drag must spawn exactly one.
            Transform meteor = GameObject.FindWithTag("Monster").GetComponentsInChildren<Transform>().Single(t => t.name == "Fire Meteor(Clone)");
            GameObject stone = meteor.Find("Stone").gameObject, burst = meteor.Find("Burst").gameObject;
            // Steps at most 500 frames and stops once the meteor is destroyed or its Stone child
            // turns off. The asserts then require that the meteor still exists, that Burst is on
            // and that the meteor is below height 2.
            for (int f = 0; f < 500 && meteor && stone.activeSelf; f++) Engine.Frame();
            Assert.True(meteor);
            Assert.True(burst.activeSelf);
            Assert.True(meteor.position.y < 2);
        }

        [Fact]
        public void TheTutorialsHandFadesWhenACardIsTaken()
        {
            Session.Open("TutorialLevel", "{" + Session.Deck("Fire Ball") + "}");
            Assert.Equal(1f, Session.Get<UI2DSprite>("UIRoot/TutorialHand/Hand").alpha);
            Session.Run("click UIRoot/Cards/Deck/FireBall");
            Assert.Equal(0f, Session.Get<UI2DSprite>("UIRoot/TutorialHand/Hand").alpha);
            Assert.True(ChangeAlpha.Alphaclose);
        }

        [Fact]
        public void AnUpgradePulsesTheSpellsIconAndBurstsItsSparks()
        {
            Session.Open("Base", "{\"Fire BallCurrentCards\":2,\"Gold\":10}");
            Session.Run("click UIRoot/Cards/Fire Ball");
            Session.Run("click UIRoot/Upgrade/Button");
            // Four frames after the upgrade, the icon is mid-pulse at 1.1 times its size and 100
            // sparks have been emitted. After another 0.2 seconds the scale is exactly one again.
            Engine.Frames(4);
            Assert.Equal(1.1f, Session.Find("UIRoot/Upgrade/Icon").transform.localScale.x, 3);
            Assert.Equal(100, Session.Get<ParticleSystem>("UIRoot/Upgrade/Icon/Sparks").emitted);
            Session.Run("wait 0.2");
            Assert.Equal(Vector3.one, Session.Find("UIRoot/Upgrade/Icon").transform.localScale);
        }

        [Fact]
        public void EachClickOpensOrClosesTheCard()
        {
            Session.Open("Shop");
            Animator card = Session.Get<Animator>("UIRoot/Chest/Card");
            // Each Mouse0 press flips the card animator's Open and Close bools, so two presses end
            // with Close set.
            Session.Run("key Mouse0");
            Assert.True(card.Bools["Open"]);
            Assert.False(card.Bools["Close"]);
            Session.Run("key Mouse0");
            Assert.False(card.Bools["Open"]);
            Assert.True(card.Bools["Close"]);
        }

        [Fact]
        public void TheShopsChestsShowWhatSilverBuysAndMove()
        {
            Session.Open("Shop", "{\"Silver\":400,\"Gold\":100}");
            Assert.Equal("SilverChestGray", Sprite2D("UIRoot/Shop/SilverChest"));
            GameStats.SetSilver(500);
            // Rewiew is called after SetSilver so the shop reads the new amount. 400 silver shows
            // the grey chest and 500 the coloured one.
            GameStats.Rewiew();
            Assert.Equal("SilverChest", Sprite2D("UIRoot/Shop/SilverChest"));
            Session.Run("click UIRoot/Shop/SmallGoldChest");
            Assert.True(Session.Find("UIRoot/Chest/SmallGoldChest/Particles").activeSelf);
            Session.Run("wait 0.4");
            // 0.4 seconds after the purchase click, the silver chest is tilted: its z angle is one
            // to two degrees short of a full turn.
            Assert.InRange(Session.Find("UIRoot/Shop/SilverChest").transform.localEulerAngles.z, 358f, 359f);
            Transform rays = Session.Find("UIRoot/Chest/Rays").transform;
            Assert.Equal(3000, rays.GetComponent<MeshRenderer>().material.renderQueue);
            float z = rays.localEulerAngles.z;
            Engine.Frames(50);
            // (z + 330) % 360 is z - 30 wrapped into 0–360, so over 50 frames the rays' net turn
            // is 30 degrees backward. The angle is compared to one decimal place.
            Assert.Equal((z + 330) % 360, rays.localEulerAngles.z, 1);
        }

        [Fact]
        public void TheMainMenuShowsThePlayersCharacterShieldAndWhatToUpgrade()
        {
            Session.Open("MainMenu", "{\"Side\":\"Dark\",\"Sex\":\"Female\",\"Rating\":700,\"Silver\":0,\"Fire BallCurrentCards\":5}");
            Session.Run("wait 0.4");
            Assert.Equal("DarkFemale", Sprite2D("UIRoot/Profile/Character"));
            Assert.Equal("DarkFemale", Sprite2D("UIRoot/Profile/Icon"));
            Assert.Equal("DarkBackground", Sprite2D("UIRoot/Profile/Background"));
            // The shield sprite and number are checked against the game's own Power functions for
            // rating 700, not against fixed values.
            Assert.Equal(Power.Shield(700).ToString(), Session.Get<UISprite>("UIRoot/Top/Rating/Shield").spriteName);
            Assert.Equal(Power.ShieldNum(700).ToString(), Session.Label("UIRoot/Top/Rating/ShieldNumber"));
            Assert.Equal(1f, Session.Get<UISprite>("UIRoot/Tabs/Spells/Notice").alpha);
            Assert.True(Session.Get<UILabel>("UIRoot/Battle/Label").applyGradient);
            Assert.Equal("MainMenu", ApplicationName.Name);
        }

        [Fact]
        public void TheRecordsListTheTopPlayersAndThePlayerByRating()
        {
            Session.Open("MainMenu", "{\"Top0Name\":\"Ann\",\"Top0Rating\":100,\"Top9Name\":\"Bob\",\"Top9Rating\":300,\"YourName\":\"Me\",\"Rating\":200}");
            RatingInformation[] rows = Session.Find("TopPlayers/Records").GetComponentsInChildren<RatingInformation>();
            // Rows are ordered by rating, highest first: Bob 300, the player Me 200, Ann 100, then
            // an empty slot at 0. That puts the player at index 1. Only the player's row carries a
            // level, taken from GameStats.
            Assert.Equal(new[] { "Bob", "Me", "Ann" }, rows.Take(3).Select(r => r.Name));
            Assert.Equal(new[] { 300f, 200f, 100f, 0f }, rows.Take(4).Select(r => r.CharacterRating));
            Assert.Equal(new[] { 0, GameStats.GetLevel(), 0 }, rows.Take(3).Select(r => r.Level));
            Assert.Equal(1, System.Array.FindIndex(rows, r => r.Player));
        }

        [Fact]
        public void TheNameButtonIsGreyUntilANameIsTyped()
        {
            Session.Open("Menu");
            Assert.Equal("OkGray", Sprite2D("UIRoot/Name/Ok"));
            Session.Run("input UIRoot/Name/Input Ann");
            // The Ok sprite is expected to leave grey only after 0.02 seconds have run past the
            // typed input.
            Session.Run("wait 0.02");
            Assert.Equal("Ok", Sprite2D("UIRoot/Name/Ok"));
        }
    }
}
