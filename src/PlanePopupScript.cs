using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using UnityEngine.Advertisements;


///
/// Script to control Plane Offer Item
/// 
public class PlanePopupScript : BasePopupScript {

	public UILabel CompleteByDiamondsLabel;	
	public GameObject NotEnoughItemAmountPopup;
	
	public GameObject NoAdvertismentPopup;
	
	/// <summary>
	/// List for the PlaneNoteButton in the popup 
	/// 
	/// </summary>
	public List<PlaneNoteButtonItemScript> PlaneNoteButtonsList = new List<PlaneNoteButtonItemScript>();
	
	/// <summary>
	/// List of PlaneOrderItem in the popup 
	/// 
	/// </summary>
	public List<PlaneOrderItemScript> PlaneOrderItemList = new List<PlaneOrderItemScript>();
	
	//Reference to the current PlaneNote clicked
	private GameObject CurrentNote;
	
	//reference to the current PlaneNoteButtonIndex
	private int CurrentNoteIndex = -1;
	
	private UILabel timeLabel;
	
	
	//Needed amount in Diamonds
	private int payInDiamonds;


    /// <summary>
    /// Initialize the note buttons and select the first note
    /// 
    /// </summary>
	public override void OnAwake() {

		timeLabel = transform.Find("13_TimerInfo/02_Time").GetComponent<UILabel>();

		
		for (int i = 0; i < PlaneNoteButtonsList.Count; i++) {
			PlaneNoteButtonsList[i].PlaneNoteIndex = i;
			PlaneNoteButtonsList[i].Initialize();
		}
        OnNoteSelected(0);
	}

	
	/// <summary>
	/// Update the popup
	/// Check the state of the plane
	/// </summary>
	public override void OnUpdate() {
		
		for (int i = 0; i < PlaneNoteButtonsList.Count; i++) {
			
			//Check if we need to update the state
			if (PlaneNoteButtonsList[i].UpdateState()) {
				UpdateState();
                
			}
		}
		//If we are on a note , and the ItemState is the timer
		if (CurrentNoteIndex != -1 && PlaneNoteButtonsList[CurrentNoteIndex].ItemState == PlaneOfferItemState.POIS_TIMER) {
			
			//update the time label
			timeLabel.text = PlaneNoteButtonsList[CurrentNoteIndex].timer.TimeText;
		}
	}
	
	/// <summary>
	/// Cancel the popup
	/// </summary>
	public override void ExitPopup() {
		ThisGameObject.GetComponent<PlaneTileScript>().IsPopupDisplayed = false;
	}
	
	
    /// <summary>
    /// Start function
    /// </summary>
	public override void Initialize() {
	}

