/*
 * Prices an armor refill up to the maximum. Every frame it recomputes the price from the gap
 * between "armorValueMax" and "Armor" in PlayerPrefs and writes it into the coin and gem labels.
 * The purchase handlers spend the last computed CoinValue or GemsValue, set Armor equal to
 * armorValueMax and close the popup. A short balance opens the need-diamond popup instead.
 */
using UnityEngine;


public class MessageTurretRefill : BaseTileScript
{
    public UILabel MessageTitleLabel;

    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
    public GameObject ContinueInAppButton;
    public GameObject PopUpTurrentAttack;
    private int armorValueMax;
    public GameObject CoinValueLabel;
    public GameObject GemsValueLabel;
    /// <summary>
    /// Prices from the latest Update; the purchase handlers read these, so a click pays the price
    /// shown on that frame.
    /// </summary>
    int CoinValue, GemsValue;
    public GameObject InAppPopUp;

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // While the "OnDrag" flag is 1, world dragging is switched off on every frame this popup
        // is active.
        if(PlayerPrefs.GetInt("OnDrag") == 1)
        {
            GameAppManagerInstance.IsWorldDragging = false;
        }

        armorValueMax = PlayerPrefs.GetInt("armorValueMax") - PlayerPrefs.GetInt("Armor");
        print(armorValueMax + "armorValueMax");
      // Each missing armor point costs 50 coins, and gems round up to one per eight points.
      // Example: 20 missing gives 1000 coins and (20 + 7) / 8 = 3 gems, while 0 missing makes both
      // prices 0.
      CoinValue = armorValueMax * 50;
      GemsValue = (armorValueMax + 7) / 8;
        print("" + CoinValue + "CoinValue" + GemsValue + "GemsValue");
        GameAppManagerInstance.UpdateGameStats();
        CoinValueLabel.GetComponent<UILabel>().text = CoinValue.ToString() + " Coins";
        GemsValueLabel.GetComponent<UILabel>().text = GemsValue.ToString() + " Gems";
    }

    public void OnContinueClickedCoins()
    {
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins >= CoinValue)
        {
            print("2nd purchase");
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= CoinValue;
            GameAppManagerInstance.UpdateGameStats();
            // Armor is set straight to the stored cap rather than raised by the gap, so it ends
            // full whatever the gap was.
            armorValueMax = PlayerPrefs.GetInt("armorValueMax"); 
            PlayerPrefs.SetInt("Armor", armorValueMax); 
            
            print(PlayerPrefs.GetInt("Armor") + "armor");
            print(PlayerPrefs.GetInt("armorValueMax") + "armorValueMax");
            PopUpTurrentAttack.SetActive(false);
        }
        else
        {
            NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        }
    }

    public void OnContinueClickedGems()
    {
        if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= GemsValue)
        {
            print("2nd purchase");
            GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= GemsValue;
            GameAppManagerInstance.UpdateGameStats();
            armorValueMax = PlayerPrefs.GetInt("armorValueMax"); 
            PlayerPrefs.SetInt("Armor", armorValueMax); 
           
            print(PlayerPrefs.GetInt("Armor") + "armor");
            print(PlayerPrefs.GetInt("armorValueMax") + "armorValueMax");
            PopUpTurrentAttack.SetActive(false);
        }
        else
        {
            NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        }
    }

    public void OnContinueInAPPClicked()
    {
        NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
    }

    /// <summary>
    /// Only the restart flag is cleared here; "AttackHappened" is left as it is.
    /// </summary>
    void OnExitPopupClicked()
    {
        PlayerPrefs.SetInt("AttackPopUpRestart", 0);
        PopUpTurrentAttack.SetActive(false);
    }
}
