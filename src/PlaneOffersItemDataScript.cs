/*
 * Defines one plane offer: the level it belongs to, a list of required items with amounts, and the
 * price and experience it pays. The full constructor stores the info list reference as given.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneOffersItemDataScript
{
    public int Level;
    public List<PlaneOfferInfoDataScript> PlaneOffersInfoList = new List<PlaneOfferInfoDataScript>();
    public int Price;
    public int Experience;

    public PlaneOffersItemDataScript()
    {
    }

    public PlaneOffersItemDataScript(int level, List<PlaneOfferInfoDataScript> planeOffersInfoList, int price, int experience)
    {
        Level = level;
        PlaneOffersInfoList = planeOffersInfoList;
        Price = price;
        Experience = experience;
    }

    public string PrintPlaneOffersData()
    {
        return string.Empty;
    }

}
