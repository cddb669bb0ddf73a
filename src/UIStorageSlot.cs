/*
 * Binds a UI item slot to one index of a UIItemStorage. Reads and swaps go through the storage;
 * with none set the slot is empty and the offered item is returned unchanged.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to display a storage item.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
