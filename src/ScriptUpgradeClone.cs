/*
 * Drives the upgrade popup for the clone machine, whose stage is stored in the PlayerPrefs key
 * MachineRepairClone. Every frame, Update reads the stage, sets the part and gem cost of the next
 * upgrade, and shows the matching button. It colours that button green or red by whether inventory
 * slots 21 to 24 cover the cost, and writes owned / required labels. The two button handlers pay
 * with parts first, then with gems, and move the stage to 2 or 3. They then send UpdateStat to
 * MainMachine so the machine view redraws.
 */
using UnityEngine;

public class ScriptUpgradeClone : BasePopupScript {

	public GameObject UpgradeColaPopUP;
	public GameObject Bolts;
	public GameObject Nails;
	public GameObject Planks;
	public GameObject DuctTape;
	public GameObject BoltsLabels;
	public GameObject NailsLabels;
	public GameObject PlanksLabels;
	public GameObject DuctTapeLabels;
	public GameObject UpgradeRed1;
	public GameObject UpgradeGreen1;
	public GameObject UpgradeRed2;
	public GameObject UpgradeGreen2;
	public GameObject UpgradeButton1;
	public GameObject UpgradeButton2;
	
	/// <summary>
	/// Part counts for the next upgrade, matched to inventory slots 21 to 24; Update reassigns them
	/// from the stage each frame and both handlers read them.
	/// </summary>
	private int BoltsRequired;
	private int NailsRequired;
	private int PlanksRequired;
	private int DuctTapeRequired;
	/// <summary>
	/// Gem price used when the parts fall short; also written as text onto both red upgrade
	/// objects.
	/// </summary>
	private int UpgradeRequiredGem;
	
	public GameObject MainMachine;

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update ()
	{
		// Stage 1 drives the first button's red/green pair and every other stage drives the second
		// pair; the check uses the costs that the block further down set on the previous frame.
		if (PlayerPrefs.GetInt ("MachineRepairClone") == 1)
		{
			// All four slots must reach their cost: 1 bolt, 1 nail, 0 planks and 2 tape against
			// the stage 1 cost of 1 each fails on planks, so the red variant shows.
			if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [22].ItemAmount >= NailsRequired && 
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired)
			{
				UpgradeRed1.SetActive (false);
				UpgradeGreen1.SetActive (true);
			}
			else
			{
				UpgradeRed1.SetActive (true);
				UpgradeGreen1.SetActive (false);
			}
		}
		else
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [22].ItemAmount >= NailsRequired && 
			    GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount >= DuctTapeRequired)
			{
				UpgradeRed2.SetActive (false);
				UpgradeGreen2.SetActive (true);
			}
			else
			{
				UpgradeRed2.SetActive (true);
				UpgradeGreen2.SetActive (false);
			}
		}
		
		//Set Cost to Upgrade Machine
		if (PlayerPrefs.GetInt ("MachineRepairClone") == 1)
		{
			BoltsRequired = 1;
			NailsRequired = 1;
			PlanksRequired = 1;
			DuctTapeRequired = 1;
			UpgradeRequiredGem = 20;
			
			UpgradeButton1.SetActive (true);
			UpgradeButton2.SetActive (false);
		}

		else if (PlayerPrefs.GetInt ("MachineRepairClone") == 2)
		{
			BoltsRequired = 4;
			NailsRequired = 4;
			PlanksRequired = 4;
			DuctTapeRequired = 4;
			UpgradeRequiredGem = 60;
			
			UpgradeButton1.SetActive (false);
			UpgradeButton2.SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("MachineRepairClone") == 3)
		{
			BoltsRequired = 4;
			NailsRequired = 4;
			PlanksRequired = 4;
			DuctTapeRequired = 4;
			UpgradeRequiredGem = 50;
			
			UpgradeButton1.SetActive (false);
			UpgradeButton2.SetActive (false);			
		}
		else
		{
			// Reached for stage 0, which GetInt returns when the key is absent, or any other
			// value; the cost fields then keep whatever they last held.
			print ("nothing cola store");
		}
		
		//Set Amount Required Text
		GameAppManagerInstance = GameAppManagerScript.Instance;

		// Each label reads owned / required, e.g. "3 / 4" for three bolts at stage 2.
		BoltsLabels.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [21].ItemAmount.ToString () + " / " + BoltsRequired;
		NailsLabels.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [22].ItemAmount.ToString () + " / " + NailsRequired;
		PlanksLabels.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [23].ItemAmount.ToString () + " / " + PlanksRequired;
		DuctTapeLabels.GetComponent<UILabel> ().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount.ToString () + " / " + DuctTapeRequired;
		UpgradeRed1.GetComponent<UILabel> ().text = UpgradeRequiredGem.ToString ();
		UpgradeRed2.GetComponent<UILabel> ().text = UpgradeRequiredGem.ToString ();

		GameAppManagerInstance.UpdateGameStats ();
	}
	
	//Message from PopUp Box Button 1, pays with parts or gems
	public void UpgradePopUpBox1 () 
	{
		// Handler for the first button, moving stage 1 to 2; parts take priority, so a player who
		// has enough parts never spends gems.
		if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [22].ItemAmount >= NailsRequired && 
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount >= DuctTapeRequired)
		{
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount -= DuctTapeRequired;
			// Persists the part deduction; the gem branch below changes PlayerStats without
			// calling this save.
			GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
			
			// The next Update sees stage 2 and switches to its costs of 4 parts each or 60 gems,
			// and to the second button.
			PlayerPrefs.SetInt("MachineRepairClone", 2);
			UpgradeColaPopUP.SetActive (false);
			
			//Sound
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}
		else
		{
			print ("not enough rookhra");
			
			// Gem fallback: at stage 1 with 25 diamonds, 20 are deducted, leaving 5, and the stage
			// still moves to 2.
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem) 
			{
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem;
				PlayerPrefs.SetInt ("MachineRepairClone", 2);
				
				UpgradeColaPopUP.SetActive (false);					
				
				//Sound
				GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
			}
			else
			{
				// Neither parts nor gems suffice: the need-diamond popup is added under PopupBase
				// and the stage stays as it was.
				NGUITools.AddChild (GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
			}
		}
		
		// Runs on every outcome; SendMessage calls UpdateStat on MainMachine's components, such as
		// ScriptZombieClone.UpdateStat, which swaps the model and slot labels for the stage.
		MainMachine.SendMessage ("UpdateStat");
	}
	
	//Message from PopUp Box Button 2
	public void UpgradePopUpBox2 () 
	{
		// Same flow for the second button, moving stage 2 to 3; here the popup is hidden before
		// the gems are deducted.
		if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [21].ItemAmount >= BoltsRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [22].ItemAmount >= NailsRequired && 
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [23].ItemAmount >= PlanksRequired && GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount >= DuctTapeRequired)
		{
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired;
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [24].ItemAmount -= DuctTapeRequired;
			GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

			PlayerPrefs.SetInt("MachineRepairClone", 3);
			UpgradeColaPopUP.SetActive (false);

			//Sound
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}
		
		else if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem) 
		{
			print ("not enough rookhra");

			UpgradeColaPopUP.SetActive (false);
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem;
			PlayerPrefs.SetInt ("MachineRepairClone", 3);
				
			//Sound
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}
			
		else
		{
			NGUITools.AddChild (GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
		}
		
		MainMachine.SendMessage ("UpdateStat");
	}
}
