using UnityEngine;

/// <summary>
/// Inventory slot is able to display icons and item information.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
    public UIItemStorage storage;

    public int slot = 0;

    protected override InvGameItem observedItem
    {
        get
        {
            // With no storage assigned, the slot shows no item, whatever its index.
            return (storage != null) ? storage.GetItem(slot) : null;
        }
    }

    protected override InvGameItem Replace(InvGameItem item)
    {
        // With no storage, the offered item comes back unchanged and nothing is stored.
        return (storage != null) ? storage.Replace(slot, item) : item;
    }
}
