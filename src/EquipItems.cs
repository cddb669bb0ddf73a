/*
 * Runs once at start. Each ID is looked up in InvDatabase, built into an item with random quality
 * and a level inside its base range, and equipped; an InvEquipment is added if missing. Unknown
 * IDs are logged and skipped, and the component then removes itself.
 */
using UnityEngine;

/// <summary>
/// This script simply equips the specified items onto its associated InvEquipment component, then deletes itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null)
				equipment = gameObject.AddComponent<InvEquipment>();

			// The integer Random.Range excludes its maximum, so any real quality can come out but
			// never this last entry.
			int maxQuality = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}
		Destroy(this);
	}
}
