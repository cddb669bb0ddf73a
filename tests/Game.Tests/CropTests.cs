/*
 * Plays the crop part of the game from a fresh start. It covers the crop shop, locked fields,
 * planting, growth over time, diamond speed-ups, sickle harvest and the storage barn. Each test
 * reaches the game scene through StartGame and changes player stats directly, then calls
 * App.UpdateGameStats so the scene reacts to the new values. Starting "LoadingScene" again
 * simulates a program restart, to check what the save keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CropTests : GameTest
{

    /// <summary>
    /// The shop slides into place at y = -300 after 0.4 s. Card 3 stays disabled until level 2, and
    /// tapping it reports that it can't be touched.
    /// </summary>
    [Fact]
    public void CropShopOpensPagesAndUnlocksCardsAtTheirLevel()
    {
        StartGame();
        Do("tap CropShopButton", "wait 0.4");
        Assert.True(App.IsCropInventoryTabOpen);
        Assert.Equal(new Vector3(0, -300, 0), Player.Find("HUD/CropShop").transform.localPosition);
        Assert.Equal("Level : 2", Text("CropShopItem#3/2_ItemCost"));
        Assert.True(Player.Find("CropShopItem#3").GetComponent<CropInventoryItemScript>().Disabled);
        Assert.Contains("can't be touched", Do("tap CropShopItem#3"));

        // One page to the right is a scroll offset of -640. Sliding back needs the 1.8 s wait to
        // return to 0, and by then the help menu has appeared.
        Do("tap CropRightSlideButton");
        Assert.Equal(-640, Player.Find("CropScrollView").transform.localPosition.x);
        Do("tap CropLeftSlideButton", "wait 1.8");
        Assert.Equal(0, Player.Find("CropScrollView").transform.localPosition.x);
        Assert.NotNull(Player.Find("HUD/CropShop/HelpMenu"));

        // With 20 experience, card 3 shows its cost "20" in place of the level note and becomes
        // enabled.
        Stats.Experience = 20;
        App.UpdateGameStats();
        Assert.Equal("20", Text("CropShopItem#3/2_ItemCost"));
        Assert.False(Player.Find("CropShopItem#3").GetComponent<CropInventoryItemScript>().Disabled);

        Do("tap CropShopButton", "wait 0.4");
        Assert.False(App.IsCropInventoryTabOpen);
        Assert.Null(Player.Find("HUD/CropShop/HelpMenu"));
        // The help menu is gone whether the shop is closed with its toggle button or, after the
        // 2.1 s wait, with the close button.
        Do("tap CropShopButton", "wait 2.1", "tap CloseCropShopButton");
        Assert.False(App.IsCropInventoryTabOpen);
        Assert.Null(Player.Find("HUD/CropShop/HelpMenu"));
    }

    /// <summary>
    /// Below level 2 a tap only shows the unlock text. The exclamation mark appears once experience
    /// reaches 20. The unlock costs 100 coins, so 50 coins shows the not-enough message, and 150
    /// coins leaves 50.
    /// </summary>
    [Fact]
    public void LockedFieldShowsItsLevelThenIsBoughtWithCoins()
    {
        StartGame();
        Do("tap HarvestField3");
        Assert.Equal("Field 3 unlocks\nat level 2", Text("HarvestField3/DescriptionLabel"));

        Stats.Experience = 20;
        Stats.Coins = 50;
        App.UpdateGameStats();
        Assert.NotNull(Player.Find("HarvestField3/ExclamationMark"));
        Do("tap HarvestField3");
        Assert.Equal("100", Text("PurchasePopup/2_Coins"));
        Do("tap PurchaseButton");
        Assert.Equal(" Not enough coins to unlock Pod field ", Text("MessageBoxPopup/1_Message"));
        Do("tap ContinueButton");
        Assert.Null(Player.Find("MessageBoxPopup"));

        Stats.Coins = 150;
        Do("tap HarvestField3", "tap PurchaseButton");
        Assert.Equal(50, Stats.Coins);
        Assert.Equal(GameWorldItemState.MS_ACTIVE, App.GameWorldManager.GameWorldItemList[9].CurrentState.StateType);
        // The field gains four children beyond the two it already had, and one of them is
        // HarvestTile.
        Assert.Equal(4, Player.Find("HarvestField3").transform.childCount - 2);
        Assert.NotNull(Player.Find("HarvestField3/HarvestTile"));

        // Field 4 is saved as purchased at state index 2. After a restart, tapping it advances the
        // index to 3 and reveals its tile.
        App.GameWorldManager.GameWorldItemList[10].CurrentState.StateType = GameWorldItemState.MS_PURCHASED;
        App.GameWorldManager.GameWorldItemList[10].CurrentState.CurrentStateIndex = 2;
        App.GameWorldManager.SaveAppStorageGameWorldData();
        Start("LoadingScene");
        Do("tap HarvestField4");
        Assert.NotNull(Player.Find("HarvestField4/HarvestTile"));
        Assert.Equal(3, App.GameWorldManager.GameWorldItemList[10].CurrentState.CurrentStateIndex);
    }

    /// <summary>
    /// Tapping an empty tile opens the crop shop. Dragging card 2 onto the tile plants it, charges
    /// the crop cost so coins read 485, and shows "00:20" as its growth time.
    /// </summary>
    [Fact]
    public void PlantingTakesTheCropCostUnlessCoinsAreShort()
    {
        StartGame();
        Do("tap HarvestTile#1");
        Assert.True(App.IsCropInventoryTabOpen);

        Do("drag CropShopItem#2 HarvestTile#1");
        Assert.Equal(485, Stats.Coins);
        Assert.Equal("crop_shroom_1", Player.Find("HarvestTile#1").GetComponent<UISprite>().spriteName);
        Do("tap HarvestTile#1");
        Assert.Equal("00:20", Text("HarvestTile#1/CropGrowthStatusLabel"));

        // With only 5 coins, planting card 1 charges nothing, shows "Insufficient Cash!" and
        // leaves the tile's empty sprite in place.
        Stats.Coins = 5;
        Do("drag CropShopItem#1 HarvestTile#2");
        Assert.Equal(5, Stats.Coins);
        Assert.Equal("Insufficient Cash!", Text("HarvestTile#2/CropGrowthStatusLabel"));
        Assert.Equal("tile_akker_empty_1", Player.Find("HarvestTile#2").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void CropGrowsThroughItsSpritesUntilReadyAndIsSaved()
    {
        StartGame();
        // A cultivation time of 3 s lets the test check the sprites quickly. The tile shows the
        // second sprite at 1.2 s and the fourth, ready sprite by 3.2 s.
        App.GameInventoryManager.CropInventoryItemList[0].CultivationTime = 3;
        Do("tap CropShopButton", "drag CropShopItem#1 HarvestTile#1", "wait 1.2");
        Assert.Equal("crop_grain_2", Player.Find("HarvestTile#1").GetComponent<UISprite>().spriteName);
        Do("wait 2");
        Assert.Equal("crop_grain_4", Player.Find("HarvestTile#1").GetComponent<UISprite>().spriteName);
        Assert.Equal(HarvestTileState.HTS_CROPREADY, Player.Find("HarvestTile#1").GetComponent<HarvestTileScript>().HarvestState);

        // After a restart the ready crop is still drawn from the save.
        Start("LoadingScene");
        Assert.Equal("crop_grain_4", Player.Find("HarvestTile#1").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void SpeedUpMakesTheCropReadyForDiamondsOrOffersTheStore()
    {
        StartGame();
        Do("tap CropShopButton", "drag CropShopItem#1 HarvestTile#1", "tap HarvestTile#1");
        // The speed-up costs 1 diamond here, so diamonds end at 9 and the crop is ready at once.
        Assert.Equal("1 Complete", Text("DiamondSpeedUpButton/Label"));
        Do("tap DiamondSpeedUpButton");
        Assert.Equal(9, Stats.Diamonds);
        Assert.Equal(HarvestTileState.HTS_CROPREADY, Player.Find("HarvestTile#1").GetComponent<HarvestTileScript>().HarvestState);

        Stats.Diamonds = 0;
        // With no diamonds, the speed-up offers the store and the tile stays occupied.
        Do("drag CropShopItem#1 HarvestTile#2", "tap HarvestTile#2", "tap DiamondSpeedUpButton", "tap ContinueInAppButton");
        Assert.Equal(HarvestTileState.HTS_OCCUPIED, Player.Find("HarvestTile#2").GetComponent<HarvestTileScript>().HarvestState);
        Assert.NotNull(Player.Find("InAppPopup"));
    }

    [Fact]
    public void SickleHarvestsReadyPlotsIntoTheInventory()
    {
        StartGame();
        Do("tap CropShopButton", "drag CropShopItem#2 HarvestTile#1", "tap HarvestTile#1", "tap DiamondSpeedUpButton");
        Do("tap HarvestTile#1");
        Assert.NotNull(Player.Find("HarvestTile#1/SickleItemPrefab"));
        // The harvest count and random pick are fixed so the outcome is known. The crop gives 2
        // items and 2 experience, and exactly 1 item lands at inventory index 21 or later, shown
        // as "+1" on the upgrade icon.
        App.HarvestCount = 20;
        App.HarvestRandomPick = 21;
        Do("drag SickleItemPrefab HarvestTile#1");

        Assert.Equal(2, App.GamePlayerManager.PlayerInventoryList[1].ItemAmount);
        Assert.Equal(2, Stats.Experience);
        Assert.Equal(HarvestTileState.HTS_EMPTY, Player.Find("HarvestTile#1").GetComponent<HarvestTileScript>().HarvestState);
        Assert.Equal("2", Text("HarvestTile#1/CropIcon/Label"));
        Assert.Null(Player.Find("SickleItemPrefab"));
        Assert.Equal(1, App.GamePlayerManager.PlayerInventoryList.Skip(21).Sum(item => item.ItemAmount));
        Assert.Equal("+1", Text("HarvestTile#1/UpgradeIcon/Label"));

        // After a restart the harvested amount, the "2/20" experience label and the empty tile
        // sprite are all kept.
        Start("LoadingScene");
        Assert.Equal(2, App.GamePlayerManager.PlayerInventoryList[1].ItemAmount);
        Assert.Equal("2/20", Text("ExperienceLabel"));
        Assert.Equal("tile_akker_empty_1", Player.Find("HarvestTile#1").GetComponent<UISprite>().spriteName);
    }

    /// <summary>
    /// The barn fills one grid per kind, 9 vegetables and 4 upgrade items. Entry 22 is the second
    /// upgrade item, and pressing it shows Nails in the speech cloud.
    /// </summary>
    [Fact]
    public void StorageBarnListsTheInventoryByKind()
    {
        StartGame();
        App.GamePlayerManager.PlayerInventoryList[22].ItemAmount = 4;
        Do("tap StorageBarn");
        Assert.Equal(9, Player.Find("StoragePopup/1_VegetablesGrid").transform.childCount);
        Assert.Equal(4, Player.Find("StoragePopup/4_UpgradeItemsGrid").transform.childCount);
        Assert.Equal("4", Text("4_UpgradeItemsGrid/StorageItem#2/2_Amount"));
        Player.Find("4_UpgradeItemsGrid/StorageItem#2").SendMessage("OnPress", true);
        Assert.Equal("Nails", Text("3_SpeechCloud/Name"));
        Do("tap StoragePopup/ExitButton", "wait 0.1");
        Assert.Null(Player.Find("StoragePopup"));
    }

    /// <summary>
    /// After 2.5 s the tree and player tiles have moved on from their first sprite.
    /// </summary>
    [Fact]
    public void SceneryTilesLoopThroughTheirSprites()
    {
        StartGame();
        Do("wait 2.5");
        Assert.NotEqual("tree_1", Player.Find("Tree1").GetComponent<UISprite>().spriteName);
        Assert.NotEqual("player_1", Player.Find("PlayerTile").GetComponent<UISprite>().spriteName);
    }
}
