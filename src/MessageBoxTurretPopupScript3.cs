/*
 * Sells three tiers of a third turret, keeping progress in the saved integer "Turret3". Each frame
 * Update shows the price panel that matches that tier. The diamond and coin handlers choose the
 * price from the same key and sell only when the balance reaches it. A sale writes the
 * next tier, adds 50 to "Armor" and "armorValueMax", deducts the price, hides the container and
 * leaves one turret model active.
 */
using UnityEngine;

public class MessageBoxTurretPopupScript3 : BaseTileScript 
{
    public UILabel MessageTitleLabel;
    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
	public GameObject ContinueInAppButton;
	/// <summary>
	/// Container closed by any successful purchase or by the exit handler. Turret1–Turret3 are
	/// swapped so that only the model for the new tier stays active.
	/// </summary>
	public GameObject PopUpTurrent;
	public GameObject Turret1;
	public GameObject Turret2;
	public GameObject Turret3;
	public GameObject Turret1E;
	public GameObject PopupCurrency1;
	public GameObject PopupCurrency2;
	public GameObject PopupCurrency3;
	void Start()
	{

    }

	void Update()
	{
		// Tier 1 shows the second panel and tier 2 the third. Any other saved value, including 0
		// for a missing key, shows the first panel.
		if (PlayerPrefs.GetInt ("Turret3") == 1) {
			PopupCurrency1.SetActive (false);
			PopupCurrency2.SetActive (true);
			PopupCurrency3.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Turret3") == 2) 
		{
			PopupCurrency1.SetActive (false);
			PopupCurrency2.SetActive (false);
			PopupCurrency3.SetActive (true);
		} else {
			PopupCurrency1.SetActive (true);
			PopupCurrency2.SetActive (false);
			PopupCurrency3.SetActive (false);
		}
	}

	/// <summary>
	/// Diamond costs are 5, 50 and 100 for saved tiers 0, 1 and 2. 5 diamonds are enough
	/// for tier 1.
	/// </summary>
	public void OnContinueClicked()
	{	
		if (PlayerPrefs.GetInt ("Turret3") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 50) 
			{
				print ("2nd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3", 2);
				// The new armor value is the saved one plus 50, and GetInt treats a missing key as
				// 0. Starting from 100, a sale stores 150.
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 50; 
				Turret1.SetActive (false);
				Turret2.SetActive (true);
				Turret3.SetActive (false);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				// When funds are short, only prefab 6 is instantiated under PopupBase; the tier
				// and the balance are unchanged.
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		} 
		else if (PlayerPrefs.GetInt ("Turret3") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 100) 
			{
				print ("3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3", 3);
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 100; 
				Turret1.SetActive (false);
				Turret2.SetActive (false);
				Turret3.SetActive (true);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		}
		else if (PlayerPrefs.GetInt ("Turret3") == 0) 
		{
		
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 5) 
			{
				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3",1);
				// ArmorStart is set only on a first-tier sale.
				PlayerPrefs.SetInt ("ArmorStart",1);

				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 5; 
				Turret1.SetActive (true);
				Turret2.SetActive (false);
				Turret3.SetActive (false);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}
		}	
    }
	public void OnContinueInAPPClicked()
	{
		// Opens prefab 6 unconditionally, leaving every saved value unchanged.
		NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
	}
    void OnExitPopupClicked()
	{  
		// Hides the container without touching the saved tier or the balances.
		PopUpTurrent.SetActive (false);
	}


	/// <summary>
	/// Coin version of the diamond handler, with costs 500, 1500 and 5000. At tier 2 with 5000
	/// coins the sale leaves 0.
	/// </summary>
	public void OnContinueClickedCoins()
	{	
		if (PlayerPrefs.GetInt ("Turret3") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 1500) 
			{
				print ("2nd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3", 2);
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 1500; 
				Turret1.SetActive (false);
				Turret2.SetActive (true);
				Turret3.SetActive (false);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		}
		else if (PlayerPrefs.GetInt ("Turret3") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 5000) 
			{
				print ("3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3", 3);
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 5000; 
				Turret1.SetActive (false);
				Turret2.SetActive (false);
				Turret3.SetActive (true);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		}
		else if (PlayerPrefs.GetInt ("Turret3") == 0) 
		{

			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 500) 
			{
				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret3",1);
				PlayerPrefs.SetInt ("ArmorStart",1);

				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				// The deduction comes after the tier and armor writes, and UpdateGameStats runs
				// both before and after the whole change.
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 500; 
				Turret1.SetActive (true);
				Turret2.SetActive (false);
				Turret3.SetActive (false);
				Turret1E.SetActive (false);
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}
		}	
	}
}
