/*
 * Holds one customer offer row: the required level, item name and amount, price, experience, icon
 * name, a diamond payment value and an index into the player inventory. Fields are either set one
 * by one after the empty constructor or all at once.
 */
using UnityEngine;

public class CustomerOffersDataScript
{
    public int Level;
    public string ItemName = string.Empty;
    public int ItemAmount;
    public int Price;
    public int Experience;
    public string ItemIcon = string.Empty;
    public int PayInDiamonds;
    public int PlayerInventoryItemReferenceIndex;

    public CustomerOffersDataScript()
    {
    }

    public CustomerOffersDataScript(int level, string itemName, int itemAmount, int price, int experience, string itemIcon, int payInDiamonds, int playerInventoryItemReferenceIndex)
    {
        Level = level;
        ItemName = itemName;
        ItemAmount = itemAmount;
        Price = price;
        Experience = experience;
        ItemIcon = itemIcon;
        PayInDiamonds = payInDiamonds;
        PlayerInventoryItemReferenceIndex = playerInventoryItemReferenceIndex;
    }

    /// <summary>
    /// Writes level, name, amount, price, experience and icon, one per line, leaving out
    /// PayInDiamonds and the inventory reference index.
    /// </summary>
    public string PrintCustomerOffersData()
    {
        string returnString = string.Empty;

        returnString += Level + "\n";
        returnString += ItemName + "\n";
        returnString += ItemAmount + "\n";
        returnString += Price + "\n";
        returnString += Experience + "\n";
        returnString += ItemIcon + "\n";

        return returnString;
    }

}
