/*
 * Describes one product a machine can make: its sprite, its name and a storage index, all stored
 * as given by the constructor.
 */
using UnityEngine;

public class MachineProductItemDataScript
{
    public SpriteItemDataScript ProductItemSprite;
    public string ProductName;
    public int ProductStorageBarnIndex;

    public MachineProductItemDataScript()
    {
    }

    public MachineProductItemDataScript(SpriteItemDataScript productItemSprite, string productName, int productStorageBarnIndex)
    {
        ProductItemSprite = productItemSprite;
        ProductName = productName;
        ProductStorageBarnIndex = productStorageBarnIndex;
    }
}
