/*
 * Runs the clone machine's tile: it opens its popups, sells the repair for coins, and redraws the
 * machine for its stage. The stage lives in the PlayerPrefs key MachineRepairClone. PurchaseRepair
 * here sets it to 1, and the upgrade popup sets it to 2 or 3 before sending UpdateStat to its
 * MainMachine. UpdateStat, also run from Start, first applies a level 14 gate to the repair
 * objects and then lets the stored stage override them.
 */
using UnityEngine;
using System.Collections;

public class ScriptZombieClone : BaseTileScript {
	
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
	
	void Awake () 
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
		UpdateStat ();
	}

	// Update is called once per frame
	void Update () 
	{
	}
	
	public void OpenPopUpBox ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);
		zombieCola.SetActive (true);
	}
	
	public void OpenPopUpBoxIngredients ()
	{
		GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot (GameAppManagerInstance.GameSoundManager.GetItem.clip);
		// Shows the item count labels for five seconds; a second tap starts another coroutine, and
		// the earlier one still hides the labels when its own five seconds end.
		StartCoroutine (InsufficientWaitDelay ());
	}

	public void OpenPopUpBoxMachineUpgrade ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);
		MachineUpgradePopUp.SetActive (true);
	}
	
	public void ClosePopUpBoxMachineUpgrade ()
	{
		GameAppManagerInstance.GameSoundManager.GetItem.PlayOneShot (GameAppManagerInstance.GameSoundManager.GetItem.clip);
		MachineUpgradePopUp.SetActive (false);
	}

	public void OpenPopUpBoxMachineRepair ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);

		// Below level 14 the repair panel stays closed; instead the description label is moved to
		// a fixed world position and its position and alpha tweens are reset and replayed from the
		// start.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 14)
		{
			MachineRepairLabel.SetActive (true);
		}
		else
		{
			print ("worked here2");
			DescriptionLabel.transform.position = new Vector3 (220.0212f, -226.5361f, 0f);
			DescriptionLabel.gameObject.SetActive (true);
			DescriptionLabel.gameObject.GetComponent<TweenPosition> ().ResetToBeginning ();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha> ().ResetToBeginning ();
			DescriptionLabel.gameObject.GetComponent<TweenPosition> ().PlayForward ();
			DescriptionLabel.gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		}
	}
	
	public void PurchaseRepair ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);

		// The repair costs 5000 coins: a balance of 6200 leaves 1200, the stage becomes 1, and
		// UpdateStat shows Machine1. Any smaller balance only flashes the insufficient-funds
		// label.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 5000)
		{
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 5000;
			GameAppManagerInstance.UpdateGameStats ();

			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

			PlayerPrefs.SetInt("MachineRepairClone", 1);
			MachineRepairLabel.SetActive (false);
			// Redraws at once so the repaired machine replaces the repair objects in the same tap.
			UpdateStat ();
		}
		else
		{
			print ("InsufficientLabel1 Funds");
			StartCoroutine (InsufficientWaitDelayRepairPurchase ());
		}
	}
	
	public void ClosePopUpBoxMachineRepair ()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);
		MachineRepairLabel.SetActive (false);
	}
	
	IEnumerator InsufficientWaitDelay() 	
	{
		Item1Label.SetActive (true);
		Item2Label.SetActive (true);
		ItemAvailableLabel.SetActive (true);

		yield return new WaitForSeconds(5);

		Item1Label.SetActive (false);
		Item2Label.SetActive (false);
		ItemAvailableLabel.SetActive (false);
	}
	
	IEnumerator InsufficientWaitDelayRepairPurchase() 
	{
		// Swaps the funds labels for one second, then restores the sufficient one.
		SufficientFundsLabel.SetActive (false);
		InSufficientFundsLabel.SetActive (true);

		yield return new WaitForSeconds(1);

		SufficientFundsLabel.SetActive (true);
		InSufficientFundsLabel.SetActive (false);
	}
	
	public void UpdateStat ()
	{
		//Set Amount Required Text
		GameAppManagerInstance = GameAppManagerScript.Instance;

		// Slots 0 and 11 supply the two counts that InsufficientWaitDelay shows.
		Item1Label.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [0].ItemAmount.ToString ();
		Item2Label.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [11].ItemAmount.ToString ();

		GameAppManagerInstance.UpdateGameStats ();

		// Level gate: at 14 or more MachineRepaired shows, otherwise MachineRepair; once a repair
		// is bought, the stage branches below hide both.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Level >= 14)
		{
			MachineRepaired.SetActive (true);
			MachineRepair.SetActive (false);
		}
		else
		{
			MachineRepair.SetActive (true);
			MachineRepaired.SetActive (false);
		}
		
		// Stage 0 matches none of these branches, so only the level gate applies. Stage 2 adds
		// Item4SlotLabel, and stage 3 adds Item5SlotLabel and hides UpgradeIcon.
		if (PlayerPrefs.GetInt ("MachineRepairClone") == 1)
		{
			Machine1.SetActive (true);
			MachineRepair.SetActive (false);
			MachineRepaired.SetActive (false);
			
			Item4SlotLabel.SetActive (false);
			Item5SlotLabel.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("MachineRepairClone") == 2)
		{		
			MachineRepair.SetActive (false);
			MachineRepaired.SetActive (false);
			
			Machine1.SetActive (false);
			Machine2.SetActive (true);

			Item4SlotLabel.SetActive (true);
			Item5SlotLabel.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("MachineRepairClone") == 3)
		{			
			MachineRepair.SetActive (false);
			MachineRepaired.SetActive (false);
			
			Machine1.SetActive (false);
			Machine2.SetActive (false);
			Machine3.SetActive (true);

			Item4SlotLabel.SetActive (true);
			Item5SlotLabel.SetActive (true);
			UpgradeIcon.SetActive (false);
		}
	}
}
