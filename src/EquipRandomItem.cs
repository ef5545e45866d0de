using UnityEngine;

/// <summary>
/// Attach this script to a button to equip a randomly chosen weapon.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing without an equipment target or when the database has no items.
		if (equipment == null) return;
		// Draws only from the first database.
		var db = InvDatabase.list[0];

		var items = db.items;
		if (items.Count == 0) return;
		int numQualities = 12;

		// The item's list index is also passed as its ID.
		int itemID = Random.Range(0, items.Count);
		InvBaseItem wb = items[itemID];
		InvGameItem item = new InvGameItem(itemID, wb);
		item.quality = (InvGameItem.Quality)Random.Range(0, numQualities);
		item.itemLevel = NGUITools.RandomRange(wb.minItemLevel, wb.maxItemLevel);
		equipment.Equip(item);
	}
}
