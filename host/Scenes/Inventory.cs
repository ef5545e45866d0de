// The inventory example: an item database, a player whose equipment shows on attachment points,
// equipment and storage slots, and a button that equips a random item.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildInventory()
        {
            // The holder is inactive, so the Sword and Shield attachments made under it stay
            // hidden in the scene.
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            // Item ids 0 to 2 match their index. Armor has no attachment object, and each item has
            // its own level range.
            InvBaseItem[] items = {
                new InvBaseItem { id = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 10, attachment = Child(prefabs, "Sword") },
                new InvBaseItem { id = 1, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 20, attachment = Child(prefabs, "Shield") },
                new InvBaseItem { id = 2, name = "Armor", slot = InvBaseItem.Slot.Body, minItemLevel = 10, maxItemLevel = 30 },
            };
            Root("Database").Add<InvDatabase>(d => d.items.AddRange(items));
            GameObject player = Root("Player");
            InvEquipment equipment = player.Add<InvEquipment>();
            // The player starts equipped with ids 0 and 2, the Sword and the Armor.
            player.Add<EquipItems>(e => e.itemIDs = new[] { 0, 2 });
            // Attachment points exist only for Weapon and Shield; none is made for Body.
            Child(player, "RightHand").Add<InvAttachmentPoint>(p => p.slot = InvBaseItem.Slot.Weapon);
            Child(player, "LeftHand").Add<InvAttachmentPoint>(p => p.slot = InvBaseItem.Slot.Shield);
            GameObject ui = Root("UIRoot");
            Child(ui, "Equip").Add<EquipRandomItem>(e => e.equipment = equipment);
            // One slot object per kind, named after it, and all share the player's single
            // InvEquipment.
            foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body })
            {
                GameObject g = Child(ui, slot.ToString());
                g.Add<UIEquipmentSlot>(s => { s.equipment = equipment; s.slot = slot; s.label = g.Add<UILabel>(); });
            }
            UIItemStorage bag = Child(ui, "Bag").Add<UIItemStorage>();
            // Two bag slots, 0 and 1; the index is copied so each lambda keeps its own value.
            for (int i = 0; i < 2; i++)
            {
                int slot = i;
                GameObject g = Child(bag.gameObject, "Slot" + i);
                g.Add<UIStorageSlot>(s => { s.storage = bag; s.slot = slot; s.label = g.Add<UILabel>(); });
            }
        }
    }
}
