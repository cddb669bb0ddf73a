/*
 * Fills a machine inventory entry's name, cost and image from its data object; null data is stored
 * without touching the widgets.
 */
using UnityEngine;

public class MachineInventoryItemScript : MonoBehaviour
{

	public MachineInventoryItemDataScript MachineInventoryItemData;
	public UILabel ItemNameLabel;
	public UILabel ItemCostLabel;
	public UISprite ItemImageSprite;

	public void AssignValues(MachineInventoryItemDataScript machineInventoryItemData)
	{
		MachineInventoryItemData = machineInventoryItemData;

		if (MachineInventoryItemData != null)
		{
			ItemNameLabel.text = MachineInventoryItemData.ItemName;
			ItemCostLabel.text = MachineInventoryItemData.ItemCost.ToString();

			// The image uses the third machine state, so the list needs at least three entries,
			// and its atlas is fetched from the app manager by index.
			ItemImageSprite.atlas = GameAppManagerScript.Instance.GetAtlas(MachineInventoryItemData.MachineStateList[2].StateSprite.SpriteAtlasIndex);
			ItemImageSprite.spriteName = MachineInventoryItemData.MachineStateList[2].StateSprite.SpriteName;
		}
	}
}
