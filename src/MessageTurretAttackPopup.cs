/*
 * Handles the popup shown after a turret attack. Its repair and exit buttons both clear the
 * "AttackHappened" and "AttackPopUpRestart" flags in PlayerPrefs and hide PopUpTurrentAttack;
 * repair also opens RepairPopUp. The missing-armor amount worked out in Start is only logged.
 */
using UnityEngine;


public class MessageTurretAttackPopup : BaseTileScript
{
    public UILabel MessageTitleLabel;

    public UILabel MessageContent;
    public GameObject ExitButton;
    public GameObject ContinueButton;
    public GameObject ContinueInAppButton;
    public GameObject PopUpTurrentAttack;
    private int armorValueMax;
    public GameObject InAppPopUp;
    public GameObject RepairPopUp;

    // Use this for initialization
    private void Start()
    {
        // Missing armor is the cap minus current armor, for example 150 - 90 = 60.
        armorValueMax = PlayerPrefs.GetInt("armorValueMax") - PlayerPrefs.GetInt("Armor");
        print(armorValueMax + "armorValueMax");
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnContinueClickedRepair()
    {
        // Both flags go back to 0 here and in OnExitPopupClicked, so the attack state clears
        // whichever button is used.
        PlayerPrefs.SetInt("AttackHappened", 0);
        PlayerPrefs.SetInt("AttackPopUpRestart", 0);
        print("open attack popup");
        RepairPopUp.SetActive(true);
        PopUpTurrentAttack.SetActive(false);
    }

    public void OnContinueInAPPClicked()
    {
        NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
    }

    public void OnExitPopupClicked()
    {
        PlayerPrefs.SetInt("AttackHappened", 0);
        PlayerPrefs.SetInt("AttackPopUpRestart", 0);
        PopUpTurrentAttack.SetActive(false);
    }
}
