/*
 * Drives the running game through the GameTest helpers (scripted taps, typing, swipes and waits)
 * to check settings, gift codes, the wheel of fortune, the store, ads, notifications and message
 * boxes. Static switches and redirected console streams are each restored in a finally block, so a
 * failed assertion cannot leak them into later tests.
 */
using System;
using System.IO;
using Stores;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests : GameTest
{

    [Fact]
    public void SoundStartsOnTogglesAndIsKeptAndVolumeMovesInSteps()
    {
        StartGame();
        Do("tap SettingsButton");
        Assert.NotNull(Player.Find("SettingsPopup/1_SoundButton/SoundOn"));
        Assert.False(AudioListener.pause);
        Do("tap 1_SoundButton");
        Assert.NotNull(Player.Find("1_SoundButton/SoundOff"));
        Assert.True(AudioListener.pause);

        Start("LoadingScene");
        Do("tap SettingsButton");
        Assert.NotNull(Player.Find("1_SoundButton/SoundOff"));
        Do("tap 1_SoundButton");
        Assert.NotNull(Player.Find("1_SoundButton/SoundOn"));
        Assert.False(AudioListener.pause);

        AudioListener.volume = 1;
        App.GameSoundManager.CurrentAudioVolume = 1;
        // Two down taps take 1 to 0.9, so each step is expected to be 0.05; three up taps would
        // reach 1.05, so the exact 1 below expects the volume to be capped.
        Do("tap 3_VolumeDownButton", "tap 3_VolumeDownButton");
        Assert.Equal(0.9f, AudioListener.volume, 3);
        Do("tap 2_VolumeUpButton", "tap 2_VolumeUpButton", "tap 2_VolumeUpButton");
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void GiftCodesGrantTheirRewardOnceAndTheDebugCodeShowsItsTools()
    {
        StartGame();
        // Starting from the 10 default diamonds, this code is expected to add 50.
        Do("tap SettingsButton", "type 6_GiftCodeInput TheGiftOfTheDead", "tap 7_ApplyButton");
        Assert.Equal(60, Stats.Diamonds);
        // The first apply re-sends the code still in the field and must not pay again; the coin
        // code takes 500 coins to 3000, and an unknown code changes nothing.
        Do("tap 7_ApplyButton", "type 6_GiftCodeInput LetItRainGold", "tap 7_ApplyButton", "type 6_GiftCodeInput Wrong", "tap 7_ApplyButton");
        Assert.Equal(60, Stats.Diamonds);
        Assert.Equal(3000, Stats.Coins);

        Do("type 6_GiftCodeInput StudioDebugTools", "tap 7_ApplyButton");
        Assert.Null(Player.Find("DebugToolButton"));
        Debug.isDebugBuild = true;
        try
        {
            Do("tap 7_ApplyButton", "tap DebugToolButton", "tap AddDiamondsButton", "tap LevelUpButton");
        }
        finally
        {
            Debug.isDebugBuild = false;
        }
        // The debug tools add 1000 diamonds (60 to 1060) and raise the level from 1 to 2.
        Assert.Equal(1060, Stats.Diamonds);
        Assert.Equal("2", Text("LevelLabel"));

        Do("tap 5_SupportButton");
        Assert.Null(Player.Find("4_AboutButton"));
        // Opening a URL is expected to be printed to standard output, so that stream is captured
        // here and the real one put back afterwards.
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do("tap EmailButton");
        }
        finally
        {
            Console.SetOut(screen);
        }
        Assert.StartsWith("open URL: mailto:", output.ToString());
    }

    [Fact]
    public void WheelSpinsOnceACycleAndAgainForDiamonds()
    {
        StartGame();
        Do("tap WheelOfFortune", "swipe 3_Wheel 40");
        Assert.False(Player.Find("3_Wheel").GetComponent<BoxCollider>().enabled);
        // Polls for the prize icon for at most 20 waits of 0.5 s.
        for (int i = 0; i < 20 && Player.Find("4b_ItemIcon") == null; i++)
        {
            Do("wait 0.5");
        }
        Assert.NotNull(Player.Find("4a_Glow"));
        Assert.True(Stats.last_wheel_time > 0);

        string prize = Player.Find("4b_ItemIcon").GetComponent<UISprite>().spriteName;
        Do("tap 4b_ItemIcon", "wait 0.6");
        // A retry prize skips the cooldown checks below.
        if (prize == "icon_retry")
        {
            return;
        }
        // The cooldown label is expected to read hh:mm:ss with 13 or 14 hours left.
        Assert.Matches(@"^1[34]:\d\d:\d\d$", Text("10_TimeLabel"));
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Player.Find("3_Wheel").GetComponent<UISprite>().color);
        Assert.Contains("3_Wheel can't be touched", Do("swipe 3_Wheel 40"));

        // Spinning again costs 2 diamonds: with 1 the store popup opens instead, with 3 one is
        // left and the wheel takes touches again.
        Stats.Diamonds = 1;
        Do("tap 6_SpinAgainButton");
        Assert.NotNull(Player.Find("InAppPopup"));
        Do("tap InAppPopup/ExitButton");
        Stats.Diamonds = 3;
        Do("tap 6_SpinAgainButton");
        Assert.Equal(1, Stats.Diamonds);
        Assert.True(Player.Find("3_Wheel").GetComponent<BoxCollider>().enabled);
        Do("tap 2_ExitButton", "wait 0.1");
        Assert.Null(Player.Find("WheelOfFortunePopup"));
    }

    [Fact]
    public void WheelPrizeIsTheSectorUnderTheMarker()
    {
        StartGame();
        Do("tap WheelOfFortune");
        WheelOfFortunePopupScript wheel = Player.Find("WheelOfFortunePopup").GetComponent<WheelOfFortunePopupScript>();
        // An angle of 200 degrees puts the grain sector under the marker, so checking the result
        // without a spin must leave the first inventory item at 10.
        wheel.WheelObject.transform.localEulerAngles = new Vector3(0, 0, 200);
        wheel.CheckResultOfRolling();
        Assert.Equal(10, App.GamePlayerManager.PlayerInventoryList[0].ItemAmount);
        Assert.Equal("icon_grain", Player.Find("4b_ItemIcon").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void InAppStoreAnswersUnpaidUnlessTestCodeSetsItPaid()
    {
        StartGame();
        // Without the paid flag the store answers unpaid and the 10 diamonds stay; with it,
        // product 2 adds 130, giving 140.
        Do("tap InAppButton", "tap Product2Button");
        Assert.Equal(10, Stats.Diamonds);
        StoreManager.Paid = true;
        try
        {
            Do("tap Product2Button");
        }
        finally
        {
            StoreManager.Paid = false;
        }
        Assert.Equal(140, Stats.Diamonds);
        Do("tap InAppPopup/ExitButton", "wait 0.1");
        Assert.Null(Player.Find("InAppPopup"));
    }

    [Fact]
    public void RewardedAdPaysAndShowsItsRewardAndNoAdShowsNotReady()
    {
        StartGame();
        // The rewarded ad is expected to add 100 coins (500 to 600) and 10 experience, and its
        // popup to close by itself within about 2 s.
        Do("tap RewardedAdButton");
        Assert.Equal(600, Stats.Coins);
        Assert.Equal(10, Stats.Experience);
        Assert.Equal("100", Text("RewardPopup/RewardCoins"));
        Do("wait 2.1");
        Assert.Null(Player.Find("RewardPopup"));

        Advertisement.Ready = false;
        try
        {
            Do("tap AdButton");
        }
        finally
        {
            Advertisement.Ready = true;
        }
        Assert.NotNull(Player.Find("AdNotReadyPopup"));
        Assert.NotNull(Player.Find("AdvertisementOff"));
    }

    [Fact]
    public void GameSceneSchedulesTheRepeatingNotification()
    {
        TextWriter log = Console.Error;
        StringWriter output = new StringWriter();
        // Scheduling is expected to be logged to standard error, so that stream is captured while
        // the game starts.
        Console.SetError(output);
        try
        {
            StartGame();
        }
        finally
        {
            Console.SetError(log);
        }
        Assert.Contains("repeating every 1 s: Zombie Nation Rise2 - Items are ready to be collected!", output.ToString());
    }

    [Fact]
    public void MessageBoxClosesWithContinueOrOffersTheStore()
    {
        StartGame();
        Do("tap 1_machine_cloner_broken");
        // The machine is forced to unlocked and coins set to 0 so the purchase fails with the
        // Sorry box.
        App.GameWorldManager.GameWorldItemList[1].CurrentState.StateType = GameWorldItemState.MS_UNLOCKED;
        Stats.Coins = 0;
        Do("tap 1_machine_cloner_broken", "tap PurchaseButton");
        Assert.Equal("Sorry", Text("MessageBoxPopup/0_Title"));
        Do("tap ContinueButton", "wait 0.1");
        Assert.Null(Player.Find("MessageBoxPopup"));

        // With in-app purchases ready the box offers ContinueInAppButton instead of
        // ContinueButton, and that button opens the store.
        HarvestTileScript.inAppPurchaseReady = true;
        try
        {
            Do("tap 1_machine_cloner_broken", "tap PurchaseButton", "wait 0.1");
            Assert.Null(Player.Find("MessageBoxPopup/ContinueButton"));
            Do("tap ContinueInAppButton", "wait 0.1");
        }
        finally
        {
            HarvestTileScript.inAppPurchaseReady = false;
        }
        Assert.NotNull(Player.Find("InAppPopup"));
        Assert.Null(Player.Find("MessageBoxPopup"));
    }
}
