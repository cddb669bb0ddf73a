/*
 * Groups a machine's production settings: a manufacture timer value plus lists of upgrade levels,
 * products and required items. MachineInventoryItemDataScript takes its own copies of these
 * references from an instance of this class in its constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class MachinePopupInventoryItemScript
{
    public int ManufactureTimerValue;
    public List<MachinePopupUpgradeLevelItemScript> UpgradeLevelList = new List<MachinePopupUpgradeLevelItemScript>();
    public List<MachineProductItemDataScript> ProductItemList = new List<MachineProductItemDataScript>();
    public List<MachineProductRequiredItemScript> ProductRequiredItemList = new List<MachineProductRequiredItemScript>();

    public MachinePopupInventoryItemScript()
    {
    }

    /// <summary>
    /// Stores the given list references directly, so passing null replaces a default empty list
    /// with null.
    /// </summary>
    public MachinePopupInventoryItemScript(List<MachinePopupUpgradeLevelItemScript> upgradeLevelList, List<MachineProductItemDataScript> productItemList, List<MachineProductRequiredItemScript> productRequiredItemList, int manufactureTimerValue)
    {
        UpgradeLevelList = upgradeLevelList;
        ProductItemList = productItemList;
        ProductRequiredItemList = productRequiredItemList;
        ManufactureTimerValue = manufactureTimerValue;
    }


}
