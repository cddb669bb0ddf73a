/*
 * Upgrades the fourth turret slot, whose level is kept in the "Turret4" PlayerPrefs key and steps
 * from 0 to 1, 2 and 3, paid for in diamonds or in coins. Update shows the price panel for the
 * current level on every frame. Each continue handler checks the balance against that level's
 * price. On success it saves the next level, adds 50 to both "Armor" and "armorValueMax", deducts
 * the price, shows the matching turret model and closes the popup. A short balance opens the
 * need-diamond popup and changes nothing. ScriptTurrentMain reads the same key every frame to show
 * this slot's model.
 */
using UnityEngine;


public class MessageBoxTurretPopupScript4 : BaseTileScript
{
    public UILabel MessageTitleLabel;

    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
    public GameObject ContinueInAppButton;
    public GameObject PopUpTurrent;
    /// <summary>
    /// Level 1, 2 and 3 models of this slot; a successful purchase shows exactly one of them and
    /// hides Turret1E.
    /// </summary>
    public GameObject Turret1;
    public GameObject Turret2;
    public GameObject Turret3;
    public GameObject Turret1E;
    /// <summary>
    /// Price panels for the three purchase steps; Update keeps exactly one of them active.
    /// </summary>
    public GameObject PopupCurrency1;
    public GameObject PopupCurrency2;
    public GameObject PopupCurrency3;


    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()

    {
        // Level 1 selects the second panel and level 2 the third. Any other value falls to the
        // first panel, including 0 from a missing key and the final level 3. Because this runs
        // every frame, a purchase changes the shown price on the next frame without any call from
        // the handlers.
        if(PlayerPrefs.GetInt("Turret4") == 1)
        {
            PopupCurrency1.SetActive(false);
            PopupCurrency2.SetActive(true);
            PopupCurrency3.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Turret4") == 2)
        {
            PopupCurrency1.SetActive(false);
            PopupCurrency2.SetActive(false);
            PopupCurrency3.SetActive(true);
        }
        else
        {
            PopupCurrency1.SetActive(true);
            PopupCurrency2.SetActive(false);
            PopupCurrency3.SetActive(false);
        }
    }

    /// <summary>
    /// Diamond purchase priced by the saved level: 0 costs 5, 1 costs 50 and 2 costs 100. Example:
    /// at level 1 with 60 diamonds, the level becomes 2, Armor and armorValueMax each rise by 50,
    /// and 10 diamonds remain. A level of 3 or any other value matches no branch, so the click does
    /// nothing.
    /// </summary>
    public void OnContinueClicked()
    {
        if (PlayerPrefs.GetInt("Turret4") == 1)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 50)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 2);
                // Armor and its cap grow by the same 50, so an upgrade leaves unchanged the gap
                // between them that MessageTurretRefill charges for.
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 50;
                Turret1.SetActive(false);
                Turret2.SetActive(true);
                Turret3.SetActive(false);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                // Nothing is deducted or saved here; only the need-diamond popup is added under
                // PopupBase.
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
        else if (PlayerPrefs.GetInt("Turret4") == 2)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 100)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 3);
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 100;
                Turret1.SetActive(false);
                Turret2.SetActive(false);
                Turret3.SetActive(true);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
        else if (PlayerPrefs.GetInt("Turret4") == 0)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 5)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 1);
                // ArmorStart is set only on the step from level 0.
                PlayerPrefs.SetInt("ArmorStart", 1);
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 5;
                Turret1.SetActive(true);
                Turret2.SetActive(false);
                Turret3.SetActive(false);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
}

    /// <summary>
    /// Opens the need-diamond popup whatever the level or balance.
    /// </summary>
    public void OnContinueInAPPClicked()
    {
        NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
    }

    /// <summary>
    /// Closes the popup without touching any saved value or balance.
    /// </summary>
    private void OnExitPopupClicked()
    {
        PopUpTurrent.SetActive(false);
    }

    /// <summary>
    /// Coin version of OnContinueClicked with the same level steps, armor gains and models. Prices
    /// are 500, 1500 and 5000 coins for levels 0, 1 and 2. Example: level 0 with 700 coins ends at
    /// level 1 with 200 coins left.
    /// </summary>
    public void OnContinueClickedCoins()
    {
        if (PlayerPrefs.GetInt("Turret4") == 1)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 1500)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 2);
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 1500;
                Turret1.SetActive(false);
                Turret2.SetActive(true);
                Turret3.SetActive(false);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                // A coin shortfall opens the same need-diamond prefab as the diamond path.
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
        else if (PlayerPrefs.GetInt("Turret4") == 2)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 5000)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 3);
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 5000;
                Turret1.SetActive(false);
                Turret2.SetActive(false);
                Turret3.SetActive(true);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
        else if (PlayerPrefs.GetInt("Turret4") == 0)
        {
            if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= 500)
            {
                GameAppManagerInstance.UpdateGameStats();
                PlayerPrefs.SetInt("Turret4", 1);
                PlayerPrefs.SetInt("ArmorStart", 1);
                PlayerPrefs.SetInt("Armor", 50 + PlayerPrefs.GetInt("Armor"));
                PlayerPrefs.SetInt("armorValueMax", 50 + PlayerPrefs.GetInt("armorValueMax"));
                GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= 500;
                Turret1.SetActive(true);
                Turret2.SetActive(false);
                Turret3.SetActive(false);
                Turret1E.SetActive(false);
                PopUpTurrent.SetActive(false);
                GameAppManagerInstance.UpdateGameStats();
            }
            else
            {
                NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
            }
        }
    }

}
