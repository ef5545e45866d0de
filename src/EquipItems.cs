using UnityEngine;

/// <summary>
/// Attach this script to an inventory system to equip the items with the specified IDs.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list equips nothing, but the script still removes itself.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// Random.Range on ints excludes the upper bound, so quality falls between 0 and 11.
			int numQualities = 12;

			for (int ix = 0, imax = itemIDs.Length; ix < imax; ++ix)
			{
				int itemID = itemIDs[ix];

				InvBaseItem wb = InvDatabase.FindByID(itemID);

				// Unknown IDs are logged and skipped, and the rest still get equipped.
				if (wb != null)
				{
					InvGameItem item = new InvGameItem(itemID, wb);
					item.quality = (InvGameItem.Quality)Random.Range(0, numQualities);
					item.itemLevel = NGUITools.RandomRange(wb.minItemLevel, wb.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}

		// Don't need this any more
		Destroy(this);
	}
}
