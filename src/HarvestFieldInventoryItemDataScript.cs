/*
 * Defines a harvest field type by name, cost, unlock level and a list of world states, and builds
 * display text from the name and the level.
 */
using UnityEngine;
using System.Collections.Generic;

public class HarvestFieldInventoryItemDataScript
{
    public string ItemName = string.Empty;
    public int ItemCost;
    public int UnLockLevel;
    public List<GameWorldItemStateScript> HarvestFieldStateList = new List<GameWorldItemStateScript>();
    public string DescriptionText = string.Empty;

    public HarvestFieldInventoryItemDataScript()
    {
    }

    public HarvestFieldInventoryItemDataScript(string itemName, int itemCost, int unlockLevel, List<GameWorldItemStateScript> harvestFieldStateList)
    {
        ItemName = itemName;
        ItemCost = itemCost;
        UnLockLevel = unlockLevel;
        DescriptionText = ItemName;
        // For the name "Field" and level 5 the text becomes "Field unlocks\nat level 5". The empty
        // constructor leaves the text empty.
        DescriptionText += " unlocks\nat level " + UnLockLevel;
        HarvestFieldStateList = harvestFieldStateList;
    }

    public string PrintHarvestFieldInventoryItemData()
    {
        return string.Empty;
    }

}
