/*
 * Opens the Inventory scene and checks the Player's InvEquipment. The checks cover the items
 * EquipItems puts on at start, random equipping from the Equip button, and swapping between slots
 * and the item in hand. Shown joins the slot labels and the held item into one string such as
 * "Sword,,Armor,,|" for comparison.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class InventoryTests
    {
        static readonly string[] Slots = { "Weapon", "Shield", "Body", "Bag/Slot0", "Bag/Slot1" };

        static InvEquipment Open()
        {
            // draggedItem is static and would otherwise carry a held item over from an earlier
            // test.
            UIItemSlot.draggedItem = null;
            Session.Open("Inventory");
            return GameObject.Find("Player").GetComponent<InvEquipment>();
        }

        // The base names that the slots show (the label is "<quality> <name>"), then the one in hand.
        static string Shown()
        {
            // An empty label splits to one empty word, so an empty slot adds an empty name; a null
            // dragged item adds nothing after the bar.
            var names = Slots.Select(s => GameObject.Find("UIRoot/" + s).GetComponent<UILabel>().text.Split(' ').Last());
            return string.Join(",", names) + "|" + UIItemSlot.draggedItem?.baseItem.name;
        }

        [Fact]
        public void EquipItemsEquipsItsIdsAtStartAndTheWeaponShowsInTheHand()
        {
            InvEquipment equipment = Open();
            Assert.Equal("Sword,,Armor,,|", Shown());
            InvGameItem armor = equipment.GetItem(InvBaseItem.Slot.Body);
            Assert.InRange(armor.itemLevel, 10, 30);
            Assert.Equal("Sword(Clone)", GameObject.Find("Player/RightHand").transform.GetChild(0).name);
            // EquipItems is no longer on Player once it has equipped.
            Assert.Null(GameObject.Find("Player").GetComponent<EquipItems>());
        }

        [Fact]
        public void UnknownIdsAreSkippedAndTheEquipmentIsAddedWhenMissing()
        {
            Open();
            GameObject g = new GameObject("Other");
            g.AddComponent<EquipItems>().itemIDs = new[] { 7, 1 };
            Engine.Frame();
            Assert.Equal("Shield", g.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Shield).baseItem.name);
        }

        [Fact]
        public void EachClickEquipsOneRandomItemIntoItsOwnSlot()
        {
            InvEquipment equipment = Open();
            var slots = new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body };
            for (int i = 0; i < 6; i++)
            {
                var before = slots.Select(equipment.GetItem).ToArray();
                Session.Run("click UIRoot/Equip");
                var changed = slots.Where((s, n) => equipment.GetItem(s) != before[n]).ToArray();
                // Each click must change exactly one of the three slots, and the new item belongs
                // to that slot with a level inside its base item's range.
                InvGameItem item = equipment.GetItem(Assert.Single(changed));
                Assert.Equal(changed[0], item.baseItem.slot);
                Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
            }
        }

        /// <summary>
        /// First case: Weapon picks up the Sword, Bag/Slot0 drops it there, Body picks up the
        /// Armor, and Bag/Slot0 swaps the Armor in and the Sword back to hand. In the second case
        /// Body does not take the Sword, so Weapon puts it back.
        /// </summary>
        [Theory]
        [InlineData("Weapon Bag/Slot0 Body Bag/Slot0", ",,,Armor,|Sword")]
        [InlineData("Weapon Body Weapon", "Sword,,Armor,,|")]
        public void ClickingSlotsSwapsTheirItemsWithTheOneInHand(string clicks, string shown)
        {
            Open();
            foreach (string slot in clicks.Split(' ')) Session.Run("click UIRoot/" + slot);
            Assert.Equal(shown, Shown());
            Assert.Equal(shown.StartsWith("Sword") ? 1 : 0, GameObject.Find("Player/RightHand").transform.childCount);
        }
    }
}
