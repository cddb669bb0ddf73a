/*
 * Describes one item that a machine product needs, with an amount, a storage index and a display
 * label.
 */
using UnityEngine;

public class MachineProductRequiredItemScript
{
    public string ItemName = string.Empty;
    public int ItemAmount;
    public string Label = string.Empty;
    public int StorageBarnIndex;

    public MachineProductRequiredItemScript()
    {
    }

    public MachineProductRequiredItemScript(string itemName, int itemAmount, int storageBarnIndex)
    {
        ItemName = itemName;
        ItemAmount = itemAmount;
        // For amount 2 and name "Egg" the label is "2 Egg". The empty constructor leaves the label
        // empty.
        Label = ItemAmount + " " + ItemName;
        StorageBarnIndex = storageBarnIndex;
    }

}
