/*
 * Plays the machine part of the game from a fresh start. It covers repairing broken machines, the
 * machine popup with its products and slots, placing and collecting products, upgrades, the named
 * steak and clone machines, and the machine shop. Inventory amounts are set through Stock or by
 * index, so each item cost can be read off from the amount left afterwards. Starting
 * "LoadingScene" again checks what the save keeps across a restart.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MachineTests : GameTest
{
    /// <summary>
    /// World item 0 is the bakery whose tile is named 0_machine_bakery.
    /// </summary>
    GameWorldItemDataScript Bakery { get { return App.GameWorldManager.GameWorldItemList[0]; } }

    /// <summary>
    /// The cloner's repair unlocks at level 2 (20 experience) and costs 300 coins, so 100 coins
    /// fails and 400 leaves 100. The first tap after the repair turns the repaired sprite into the
    /// active machine.
    /// </summary>
    [Fact]
    public void LockedMachineShowsItsLevelThenIsRepairedAndActivated()
    {
        StartGame();
        Do("tap 1_machine_cloner_broken");
        Assert.Equal("Cloner\nRepair at level 2", Text("1_machine_cloner_broken/DescriptionLabel"));

        Stats.Experience = 20;
        Stats.Coins = 100;
        App.UpdateGameStats();
        Assert.NotNull(Player.Find("1_machine_cloner_broken/ExclamationMark"));
        Do("tap 1_machine_cloner_broken", "tap PurchaseButton");
        Assert.Equal(" Not enough coins to unlock machine ", Text("MessageBoxPopup/1_Message"));
        Do("tap ContinueButton");

        Stats.Coins = 400;
        Do("tap 1_machine_cloner_broken", "tap PurchaseButton");
        Assert.Equal(100, Stats.Coins);
        Assert.Equal("machine_cloner_repaired", Player.Find("1_machine_cloner_broken").GetComponent<UISprite>().spriteName);
        Do("tap 1_machine_cloner_broken");
        Assert.Equal(GameWorldItemState.MS_ACTIVE, App.GameWorldManager.GameWorldItemList[1].CurrentState.StateType);
        Assert.Equal("machine_cloner", Player.Find("1_machine_cloner_broken").GetComponent<UISprite>().spriteName);
        // A touch start on the machine starts its colour tween, which is the highlight shown when
        // it is picked.
        EasyTouch.RaiseTouchStart(new Gesture { pickObject = Player.Find("1_machine_cloner_broken") });
        Assert.True(Player.Find("1_machine_cloner_broken").GetComponent<TweenColor>().enabled);
    }

    /// <summary>
    /// At upgrade level 0 the bakery has one product and two slots, and its first star is hidden
    /// with alpha 0. Exit closes the popup and clears IsPopupDisplayed.
    /// </summary>
    [Fact]
    public void MachinePopupShowsProductsStarsAndSlotsAndCloses()
    {
        StartGame();
        Do("tap 0_machine_bakery", "tap Product1");
        Assert.Equal("Bakery", Text("MachinePopup/0_Title"));
        Assert.NotNull(Player.Find("Product1/PlaceButton"));
        Assert.Equal("Cake", Text("Product1/DescCloud/ProductName"));
        Assert.Equal("1 Berry", Text("Product1/DescCloud/RequiredItem2"));
        Assert.Null(Player.Find("MachinePopup/Product2"));
        Assert.NotNull(Player.Find("MachinePopup/Slot2"));
        Assert.Null(Player.Find("MachinePopup/Slot3"));
        Assert.Equal(0, Player.Find("UpgradeStar1").GetComponent<UISprite>().alpha);
        Do("tap MachinePopup/ExitButton", "wait 0.1");
        Assert.Null(Player.Find("MachinePopup"));
        Assert.False(Player.Find("0_machine_bakery").GetComponent<MachineTileScript>().IsPopupDisplayed);
    }

    /// <summary>
    /// Each cake needs 2 of item 0 and 1 of item 10. With 1 of item 0 nothing is taken. With 7 and
    /// 5, two cakes leave 7 - 2*2 = 3 and 5 - 2*1 = 3. A third placement finds no free slot among
    /// the two, so the amounts stay at 3.
    /// </summary>
    [Fact]
    public void PlacingAProductTakesItsItemsOnlyWhenThereAreItemsAndAFreeSlot()
    {
        StartGame();
        Inventory[0].ItemAmount = 1;
        Inventory[10].ItemAmount = 5;
        Do("tap 0_machine_bakery", "tap Product1", "tap PlaceButton");
        Assert.Equal(" Not enough items to produce the machine product ", Text("MessageBoxPopup/1_Message"));
        Assert.Equal(1, Inventory[0].ItemAmount);
        Do("tap ContinueButton");

        Inventory[0].ItemAmount = 7;
        Do("tap Product1", "tap PlaceButton", "tap Product1", "tap PlaceButton");
        Assert.Equal(3, Inventory[0].ItemAmount);
        Assert.Equal(3, Inventory[10].ItemAmount);
        // The first slot counts down from 16:40 while the second slot shows the cake queued after
        // it.
        Assert.Equal("16:40", Text("Slot1/TimeLabel"));
        Assert.Equal("icon_cake", Player.Find("Slot2/ItemIcon").GetComponent<UISprite>().spriteName);
        Assert.True(Bakery.CurrentManufactureData.GameWorldItemManufactureStateList[1].IsActive);

        Do("tap Product1", "tap PlaceButton");
        Assert.Equal(3, Inventory[0].ItemAmount);
    }

    /// <summary>
    /// Fast forward costs 1 diamond, so diamonds go from 10 to 9 and the slot reads "Done!".
    /// Tapping the slot collects one product into entry 13, 5 → 6, frees the slot, and the amount
    /// is kept over a restart.
    /// </summary>
    [Fact]
    public void FastForwardedProductIsCollectedIntoTheInventory()
    {
        StartGame();
        Stock(5);
        Do("tap 0_machine_bakery", "tap Product1", "tap PlaceButton", "tap FastForwardButton");
        Assert.Equal(9, Stats.Diamonds);
        Assert.Equal("Done!", Text("Slot1/TimeLabel"));
        Do("wait 0.1");
        Assert.NotNull(Player.Find("0_machine_bakery/ExclamationMark"));

        Do("tap Slot1");
        Assert.Equal(6, Inventory[13].ItemAmount);
        Assert.False(Bakery.CurrentManufactureData.GameWorldItemManufactureStateList[0].IsActive);
        Start("LoadingScene");
        Assert.Equal(6, App.GamePlayerManager.PlayerInventoryList[13].ItemAmount);

        // With no diamonds, fast forward offers the store and leaves the timer running.
        App.GamePlayerManager.PlayerStats.Diamonds = 0;
        Do("tap 0_machine_bakery", "tap Product1", "tap PlaceButton", "tap FastForwardButton");
        Assert.NotNull(Player.Find("InAppPopup"));
        Assert.Equal("16:40", Text("Slot1/TimeLabel"));
    }

    /// <summary>
    /// Nails are at 0, so the upgrade button stays hidden until Nails are bought with diamonds.
    /// Bolts are bought as well, and the two purchases leave 6 diamonds.
    /// </summary>
    [Fact]
    public void UpgradeTakesTheItemsNotPaidInDiamondsAndAddsASlot()
    {
        StartGame();
        Stock(5);
        Inventory[22].ItemAmount = 0;
        Do("tap 0_machine_bakery", "tap MachinePopup/UpgradeButton");
        Assert.Equal("0/1", Text("Nails/CostLabel"));
        Assert.Null(Player.Find("MachineUpgradePopup/UpgradeButton"));
        Do("tap Bolts/ConsumeDiamondButton");
        Assert.Null(Player.Find("MachineUpgradePopup/UpgradeButton"));
        Do("tap Nails/ConsumeDiamondButton");
        Assert.Equal(6, Stats.Diamonds);
        Do("tap MachineUpgradePopup/UpgradeButton");

        Assert.Equal(1, Bakery.CurrentPopupUpgradeLevel);
        Assert.Equal("machine_bakery_level1", Player.Find("0_machine_bakery").GetComponent<UISprite>().spriteName);
        // Entries 21 to 24 go from 5 to 5, 0, 4, 4. Items paid in diamonds keep their stock, and
        // the other two lose one each.
        Assert.Equal(new[] { 5, 0, 4, 4 }, new[] { Inventory[21].ItemAmount, Inventory[22].ItemAmount, Inventory[23].ItemAmount, Inventory[24].ItemAmount });
        Assert.NotNull(Player.Find("MachinePopup/Slot3"));
        Assert.Equal(1, Player.Find("UpgradeStar1").GetComponent<UISprite>().alpha);
    }

    /// <summary>
    /// Level 1 gives a third slot. Of the two products placed, the first is fast-forwarded. After a
    /// restart that slot is ready, the second is still manufacturing, and both count as filled.
    /// </summary>
    [Fact]
    public void ProductionAndTheMachineLevelAreThereAfterARestart()
    {
        StartGame();
        Stock(5);
        Bakery.CurrentPopupUpgradeLevel = 1;
        Do("tap 0_machine_bakery", "tap Product1", "tap PlaceButton", "tap Product1", "tap PlaceButton", "tap FastForwardButton#1");

        Start("LoadingScene");
        Do("tap 0_machine_bakery");
        Assert.NotNull(Player.Find("MachinePopup/Slot3"));
        MachineTileScript bakery = Player.Find("0_machine_bakery").GetComponent<MachineTileScript>();
        Assert.True(bakery.MachineManufactureSlotInfoList[0].IsProductReady);
        Assert.True(bakery.MachineManufactureSlotInfoList[1].IsManufacturing);
        Assert.Equal(2, bakery.ProductInSlotCount);
    }

    /// <summary>
    /// The steak machine repairs at level 8 for 2500 coins, so 3000 leaves 500. Its repair level is
    /// stored in PlayerPrefs, 1 after the repair and 2 after the first upgrade.
    /// </summary>
    [Fact]
    public void NamedMachineIsRepairedFromItsLevelAndUpgradedWithParts()
    {
        StartGame();
        Assert.NotNull(Player.Find("ZombieSteakMachine/MachineRepair"));
        Do("tap ZombieSteakMachine/MachineRepair");
        Assert.Equal("Repair at level 8", Text("ZombieSteakMachine/DescriptionLabel"));
        Do("tap ZombieSteakMachine/UpgradeIcon", "wait 0.1");
        // Before the repair the upgrade popup has no upgrade button.
        Assert.Null(Player.Find("ZombieSteakMachine/MachineUpgradePopUp/UpgradeButton1"));

        Stats.Level = 8;
        Stats.Coins = 3000;
        App.UpdateGameStats();
        Start("LoadingScene");
        Do("tap ZombieSteakMachine/MachineRepaired");
        Assert.Equal("Repair for 2500 coins", Text("ZombieSteakMachine/MachineRepairLabel/SufficientFundsLabel"));
        Do("tap ZombieSteakMachine/MachineRepairLabel/PurchaseRepairButton");
        Assert.Equal(500, Stats.Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("MachineRepairSteak"));
        Assert.NotNull(Player.Find("ZombieSteakMachine/Machine1"));
        Assert.Null(Player.Find("ZombieSteakMachine/MachineRepairLabel"));
        Do("tap ZombieSteakMachine/UpgradeIcon", "wait 0.1");
        Assert.NotNull(Player.Find("ZombieSteakMachine/MachineUpgradePopUp/UpgradeRed1"));

        Start("LoadingScene");
        // With 2 of each item, bolts show "2 / 1". The upgrade takes one bolt from entry 21, and
        // the amount stays at 1 after a restart.
        Stock(2);
        Do("tap ZombieSteakMachine/UpgradeIcon", "wait 0.1");
        Assert.Equal("2 / 1", Text("ZombieSteakMachine/MachineUpgradePopUp/BoltsLabels"));
        Do("tap ZombieSteakMachine/MachineUpgradePopUp/UpgradeButton1");
        Assert.Equal(2, PlayerPrefs.GetInt("MachineRepairSteak"));
        Assert.Equal(1, App.GamePlayerManager.PlayerInventoryList[21].ItemAmount);
        Assert.NotNull(Player.Find("ZombieSteakMachine/Machine2"));

        Start("LoadingScene");
        Assert.Equal(1, App.GamePlayerManager.PlayerInventoryList[21].ItemAmount);
        Do("tap ZombieSteakMachine/Machine2", "tap IngredientsButton");
        Assert.Equal("2", Text("ZombieSteakMachine/Item1Label"));
    }

    /// <summary>
    /// At level 14 with 6000 coins, the clone machine's repair swaps the repair marker for Machine1
    /// without a further restart.
    /// </summary>
    [Fact]
    public void CloneMachineShowsItsRepairAtOnce()
    {
        StartGame();
        Stats.Level = 14;
        Stats.Coins = 6000;
        App.UpdateGameStats();
        Start("LoadingScene");
        Do("tap ZombieCloneMachine/MachineRepaired", "tap ZombieCloneMachine/MachineRepairLabel/PurchaseRepairButton");
        Assert.NotNull(Player.Find("ZombieCloneMachine/Machine1"));
        Assert.Null(Player.Find("ZombieCloneMachine/MachineRepaired"));
    }

    /// <summary>
    /// The second shop card lists the cloner at 300 coins. One step right moves the scroll view to
    /// -100, and the shop button closes the tab again.
    /// </summary>
    [Fact]
    public void MachineShopListsTheMachinesAndPages()
    {
        StartGame();
        Do("tap MachineShopButton", "wait 0.4");
        Assert.True(App.IsMachineInventoryTabOpen);
        Assert.Equal("Cloner", Text("MachineShopItem#2/1_ItemName"));
        Assert.Equal("300", Text("MachineShopItem#2/2_ItemCost"));
        Assert.Equal("machine_cloner", Player.Find("MachineShopItem#2/3_ItemImage").GetComponent<UISprite>().spriteName);
        Do("tap MachineRightSlideButton");
        Assert.Equal(-100, Player.Find("MachineScrollView").transform.localPosition.x);
        Do("tap MachineShopButton");
        Assert.False(App.IsMachineInventoryTabOpen);
    }
}
