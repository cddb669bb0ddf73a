/*
 * Binds a UI item slot to one equipment slot. The shown item is read from the equipment and swaps
 * go through it; with no equipment the slot is empty and the offered item is handed back.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to display an equipped item.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
