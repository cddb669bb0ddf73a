/*
 * Tracks the live state of one plane offer: its state, the index of its offer data, a start time
 * and a randomly picked order name. Both query methods look up the offer data through
 * GameAppManagerScript.Instance. They compare each required amount with the player's inventory
 * amount at the same storage index. IsOrderable reports whether every requirement is met, and
 * GetNeededDiamondItemAmount prices the shortfall in diamonds. Any state other than
 * POIS_ORDER_ENABLE makes the offer not orderable and its cost zero.
 */
using UnityEngine;

public class PlaneOffersItemStateScript
{
    public string OrderName = "Chinese Triads";

    string[] OrderNameList = new string[]
    {
        "Chinese Triads",
        "Uncle sam",
        "AI cappuccino",
        "Mr. Sosa",
        "Russian Maffia",
    };

    public PlaneOfferItemState CurrentStateIndex;
    public int PlaneOfferDataListIndex;
    /// <summary>
    /// Stored as given by the constructor and not read within this class.
    /// </summary>
    public double startTime;

    public PlaneOffersItemStateScript()
    {
    }

    public PlaneOffersItemStateScript(PlaneOfferItemState currentStateIndex, int planeOfferDataListIndex, double initTime)
    {
        CurrentStateIndex = currentStateIndex;
        PlaneOfferDataListIndex = planeOfferDataListIndex;
        startTime = initTime;
        // The integer form of Random.Range excludes its upper bound, so each of the five names can
        // be picked. The empty constructor keeps the default first name.
        OrderName = OrderNameList[Random.Range(0, OrderNameList.Length)];
    }

    internal bool IsOrderable()
    {
        bool isFilled = true;
        // Any other state counts as not orderable without reading the inventory.
        if (CurrentStateIndex == PlaneOfferItemState.POIS_ORDER_ENABLE)
        {
            //플레인 오더 개별 데이터를 받아서
            var planeOfferIndividualData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[PlaneOfferDataListIndex];
            for (int i = 0; i < planeOfferIndividualData.PlaneOffersInfoList.Count; i++)
            {
                // Stops at the first item whose required amount exceeds what the player holds. An
                // equal amount counts as met, and an offer with no items counts as orderable.
                if (planeOfferIndividualData.PlaneOffersInfoList[i].ItemAmount > GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[planeOfferIndividualData.PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount)
                {
                    isFilled = false;
                    break;
                }
            }
        }
        else
        {
            isFilled = false;
        }
        return isFilled;
    }

    /// <summary>
    /// Returns 0 outside POIS_ORDER_ENABLE or when no item is short.
    /// </summary>
    internal int GetNeededDiamondItemAmount()
    {
        int totalDiamondCostAmount = 0;
        if (CurrentStateIndex == PlaneOfferItemState.POIS_ORDER_ENABLE)
        {
            var planeOfferIndividualData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[PlaneOfferDataListIndex];
            for (int i = 0; i < planeOfferIndividualData.PlaneOffersInfoList.Count; i++)
            {
                if (planeOfferIndividualData.PlaneOffersInfoList[i].ItemAmount > GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[planeOfferIndividualData.PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount)
                {
                    int itemShortAmount = planeOfferIndividualData.PlaneOffersInfoList[i].ItemAmount - GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[planeOfferIndividualData.PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount;
                    // Each short item costs its shortfall divided by ten, using integer division,
                    // plus one. A shortfall of 5 gives 1, 10 gives 2 and 23 gives 3.
                    totalDiamondCostAmount += itemShortAmount / 10 + 1;
                }
            }
        }
        return totalDiamondCostAmount;
    }
}
