/*
 * Builds five repairable, upgradeable machines by reflection. For each machine script, every
 * public GameObject field gets a child of the same name, and those children are then wired with
 * colliders, buttons and UIButtonMessage targets. The repair texts take each machine's level and
 * coin price from RepairLevel and RepairPrice. Machines given BasePopupScript as their upgrade
 * type get no upgrade popup script.
 */
using System;
using System.Reflection;
using UnityEngine;
using static SceneBuilderScript;

// The five named machines of 3_GameScene, their state kept in PlayerPrefs MachineRepair<Name>
public static class NamedMachines
{
    public static void Build(GameObject parent)
    {
        // GumZMachine and FuelXMachine pass BasePopupScript, which Machine treats as no upgrade
        // script to add.
        Machine<ScriptZombieClone, ScriptUpgradeClone>(parent, "ZombieCloneMachine");
        Machine<ScriptOozeMachine, ScriptUpgradeOoze>(parent, "OozeMachine");
        Machine<ScriptZombieSteak, ScriptUpgradeSteak>(parent, "ZombieSteakMachine");
        Machine<ScriptGumZMachine, BasePopupScript>(parent, "GumZMachine");
        Machine<ScriptFuelXMachine, BasePopupScript>(parent, "FuelXMachine");
    }

    // Each GameObject the machine's script names is a child under that name: the broken and repaired
    // views with their buttons, the repair popup, the machine of each upgrade level, the production
    // and upgrade popups and the labels that show the stock
    static void Machine<TMachine, TUpgrade>(GameObject parent, string name) where TMachine : BaseTileScript where TUpgrade : BasePopupScript
    {
        GameObject machine = Child(parent, name);
        TMachine script = machine.AddComponent<TMachine>();
        foreach (FieldInfo field in typeof(TMachine).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType != typeof(GameObject))
            {
                continue;
            }
            // Fields with Label in the name become empty, inactive labels. The rest become
            // inactive sprites named after machine and field in lower case, e.g. OozeMachine's
            // Machine1 uses oozemachine_machine1.
            GameObject child = field.Name.Contains("Label")
                ? Label(machine, field.Name, "", false).gameObject
                : Sprite(machine, field.Name, name.ToLower() + "_" + field.Name.ToLower(), false).gameObject;
            field.SetValue(script, child);
        }
        // The code below looks up children by fixed names, so the machine script must declare
        // GameObject fields with those names; otherwise Find throws.
        Find(machine, "SufficientFundsLabel").SetActive(true);
        // With level 8 and price 2500, ZombieSteakMachine reads "Repair at level 8" and "Repair
        // for 2500 coins".
        Find(machine, "DescriptionLabel").GetComponent<UILabel>().text = "Repair at level " + RepairLevel(script);
        Find(machine, "SufficientFundsLabel").GetComponent<UILabel>().text = "Repair for " + RepairPrice(script) + " coins";
        Find(machine, "InSufficientFundsLabel").GetComponent<UILabel>().text = "Not enough coins";
        TweenPosition(Find(machine, "DescriptionLabel"), Vector3.zero, new Vector3(0, 60, 0), 2f);
        TweenAlpha(Find(machine, "DescriptionLabel"), 1, 0, 2f);

        foreach (string view in new string[] { "MachineRepair", "MachineRepaired" })
        {
            Find(machine, view).AddComponent<BoxCollider>();
            // Both repair views open the repair popup through the machine object, which holds the
            // machine script.
            AddMessage(Find(machine, view), machine, "OpenPopUpBoxMachineRepair");
        }
        GameObject repair = Find(machine, "MachineRepairLabel");
        Button(repair, "PurchaseRepairButton", machine, "PurchaseRepair");
        Button(repair, "CloseRepairButton", machine, "ClosePopUpBoxMachineRepair");
        // The funds labels are moved under the repair popup; Find still reaches them through its
        // MachineRepairLabel fallback.
        Find(machine, "SufficientFundsLabel").transform.SetParent(repair.transform, false);
        Find(machine, "InSufficientFundsLabel").transform.SetParent(repair.transform, false);

