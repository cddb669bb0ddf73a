using UnityEngine;

public class ScriptUpgradeOoze : BasePopupScript {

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

	private int BoltsRequired;
	private int NailsRequired;
	private int PlanksRequired;
	private int DuctTapeRequired;
	private int	UpgradeRequiredGem;
	public GameObject MainMachine;

	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//checks for red and green buttons
		//evo 1
		if(PlayerPrefs.GetInt("MachineRepairOoze") == 1)
		{
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && //checks amount of bolts
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && //checks amount of nails
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && //checks amount of planks
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired) //checks amount of ducktape
			{
				UpgradeRed1.SetActive(false);
				UpgradeGreen1.SetActive(true);
			}else //set red instead
			{
				UpgradeRed1.SetActive(true);
				UpgradeGreen1.SetActive(false);
			}
		}else
		{
			if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && //checks amount of bolts
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && //checks amount of nails
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && //checks amount of planks
			   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired) //checks amount of ducktape
			{
				UpgradeRed2.SetActive(false);
				UpgradeGreen2.SetActive(true);
			}else
			{
				UpgradeRed2.SetActive(true);
				UpgradeGreen2.SetActive(false);
			}
		}

		//requires upgrade 1
		if(PlayerPrefs.GetInt("MachineRepairOoze") == 1)
		{
			BoltsRequired = 3;
			NailsRequired = 3;
			PlanksRequired = 3;
			DuctTapeRequired = 3;

			UpgradeRequiredGem = 50;
			UpgradeButton1.SetActive(true);
			UpgradeButton2.SetActive(false);
		}else if(PlayerPrefs.GetInt("MachineRepairOoze") == 2)
		{
			BoltsRequired = 6;
			NailsRequired = 6;
			PlanksRequired = 6;
			DuctTapeRequired = 6;

			UpgradeRequiredGem = 150;
			UpgradeButton1.SetActive(false);
			UpgradeButton2.SetActive(true);
		}else if(PlayerPrefs.GetInt("MachineRepairOoze") == 3)
		{
			BoltsRequired = 4;
			NailsRequired = 4;
			PlanksRequired = 4;
			DuctTapeRequired = 4;
			
			UpgradeRequiredGem = 50;
			UpgradeButton1.SetActive(false);
			UpgradeButton2.SetActive(false);
		}else
		{
			print("nothing cola store");
		}

		//getter for game app manager instance
		GameAppManagerInstance = GameAppManagerScript.Instance;

		//redo labels
		BoltsLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount.ToString() + " / " + BoltsRequired;
		NailsLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount.ToString() + " / " + NailsRequired;
		PlanksLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount.ToString() + " / " + PlanksRequired;
		DuctTapeLabels.GetComponent<UILabel>().text = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount.ToString() + " / " + DuctTapeRequired;
		UpgradeRed1.GetComponent<UILabel>().text = UpgradeRequiredGem.ToString();
		UpgradeRed2.GetComponent<UILabel>().text = UpgradeRequiredGem.ToString();

		//saves the data
		GameAppManagerInstance.UpdateGameStats();
		
	}

	//button for popup
	public void UpgradePopUpBox1()
	{
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && //checks amount of bolts
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && //checks amount of nails
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && //checks amount of planks
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired) //checks amount of ducktape
		{
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired; //remove bolt amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired; //remove nail amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired; //remove plank amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount -= DuctTapeRequired; //remove ducktape amount
			GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

			//replace the object with a cleaner version
			PlayerPrefs.SetInt("MachineRepairOoze", 2);
			
			//deactivate popup
			UpgradeColaPopUP.SetActive(false);
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}else //not enough then uses gem instead
		{
			print("not enough rookhra");
			if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem)
			{
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem; //reduce gem
				PlayerPrefs.SetInt("MachineRepairOoze", 2); //feed next upgrade
				//deactivate popup
				UpgradeColaPopUP.SetActive(false);
				GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
			}else
			{
				
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,
				                   GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
			}
		}
		
		//send msg which will update which cola materil mesh uses
		MainMachine.SendMessage("UpdateStat");
	}

	//button for popup
	public void UpgradePopUpBox2()
	{
		if(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount >= BoltsRequired && //checks amount of bolts
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount >= NailsRequired && //checks amount of nails
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount >= PlanksRequired && //checks amount of planks
		   GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount >= DuctTapeRequired) //checks amount of ducktape
		{
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[21].ItemAmount -= BoltsRequired; //remove bolt amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[22].ItemAmount -= NailsRequired; //remove nail amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[23].ItemAmount -= PlanksRequired; //remove plank amount
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[24].ItemAmount -= DuctTapeRequired; //remove ducktape amount
			GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

			//replace the object with a cleaner version
			PlayerPrefs.SetInt("MachineRepairOoze", 3);
			
			//deactivate popup
			UpgradeColaPopUP.SetActive(false);
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}
		else if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= UpgradeRequiredGem)
		{
			print("not enough rookhra");
			
			//deactivate popup
			UpgradeColaPopUP.SetActive(false);
			
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= UpgradeRequiredGem; //reduce gem
			PlayerPrefs.SetInt("MachineRepairOoze", 3); //feed next upgrade
			GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);
		}else
		{
			
			NGUITools.AddChild(GameAppManagerInstance.PopupBase,
			                   GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
		}
		
		//send msg which will update which cola materil mesh uses
		MainMachine.SendMessage("UpdateStat");
		
	}
}
