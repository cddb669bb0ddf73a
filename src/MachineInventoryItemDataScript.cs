/*
 * Combines a machine's shop data (name, cost, unlock level, world states and inventory reference)
 * with the production data held by a MachinePopupInventoryItemScript. The full constructor copies
 * the popup object's timer value and its upgrade, product and required-item list references onto
 * this object, then builds a repair description from the name and the unlock level.
 */
using UnityEngine;
using System.Collections.Generic;

public class MachineInventoryItemDataScript
{
    public string ItemName = string.Empty;
    public int ItemCost;
    public int UnLockLevel;
    public int ManufactureTimerValue;
    public List<GameWorldItemStateScript> MachineStateList = new List<GameWorldItemStateScript>();
    public List<MachinePopupUpgradeLevelItemScript> UpgradeLevelList = new List<MachinePopupUpgradeLevelItemScript>();
    public List<MachineProductItemDataScript> ProductItemList = new List<MachineProductItemDataScript>();
    public List<MachineProductRequiredItemScript> ProductRequiredItemList = new List<MachineProductRequiredItemScript>();
    public string DescriptionText = string.Empty;
    public int PlayerInventoryItemReferenceIndex;

    public MachineInventoryItemDataScript()
    {
    }

    public MachineInventoryItemDataScript(string itemName, int itemCost, int unlockLevel, List<GameWorldItemStateScript> machineStateList, MachinePopupInventoryItemScript machinePopupInventoryItem, int playerInventoryItemReferenceIndex)
    {
        ItemName = itemName;
        ItemCost = itemCost;
        UnLockLevel = unlockLevel;
        MachineStateList = machineStateList;
        // These lists are shared with the popup object rather than copied, so a change through one
        // is seen through the other. A null popup argument throws here.
        UpgradeLevelList = machinePopupInventoryItem.UpgradeLevelList;
        ProductItemList = machinePopupInventoryItem.ProductItemList;
        ManufactureTimerValue = machinePopupInventoryItem.ManufactureTimerValue;
        ProductRequiredItemList = machinePopupInventoryItem.ProductRequiredItemList;
        PlayerInventoryItemReferenceIndex = playerInventoryItemReferenceIndex;
        // For level 3 the description is the name, a newline, then "Repair at level 3".
        DescriptionText = ItemName;
        DescriptionText += "\nRepair at level " + UnLockLevel;
    }

    /// <summary>
    /// Writes only name and cost, one per line.
    /// </summary>
    public string PrintMachineInventoryItemData()
    {
        string returnString = string.Empty;

        returnString += ItemName + "\n";
        returnString += ItemCost + "\n";

        return returnString;
    }


}
