/*
 * Shows a customer's offer and records the player's answer in the public flags SellItem,
 * ReturnBack and PleaseWait; it does not act on them itself. When the player accepts but holds
 * fewer items than the offer asks, it prices the shortfall in diamonds and opens a secondary
 * popup. From that popup, paying in diamonds also ends in SellItem, and a short balance opens the
 * need-diamond popup. The two offer handlers share the offer's PayInDiamonds value, so the
 * completion handler relies on the accept handler having set it first.
 */
using UnityEngine;

public class CustomerPopupScript : BasePopupScript
{
	[HideInInspector]
	public bool SellItem;

	[HideInInspector]
	public bool ReturnBack;

	[HideInInspector]
	public bool PleaseWait;

	public UISprite CustomerSprite;
	public UILabel CustomerName;
	public UILabel CustomerMessage;
	public UILabel CustomerDemandItemAmountLabel;
	public UILabel CustomerDemandCoinAmountLabel;
	public UILabel PlayerStats;

	public UISprite ItemIcon;

	public UILabel CompleteByDiamondsLabel;

	public GameObject NotEnoughItemAmountPopup;
	
	private void OnYesSureClicked(GameObject buttonObject)
	{
		CustomerTileScript customerTileScript = ThisGameObject.GetComponent<CustomerTileScript>();
		if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[customerTileScript.PlayerInventoryItemIndex].ItemAmount <
			GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].ItemAmount)
		{

			int missingItems = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].ItemAmount -
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[customerTileScript.PlayerInventoryItemIndex].ItemAmount;

			// Integer division rounds the shortfall down per ten items. Example: offer level 2, 25
			// wanted, 3 held gives 22 missing, 22/10 = 2, so 4 diamonds.
			int PayInDiamonds = GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].Level + missingItems/10;

			// Stored on the offer so OnCompleteForDiamondsClicked charges exactly the price shown
			// here.
			GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].PayInDiamonds = PayInDiamonds;

			CompleteByDiamondsLabel.text = "Complete for  : " + GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].PayInDiamonds;
			NotEnoughItemAmountPopup.SetActive(true);
		}
		else
		{
			SellItem = true;
			GameAppManagerInstance.GameSoundManager.PlantSellSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.PlantSellSound.clip);
		}
	}

	private void OnNoSorryClicked(GameObject buttonObject)
	{
		ReturnBack = true;
	}

	private void OnPleaseWaitClicked(GameObject buttonObject)
	{
		PleaseWait = true;
	}

	//NOT ENOUGH ITEM AMOUNT

	private void OnNotEnoughItemPopupClicked(GameObject buttonObject)
	{
		NotEnoughItemAmountPopup.SetActive(false);
	}

	private void OnCompleteForDiamondsClicked(GameObject buttonObject)
	{
		CustomerTileScript customerTileScript = ThisGameObject.GetComponent<CustomerTileScript>();
		// Uses >=, so a balance equal to the price is enough.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >=
			GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].PayInDiamonds)
		{
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= GameAppManagerInstance.GameInventoryManager.CustomerOffersList[customerTileScript.CurrentCustomerOfferIndex].PayInDiamonds;
			NotEnoughItemAmountPopup.SetActive(false);
			SellItem = true;
			GameAppManagerInstance.GameSoundManager.PlantSellSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.PlantSellSound.clip);
		}
		else
		{
			NotEnoughItemAmountPopup.SetActive(false);
			// The need-diamond popup is parented under the tile's PopupParent, after the shortfall
			// popup has been hidden.
			NGUITools.AddChild(customerTileScript.PopupParent, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
		}
	}

}
