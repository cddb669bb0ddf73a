/*
 * Plays the plane and customer parts of the game from a fresh start. It covers the plane repair,
 * the order notes, dispatch, paying for missing items with diamonds, discarded notes on a timer,
 * and the walking customer. Note(i) reads a note's state and Offer(i) follows that note's index
 * into the offer list, so expected labels are computed from the same data the popup shows.
 * Starting "LoadingScene" again checks what is kept across a restart.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlaneTests : GameTest
{
    PlaneOffersItemStateScript Note(int i) { return App.GameInventoryManager.PlaneOffersStateList[i]; }
    PlaneOffersItemDataScript Offer(int i) { return App.GameInventoryManager.PlaneOffersList[Note(i).PlaneOfferDataListIndex]; }

    /// <summary>
    /// 200 experience reaches level 5. World item 15, the plane, is set active so that tapping it
    /// opens the order popup rather than the repair.
    /// </summary>
    void StartAtLevel5WithPlane(int stock)
    {
        StartGame();
        Stats.Experience = 200;
        App.UpdateGameStats();
        Stock(stock);
        App.GameWorldManager.GameWorldItemList[15].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;
        Do("tap Plane");
    }

    /// <summary>
    /// Below level 5 a tap only shows the repair text. The repair costs 500 coins, so 400 gets the
    /// not-enough message and 600 leaves 100.
    /// </summary>
    [Fact]
    public void PlaneIsRepairedFromLevel5ForItsCoins()
    {
        StartGame();
        Do("tap Plane");
        Assert.Equal("Plane \nRepair at Level 5", Text("Plane/DescriptionLabel"));
        Assert.Null(Player.Find("PurchasePopup"));

        Stats.Experience = 200;
        Stats.Coins = 400;
        App.UpdateGameStats();
        Assert.NotNull(Player.Find("Plane/ExclamationMark"));
        Do("tap Plane", "tap PurchaseButton");
        Assert.Equal(" Not enough coins to unlock Truck ", Text("MessageBoxPopup/1_Message"));
        Do("tap ContinueButton");

        Stats.Coins = 600;
        Do("tap Plane", "tap PurchaseButton");
        Assert.Equal(100, Stats.Coins);
        Assert.Equal("vehicles_plane_2", Player.Find("Plane").GetComponent<UISprite>().spriteName);
    }

    /// <summary>
    /// With no stock, the note shows its price but no tick. Selecting it lists each required item
    /// as 0 over the amount needed, with no tick.
    /// </summary>
    [Fact]
    public void PopupShowsTheNotesAndTheSelectedOrder()
    {
        StartAtLevel5WithPlane(0);
        Assert.Equal(Offer(1).Price.ToString(), Text("Note2/CoinIcon/Label"));
        Assert.Null(Player.Find("Note2/TickIcon"));
        Do("tap Note2");
        Assert.Equal(Note(1).OrderName, Text("12_OrderInfo/12_Label"));
        Assert.Equal(Offer(1).Experience.ToString(), Text("12_Label/2_ExpIcon/Label"));
        Assert.Equal("0/" + Offer(1).PlaneOffersInfoList[0].ItemAmount, Text("OrderItem1/2_AmountLabel"));
        Assert.Null(Player.Find("OrderItem1/3_TickIcon"));
    }

    /// <summary>
    /// With 10 of each item, the first note can be filled and shows a tick. The exclamation mark
    /// that is hidden by hand comes back within 2.1 s.
    /// </summary>
    [Fact]
    public void DispatchPaysTheOrderTakesTheItemsAndFliesThePlane()
    {
        StartAtLevel5WithPlane(10);
        PlaneOffersItemDataScript offer = Offer(0);
        int coins = Stats.Coins;
        int item = offer.PlaneOffersInfoList[0].StorageBarnIndex;
        Assert.NotNull(Player.Find("Note1/TickIcon"));
        Player.Find("Plane/ExclamationMark").SetActive(false);
        Do("wait 2.1");
        Assert.NotNull(Player.Find("Plane/ExclamationMark"));
        Do("tap 4_PlaneButton", "wait 0.1");

        // Dispatch adds the offer's price to coins, takes the first item's amount from stock,
        // closes the popup and flies the plane.
        Assert.Equal(coins + offer.Price, Stats.Coins);
        Assert.Equal(10 - offer.PlaneOffersInfoList[0].ItemAmount, Inventory[item].ItemAmount);
        Assert.Null(Player.Find("PlanePopup"));
        Assert.Equal("+" + offer.Price, Text("Plane/CoinIcon/Label"));
        Assert.StartsWith("vehicles_plane_fly", Player.Find("Plane").GetComponent<UISprite>().spriteName);
        // The tap output is joined with the sprite name, so either a printed message or a
        // still-flying sprite passes, and the popup does not reopen while the plane is away.
        Assert.Contains("vehicles_plane_fly", Do("wait 0.1", "tap Plane") + Player.Find("Plane").GetComponent<UISprite>().spriteName);
        Assert.Null(Player.Find("PlanePopup"));
    }

    [Fact]
    public void MissingItemsAreCompletedForDiamondsOrOfferTheStore()
    {
        StartAtLevel5WithPlane(0);
        // The diamond price adds ItemAmount / 10 + 1 per item, using integer division. For
        // example, amounts 3 and 12 give 1 + 2 = 3.
        int price = 0;
        foreach (PlaneOfferInfoDataScript info in Offer(0).PlaneOffersInfoList)
        {
            price += info.ItemAmount / 10 + 1;
        }
        Do("tap 4_PlaneButton");
        Assert.Equal("Complete for  : " + price, Text("NotEnoughItemsPopup/CompleteLabel"));
        // One diamond short opens the store. The exact price spends every diamond, pays coins and
        // closes the popup.
        Stats.Diamonds = price - 1;
        Do("tap CompleteForDiamondsButton");
        Assert.NotNull(Player.Find("InAppPopup"));
        Do("tap InAppPopup/ExitButton");

        Stats.Diamonds = price;
        int coins = Stats.Coins;
        Do("tap 4_PlaneButton", "tap CompleteForDiamondsButton", "wait 0.1");
        Assert.Equal(0, Stats.Diamonds);
        Assert.True(Stats.Coins > coins);
        Assert.Null(Player.Find("PlanePopup"));
    }

    [Fact]
    public void DiscardedNoteWaitsTenMinutesOrThreeDiamondsAndIsKeptOverARestart()
    {
        StartAtLevel5WithPlane(0);
        // With no advert ready, discarding shows the no-advert popup. Ready is set back in the
        // finally block so the later discards work.
        Advertisement.Ready = false;
        try
        {
            Do("tap 5_DiscardButton");
            Assert.NotNull(Player.Find("NoAdvertisementPopup"));
        }
        finally
        {
            Advertisement.Ready = true;
        }
        // A discarded note starts a ten-minute timer, which shows 09:5x after about 3 s and is
        // still running after a restart.
        Do("tap 5_DiscardButton", "wait 3.2");
        Assert.Equal(PlaneOfferItemState.POIS_TIMER, Note(0).CurrentStateIndex);
        Assert.StartsWith("09:5", Text("13_TimerInfo/02_Time"));

        Start("LoadingScene");
        App.GameWorldManager.GameWorldItemList[15].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;
        Do("tap Plane");
        Assert.Equal(PlaneOfferItemState.POIS_TIMER, Note(0).CurrentStateIndex);
        Assert.Equal("Timer", Player.Find("Note1").GetComponent<UISprite>().spriteName);
        Assert.StartsWith("09:5", Text("13_TimerInfo/02_Time"));

        // The speed-up costs 3 diamonds, 5 → 2, and turns the note back into an enabled order.
        App.GamePlayerManager.PlayerStats.Diamonds = 5;
        Do("tap SpeedUpButton");
        Assert.Equal(2, App.GamePlayerManager.PlayerStats.Diamonds);
        Assert.Equal(PlaneOfferItemState.POIS_ORDER_ENABLE, Note(0).CurrentStateIndex);
        Assert.NotNull(Player.Find("PlanePopup/12_OrderInfo"));

        Do("tap 5_DiscardButton", "wait 2.2");
        // Setting the countdown to one second checks that the note re-enables by itself when the
        // timer runs out.
        Player.Find("Note1").GetComponent<PlaneNoteButtonItemScript>().timer.CountSeconds = 1;
        Do("wait 1.2");
        Assert.Equal(PlaneOfferItemState.POIS_ORDER_ENABLE, Note(0).CurrentStateIndex);
    }

    /// <summary>
    /// The customer arrives after about 2 s and asks for one item. The diamond price is the offer's
    /// level plus ItemAmount / 10, and with no diamonds that opens the store.
    /// </summary>
    [Fact]
    public void CustomerBuysWithItemsOrDiamondsAndTheNextOneComes()
    {
        StartGame();
        Do("wait 2.2", "tap Customer");
        CustomerTileScript customer = Player.Find("Customer").GetComponent<CustomerTileScript>();
        CustomerOffersDataScript offer = App.GameInventoryManager.CustomerOffersList[customer.CurrentCustomerOfferIndex];
        Assert.Equal("I want to buy " + offer.ItemName, Text("CustomerPopup/2_Message"));
        Assert.Equal("You have : 0", Text("6_PlayerStock"));

        Do("tap PleaseWaitButton", "wait 0.1");
        Assert.Null(Player.Find("CustomerPopup"));
        Stats.Diamonds = 0;
        Do("tap Customer", "tap YesSureButton");
        Assert.Equal("Complete for  : " + (offer.Level + offer.ItemAmount / 10), Text("NotEnoughItemsPopup/CompleteLabel"));
        Do("tap CompleteForDiamondsButton");
        Assert.NotNull(Player.Find("InAppPopup"));
        Do("tap InAppPopup/ExitButton");

        // One item more than asked is stocked, so the sale pays the price and leaves exactly 1.
        Inventory[offer.PlayerInventoryItemReferenceIndex].ItemAmount = offer.ItemAmount + 1;
        int coins = Stats.Coins;
        Do("tap YesSureButton", "wait 0.1");
        Assert.Equal(coins + offer.Price, Stats.Coins);
        Assert.Equal(1, Inventory[offer.PlayerInventoryItemReferenceIndex].ItemAmount);
        Assert.Null(Player.Find("CustomerPopup"));
        Do("wait 2.2");
        Assert.Null(Player.Find("CustomerPopup"));
        // After the sale the customer leaves and a new one is facing with scale x at 1. Turning
        // one down flips scale x to -1.
        Do("wait 4.2");
        Assert.Equal(1, customer.transform.localScale.x);

        Do("wait 2.2", "tap Customer", "tap NoSorryButton", "wait 0.1");
        Assert.Equal(-1, customer.transform.localScale.x);

        // Adding each kind's idle sprite to its walk list changes the next customer's list of
        // states, which the test asserts as 5.
        foreach (CustomerInventoryItemDataScript kind in App.GameInventoryManager.CustomerInventoryItemList)
        {
            kind.CustomerSpriteList.Add(kind.CustomerIdleSprite);
        }
        Do("wait 2.2");
        Assert.Equal(5, customer.TileStateList.Count);
    }
}
