/*
 * Sells three tiers of a second turret, using the saved integer "Turret2" as the number of tiers
 * owned. Update turns that tier into one visible price panel each frame. The diamond and coin
 * handlers use the same key to choose the price, require a balance that reaches it, and then
 * advance the tier. A sale adds 50 to both "Armor" and "armorValueMax", deducts the cost and shows
 * one turret model.
 */
using UnityEngine;

public class MessageBoxTurretPopupScript2 : BaseTileScript 
{
    public UILabel MessageTitleLabel;
    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
	public GameObject ContinueInAppButton;
	/// <summary>
	/// Container hidden after a sale or on exit. A sale also activates exactly one of
	/// Turret1–Turret3 and turns Turret1E off.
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
		// A missing key reads as 0 and lands in the last branch, so a new player sees the
		// first-tier price panel.
		if (PlayerPrefs.GetInt ("Turret2") == 1) {
			PopupCurrency1.SetActive (false);
			PopupCurrency2.SetActive (true);
			PopupCurrency3.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Turret2") == 2) 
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
	/// Diamond prices by saved tier are 0 → 5, 1 → 50 and 2 → 100. With 100 diamonds at tier 2 the
	/// sale leaves 0.
	/// </summary>
	public void OnContinueClicked()
	{	
		if (PlayerPrefs.GetInt ("Turret2") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 50) 
			{
				print ("2nd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2", 2);
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				// Every sale in this popup raises armorValueMax together with Armor, so buying all
				// three tiers adds 150 to each key.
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
				// A refused sale writes nothing and only instantiates prefab 6 under PopupBase.
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		}
		else if (PlayerPrefs.GetInt ("Turret2") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 100) 
			{
				print ("3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2", 3);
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
		else if (PlayerPrefs.GetInt ("Turret2") == 0) 
		{

			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 5) 
			{
				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2",1);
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
		// Opens prefab 6 with no balance check and no saved changes.
		NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
	}
    void OnExitPopupClicked()
	{  
		// Only closes the container; no saved value changes.
		PopUpTurrent.SetActive (false);
	}


	/// <summary>
	/// Coin version of OnContinueClicked, with prices 500, 1500 and 5000 and the same
	/// comparison.
	/// </summary>
	public void OnContinueClickedCoins()
	{	
		if (PlayerPrefs.GetInt ("Turret2") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 1500) 
			{
				print ("2nd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2", 2);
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
		else if (PlayerPrefs.GetInt ("Turret2") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 5000) 
			{
				print ("3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2", 3);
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
		else if (PlayerPrefs.GetInt ("Turret2") == 0) 
		{

			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 500) 
			{
				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret2",1);
				PlayerPrefs.SetInt ("ArmorStart",1);

				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				// The coin cost is deducted after the tier and armor are saved. With exactly 500
				// coins tier 1 is bought and 0 are left.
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
