/*
 * A message box whose continue handler closes it, with a second continue button for in-app
 * purchase.
 */
using UnityEngine;

public class MessageBoxPopupScript : BasePopupScript
{
	public UILabel MessageTitleLabel;
	public UILabel MessageContent;

	public GameObject ExitButton;
	public GameObject ContinueButton;
	public GameObject ContinueInAppButton;

    private void Update()
    {
        // Checked on every Update, so the buttons follow HarvestTileScript.inAppPurchaseReady
        // while the box is open; exactly one continue button is shown.
        if (HarvestTileScript.inAppPurchaseReady)
        {
            ContinueButton.SetActive(false);
            ContinueInAppButton.SetActive(true);

        }

        else
        {

            ContinueButton.SetActive(true);
            ContinueInAppButton.SetActive(false);

        }
    }

    public void OnContinueClicked()
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		Destroy(gameObject);
	}

    public void OnContinueInAPPClicked()
    {
        
        // Opens the need-diamond popup, then closes this box.
        NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
        Destroy(gameObject);
    }




}
