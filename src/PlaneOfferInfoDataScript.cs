/*
 * Pairs an item amount with the storage index of the item that a plane offer asks for.
 */
using UnityEngine;

public class PlaneOfferInfoDataScript
{
    public int ItemAmount;
    public int StorageBarnIndex;

    public PlaneOfferInfoDataScript()
    {
    }

    public PlaneOfferInfoDataScript(int itemAmount, int storageBarnIndex)
    {
        ItemAmount = itemAmount;
        StorageBarnIndex = storageBarnIndex;
    }
}