	/// <summary>
	/// When a plane note is being clicked
	/// </summary>
	/// <param name='buttonObject'>
	/// Button object.
	/// </param>
	public void OnNoteClicked(GameObject buttonObject) {
		
		
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

        OnNoteSelected(buttonObject.GetComponent<PlaneNoteButtonItemScript>().PlaneNoteIndex);
		
        CurrentNoteIndex = buttonObject.GetComponent<PlaneNoteButtonItemScript>().PlaneNoteIndex;
	}
	
	
	/// <summary>
	/// Select a note
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	public void OnNoteSelected(int index) {
		
		//First store a reference to the note you want to select
		PlaneNoteButtonItemScript NextNote = PlaneNoteButtonsList[index];

		//Iterate through all the notes 

        for (int i = 0; i < PlaneNoteButtonsList.Count; i++)
        {
			//Turn them off
			PlaneNoteButtonsList[i].IsCurrentlySelected = false;
            PlaneNoteButtonsList[i].CurrentNoteSprite.color = new Color(1f, 1f, 1f);
		}

       


		//and turn on the needed one
        NextNote.OnNoteSelected();

		//Store a reference to the current note index
		CurrentNoteIndex = index;
		
		//update the data of the popup 
		UpdateState();
        OnUpdate();

	}
	
	
	/// <summary>
	/// update the data on the popup
	/// </summary>
	public void UpdateState() {
		
		if (CurrentNoteIndex == -1) {
			return;
		}
		
		//If it's ready to be ordered
        if (PlaneNoteButtonsList[CurrentNoteIndex].ItemState == PlaneOfferItemState.POIS_ORDER_ENABLE)
        {
			//Go to PlaneOffersStateList list and retrieve the correct index for the PlanOffer
			PlaneOffersItemStateScript offerState = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex];
		
			//Go to plane offers list and retrieve the data
			PlaneOffersItemDataScript offerData = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersList[offerState.PlaneOfferDataListIndex];
			
			//hide the timer view
			transform.Find("13_TimerInfo").gameObject.SetActive(false);
			
			//Set the title
			transform.Find("12_OrderInfo/12_Label").GetComponent<UILabel>().text = offerState.OrderName;
			transform.Find("12_OrderInfo/12_Label/1_CoinIcon/Label").GetComponent<UILabel>().text = offerData.Price.ToString();
			transform.Find("12_OrderInfo/12_Label/2_ExpIcon/Label").GetComponent<UILabel>().text = offerData.Experience.ToString();
			
			//and assign all the plane ,
			//by iterating through the PlaneOderList
			for (int i = 0; i < PlaneOrderItemList.Count; i++) {
				
				//Deactivate all the orders
				PlaneOrderItemList[i].gameObject.SetActive(false);
				
				//set some of the properties on the order script
				PlaneOrderItemList[i].OrderItemIndex = i;
				PlaneOrderItemList[i].PlaneNoteIndex = PlaneNoteButtonsList[CurrentNoteIndex].PlaneNoteIndex;
				
				//Start assigning all those values
				PlaneOrderItemList[i].AssignValues();
				
				
			}

            //Turn the order list on ,
			//Turn the timer off
			//Enable the buttons
			transform.Find("12_OrderInfo").gameObject.SetActive(true);
			transform.Find("13_TimerInfo").gameObject.SetActive(false);		
			transform.Find("4_PlaneButton").gameObject.SetActive(true);
			transform.Find("5_DiscardButton").gameObject.SetActive(true);
			
			transform.Find("4_PlaneButton").gameObject.GetComponent<UIButton>().isEnabled = true;

		} 
		//If the plane is on a trip 
		else {
			
			//Set the timer value 
			transform.Find("13_TimerInfo/02_Time").GetComponent<UILabel>().text = PlaneNoteButtonsList[CurrentNoteIndex].timer.TimeText;
			
			//turn off the Order list
			transform.Find("12_OrderInfo").gameObject.SetActive(false);
			
			//Turn on the timer 
			transform.Find("13_TimerInfo").gameObject.SetActive(true);
			
			//Turn off the buttons
			transform.Find("4_PlaneButton").gameObject.SetActive(false);
			transform.Find("5_DiscardButton").gameObject.SetActive(false);
		}
	}

	
	
	/// <summary>
	/// Discard any Note
	/// </summary>
	/// <param name='buttonObject'>
	/// Button object
	/// </param>
	public void DiscardOrderClicked(GameObject buttonObject) {

		


			if (Advertisement.IsReady())
			{
				
				ShowAd ();

				GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
				
				//Discard it
				PlaneNoteButtonsList[CurrentNoteIndex].DiscardNote();
				
				//disable order list panel
				transform.Find("12_OrderInfo").gameObject.SetActive(false);
				
				//disable the dispatch and discards buttons
				transform.Find("4_PlaneButton").gameObject.SetActive(false);
				transform.Find("5_DiscardButton").gameObject.SetActive(false);
				
			}
			else 
			{

			StartCoroutine (DelayAdNotReadyPopUp ());
		
			}

	}
	
	/// <summary>
	/// Dispatch the plane
	/// </summary>
	public void DispatchOrderClicked() {
			
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		//First check if the player have correct items before dispatching :)

		if (!GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex].IsOrderable()) {
						
			payInDiamonds = GameAppManagerScript.Instance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex].GetNeededDiamondItemAmount();
			
			//Set the title for confirmation
			CompleteByDiamondsLabel.text = "Complete for  : " + payInDiamonds.ToString();
		
			//Display it
			NotEnoughItemAmountPopup.SetActive(true);
			
		} else {
			
			UpgradeAfterDispatch();
		}
	}

	/// <summary>
	/// On diamond speed up clicked
	/// </summary>
	public void OnDiamondSpeedUp() {

		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= 3) {

			if (PlaneNoteButtonsList[CurrentNoteIndex].ItemState == PlaneOfferItemState.POIS_TIMER) {
				
				//Decrease the amount of diamonds
				GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= 3;
				
				//update the game data
				GameAppManagerInstance.UpdateGameStats();
				
				//Play sound
				GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
				
				//an Re create the data
				PlaneNoteButtonsList[CurrentNoteIndex].RecreateData();
				
				//update the state 
				UpdateState();
				
			}
			
		} else {
		
			//else show buy popup
			NGUITools.AddChild(GameAppManagerInstance.PopupBase, 
								GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
		}
	}

	/// <summary>
	/// Ons the complete for diamonds clicked.
	/// </summary>
	public void OnCompleteForDiamondsClicked() {
		
		
		//if the player have enough 
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= payInDiamonds) {
			
			//subtract it and proceed to dispatch
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= payInDiamonds;

			//destroy it
			NotEnoughItemAmountPopup.SetActive(false);

			UpgradeAfterDispatch();
			
			GameAppManagerInstance.GameSoundManager.PlantSellSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.PlantSellSound.clip);
			
			

		} else {   // or else go to buy diamonds popup

			
			//Hide the Confirmation
			NotEnoughItemAmountPopup.SetActive(false);
			
			//show the buy popup
			NGUITools.AddChild(GameAppManagerInstance.PopupBase, 
								GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
			
		}	
	}
		
	/// <summary>
	/// Ons the exit button clicked.
	/// </summary>
	public void OnExitButtonClicked() {
		
		NotEnoughItemAmountPopup.SetActive(false);
	}

	/// <summary>
	/// Upgrades the after dispatch.
	/// </summary>
	void UpgradeAfterDispatch() {

		//give the player the coins and exp
		int offerCoins = GameAppManagerInstance.GameInventoryManager.PlaneOffersList[GameAppManagerInstance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex].PlaneOfferDataListIndex].Price;
		int offerExp = GameAppManagerInstance.GameInventoryManager.PlaneOffersList[GameAppManagerInstance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex].PlaneOfferDataListIndex].Experience;

		GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += offerCoins;
		GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += offerExp;

		//Update the game stats
		GameAppManagerInstance.UpdateGameStats();

		//get the rest of info about the offer to subtract from it
		List<PlaneOfferInfoDataScript> PlaneOffersInfoList = GameAppManagerInstance.GameInventoryManager.PlaneOffersList[GameAppManagerInstance.GameInventoryManager.PlaneOffersStateList[CurrentNoteIndex].PlaneOfferDataListIndex].PlaneOffersInfoList;
		
		for (int i = 0; i < PlaneOffersInfoList.Count; i++) {
			//subtract things from the storage
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount -= PlaneOffersInfoList[i].ItemAmount;
			
			//is less than zero
			if (GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount < 0) {
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[PlaneOffersInfoList[i].StorageBarnIndex].ItemAmount = 0;
			}
		}
		
		//Save the Inventory
		GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

        
		//and re create  the note
		PlaneNoteButtonsList[CurrentNoteIndex].RecreateData();
		
		
		//get a reference to the plane script
		PlaneTileScript ps = ThisGameObject.GetComponent<PlaneTileScript>();
		
		//display the coins
		ThisGameObject.transform.Find("CoinIcon/Label").GetComponent<UILabel>().text = "+" + offerCoins.ToString();
		ThisGameObject.transform.Find("ExpIcon/Label").GetComponent<UILabel>().text = "+" + offerExp.ToString();
		
		//Show the reward sprite
		ps.ShowCoinExp();
		
		//Play the animation 
		ps.FlyPlaneTowardsDestination();
		
		ps.IsPopupDisplayed = false;


		//When the plane take offs , destroy the Popup
		Destroy(this.gameObject);
	}


	public void ShowAd()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show ();
			
		}
	}
	
	IEnumerator DelayAdNotReadyPopUp()
		
	{
		
		NoAdvertismentPopup.SetActive (true);
		
		yield return new WaitForSeconds (2f);
		
		NoAdvertismentPopup.SetActive (false);
		
	}
	


}