        foreach (string level in new string[] { "Machine1", "Machine2", "Machine3" })
        {
            Find(machine, level).AddComponent<BoxCollider>();
            AddMessage(Find(machine, level), machine, "OpenPopUpBox");
        }
        // Of the children made from fields, only this icon and the sufficient funds label are
        // switched on here.
        Find(machine, "UpgradeIcon").SetActive(true);
        Find(machine, "UpgradeIcon").AddComponent<BoxCollider>();
        AddMessage(Find(machine, "UpgradeIcon"), machine, "OpenPopUpBoxMachineUpgrade");

        GameObject production = Find(machine, "zombieCola");
        production.AddComponent<ActiveStateToggler>();
        Button(production, "IngredientsButton", machine, "OpenPopUpBoxIngredients");
        // The close button toggles the production popup itself through ActiveStateToggler.
        Button(production, "CloseProductionButton", production, "ToggleActive");

        GameObject upgrade = Find(machine, "MachineUpgradePopUp");
        Button(upgrade, "CloseUpgradeButton", machine, "ClosePopUpBoxMachineUpgrade");
        // The type comparison is exact, so only a subclass given as TUpgrade gets an upgrade
        // script added.
        if (typeof(TUpgrade) != typeof(BasePopupScript))
        {
            UpgradePopup<TUpgrade>(machine, upgrade);
        }
    }

    static void UpgradePopup<TUpgrade>(GameObject machine, GameObject upgrade) where TUpgrade : BasePopupScript
    {
        TUpgrade script = upgrade.AddComponent<TUpgrade>();
        foreach (FieldInfo field in typeof(TUpgrade).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // ThisGameObject is skipped and left unset.
            if (field.FieldType != typeof(GameObject) || field.Name == "ThisGameObject")
            {
                continue;
            }
            // UpgradeColaPopUP points to the popup itself, and MainMachine or SteakMachine to the
            // machine. UpgradeButton fields become buttons whose method is UpgradePopUpBox plus
            // whatever follows the 13-character prefix, so UpgradeButton2 calls UpgradePopUpBox2.
            // Labels, UpgradeRed and UpgradeGreen fields become labels, and the rest become
            // icon_upgradeitem_ sprites.
            GameObject child = field.Name == "UpgradeColaPopUP" ? upgrade
                : field.Name == "MainMachine" || field.Name == "SteakMachine" ? machine
                : field.Name.StartsWith("UpgradeButton") ? Button(upgrade, field.Name, upgrade, "UpgradePopUpBox" + field.Name.Substring(13), false)
                : field.Name.EndsWith("Labels") || field.Name.StartsWith("UpgradeRed") || field.Name.StartsWith("UpgradeGreen") ? Label(upgrade, field.Name).gameObject
                : Sprite(upgrade, field.Name, "icon_upgradeitem_" + field.Name.ToLower()).gameObject;
            field.SetValue(script, child);
        }
    }

    static GameObject Find(GameObject machine, string name)
    {
        // Looks for a direct child first, then under MachineRepairLabel; if neither exists, the
        // .gameObject access throws.
        return machine.transform.Find(name) != null ? machine.transform.Find(name).gameObject : machine.transform.Find("MachineRepairLabel/" + name).gameObject;
    }

    static int RepairLevel(BaseTileScript machine)
    {
        // ZombieSteak 8, ZombieClone 14, Ooze 15, GumZ 17, and 20 for any other type, here FuelX.
        return machine is ScriptZombieSteak ? 8 : machine is ScriptZombieClone ? 14 : machine is ScriptOozeMachine ? 15 : machine is ScriptGumZMachine ? 17 : 20;
    }

    // The coins each machine's PurchaseRepair asks
    static int RepairPrice(BaseTileScript machine)
    {
        // ZombieSteak 2500, ZombieClone 5000, Ooze 25000, GumZ 75000, and 100000 for any other
        // type.
        return machine is ScriptZombieSteak ? 2500 : machine is ScriptZombieClone ? 5000 : machine is ScriptOozeMachine ? 25000 : machine is ScriptGumZMachine ? 75000 : 100000;
    }
}
