/*
 * Shows the requirements for a machine's next upgrade and applies it. Initialize reaches the
 * machine tile through the MachinePopupScript on ThisGameObject and loads the current level's
 * costs into every upgrade item. The upgrade button appears only once every item reports
 * IsAvailable. Paying an item with diamonds can reveal the button. Upgrading deducts item amounts,
 * raises the level, tells the machine popup to add slots, and closes this popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class MachineUpgradePopupScript : BasePopupScript
{
	public GameObject UpgradeButton;

	public List<MachineUpgradeItemScript> MachineUpgradeItemList = new List<MachineUpgradeItemScript>();

	private int CurrentUpgradeLevel;

	public override void Initialize()
	{
		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachinePopupScript>().ThisGameObject.GetComponent<MachineTileScript>();
		CurrentUpgradeLevel = GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel;
		int iCount = 0;

		UpgradeButton.SetActive(false);
		for (int i = 0; i < MachineUpgradeItemList.Count; i++)
		{
			// Every item gets the same diamond cost and item amount, both taken from the current
			// level's UpgradeLevelList entry.
			MachineUpgradeItemList[i].DiamondsRequired = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].UpgradeLevelList[CurrentUpgradeLevel].UpgradeDiamondCost;
			MachineUpgradeItemList[i].UpgradeItemAmountRequired = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].UpgradeLevelList[CurrentUpgradeLevel].UpgradeItemAmount;
			MachineUpgradeItemList[i].AssignValues();	
			if (MachineUpgradeItemList[i].IsAvailable)
			{
				iCount++;
			}
		}
		// The button appears only if all items are available; an empty list also counts as all.
		if (iCount == MachineUpgradeItemList.Count)
		{
			UpgradeButton.SetActive(true);
		}
	}

	public void OnConsumeDiamondsClicked(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		MachineUpgradeItemScript machineUpgradeItemScript = buttonObject.transform.parent.gameObject.GetComponent<MachineUpgradeItemScript>();
		if (machineUpgradeItemScript.ConsumeDiamonds())
		{
			// Stops at the first unavailable item. The button is enabled only when items 0 to 3
			// are all available.
			for (int i = 0; i < MachineUpgradeItemList.Count; i++)
			{
				if (MachineUpgradeItemList[i].IsAvailable == false)
				{
					break;
				}
				if (i == 3)
				{
					UpgradeButton.SetActive(true);
				}
			}
		}
		else
		{
			// If ConsumeDiamonds fails, this popup closes and the need-diamond popup opens.
			Destroy(gameObject);
			NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        }
	}

	public void OnUpgradeClicked(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachinePopupScript>().ThisGameObject.GetComponent<MachineTileScript>();
		MachinePopupScript thisMachinePopupScript = ThisGameObject.GetComponent<MachinePopupScript>();
		
		for (int i = 0; i < MachineUpgradeItemList.Count; i++)
		{
			// Items already paid for, marked IsConsumed, are skipped; only the others cost
			// inventory.
			if (!MachineUpgradeItemList[i].IsConsumed)
			{
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[MachineUpgradeItemList[i].StorageInventoryIndex].ItemAmount -= MachineUpgradeItemList[i].UpgradeItemAmountRequired;
			}
		}
		GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
		// The tile's state index, the world item's upgrade level and its state index all advance
		// by one together.
		thisMachineTileScript.TileStateIndex++;

		GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel++;
		GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentState.CurrentStateIndex++;
		

        Debug.Log("OnUpgradeClicked  "+ thisMachineTileScript.GameWorldItemIndex+" "+GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel);
		thisMachineTileScript.UpgradeTileState(0);
        // Activates any slots the new level adds in the still-open machine popup before this popup
        // is destroyed.
        thisMachinePopupScript.UpgradeItemSlots();
        Destroy(gameObject);
		

    }
}
