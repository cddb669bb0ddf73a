/*
 * Checks the start-up path from splash through the skippable cinematic and tutorial to the game
 * scene, the default HUD stats, levelling up from experience, stats kept across a restart from the
 * loading scene, and stats and inventory imported on first start from prefs keys under another
 * prefix.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void SplashAndSkippedCinematicReachTheTutorialThenTheGame()
    {
        Start(GameScenes.FirstScene);
        Assert.Contains("SplashSprite [splash_logo]", Screen());
        Do("wait 2", "tap TapToSkipButton", "wait 0.2");
        Assert.Equal("TutorialScene", Engine.CurrentScene);

        // The tutorial's end saves that it is done, so the next start skips it
        Object.FindObjectOfType<ScriptTutorial>().NextLevel();
        Do("wait 0.1");
        Assert.Equal("3_GameScene", Engine.CurrentScene);
        Start("LoadingScene");
        Assert.Equal("3_GameScene", Engine.CurrentScene);
        // A fresh player starts with 500 coins, 10 diamonds, level 1 and 0 of 20 experience.
        Assert.Equal("500", Text("HUD/Stats/CoinsLabel"));
        Assert.Equal("10", Text("HUD/Stats/DiamondsLabel"));
        Assert.Equal("1", Text("HUD/Stats/LevelLabel"));
        Assert.Equal("0/20", Text("HUD/Stats/ExperienceLabel"));
    }

    [Fact]
    public void ExperiencePastTheThresholdLevelsUpAndUnlocks()
    {
        StartGame();
        // 25 experience passes the 20 needed for level 2, which unlocks world item 1 but not item
        // 2.
        App.GamePlayerManager.PlayerStats.Experience += 25;
        App.UpdateGameStats();

        Assert.Equal("2", Text("HUD/Stats/LevelLabel"));
        Assert.Equal(GameWorldItemState.MS_UNLOCKED, App.GameWorldManager.GameWorldItemList[1].CurrentState.StateType);
        Assert.NotNull(Player.Find("1_machine_cloner_broken/ExclamationMark"));
        Assert.Equal(GameWorldItemState.MS_LOCKED, App.GameWorldManager.GameWorldItemList[2].CurrentState.StateType);
    }

    [Fact]
    public void SavedStatsAreThereAfterARestart()
    {
        StartGame();
        App.GamePlayerManager.PlayerStats.Coins = 321;
        // UpdateGameStats is expected to store the change so the restart can read it back.
        App.UpdateGameStats();

        Start("LoadingScene");
        Assert.Equal("321", Text("HUD/Stats/CoinsLabel"));
    }

    [Fact]
    public void FirstStartImportsTheOlderVersionsSavedProgress()
    {
        PlayerPrefs.SetInt("GanjaFarm_GameStats_Currencies_cash", 777);
        PlayerPrefs.SetInt("GanjaFarm_GameStats_Progress_level", 3);
        PlayerPrefs.SetInt("GanjaFarm_Inventory_Harvest_shroom", 12);
        StartGame();
        Assert.Equal("777", Text("HUD/Stats/CoinsLabel"));
        Assert.Equal("3", Text("HUD/Stats/LevelLabel"));
        Assert.Equal(12, App.GamePlayerManager.PlayerInventoryList[1].ItemAmount);

        // A later start must load the saved 5 coins rather than import the 777 again.
        App.GamePlayerManager.PlayerStats.Coins = 5;
        App.UpdateGameStats();
        Start("LoadingScene");
        Assert.Equal("5", Text("HUD/Stats/CoinsLabel"));
    }
}
