/*
 * Builds the 3_GameScene world map, turrets and help under the given parent, each part around a
 * main script that is handed the objects it shows and the Text fields it fills. Buttons name their
 * handlers as strings. Where one handler serves several buttons, each button stores its 1-based
 * number as the click parameter. Turret popups are bound by reflection, with their script type and
 * fields looked up by name, so those names must match the classes exactly. The armor popups are
 * built as part of the turrets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilderScript;

// The world map with its missions, the turrets with their popups and armor, the help menu and the
// bushes that hide treasure, in 3_GameScene
public static class WorldMapParts
{
    public static void Build(GameObject parent)
    {
        WorldMap(parent);
        Turrets(parent);
        Help(parent);
    }

    /// <summary>
    /// Names are 1-based: Texts(map, "TotalSoldiers", 4) gives TotalSoldiers1 to TotalSoldiers4 at
    /// indices 0 to 3, and a count of 0 gives an empty array.
    /// </summary>
    static Text[] Texts(GameObject parent, string name, int count)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++)
        {
            texts[i] = Text(parent, name + (i + 1));
        }
        return texts;
    }

    // A soldier's recipe: the amount of each ingredient, coloured by the stock
    static Text[] Recipe(GameObject parent, string name, params int[] amounts)
    {
        // One label per amount, with the amount as its starting text: (40, 20, 2) gives
        // SneakyZombieNeed1 "40", SneakyZombieNeed2 "20" and SneakyZombieNeed3 "2"; here the
        // amounts are used only as label text.
        Text[] texts = Texts(parent, name, amounts.Length);
        for (int i = 0; i < amounts.Length; i++)
        {
            texts[i].text = amounts[i].ToString();
        }
        return texts;
    }

    static GameObject Image(GameObject parent, string name, bool active = true)
    {
        GameObject go = Child(parent, name, active);
        go.AddComponent<UnityEngine.UI.Image>();
        return go;
    }

    static void WorldMap(GameObject parent)
    {
        GameObject map = Child(parent, "WorldMap");
        ScriptWorldMap worldMap = map.AddComponent<ScriptWorldMap>();
        worldMap.soldierImages = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            worldMap.soldierImages[i] = new Sprite { name = "soldier_" + (i + 1) };
        }
        // Four parallel arrays of six, one entry per map area, where index i belongs to Area(i +
        // 1).
        worldMap.worldMapUnlocked = new GameObject[6];
        worldMap.worldMapLockedIcon = new GameObject[6];
        worldMap.MissionAvailableButtons = new GameObject[6];
        worldMap.MissionTimerGO = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject area = Child(map, "Area" + (i + 1));
            worldMap.worldMapUnlocked[i] = Image(area, "Unlocked", false);
            worldMap.worldMapLockedIcon[i] = Image(area, "LockedIcon");
            worldMap.MissionAvailableButtons[i] = UIButton(area, "MissionButton", worldMap, "OpenMissionMenu", false);
            // The first click call gets i + 1 as its parameter, so OpenMissionMenu learns which
            // area was tapped: Area3's button passes 3.
            worldMap.MissionAvailableButtons[i].GetComponent<Button>().onClick.calls[0].parameter = i + 1;
            worldMap.MissionTimerGO[i] = Child(area, "MissionTimer");
            ScriptMissionTimer timer = worldMap.MissionTimerGO[i].AddComponent<ScriptMissionTimer>();
            timer.WorldMap = worldMap;
            // The MissionID must equal the button's parameter, because ScriptMissionTimer keys its
            // saved state as Mission{id}Complete and Mission{id}EndTime and reports
            // CompleteObjective with that id; two areas with one id would share a mission.
            timer.MissionID = i + 1;
            // ScriptMissionTimer turns this text on when a countdown starts, writes the time while
            // it runs and turns it off at the end; a mission saved as running starts counting in
            // Start.
            timer._timerText = Text(worldMap.MissionTimerGO[i], "TimerText", "", false);
        }
        worldMap._totalSoldiers = Texts(map, "TotalSoldiers", 4);
        worldMap._cloneZombieAmount = Text(map, "CloneZombieAmount");
        worldMap._MainBattlePoints = Text(map, "BattlePoints");
        worldMap.NoAdPopUP = Text(map, "NoAdPopup", "No advertisement ready, try again later", false).gameObject;

        // Recruiting soldiers from ingredients
        UIButton(map, "RecruitButton", worldMap, "RecruitMenuOpen");
        worldMap.RecruitMenu = Child(map, "RecruitMenu", false);
        UIButton(worldMap.RecruitMenu, "CloseRecruitButton", worldMap, "RecruitMenuClose");
        worldMap.soldierButtonIcon = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            worldMap.soldierButtonIcon[i] = UIButton(worldMap.RecruitMenu, "RecruitSoldier" + (i + 1), worldMap, "RecruitSoldier");
            // Each recruit button passes its 1-based soldier number to the shared RecruitSoldier,
            // so RecruitSoldier2 passes 2.
            worldMap.soldierButtonIcon[i].GetComponent<Button>().onClick.calls[0].parameter = i + 1;
        }
        worldMap._IngrediantsInStock = Texts(worldMap.RecruitMenu, "InStock", 13);
        worldMap._footZombieText = Recipe(worldMap.RecruitMenu, "FootZombieNeed", 40, 2);
        worldMap._sneakyZombieText = Recipe(worldMap.RecruitMenu, "SneakyZombieNeed", 40, 20, 2);
        worldMap._hunnyBoBoZombieText = Recipe(worldMap.RecruitMenu, "HunnyBoBoZombieNeed", 40, 20, 2, 30);
        worldMap._cutYoZombieText = Recipe(worldMap.RecruitMenu, "CutYoZombieNeed", 5, 40, 40, 5);

        // A mission's objective, deploying soldiers and its result
        worldMap.MissionMenu = Child(map, "MissionMenu", false);
        UIButton(worldMap.MissionMenu, "CloseMissionButton", worldMap, "CloseMissionMenu");
        UIButton(worldMap.MissionMenu, "CloneZombieButton", worldMap, "IncreaseSuccessRate");
        UIButton(worldMap.MissionMenu, "ResetMissionsButton", worldMap, "ResetMissions");
        worldMap.DeployGO = UIButton(worldMap.MissionMenu, "DeployButton", worldMap, "DeployToObjective");
        // Index 0 is SoldierA and index 1 is SoldierB, which is passed false; the image, need and
        // in-stock arrays below are built in the same order.
        worldMap.MissionSoldierInCombat = new GameObject[] { Child(worldMap.MissionMenu, "SoldierA"), Child(worldMap.MissionMenu, "SoldierB", false) };
        worldMap.soldierImagesMain = new GameObject[] { Image(worldMap.MissionSoldierInCombat[0], "SoldierImage"), Image(worldMap.MissionSoldierInCombat[1], "SoldierImage") };
        worldMap._needSoldier = new Text[] { Text(worldMap.MissionSoldierInCombat[0], "Need"), Text(worldMap.MissionSoldierInCombat[1], "Need") };
        worldMap._inStockSoldier = new Text[] { Text(worldMap.MissionSoldierInCombat[0], "InStock"), Text(worldMap.MissionSoldierInCombat[1], "InStock") };
        worldMap._successRate = Text(worldMap.MissionMenu, "SuccessRate");
        // BattlePoints is a name used under the map, this menu and the reward, so a lookup by name
        // alone is ambiguous; the script gets direct references instead.
        worldMap._battlePointsText = Text(worldMap.MissionMenu, "BattlePoints");
        worldMap._xpText = Text(worldMap.MissionMenu, "Xp");

        worldMap.MissionPanelComplete = Child(map, "MissionComplete", false);
        UIButton(worldMap.MissionPanelComplete, "CloseMissionPanelButton", worldMap, "CloseMissionPanel");
        worldMap._MissionCompleteTitle = Text(worldMap.MissionPanelComplete, "Title");
        worldMap.RewardGOMission = Child(worldMap.MissionPanelComplete, "Reward", false);
        worldMap._rewardedSuccessRate = Text(worldMap.RewardGOMission, "SuccessRate");
        worldMap._rewardedbattlePointsText = Text(worldMap.RewardGOMission, "BattlePoints");
        worldMap._rewardedxpText = Text(worldMap.RewardGOMission, "Xp");
        worldMap._MissionCompleteBattlePoints = Text(worldMap.RewardGOMission, "TotalBattlePoints");
        worldMap._MissionCompleteXP = Text(worldMap.RewardGOMission, "TotalXp");
        worldMap.NoRewardGOMission = Text(worldMap.MissionPanelComplete, "NoReward", "No reward", false).gameObject;
        worldMap.soldierMissionCompleteGO = new GameObject[] { Child(worldMap.MissionPanelComplete, "SoldierA"), Child(worldMap.MissionPanelComplete, "SoldierB") };
        worldMap.soldierImagesMissionComplete = new GameObject[] { Image(worldMap.soldierMissionCompleteGO[0], "SoldierImage"), Image(worldMap.soldierMissionCompleteGO[1], "SoldierImage") };
        worldMap._TextSoldierA = Text(worldMap.soldierMissionCompleteGO[0], "Text");
        worldMap._lossSoldierA = Text(worldMap.soldierMissionCompleteGO[0], "Count");
        worldMap._TextSoldierB = Text(worldMap.soldierMissionCompleteGO[1], "Text");
        worldMap._lossSoldierB = Text(worldMap.soldierMissionCompleteGO[1], "Count");
    }

    static void Turrets(GameObject parent)
    {
        GameObject turrets = Child(parent, "Turrets");
        ScriptTurrentMain main = turrets.AddComponent<ScriptTurrentMain>();
        string[] slots = { "", "B", "C", "D" };
        string[] counts = { "One", "Two", "Three", "Four" };
        // models[slot][tier] counts slot and tier from 0; empty, popups and descriptions are
        // indexed by slot alone.
        GameObject[][] models = new GameObject[4][];
        GameObject[] empty = new GameObject[4];
        GameObject[] popups = new GameObject[4];
        GameObject[] descriptions = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Child(turrets, "TurretSlot" + (i + 1));
            // Method names join counts and slots on the turrets object, which carries
            // ScriptTurrentMain. Slot 1's Turret1EA calls TurrentOne and its Turret1 to Turret3
            // call TurrentTwo to TurrentFour. Slot 2's Turret1EB calls TurrentOneB, and Turret1B
            // to Turret3B call TurrentTwoB to TurrentFourB.
            empty[i] = Button(slot, "Turret1E" + (char)('A' + i), turrets, "Turrent" + counts[0] + slots[i]);
            models[i] = new GameObject[3];
            for (int tier = 0; tier < 3; tier++)
            {
                models[i][tier] = Button(slot, "Turret" + (tier + 1) + slots[i], turrets, "Turrent" + counts[tier + 1] + slots[i], false);
                models[i][tier].GetComponent<UISprite>().spriteName = "turret_tier" + (tier + 1);
            }
            UILabel description = Label(slot, "LockedDescription", "Turrets unlock at level 4", false);
            // The locked note floats up 60 units while fading from full alpha to zero, both over 2
            // s.
            TweenPosition(description.gameObject, Vector3.zero, new Vector3(0, 60, 0), 2f);
            TweenAlpha(description.gameObject, 1, 0, 2f);
            descriptions[i] = description.gameObject;
            popups[i] = TurretPopup(slot, i + 1, models[i], empty[i]);
        }
        // Field names follow Turret{tier}{suffix}, and the first slot has no suffix: Turret2 is
        // models[0][1] and Turret3C is models[2][2].
        main.Turret1 = models[0][0]; main.Turret2 = models[0][1]; main.Turret3 = models[0][2];
        main.Turret1B = models[1][0]; main.Turret2B = models[1][1]; main.Turret3B = models[1][2];
        main.Turret1C = models[2][0]; main.Turret2C = models[2][1]; main.Turret3C = models[2][2];
        main.Turret1D = models[3][0]; main.Turret2D = models[3][1]; main.Turret3D = models[3][2];
        main.Turret1EA = empty[0]; main.Turret1EB = empty[1]; main.Turret1EC = empty[2]; main.Turret1ED = empty[3];
        main.TurretPopup = popups[0]; main.TurretPopup2 = popups[1]; main.TurretPopup3 = popups[2]; main.TurretPopup4 = popups[3];
        main.TurretPopup1Description = descriptions[0]; main.TurretPopup2Description = descriptions[1];
        main.TurretPopup3Description = descriptions[2]; main.TurretPopup4Description = descriptions[3];

        Armor(turrets);
    }

    // A turret's shop: the next tier for diamonds or coins
    static GameObject TurretPopup(GameObject slot, int index, GameObject[] models, GameObject empty)
    {
        GameObject popup = Sprite(slot, "TurretPopup" + index, "popup_background", false).gameObject;
        // Index 1 to 4 selects MessageBoxTurretPopupScript1 to 4. Type.GetType with a bare name
        // searches only the calling assembly and the core library.
        System.Type type = System.Type.GetType("MessageBoxTurretPopupScript" + index);
        BaseTileScript script = (BaseTileScript)popup.AddComponent(type);
        // One price per tier, matched by position to PopupCurrency1 to PopupCurrency3.
        string[] prices = { "5 gems or 500 coins", "50 gems or 1500 coins", "100 gems or 5000 coins" };
        // Keys are public field names on the popup type, and each value is stored in that field
        // below; ContinueButton gets the gems button and Turret1E gets the slot's empty button.
        Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>
        {
            { "PopUpTurrent", popup }, { "Turret1", models[0] }, { "Turret2", models[1] }, { "Turret3", models[2] }, { "Turret1E", empty },
            { "PopupCurrency1", Label(popup, "PopupCurrency1", prices[0], false).gameObject },
            { "PopupCurrency2", Label(popup, "PopupCurrency2", prices[1], false).gameObject },
            { "PopupCurrency3", Label(popup, "PopupCurrency3", prices[2], false).gameObject },
            { "ContinueButton", Button(popup, "BuyWithGemsButton", popup, "OnContinueClicked") },
            { "ContinueInAppButton", Button(popup, "InAppButton", popup, "OnContinueInAPPClicked") },
            { "ExitButton", Button(popup, "ExitButton", popup, "OnExitPopupClicked") },
        };
        Button(popup, "BuyWithCoinsButton", popup, "OnContinueClickedCoins");
        foreach (KeyValuePair<string, GameObject> part in parts)
        {
            // GetField finds a public field by exact name, inherited ones included; a missing name
            // gives null, and SetValue then throws and stops the build.
            type.GetField(part.Key).SetValue(script, part.Value);
        }
        // These two labels are set apart from the dictionary because they are UILabels, not
        // GameObjects.
        type.GetField("MessageTitleLabel").SetValue(script, Label(popup, "Title", "Turret " + index));
        type.GetField("MessageContent").SetValue(script, Label(popup, "Message", "Build the next tier of this turret"));
        return popup;
    }

    // The armor refill popup and the attack popup that leads to it
    static void Armor(GameObject turrets)
    {
        GameObject refill = Sprite(turrets, "ArmorRefillPopup", "popup_background", false).gameObject;
        refill.AddComponent<ActiveStateToggler>();
        MessageTurretRefill refillScript = refill.AddComponent<MessageTurretRefill>();
        refillScript.PopUpTurrentAttack = refill;
        refillScript.MessageTitleLabel = Label(refill, "Title", "Armor");
        refillScript.MessageContent = Label(refill, "Message", "Repair the turrets' armor");
        refillScript.CoinValueLabel = Label(refill, "CoinValueLabel").gameObject;
        refillScript.GemsValueLabel = Label(refill, "GemsValueLabel").gameObject;
        // ContinueButton is the coins button; the gems button is wired by method name only and
        // kept in no field.
        refillScript.ContinueButton = Button(refill, "PayCoinsButton", refill, "OnContinueClickedCoins");
        Button(refill, "PayGemsButton", refill, "OnContinueClickedGems");
        refillScript.ContinueInAppButton = Button(refill, "InAppButton", refill, "OnContinueInAPPClicked");
        refillScript.ExitButton = Button(refill, "ExitButton", refill, "OnExitPopupClicked");
        // ArmorButton hangs under the turrets object but sends ToggleActive to the refill popup's
        // toggler.
        Button(turrets, "ArmorButton", refill, "ToggleActive");

        GameObject attack = Sprite(turrets, "TurretAttackPopup", "popup_background", false).gameObject;
        MessageTurretAttackPopup attackScript = attack.AddComponent<MessageTurretAttackPopup>();
        attackScript.PopUpTurrentAttack = attack;
        // The attack popup keeps the refill popup, so the refill popup must be built first.
        attackScript.RepairPopUp = refill;
        attackScript.MessageTitleLabel = Label(attack, "Title", "Attack!");
        attackScript.MessageContent = Label(attack, "Message", "The humans attacked your turrets");
        attackScript.ContinueButton = Button(attack, "RepairButton", attack, "OnContinueClickedRepair");
        attackScript.ContinueInAppButton = Button(attack, "InAppButton", attack, "OnContinueInAPPClicked");
        attackScript.ExitButton = Button(attack, "ExitButton", attack, "OnExitPopupClicked");
    }

    // The help menu's two pages and the bushes, one of which hides a treasure now and then
    static void Help(GameObject parent)
    {
        GameObject helpObject = Child(parent, "Help");
        ScriptHelp help = helpObject.AddComponent<ScriptHelp>();
        help.HelpMenu = Child(helpObject, "HelpMenu", false);
        // Page 1 starts as given and page 2 is passed false, like the close button; the next
        // button calls OnHelpNextClicked.
        help.HelpMenu1 = Text(help.HelpMenu, "HelpPage1", "Plant pods on your fields and harvest them with the sickle.").gameObject;
        help.HelpMenu2 = Text(help.HelpMenu, "HelpPage2", "Make products in your machines and fill the plane's orders.", false).gameObject;
        help.NextButton = UIButton(help.HelpMenu, "HelpNextButton", help, "OnHelpNextClicked");
        help.CloseButton = UIButton(help.HelpMenu, "HelpCloseButton", help, "OnExitClicked", false);
        // The target is the ActiveStateToggler added to HelpMenu in this same call, so
        // ToggleActive goes to the menu, not to ScriptHelp.
        UIButton(helpObject, "HelpButton", help.HelpMenu.AddComponent<ActiveStateToggler>(), "ToggleActive");
        help.CloudsGO = Child(helpObject, "Clouds");
        help.cloudsMain = help.CloudsGO.AddComponent<UnityEngine.UI.Image>();
        help.clouds = new Sprite[] { new Sprite { name = "clouds_1" }, new Sprite { name = "clouds_2" } };
        help.rewardPopUp = Child(helpObject, "TreasureRewardPopup", false);
        help._rewardCoins = Text(help.rewardPopUp, "RewardCoins");
        help._rewardXp = Text(help.rewardPopUp, "RewardXp");
        help.Bush = new GameObject[3];
        for (int i = 0; i < help.Bush.Length; i++)
        {
            help.Bush[i] = Sprite(helpObject, "Bush" + (i + 1), "bush").gameObject;
            help.Bush[i].AddComponent<BoxCollider>();
            help.Bush[i].AddComponent<ScriptBush>();
            // The scale ping-pongs between 1 and 1.1 on x and y over 0.5 s, with z held at 1.
            TweenScale(help.Bush[i], Vector3.one, new Vector3(1.1f, 1.1f, 1), 0.5f).style = UITweener.Style.PingPong;
            // Added with enabled false; its one onClick entry calls ActivateRewardPopUp on the
            // ScriptHelp that all three bushes share.
            UIButton treasure = help.Bush[i].AddComponent<UIButton>();
            treasure.enabled = false;
            treasure.onClick.Add(new EventDelegate(help, "ActivateRewardPopUp"));
        }
    }
}
