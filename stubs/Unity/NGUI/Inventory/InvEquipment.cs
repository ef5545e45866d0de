// Stand-in for NGUI's example InvEquipment: not the real NGUI. One item a slot; the
// attachment points below show the equipped item's prefab.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
    readonly InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

    public void Equip(InvGameItem item)
    {
        if (item != null) Replace(item.baseItem.slot, item);
    }

    /// <summary>Puts the item into the slot and returns the one it held; an item of another slot comes back.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (item != null && item.baseItem.slot != slot) return item;
        InvGameItem prev = mItems[(int)slot];
        mItems[(int)slot] = item;
        // The game's InvAttachmentPoint is out of this library's reach: found by name.
        foreach (MonoBehaviour ip in GetComponentsInChildren<MonoBehaviour>())
            if (ip.GetType().Name == "InvAttachmentPoint" && Equals(ip.GetType().GetField("slot").GetValue(ip), slot))
                Engine.Call(ip, "Attach", item != null ? item.baseItem.attachment : null);
        return prev;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return mItems[(int)slot]; }
}
