/*
 * Holds one crop's definition as plain public fields: a name, a cost kept as text, an icon, a list
 * of state sprites, and integer timing, yield, experience, unlock and reference values. A caller
 * either sets fields after the empty constructor or passes everything to the full constructor, and
 * a debug method renders a few of the fields as text.
 */
using UnityEngine;
using System.Collections.Generic;

public class CropInventoryItemDataScript
{
    public string ItemName;
    public string ItemCost;
    public SpriteItemDataScript ItemIcon;
    public int CultivationTime;
    public int HarvestAmount;
    public int HarvestExperience;
    public int UnLockLevel;
    public int PlayerInventoryItemReferenceIndex;

    /// <summary>
    /// Neither constructor sets InventoryItemIndex, so it stays 0 until a caller assigns it.
    /// </summary>
    public int InventoryItemIndex;
    public List<SpriteItemDataScript> ItemStateList = new List<SpriteItemDataScript>();

    public CropInventoryItemDataScript() { }

    /// <summary>
    /// The state list reference is stored as given, so the caller and this object share one list,
    /// and a null argument replaces the default empty list with null.
    /// </summary>
    public CropInventoryItemDataScript(string itemName, string itemCost, SpriteItemDataScript itemIcon, List<SpriteItemDataScript> itemStateList, int cultivationTime, int harvestAmount, int harvestExperience, int unlockLevel, int playerInventoryItemReferenceIndex)
    {
        ItemName = itemName;
        ItemCost = itemCost;
        ItemIcon = itemIcon;
        ItemStateList = itemStateList;
        CultivationTime = cultivationTime;
        HarvestAmount = harvestAmount;
        HarvestExperience = harvestExperience;
        UnLockLevel = unlockLevel;
        PlayerInventoryItemReferenceIndex = playerInventoryItemReferenceIndex;
    }

    /// <summary>
    /// Writes only name, cost and cultivation time, one per line.
    /// </summary>
    public string PrintCropInventoryItemData()
    {
        string returnString = string.Empty;

        returnString += ItemName + "\n";
        returnString += ItemCost + "\n";
        returnString += CultivationTime + "\n";

        return returnString;
    }

}
