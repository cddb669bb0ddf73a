/*
 * Shows one upgrade requirement: how many of a player inventory item are owned against how many
 * are needed, plus a diamond price that covers the shortfall. AssignValues reads the owned amount
 * at StorageInventoryIndex and sets IsAvailable. ConsumeDiamonds can instead pay the diamonds and
 * mark the requirement met.
 */
using UnityEngine;

public class MachineUpgradeItemScript : BaseItemScript
{
	public int StorageInventoryIndex;
	[HideInInspector]
	public int UpgradeItemAmountRequired;
	[HideInInspector]
	public int DiamondsRequired;
	[HideInInspector]
	public bool IsConsumed;
	[HideInInspector]
	public bool IsAvailable;
	
	public UILabel UpgradeItemCostLabel;
	public UILabel DiamondsRequiredLabel;
	
	public GameObject ConsumeDiamondButton;
	
	public void AssignValues()
	{
	    // Shows owned/required. For example, 3 owned and 5 required reads "3/5", and the branch
	    // below colours it red.
	    UpgradeItemCostLabel.text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[StorageInventoryIndex].ItemAmount.ToString() + '/' + UpgradeItemAmountRequired.ToString();	
		DiamondsRequiredLabel.text = DiamondsRequired.ToString();
		
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[StorageInventoryIndex].ItemAmount < UpgradeItemAmountRequired)
		{
		    UpgradeItemCostLabel.color = new Color(1.0f,0.0f,0.0f);
			IsAvailable = false;
		}
		else
		{
		    UpgradeItemCostLabel.color = new Color(0.0f,0.0f,0.0f);
			IsAvailable = true;
		}
	}
	
	public bool ConsumeDiamonds()
	{
	    // If diamonds are short, nothing changes and false is returned. On success the button is
	    // hidden, the diamonds are subtracted and UpdateGameStats is called.
	    if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= DiamondsRequired)
		{
		    ConsumeDiamondButton.SetActive(false);
		    GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= DiamondsRequired;
		    UpgradeItemCostLabel.color = new Color(0.0f,0.0f,0.0f);
			GameAppManagerInstance.UpdateGameStats();
			IsConsumed = true;
			IsAvailable = true;
			return true;
		}	
		return false;
	}
}
