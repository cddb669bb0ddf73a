/*
 * Drives a machine tile's interface. It shows the count of the player's first inventory item,
 * picks which machine graphic and item-slot labels are visible from the player's level and a saved
 * upgrade stage, and opens or closes popups with sounds on taps. Start and UpdateStat run the same
 * refresh. PurchaseRepair spends coins, saves stage 1 and calls UpdateStat so the view changes at
 * once. The handlers use the inherited GameAppManagerInstance, which is only assigned in Start or
 * UpdateStat, so they rely on one of those having run first.
 */
using UnityEngine;
using System.Collections;

public class ScriptOozeMachine : BaseTileScript {
	
	public GameObject zombieCola;
	public GameObject Item1Label;
	public GameObject Item2Label;
	public GameObject ItemAvailableLabel;
	public GameObject InsufficientLabel1;
	public GameObject InsufficientLabel2;
	public GameObject InsufficientLabel3;
	public GameObject InsufficientLabel4;
	public GameObject InsufficientLabel5;
	public GameObject MachineRepair;
	public GameObject MachineRepaired;
	public GameObject Machine1;
	public GameObject Machine2;
	public GameObject Machine3;
	public GameObject Item4SlotLabel;
	public GameObject Item5SlotLabel;
	public GameObject MachineUpgradePopUp;
	public GameObject MachineRepairLabel;
	public GameObject SufficientFundsLabel;
	public GameObject InSufficientFundsLabel;
	public GameObject UpgradeIcon;
	public GameObject DescriptionLabel;

	void Awake () {

	}

	void Start () {

		GameAppManagerInstance = GameAppManagerScript.Instance;
		// Reads index 0 of the inventory list, so it expects at least one entry.
		Item1Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[0].ItemAmount.ToString();

		GameAppManagerInstance.UpdateGameStats ();


		// The level-based choice is provisional: any saved stage from 1 to 3 below hides both
		// repair objects again.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 15)
		{
			MachineRepaired.SetActive(true);
			MachineRepair.SetActive(false);
		}
		else
		{
			MachineRepair.SetActive(true);
			MachineRepaired.SetActive(false);
		}


		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save lands in the empty else
		// and keeps the level-based choice. Stage 1 shows Machine1 with no extra slots, stage 2
		// Machine2 with slot 4, stage 3 Machine3 with slots 4 and 5 and no upgrade icon.
		if (PlayerPrefs.GetInt("MachineRepairOoze") == 1) 
		{
			Machine1.SetActive(true);
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Item4SlotLabel.SetActive(false);
			Item5SlotLabel.SetActive(false);
		}

		else if (PlayerPrefs.GetInt("MachineRepairOoze") == 2) 
		{
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Machine1.SetActive(false);
			Machine2.SetActive(true);
			Item4SlotLabel.SetActive(true);
			Item5SlotLabel.SetActive(false);
			
		}
		else if (PlayerPrefs.GetInt("MachineRepairOoze") == 3) 
		{
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Machine1.SetActive(false);
			Machine2.SetActive(false);
			Machine3.SetActive(true);
			Item4SlotLabel.SetActive(true);
			Item5SlotLabel.SetActive(true);
			UpgradeIcon.SetActive(false);
		}
		else
		{

		}
		
	}

	void Update () 
	{	

	}

