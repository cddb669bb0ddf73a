/*
 * Sells three tiers of one turret, tracking progress in the saved integer "Turret1": the number of
 * tiers owned, or 0 when the key was never written. Every frame, Update reads that tier and shows
 * one of three price panels. The diamond and coin handlers read the same key to pick a price and
 * check the balance. On a sale they write the next tier, add 50 to the saved "Armor", deduct the
 * price and show one turret model. When the balance is too low they only open popup prefab 6.
 */
using UnityEngine;

public class MessageBoxTurretPopupScript1 : BaseTileScript 
{
    public UILabel MessageTitleLabel;
    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
	public GameObject ContinueInAppButton;
	/// <summary>
	/// Container hidden after every successful purchase and by the exit handler. The three Turret
	/// fields below are the tier models: a sale leaves exactly one of them active and always turns
	/// Turret1E off.
	/// </summary>
	public GameObject PopUpTurrent;
	public GameObject Turret1;
	public GameObject Turret2;
	public GameObject Turret3;
	public GameObject Turret1E;
	/// <summary>
	/// Price panels for tiers 1, 2 and 3. Update keeps exactly one of them active, chosen by the
	/// saved tier.
	/// </summary>
	public GameObject PopupCurrency1;
	public GameObject PopupCurrency2;
	public GameObject PopupCurrency3;
	void Start()
	{

	}

	void Update()
	{
		// A saved tier of 1 shows the second panel and 2 shows the third. Any other value falls
		// through to the first panel, including the 0 that GetInt returns for a missing key.
		if (PlayerPrefs.GetInt ("Turret1") == 1) {
			PopupCurrency1.SetActive (false);
			PopupCurrency2.SetActive (true);
			PopupCurrency3.SetActive (false);
		} else if (PlayerPrefs.GetInt ("Turret1") == 2) 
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
    /// The saved tier picks the diamond price: 0 costs 5, 1 costs 50 and 2 costs 100. The balance
    /// must reach the price, so 50 diamonds buy tier 2 and leave 0.
    /// </summary>
    public void OnContinueClicked()
	{	
		if (PlayerPrefs.GetInt ("Turret1") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 50) 
			{
				print ("turret 2 purchased");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1", 2);
				// Armor is read and rewritten in one step. With no saved value GetInt gives 0, so
				// the first grant stores 50 and the next one stores 100.
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 50; 
				Turret1.SetActive (false);
				Turret2.SetActive (true);
				Turret3.SetActive (false);
				Turret1E.SetActive (false);
				// Hiding the container is what ends the popup after a sale; a refused sale leaves
				// it open.
				PopUpTurrent.SetActive (false);
				GameAppManagerInstance.UpdateGameStats ();
			}
			else 
			{
				// Nothing is saved or deducted when funds are short. NGUITools.AddChild
				// instantiates prefab 6 under PopupBase, so each repeated click adds another
				// instance.
				NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab)); 
			}


		} 
		else if (PlayerPrefs.GetInt ("Turret1") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 100) 
			{
				print ("turret 3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1", 3);
				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 100; 
				PopupCurrency1.SetActive (false);
				PopupCurrency2.SetActive (false);
				PopupCurrency3.SetActive (false);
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
		else if (PlayerPrefs.GetInt ("Turret1") == 0) 
		{
			
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 5) 
			{
				print ("turret 1 purchased");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1",1);
				// Only the first-tier purchase sets ArmorStart, and it does so in both currencies.
				PlayerPrefs.SetInt ("ArmorStart",1);

				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 5; 
				PopupCurrency1.SetActive (false);
				PopupCurrency2.SetActive (false);
				PopupCurrency3.SetActive (false);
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
		// Opens prefab 6 directly, without checking any balance or changing saved values.
		NGUITools.AddChild(GameAppManagerInstance.PopupBase,GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
	}
    /// <summary>
    /// Only hides the container; the saved tier and the balances stay as they are.
    /// </summary>
    void OnExitPopupClicked()
	{  
		PopUpTurrent.SetActive (false);
	}

	/// <summary>
	/// Mirrors OnContinueClicked, but spends coins at 500, 1500 and 5000 with the same
	/// comparison, so exactly 500 coins buy tier 1.
	/// </summary>
	public void OnContinueClickedCoins()
	{	
		if (PlayerPrefs.GetInt ("Turret1") == 1) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 1500) 
			{
				print ("turret 2 purchased");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1", 2);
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
		else if (PlayerPrefs.GetInt ("Turret1") == 2) 
		{
			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 5000) 
			{
				print ("turret 3rd purchase");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1", 3);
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
		else if (PlayerPrefs.GetInt ("Turret1") == 0) 
		{

			if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 500) 
			{
				print ("turret 1 purchased");

				GameAppManagerInstance.UpdateGameStats ();
				PlayerPrefs.SetInt ("Turret1",1);
				PlayerPrefs.SetInt ("ArmorStart",1);

				PlayerPrefs.SetInt ("Armor",50+PlayerPrefs.GetInt ("Armor"));
				PlayerPrefs.SetInt ("armorValueMax",50+PlayerPrefs.GetInt ("armorValueMax"));
				PlayerPrefs.GetInt ("Armor");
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
