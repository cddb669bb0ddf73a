/*
 * Fills a crop inventory entry's name label, cost label and two sprites from its data object; a
 * null data object is still stored but leaves the widgets as they were.
 */
using UnityEngine;

public class CropInventoryItemScript : MonoBehaviour
{
    public CropInventoryItemDataScript CropInventoryItemData;
    public UILabel ItemNameLabel;
    public UILabel ItemCostLabel;
    public UISprite ItemImageSprite;
    public UISprite ItemImageDDIcon;
    public GameObject ItemImageDDIconObject;
    public bool Disabled;

    public void AssignValues(CropInventoryItemDataScript cropInventoryItemData)
    {
        CropInventoryItemData = cropInventoryItemData;

        if (CropInventoryItemData != null)
        {
            ItemNameLabel.text = CropInventoryItemData.ItemName;
            ItemCostLabel.text = CropInventoryItemData.ItemCost;
            // Both sprites show the last entry of the state list, so the list must hold at least
            // one state or the indexing throws.
            ItemImageSprite.spriteName = CropInventoryItemData.ItemStateList[CropInventoryItemData.ItemStateList.Count - 1].SpriteName;
           
            ItemImageDDIcon.spriteName = CropInventoryItemData.ItemStateList[CropInventoryItemData.ItemStateList.Count - 1].SpriteName;
        }
    }
}
