/*
 * Describes one machine upgrade step: the level, a slot count, an item amount and a diamond cost.
 * They are set through the four-argument constructor or assigned after the empty one.
 */
using UnityEngine;

public class MachinePopupUpgradeLevelItemScript
{
    public int UpgradeLevel;
    public int SlotCount;
    public int UpgradeItemAmount;
    public int UpgradeDiamondCost;

    public MachinePopupUpgradeLevelItemScript()
    {
    }

    public MachinePopupUpgradeLevelItemScript(int upgradeLevel, int slotCount, int upgradeItemAmount, int upgradeDiamondCost)
    {
        UpgradeLevel = upgradeLevel;
        SlotCount = slotCount;
        UpgradeItemAmount = upgradeItemAmount;
        UpgradeDiamondCost = upgradeDiamondCost;
    }
}
