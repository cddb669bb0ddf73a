/*
 * Describes a customer by an atlas index, a name, a list of sprites and two single sprites used
 * for idle and popup display. The full constructor stores all five values as given, and the print
 * method dumps them line by line for debugging.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomerInventoryItemDataScript
{
    public int CustomerAtlasIndex;
    public string CustomerName = string.Empty;
    public List<SpriteItemDataScript> CustomerSpriteList = new List<SpriteItemDataScript>();
    public SpriteItemDataScript CustomerIdleSprite;
    public SpriteItemDataScript CustomerPopupSprite;

    public CustomerInventoryItemDataScript()
    {
    }

    public CustomerInventoryItemDataScript(int customerAtlasIndex, string customerName, List<SpriteItemDataScript> customerSpriteList, SpriteItemDataScript customerIdleSprite, SpriteItemDataScript customerPopupSprite)
    {
        CustomerAtlasIndex = customerAtlasIndex;
        CustomerName = customerName;
        CustomerSpriteList = customerSpriteList;
        CustomerIdleSprite = customerIdleSprite;
        CustomerPopupSprite = customerPopupSprite;
    }

    public string PrintCustomerInventoryItemData()
    {
        string returnString = string.Empty;

        returnString += CustomerAtlasIndex + "\n";
        returnString += CustomerName + "\n";

        // Each sprite is appended through its default string conversion. SpriteItemDataScript does
        // not override ToString, so each line shows the type name and a null sprite gives an empty
        // line. An empty list adds no lines.
        for (int i = 0; i < CustomerSpriteList.Count; i++)
        {
            returnString += CustomerSpriteList[i] + "\n";
        }

        returnString += CustomerIdleSprite + "\n";
        returnString += CustomerPopupSprite + "\n";

        return returnString;
    }

}
