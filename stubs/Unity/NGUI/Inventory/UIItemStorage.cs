// Stand-in for NGUI's example UIItemStorage: not the real NGUI.
using System.Collections.Generic;
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
    readonly Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

    public InvGameItem GetItem(int slot)
    {
        InvGameItem item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }

    /// <summary>Stores the item in the slot and returns the one it held.</summary>
    public InvGameItem Replace(int slot, InvGameItem item)
    {
        InvGameItem prev = GetItem(slot);
        mItems[slot] = item;
        return prev;
    }
}