	public void OpenPopUpBox ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		zombieCola.SetActive (true);

	}

	public void OpenPopUpBoxIngredients()
	{
		GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
		// Shows the item labels for five seconds, then hides them.
		StartCoroutine (InsufficientWaitDelay ());

	}

	public void OpenPopUpBoxMachineUpgrade()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
	    MachineUpgradePopUp.SetActive(true);
		
	}

	public void ClosePopUpBoxMachineUpgrade()
	{
		GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot(GameAppManagerInstance.GameSoundManager.GetItem.clip);
		MachineUpgradePopUp.SetActive(false);
		
	}

		
	public void OpenPopUpBoxMachineRepair()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		// At level 15 or above the repair popup opens. Below that, a description label is animated
		// instead.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 15)
		{
			MachineRepairLabel.SetActive(true);
		}
		else
		{
			print ("worked here2");
			// Moves the label to a fixed spot, then resets both tweens before playing so that
			// repeated taps replay the animation from its start.
			DescriptionLabel.transform.position = new Vector3 (220.0212f,-226.5361f,0);
			DescriptionLabel.gameObject.SetActive(true);
			DescriptionLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			DescriptionLabel.gameObject.GetComponent<TweenPosition>().PlayForward();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();

		}
		
	}

	public void PurchaseRepair()
	{
		GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.clip);

		// For example, with 30000 coins the player is left with 5000 and stage 1 is saved. With
		// 24999 coins nothing is spent.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 25000) 
		{
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 25000;
			// Called after the deduction so it works with the reduced coin total.
			GameAppManagerInstance.UpdateGameStats ();
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
			PlayerPrefs.SetInt ("MachineRepairOoze", 1);
			MachineRepairLabel.SetActive (false);
			// Re-reads the stage just saved, so Machine1 appears without reloading the scene.
			UpdateStat ();
				
		} 
		else 
		{
			print ("InsufficientLabel1 Funds");
			// Flashes the insufficient-funds label in place of the sufficient one.
			StartCoroutine (InsufficientWaitDelayRepairPurchase ());

		}
	


	}

	public void ClosePopUpBoxMachineRepair()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		MachineRepairLabel.SetActive(false);
		
	}

	/// <summary>
	/// Item1Label is the same object whose text holds the item count, so that count is also hidden
	/// once the delay ends.
	/// </summary>
	private IEnumerator InsufficientWaitDelay()
	{
		Item1Label.SetActive(true);
		Item2Label.SetActive(true);
		ItemAvailableLabel.SetActive(true);
		yield return new WaitForSeconds (5f);
		Item1Label.SetActive(false);
		Item2Label.SetActive(false);
		ItemAvailableLabel.SetActive(false);

		
	}

	/// <summary>
	/// Swaps the two funds labels for one second, then restores the sufficient label.
	/// </summary>
	private IEnumerator InsufficientWaitDelayRepairPurchase()
	{

		SufficientFundsLabel.SetActive (false);
		InSufficientFundsLabel.SetActive (true);
		yield return new WaitForSeconds (1f);
		SufficientFundsLabel.SetActive (true);
		InSufficientFundsLabel.SetActive (false);
	



		
	}



	/// <summary>
	/// Repeats Start's refresh and fetches the manager instance again, so it can be called after
	/// any purchase or stage change.
	/// </summary>
	public void UpdateStat()
	{
		GameAppManagerInstance = GameAppManagerScript.Instance;
		Item1Label.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[0].ItemAmount.ToString();
		
		GameAppManagerInstance.UpdateGameStats ();
		
		
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 15)
		{
			MachineRepaired.SetActive(true);
			MachineRepair.SetActive(false);
		}
		else
		{
			MachineRepair.SetActive(true);
			MachineRepaired.SetActive(false);
		}
		
		
		if (PlayerPrefs.GetInt("MachineRepairOoze") == 1) 
		{
			Machine1.SetActive(true);
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Item4SlotLabel.SetActive(false);
			Item5SlotLabel.SetActive(false);
		}
		
		else if (PlayerPrefs.GetInt("MachineRepairOoze") == 2) 
		{
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Machine1.SetActive(false);
			Machine2.SetActive(true);
			Item4SlotLabel.SetActive(true);
			Item5SlotLabel.SetActive(false);
			
		}
		else if (PlayerPrefs.GetInt("MachineRepairOoze") == 3) 
		{
			MachineRepair.SetActive(false);
			MachineRepaired.SetActive(false);
			Machine1.SetActive(false);
			Machine2.SetActive(false);
			Machine3.SetActive(true);
			Item4SlotLabel.SetActive(true);
			Item5SlotLabel.SetActive(true);
			UpgradeIcon.SetActive(false);
		}
		else
		{
			
		}

	}


	
}
