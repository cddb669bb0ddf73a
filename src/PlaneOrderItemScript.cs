/*
 * Shows one requested item of the offer held by the plane note at PlaneNoteIndex; OrderItemIndex
 * picks the item within that offer's PlaneOffersInfoList. AssignValues compares the player's stock
 * with the requested amount, then sets the label, the tick and IsEnoughItemCount. Slots past the
 * end of the offer's list are hidden. Press and release show and hide the item's name cloud.
 */
using UnityEngine;

public class PlaneOrderItemScript : MonoBehaviour
{
    #region Fields
    private int ItemAmount;
    private UISprite ItemIcon;
    public UILabel ItemAmountLabel;
    public GameObject SpeechCloudObject;
    private string ItemIconName = string.Empty;
    private string ItemName = string.Empty;
    [HideInInspector]
    public int OrderItemIndex;
    [HideInInspector]
    public int PlaneNoteIndex;
    [HideInInspector]
    public bool IsEnoughItemCount;
    #endregion

    #region Public Methods

    public void AssignValues()
    {
		// While the note is cooling down, nothing is updated and the slot keeps its previous
		// display.
		if(GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].CurrentStateIndex == PlaneOfferItemState.POIS_ORDER_ENABLE)
		{


	        int planeOfferDataIndex = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[PlaneNoteIndex].PlaneOfferDataListIndex;

	        // For example, an offer with 2 items shows slots 0 and 1 and hides every slot with
	        // OrderItemIndex 2 or more.
	        if(OrderItemIndex < GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[planeOfferDataIndex].PlaneOffersInfoList.Count)
	        {
	        	PlaneOfferInfoDataScript productCartItemInfo = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[planeOfferDataIndex].PlaneOffersInfoList[OrderItemIndex];
	            // StorageBarnIndex links the offer item to its player inventory entry, which
	            // supplies the name, icon and owned amount.
	            ItemName = GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[productCartItemInfo.StorageBarnIndex].ItemName;
	            ItemIconName = GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[productCartItemInfo.StorageBarnIndex].ItemIcon.SpriteName;
	            ItemAmount = productCartItemInfo.ItemAmount;
	            
	            int itemAmountInPlayerInventory = GameAppManagerScript.Instance.GamePlayerManager.PlayerInventoryList[productCartItemInfo.StorageBarnIndex].ItemAmount;
	            
	            this.gameObject.GetComponent<UISprite>().spriteName = ItemIconName;
	            // Reads owned/required; for example, 4 owned of 6 requested shows "4/6".
	            ItemAmountLabel.text = itemAmountInPlayerInventory.ToString() + "/" +ItemAmount;
	            
	            // Assumed true, then cleared when the stock is short. In the 4-of-6 case it ends
	            // false and the tick is hidden.
	            IsEnoughItemCount = true;
	            
	            if(itemAmountInPlayerInventory >= ItemAmount)
	            {
	                transform.Find("3_TickIcon").gameObject.SetActive(true);
	            }
	            else
	            {
	            	IsEnoughItemCount = false;
	                transform.Find("3_TickIcon").gameObject.SetActive(false);
	            }
	            
	            SpeechCloudObject.transform.Find("Label").GetComponent<UILabel>().text = ItemName;
	            // The name cloud stays hidden until the item is pressed.
	            SpeechCloudObject.SetActive(false);
	            this.gameObject.SetActive(true);
	        }
	        else
	        {
	            this.gameObject.SetActive(false);
	        }
		}
	}

    public void OnInventoryItemPressed()
    {
        SpeechCloudObject.SetActive(true);
        this.gameObject.GetComponent<Animation>().Play();
    }

    public void OnInventoryItemReleased()
    {
        SpeechCloudObject.SetActive(false);
    }



    #endregion
}
