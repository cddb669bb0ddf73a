/*
 * Exercises the world map: level-gated areas, recruiting soldiers from inventory recipes, timed
 * missions, turret tiers, armor refills, help pages with the hidden treasure, and the tutorial.
 * Much of this state lives in PlayerPrefs keys such as Soldier1, Mission1SuccessRate, Turret2 and
 * Armor, which the tests set and read directly.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldMapTests : GameTest
{

    /// <summary>
    /// Saves the level and restarts from the loading scene, so the map is built for that level.
    /// </summary>
    void StartAtLevel(int level)
    {
        StartGame();
        Stats.Level = level;
        App.UpdateGameStats();
        Start("LoadingScene");
    }

    [Fact]
    public void AreasUnlockAtTheirLevels()
    {
        // At level 15 area 3 is open and area 4 still locked.
        StartAtLevel(15);
        Assert.NotNull(Player.Find("Area3/MissionButton"));
        Assert.Null(Player.Find("Area3/LockedIcon"));
        Assert.Null(Player.Find("Area4/MissionButton"));
        Assert.NotNull(Player.Find("Area4/LockedIcon"));
        Assert.Equal("0", Text("CloneZombieAmount"));
    }

    [Fact]
    public void RecruitingTakesTheRecipeOrFlashesTheSoldierRed()
    {
        StartGame();
        Inventory[1].ItemAmount = 45;
        Inventory[13].ItemAmount = 1;
        Do("tap RecruitButton");
        // 45 of item 1 is enough for the first requirement (green), 1 of item 13 is not (red).
        Assert.Equal("/ 45", Text("RecruitMenu/InStock1"));
        Assert.Equal(Color.green, Player.Find("FootZombieNeed1").GetComponent<Text>().color);
        Assert.Equal(Color.red, Player.Find("FootZombieNeed2").GetComponent<Text>().color);
        // Recruiting short of the recipe flashes the button red and takes nothing.
        Do("tap RecruitSoldier1");
        Assert.Equal(Color.red, Player.Find("RecruitSoldier1").GetComponent<Image>().color);
        Assert.Equal(45, Inventory[1].ItemAmount);

        Inventory[13].ItemAmount = 2;
        // The wait lets the red flash end; this recruit takes 40 of item 1 (45 to 5) and 2 of item
        // 13.
        Do("wait 0.2", "tap RecruitSoldier1");
        Assert.Equal(1, PlayerPrefs.GetInt("Soldier1"));
        Assert.Equal(new[] { 5, 0 }, new[] { Inventory[1].ItemAmount, Inventory[13].ItemAmount });
        Assert.Equal("1", Text("TotalSoldiers1"));
        Assert.Equal(Color.white, Player.Find("RecruitSoldier1").GetComponent<Image>().color);

        // These amounts are still short for soldier 3, so none is recruited.
        Inventory[18].ItemAmount = Inventory[17].ItemAmount = Inventory[15].ItemAmount = 2;
        Inventory[5].ItemAmount = 30;
        Do("tap RecruitSoldier3");
        Assert.Equal(0, PlayerPrefs.GetInt("Soldier3"));
        Do("tap CloseRecruitButton");
        Assert.Null(Player.Find("RecruitMenu"));
    }

    [Fact]
    public void MissionKeepsItsObjectiveAndEndsInSuccessOrFailure()
    {
        StartAtLevel(5);
        PlayerPrefs.SetInt("Soldier1", 4);
        Inventory[14].ItemAmount = 6;
        Do("tap Area1/MissionButton");
        // The objective and success rate are stored in prefs when the menu opens and are kept on
        // reopening.
        int need = PlayerPrefs.GetInt("Mission1ObjectiveA");
        int chance = PlayerPrefs.GetInt("Mission1SuccessRate");
        Assert.InRange(need, 1, 4);
        Assert.Equal(need.ToString(), Text("SoldierA/Need"));
        Assert.Equal("Success Chance: " + chance + "%", Text("MissionMenu/SuccessRate"));
        Do("tap CloseMissionButton", "tap Area1/MissionButton");
        Assert.Equal(need, PlayerPrefs.GetInt("Mission1ObjectiveA"));

        // Six clone taps, matching the six set on item 14, bring the success rate to 100.
        for (int i = 0; i < 6; i++)
        {
            Do("tap CloneZombieButton");
        }
        Assert.Equal(100, PlayerPrefs.GetInt("Mission1SuccessRate"));

        // Shortens the mission to 1 s so the 1.2 s wait outlasts it.
        Player.Find("Area1/MissionTimer").GetComponent<ScriptMissionTimer>().MissionDuration = 1;
        Do("tap DeployButton");
        // Deploying removes the needed soldiers; success returns them and adds 150 battle points
        // per soldier, e.g. 300 for 2.
        Assert.Equal(4 - need, PlayerPrefs.GetInt("Soldier1"));
        Do("wait 1.2");
        Assert.Equal("Mission Successful", Text("MissionComplete/Title"));
        Assert.Equal(4, PlayerPrefs.GetInt("Soldier1"));
        Assert.Equal(150 * need, PlayerPrefs.GetInt("TotalBattlePoints"));
        Assert.StartsWith(Stats.Experience + "/", Text("ExperienceLabel"));
        Do("tap CloseMissionPanelButton");
        Assert.Null(Player.Find("MissionComplete"));

        Do("tap Area1/MissionButton");
        // A rate of 0 forces failure; restarting mid-mission must keep experience unchanged, and
        // the mission still ends after the reload, failed, without returning the soldiers.
        PlayerPrefs.SetInt("Mission1SuccessRate", 0);
        float experience = Stats.Experience;
        Do("tap DeployButton");
        Start("LoadingScene");
        Assert.Equal(experience, Stats.Experience);
        Do("wait 1.2");
        Assert.Equal("Mission Failed", Text("MissionComplete/Title"));
        Assert.Equal(4 - PlayerPrefs.GetInt("Mission1ObjectiveA"), PlayerPrefs.GetInt("Soldier1"));

        Do("tap CloseMissionPanelButton", "tap Area1/MissionButton", "tap ResetMissionsButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Mission1"));
        Assert.Null(Player.Find("MissionMenu"));
    }

    [Fact]
    public void TurretTiersAreBoughtWithDiamondsOrCoinsForThatTurretOnly()
    {
        StartGame();
        Do("tap TurretSlot2/Turret1EB");
        Assert.NotNull(Player.Find("TurretSlot2/LockedDescription"));
        Assert.Null(Player.Find("TurretPopup2"));

        Stats.Level = 4;
        Stats.Diamonds = 5;
        Do("tap TurretSlot2/Turret1EB");
        // At level 4, tier 1 of turret 2 costs 5 gems or 500 coins; buying it sets only Turret2
        // and gives 50 armor and max armor.
        Assert.Equal("5 gems or 500 coins", Text("TurretPopup2/PopupCurrency1"));
        Do("tap TurretPopup2/BuyWithGemsButton");
        Assert.Equal(0, Stats.Diamonds);
        Assert.Equal(1, PlayerPrefs.GetInt("Turret2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Turret1"));
        Assert.Equal(new[] { 50, 50 }, new[] { PlayerPrefs.GetInt("Armor"), PlayerPrefs.GetInt("armorValueMax") });
        Assert.NotNull(Player.Find("TurretSlot2/Turret1B"));
        Assert.Null(Player.Find("TurretPopup2"));

        // Tier 2 costs 1500 coins: one short opens the store and leaves the tier, the exact amount
        // buys it.
        Stats.Coins = 1499;
        Do("tap TurretSlot2/Turret1B", "tap TurretPopup2/BuyWithCoinsButton");
        Assert.NotNull(Player.Find("InAppPopup"));
        Assert.Equal(1, PlayerPrefs.GetInt("Turret2"));
        Stats.Coins = 1500;
        Do("tap TurretPopup2/BuyWithCoinsButton");
        Assert.Equal(2, PlayerPrefs.GetInt("Turret2"));
        Assert.NotNull(Player.Find("TurretSlot2/Turret2B"));

        Stats.Diamonds = 50;
        PlayerPrefs.SetInt("Turret1", 1);
        Do("wait 0.1", "tap TurretSlot1/Turret1", "tap TurretPopup1/BuyWithGemsButton");
        // Turret 1's tier 2 leaves armor and max armor at 150.
        Assert.Equal(2, PlayerPrefs.GetInt("Turret1"));
        Assert.Equal(new[] { 150, 150 }, new[] { PlayerPrefs.GetInt("Armor"), PlayerPrefs.GetInt("armorValueMax") });
        PlayerPrefs.SetInt("Turret1", 3);
        // At tier 3 tapping the turret opens no popup.
        Do("wait 0.1", "tap TurretSlot1/Turret3");
        Assert.Null(Player.Find("TurretPopup1"));
    }

    [Fact]
    public void ArmorRefillChargesTheMissingArmorAndTheAttackPopupOpensIt()
    {
        StartGame();
        PlayerPrefs.SetInt("armorValueMax", 100);
        PlayerPrefs.SetInt("Armor", 20);
        Do("tap ArmorButton", "wait 0.1");
        // 80 missing armor is priced at 4000 coins (50 each) or 10 gems.
        Assert.Equal("4000 Coins", Text("CoinValueLabel"));
        Assert.Equal("10 Gems", Text("GemsValueLabel"));
        Do("tap PayGemsButton");
        Assert.Equal("0", Text("DiamondsLabel"));
        Assert.Equal(100, PlayerPrefs.GetInt("Armor"));
        Assert.Null(Player.Find("ArmorRefillPopup"));

        // Transform.Find is used because it also finds the inactive popup.
        Player.Find("Turrets").transform.Find("TurretAttackPopup").gameObject.SetActive(true);
        PlayerPrefs.SetInt("AttackHappened", 1);
        Do("tap TurretAttackPopup/RepairButton");
        // Repair clears the attack flag and swaps the attack popup for the refill popup.
        Assert.Equal(0, PlayerPrefs.GetInt("AttackHappened"));
        Assert.NotNull(Player.Find("ArmorRefillPopup"));
        Assert.Null(Player.Find("TurretAttackPopup"));
    }

    [Fact]
    public void HelpPagesAndTheHiddenTreasurePaysOut()
    {
        StartGame();
        Assert.NotNull(Player.Find("Help/Clouds"));
        Do("wait 0.6", "tap HelpButton");
        Assert.Null(Player.Find("Help/Clouds"));
        Assert.NotNull(Player.Find("HelpPage1"));
        Do("tap HelpNextButton");
        Assert.NotNull(Player.Find("HelpPage2"));
        Do("tap HelpCloseButton");
        Assert.Null(Player.Find("HelpMenu"));

        ScriptHelp help = Object.FindObjectOfType<ScriptHelp>();
        // Zeroing the private timeLeft field through reflection makes the treasure timer expire on
        // the next wait.
        typeof(ScriptHelp).GetField("timeLeft", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(help, 0f);
        Do("wait 0.1");
        // The treasure bush is the one whose button was enabled, and it is expected to be
        // tweening.
        GameObject bush = System.Array.Find(help.Bush, b => b.GetComponent<UIButton>().enabled);
        Assert.True(bush.GetComponent<TweenScale>().enabled);
        int coins = Stats.Coins;
        Do("tap Help/" + bush.name);
        Assert.Equal(coins + int.Parse(Text("TreasureRewardPopup/RewardCoins")), Stats.Coins);
        Assert.False(bush.GetComponent<UIButton>().enabled);
        // A second tap pays nothing more, because the bush's button is now disabled.
        Do("tap Help/" + bush.name);
        Assert.Equal(coins + int.Parse(Text("TreasureRewardPopup/RewardCoins")), Stats.Coins);
    }

    [Fact]
    public void TutorialStepsThroughToTheGameAndIsNotShownAgain()
    {
        Start(GameScenes.FirstScene);
        Do("wait 2", "tap TapToSkipButton", "wait 0.2");
        Assert.StartsWith("Welcome", Text("CommandText"));
        Do("tap ContinueButton");
        Assert.StartsWith("Grow pods", Text("CommandText"));
        Do("tap ContinueButton", "wait 1.1");
        Assert.Equal("Open the pods menu", Text("CommandTextMini"));
        Assert.NotNull(Player.Find("HandPointer1"));
        Do("tap PodsButton", "tap PickPodButton", "tap FieldButton", "wait 1.1", "tap FieldButton", "wait 1.1", "tap FieldButton", "wait 1.1");
        Assert.Equal("X 100", Text("BrainsText"));
        Do("tap Customer", "tap SellButton", "wait 1.1", "tap NextButton", "wait 0.1");
        Assert.Equal("3_GameScene", Engine.CurrentScene);

        // A second start skips the finished tutorial and goes straight to the game.
        Start(GameScenes.FirstScene);
        Do("wait 2", "tap TapToSkipButton", "wait 0.2");
        Assert.Equal("3_GameScene", Engine.CurrentScene);
    }
}
