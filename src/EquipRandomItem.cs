/*
 * Equips a random base item from the first InvDatabase list when clicked, with random quality and
 * level. It does nothing without equipment.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to equip random items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		var list = InvDatabase.list[0].items;
		// Random.Range(0, 0) returns 0, so an empty list would make list[0] throw.
		if (list.Count == 0) return;

		var maxQuality = (int)InvGameItem.Quality._LastDoNotUse;

		var randomSlot = Random.Range(0, list.Count);
		var baseItem = list[randomSlot];

		// Create an inventory item
		var item = new InvGameItem(randomSlot, baseItem);
		
		// Randomize the quality and item level. This is just an example.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
