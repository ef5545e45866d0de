// Stand-in for NGUI's example UIItemSlot: not the real NGUI. The label shows the slot's item;
// a click swaps it with the item in hand (picks it up when the hand is empty).
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
    public UILabel label;

    /// <summary>The item picked up and not yet put down.</summary>
    public static InvGameItem draggedItem;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    void OnClick() { draggedItem = Replace(draggedItem); }

    void Update()
    {
        InvGameItem item = observedItem;
        label.text = item != null ? item.name : "";
    }
}
