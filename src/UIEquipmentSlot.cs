using UnityEngine;

/// <summary>
/// Equipment slot onto which you can drop an inventory item.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot shows no item.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}
	
	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment, the offered item comes back unchanged, so nothing is swapped.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
