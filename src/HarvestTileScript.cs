/*
 * Drives one crop field tile through empty, growing and ready states. A crop is planted when a
 * dragged object enters the tile's trigger while a crop item is selected and the player has enough
 * coins. The tile then builds its sprite stages from the crop's state list and starts a growth
 * timer, which OnUpdate polls every frame to advance the sprite and to mark the crop ready. A
 * dragged sickle touching a ready tile harvests it, and tapping a growing tile offers a diamond
 * speed-up. Each change is mirrored into the tile's manufacture state slot in the world data, and
 * SetGameWorldItemManufactureStateScript restores the tile from that slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HarvestTileScript : BaseTileScript {

	/// <summary>
	/// Current phase of the tile; OnUpdate, the trigger handlers and HarvestCrop all branch on it.
	/// </summary>
	public HarvestTileState HarvestState;
	/// <summary>
	/// Together with GameWorldItemIndex, locates this tile's slot as
	/// GameWorldItemList[GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[WorldHarvestFieldItemIndex].
	/// </summary>
	public int WorldHarvestFieldItemIndex;
	public int GameWorldItemIndex;
	public CropInventoryItemDataScript CurrentCropItemData;
	/// <summary>
	/// Created when a crop is planted or restored; its CountSeconds also sets the speed-up price.
	/// </summary>
	public TimeHelperScript CropGrowthTimer;
	public GameObject CropIcon, ExperienceIcon, UpgradeIcon;

	public GameObject CropGrowthStatusLabel;

	//Variables
	private bool UpdateGrowthTriggerInterval;
	private float GrowthTriggerInterval = 1f;
	private int CultivationTimeInterval;
	/// <summary>
	/// Only DiamondButtonStayDelay is initialised here, to 5 seconds. SpeedUpDiamonds stays 0 until
	/// HarvestCrop computes it.
	/// </summary>
	private int SpeedUpDiamonds, DiamondButtonStayDelay = 5;
	/// <summary>
	/// Static, so it is shared by every harvest tile. It is set to true only when a speed-up fails
	/// for lack of diamonds.
	/// </summary>
	public static bool inAppPurchaseReady = false; //global variable to say that clicked speedup is initiated
	
	private void OnEnable () {
		RegisterEvents ();
  	}

  	void OnDisable () 
  	{
    	UnregisterEvents ();
  	}
	
	void OnDestroy () 
	{
		UnregisterEvents ();
	}

 	void RegisterEvents(){
	}

 	void UnregisterEvents(){
	}

	public override void OnAwake(){
		// Clears the shared flag whenever any harvest tile wakes.
		inAppPurchaseReady = false;
		TileType = TileTypeIndex.TI_HARVEST;
	}

	public override void OnUpdate(){

		// Reassigned every frame so that drags starting on the tile scroll the shared world view.
		GetComponent<UIDragScrollView> ().scrollView = GameAppManagerInstance.GameWorldScrollView;
		//Update the Cultivation Timer
		if (HarvestState == HarvestTileState.HTS_OCCUPIED) {
			// The timer is polled only while the crop is growing. A false result means growth is
			// finished, so the tile jumps to its last sprite stage and its saved slot is marked
			// with CountSeconds 0, which is how the restore path recognises a ready crop.
			if (!CropGrowthTimer.UpdateTimer ()) {
				if (HarvestState != HarvestTileState.HTS_CROPREADY) {
					UpgradeTileState (TileStateList.Count - 1);
					HarvestState = HarvestTileState.HTS_CROPREADY;
					GameWorldItemManufactureStateScript tempManufactureGameWorldItemState = GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList [WorldHarvestFieldItemIndex];
					tempManufactureGameWorldItemState.IsActive = true;
					tempManufactureGameWorldItemState.CountSeconds = 0;

					//Update Stored World Data
					GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData ();
				}
			} else {
				int tileStateIndex = 0;
				if (TileStateList.Count != 1) {
					// Splits the total time evenly over the stages after the first, using integer
					// division. For example, with CountSeconds 300 and 4 stages the step is 300 /
					// 3 = 100, so 250 seconds passed gives stage 2.
					tileStateIndex = (int) CropGrowthTimer.GetPassingTime() / (CropGrowthTimer.CountSeconds / (TileStateList.Count - 1));
				} else {
					tileStateIndex = 0;
				}

				CropGrowthStatusLabel.GetComponent <UILabel>().text = CropGrowthTimer.TimeText;

				// Only calls UpgradeTileState when the stage changes, so sprites and colliders are
				// not reset on every frame.
				if (tileStateIndex != TileStateIndex) {
					UpgradeTileState (tileStateIndex);
				}
			}
		}

	}

	/// <summary>
	/// Index -1 means empty and shows the bare field sprite. Index 0 and above pick a sprite from
	/// TileStateList. An index at or past the list's end is only logged, and requesting the current
	/// index does nothing.
	/// </summary>
	public override void UpgradeTileState(int stateIdx = 0){
		
		if (stateIdx >= TileStateList.Count) {
			Debug.Log ("Invalid State Index");
			return;
		}

		if (stateIdx < TileStateList.Count && stateIdx!=TileStateIndex) {
			if (stateIdx == -1) {
				GetComponent <UISprite> ().spriteName =  "tile_akker_empty_1";
				// For the empty and first stages, collider 0 is shrunk to zero size and only
				// collider 1 (90x60x10, offset down 25) stays active.
				GetComponents <BoxCollider>()[0].center = new Vector3 (0f, 0f, 0f);
				GetComponents <BoxCollider>()[0].size = new Vector3 (0f, 0f, 0f);

				GetComponents <BoxCollider>()[1].center = new Vector3 (0f, -25f, 0f);
				GetComponents <BoxCollider>()[1].size = new Vector3 (90f, 60f, 10f);
			} else {

				if(stateIdx==0)
				{
					GetComponents <BoxCollider>()[0].center = new Vector3 (0f, 0f, 0f);
					GetComponents <BoxCollider>()[0].size = new Vector3 (0f, 0f, 0f);
					
					GetComponents <BoxCollider>()[1].center = new Vector3 (0f, -25f, 0f);
					GetComponents <BoxCollider>()[1].size = new Vector3 (90f, 60f, 10f);
				}
				else
				{
					// From the second stage onward, collider 0 grows to 50x65 over the plant.
					// Collider 1 keeps the same shape in every branch.
					GetComponents <BoxCollider>()[0].center = new Vector3 (0f, 0f, 0f);
					GetComponents <BoxCollider>()[0].size = new Vector3 (50f, 65f, 0f);
				
					GetComponents <BoxCollider>()[1].center = new Vector3 (0f, -25f, 0f);
					GetComponents <BoxCollider>()[1].size = new Vector3 (90f, 60f, 10f);
				}

				UISprite tileSprite = GetComponent <UISprite> ();
				tileSprite.spriteName = TileStateList [stateIdx].StateSprite.SpriteName;
			}
			// Recorded after the visuals change, so a later call with the same index is skipped.
			TileStateIndex = stateIdx;
		}
	}

	//Events
	void OnTriggerEnter(Collider col)
	{
		print ("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		// The manager reference is filled in here in case this trigger runs before it was set
		// elsewhere.
		if (GameAppManagerInstance == null) {
			GameAppManagerInstance = GameAppManagerScript.Instance;		
		}

		if (HarvestState == HarvestTileState.HTS_EMPTY) {
			//Do Nothing if you are dragging Sickle Object
			if (col.gameObject.GetComponent <SickleItemScript>() != null) {
				// A sickle entering an empty tile is ignored, so only crop drags can plant.
				return;
			}

			//Do Nothing if you are not dragging a Crop CropItem Object
			if (GameAppManagerInstance.CurrentSelectedCropItem == null) {
				return;
			}

			// Overlaps with machine or tree tiles do not plant anything.
			if (col.gameObject.GetComponent <MachineTileScript>() == null && col.gameObject.GetComponent <TreeTileScript>() == null) {

				// The price is converted with Convert.ToInt32 both here and at the deduction
				// further down, so the check and the charge use the same amount.
				if(GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins>=System.Convert.ToInt32(GameAppManagerInstance.CurrentSelectedCropItem.CropInventoryItemData.ItemCost)) {
					//Play Crop Add Sound
					GameAppManagerInstance.GameSoundManager.PlantCropSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.PlantCropSound.clip);

					//Reference CurrentCropItem Data
					CurrentCropItemData = GameAppManagerInstance.CurrentSelectedCropItem.CropInventoryItemData;

					//Create New TileStateList
					TileStateList = new List<GameWorldItemStateScript> ();
					// Each crop stage becomes a tile state; their count sets both the number of
					// sprite stages and the divisor used in OnUpdate.
					for (int i = 0; i < CurrentCropItemData.ItemStateList.Count; i++) {
						TileStateList.Add (new GameWorldItemStateScript (CurrentCropItemData.ItemStateList [i], GameWorldItemState.MS_ACTIVE, -1));
					}
					
					//Create Crop Timers based on Cultivation Interval Time
					CultivationTimeInterval = CurrentCropItemData.CultivationTime;
					CropGrowthTimer = new TimeHelperScript (CultivationTimeInterval);
					CropGrowthTimer.InitializeTimer ();
			
					//Upgrade Crop to the first stage
					UpgradeTileState (0);

					//UpdateHelper Variables
					UpdateGrowthTriggerInterval = false;

					GetComponent <Animation> ().Play ();

					//Deduct CropItem Fees Here
					GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins -= System.Convert.ToInt32 (CurrentCropItemData.ItemCost);
			
					// Planting sets the state to growing, and the slot below records the crop
					// index, start time and duration that SetGameWorldItemManufactureStateScript
					// later reads back.
					HarvestState = HarvestTileState.HTS_OCCUPIED;

					//Update the Tile Manufacture Data State
					GameWorldItemManufactureStateScript tempManufactureGameWorldItemState = GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList [WorldHarvestFieldItemIndex];
					tempManufactureGameWorldItemState.IsActive = true;
					tempManufactureGameWorldItemState.ProductItemIndex = CurrentCropItemData.InventoryItemIndex;
					tempManufactureGameWorldItemState.ManufactureStartTime = CropGrowthTimer.GetStartTime ();
					tempManufactureGameWorldItemState.CountSeconds = CultivationTimeInterval;

				}else
				{
					// When coins are short, the status label is reused to flash a message; both
					// tweens are reset before playing so the message replays on each try.
					CropGrowthStatusLabel.SetActive(true);
					CropGrowthStatusLabel.GetComponent <UILabel>().depth = 30;
					CropGrowthStatusLabel.GetComponent <UILabel>().text = "Insufficient Cash!";
					
					TweenPosition tempPosition = CropGrowthStatusLabel.GetComponent <TweenPosition>();
					TweenAlpha tempAlpha = CropGrowthStatusLabel.GetComponent <TweenAlpha>();
					tempPosition.ResetToBeginning();
					tempAlpha.ResetToBeginning();
					
					tempPosition.method = UITweener.Method.EaseIn;
					tempAlpha.method = UITweener.Method.EaseIn;
					
					tempPosition.PlayForward();
					tempAlpha.PlayForward();
				}

				// Runs after either branch, so the displayed stats refresh whether or not the crop
				// was planted.
				GameAppManagerInstance.UpdateGameStats();
			}

		}else if (HarvestState == HarvestTileState.HTS_CROPREADY && col.name=="SickleItemPrefab" && (col.gameObject.GetComponent <SickleItemScript>().IsDragging)) {
			// Harvests only when the colliding object has the exact name SickleItemPrefab and its
			// SickleItemScript reports dragging.
			HarvestReadyCrop();
		}
	}



	/// <summary>
	/// Repeats the harvest check while the objects overlap. A sickle that was already resting on
	/// the tile when the crop became ready can still harvest it this way.
	/// </summary>
	void OnTriggerStay (Collider col){
		if (HarvestState == HarvestTileState.HTS_CROPREADY && col.name=="SickleItemPrefab" && (col.gameObject.GetComponent <SickleItemScript>().IsDragging)) {
			HarvestReadyCrop();
		}
	}

	/// <summary>
	/// Tap handler that does nothing while a machine is being dragged. A ready tile shows the
	/// sickle, a growing tile offers the speed-up button, and an empty tile opens the crop panel.
	/// </summary>
	public void HarvestCrop(GameObject tileObject){

		print (tileObject);
		if (!GameAppManagerInstance.IsMachineInDragMode) {
			if (HarvestState == HarvestTileState.HTS_CROPREADY) {
				ShowSickle ();
			} else if (HarvestState == HarvestTileState.HTS_OCCUPIED) {
				//Harvest Tap Sound
				GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);
				//Diamond SpeedUp Butto Here

				GameAppManagerInstance.DiamondSpeedUpButton.SetActive (true);
				CropGrowthStatusLabel.SetActive (true);
				CropGrowthStatusLabel.GetComponent <UILabel> ().depth = 30;

				TweenPosition tempPosition = CropGrowthStatusLabel.GetComponent <TweenPosition> ();
				TweenAlpha tempAlpha = CropGrowthStatusLabel.GetComponent <TweenAlpha> ();
				tempPosition.ResetToBeginning ();
				tempAlpha.ResetToBeginning ();

				tempPosition.method = UITweener.Method.EaseIn;
				tempAlpha.method = UITweener.Method.EaseIn;

				tempPosition.PlayForward ();
				tempAlpha.PlayForward ();

				//Reset Hide Behaviour
				StopCoroutine ("DiamondButtonReturnBackDelay");

				// Routes the button's message to this tile, so the last tile tapped receives the
				// speed-up click.
				GameAppManagerInstance.DiamondSpeedUpButton.GetComponent <UIButtonMessage> ().target = this.gameObject;
				UILabel IPAMCCost = GameAppManagerInstance.DiamondSpeedUpButton.transform.Find ("Label").GetComponent<UILabel> ();

				// One diamond plus one per full 600 seconds of the timer's CountSeconds. For
				// example, 1500 gives 1 + 2 = 3 diamonds.
				SpeedUpDiamonds = 1 + CropGrowthTimer.CountSeconds / 600;

				IPAMCCost.text = string.Format ("{0} Complete", SpeedUpDiamonds);

				GameAppManagerInstance.DiamondSpeedUpButton.GetComponent <TweenPosition> ().PlayForward ();

				StartCoroutine ("DiamondButtonReturnBackDelay");

			} else if (HarvestState == HarvestTileState.HTS_EMPTY) {
				//Toggle Crop Panel
				GameAppManagerInstance.ToggleCropInventoryTab = true;
			}
		}
	}

	public void ShowSickle(){

		print ("wroked");

		// The shared sickle is switched off first, then moved under this tile at an offset of (20,
		// 10) and switched back on, so it appears next to the tile that was tapped.
		if (gameObject != GameAppManagerScript.Instance.SickleObject) {
			GameAppManagerScript.Instance.SickleObject.SetActive(false);
		}

		//Harvest Tap Sound
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.TapSound.clip);

		GameAppManagerScript.Instance.SickleObject.transform.parent = gameObject.transform;
		GameAppManagerScript.Instance.SickleObject.transform.localPosition =  new Vector3 (20f, 10f, 0f);
		GameAppManagerScript.Instance.SickleObject.SetActive (true);

	}

	public void HarvestReadyCrop(){
		if (!GameAppManagerInstance.IsMachineInDragMode) {
			//Play Plant Harvest Sound
			GameAppManagerInstance.GameSoundManager.PlantHarvestSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.PlantHarvestSound.clip);

			// The tile is set to empty before anything else, which makes later trigger callbacks
			// from the same sickle fail the ready check and not harvest twice.
			HarvestState = HarvestTileState.HTS_EMPTY;
			UpgradeTileState (-1);

			UISprite tempIcon = CropIcon.GetComponent <UISprite> ();
			tempIcon.spriteName = CurrentCropItemData.ItemIcon.SpriteName;

			CropIcon.SetActive (true);
			ExperienceIcon.SetActive (true);

			//Add To Inventory The Crop
			GameAppManagerInstance.GamePlayerManager.PlayerInventoryList [CurrentCropItemData.PlayerInventoryItemReferenceIndex].ItemAmount += CurrentCropItemData.HarvestAmount;
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Experience += CurrentCropItemData.HarvestExperience;
			
			//Save InventoryData
			GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData ();

			//Update the State of Tile Manufacture State
			GameWorldItemManufactureStateScript tempManufactureGameWorldItemState = GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList [WorldHarvestFieldItemIndex];
			// Clearing the slot means a restore will show this tile as empty.
			tempManufactureGameWorldItemState.IsActive = false;
			tempManufactureGameWorldItemState.ProductItemIndex = -1;
			tempManufactureGameWorldItemState.ManufactureStartTime = 0;

			//Update App UI
			GameAppManagerInstance.UpdateGameStats ();

			// The depths place the experience icon (39) below the crop icon (40), their labels at
			// 41, and the bonus icon at 42 and 43.
			CropIcon.GetComponent <UISprite> ().depth = 40;
			UILabel tempCropIconLabel = CropIcon.transform.Find ("Label").gameObject.GetComponent <UILabel> ();
			tempCropIconLabel.depth = 41;
			tempCropIconLabel.text = CurrentCropItemData.HarvestAmount.ToString ();
			ExperienceIcon.GetComponent <UISprite> ().depth = 39;
			UILabel tempExperienceIconLabel = ExperienceIcon.transform.Find ("Label").gameObject.GetComponent <UILabel> ();
			tempExperienceIconLabel.depth = 41;
			tempExperienceIconLabel.text = CurrentCropItemData.HarvestExperience.ToString ();

			TweenPosition tempPosition = CropIcon.GetComponent <TweenPosition> ();
			CropIcon.GetComponent <TweenAlpha> ().ResetToBeginning ();
			ExperienceIcon.GetComponent <TweenAlpha> ().ResetToBeginning ();
			ExperienceIcon.GetComponent <TweenPosition> ().ResetToBeginning ();

			tempPosition.method = UITweener.Method.EaseIn;

			tempPosition.ResetToBeginning ();

			tempPosition.PlayForward ();

			GameAppManagerInstance.HarvestCount++;
			// On the 20th harvest a target between 21 and 29 is drawn, because Random.Range with
			// integers excludes the upper bound. When the count reaches that target, one bonus
			// item from inventory indices 21 to 24 is added, and both counters are reset.
			if (GameAppManagerInstance.HarvestCount == 20) {
				GameAppManagerInstance.HarvestRandomPick = Random.Range(21, 30);
			}

			if (GameAppManagerInstance.HarvestCount == GameAppManagerInstance.HarvestRandomPick) {
								
				UpgradeIcon.SetActive (true);
								
				UISprite tempIcon2 = UpgradeIcon.GetComponent <UISprite> ();

				int randomInventoryItemIndex = Random.Range(21, 25);
				tempIcon2.spriteName = GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[randomInventoryItemIndex].ItemIcon.SpriteName;
								
				tempIcon2.depth = 42;
				
				UILabel tempUpgradeIconLabel = UpgradeIcon.transform.Find ("Label").gameObject.GetComponent <UILabel> ();
				tempUpgradeIconLabel.depth = 43;
				tempUpgradeIconLabel.text = "+1";
				
				
				GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[randomInventoryItemIndex].ItemAmount++;
				
				TweenPosition tempPosition2 = UpgradeIcon.GetComponent <TweenPosition> ();
				UpgradeIcon.GetComponent <TweenAlpha> ().ResetToBeginning();

				tempPosition2.method = UITweener.Method.EaseIn;
				
				//Reset First the Tween State
				tempPosition2.ResetToBeginning ();
				
				tempPosition2.PlayForward ();
				UpgradeIcon.GetComponent <TweenAlpha> ().PlayForward ();
				
				GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.UpgradeItemsSound.clip);
				
				GameAppManagerInstance.HarvestCount = 0;
				GameAppManagerInstance.HarvestRandomPick = -1;
			}
		}
	}

	/// <summary>
	/// Hides the speed-up button by playing its slide in reverse after DiamondButtonStayDelay
	/// seconds.
	/// </summary>
	private IEnumerator DiamondButtonReturnBackDelay(){
				
		yield return new WaitForSeconds(DiamondButtonStayDelay);
		
		GameAppManagerInstance.DiamondSpeedUpButton.GetComponent <TweenPosition> ().PlayReverse();
		StopCoroutine("DiamondButtonReturnBackDelay");
	
	}

	private void OnDiamondSpeedUpClicked(GameObject buttonObject){
		
		// The button is hidden first, in both the success and the failure branch.
		GameAppManagerInstance.DiamondSpeedUpButton.SetActive (false);

		// Recomputes the price from the timer rather than reading SpeedUpDiamonds, although the
		// deduction further down subtracts SpeedUpDiamonds.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds >= (1 + CropGrowthTimer.CountSeconds / 600)) {
			GameAppManagerInstance.DiamondSpeedUpButton.GetComponent <TweenPosition> ().PlayReverse ();

			GameAppManagerInstance.GameSoundManager.DiamondSpeedupSound.PlayOneShot (GameAppManagerInstance.GameSoundManager.DiamondSpeedupSound.clip);

			// Zeroing CountSeconds and saving a slot with CountSeconds 0 puts both the live timer
			// and the stored data into the ready state that OnUpdate and the restore path expect.
			CropGrowthTimer.CountSeconds = 0;
			CropGrowthStatusLabel.GetComponent <UILabel>().text = string.Empty;
			HarvestState = HarvestTileState.HTS_CROPREADY;
			UpgradeTileState (TileStateList.Count - 1);
						
			print (SpeedUpDiamonds);
			buttonObject.transform.Find ("Label").gameObject.GetComponent <UILabel>().text = SpeedUpDiamonds + " Complete";
			
			//Update the Tile Manufacture Data State
			GameWorldItemManufactureStateScript tempManufactureGameWorldItemState = GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList [WorldHarvestFieldItemIndex];
			tempManufactureGameWorldItemState.IsActive = true;
			tempManufactureGameWorldItemState.CountSeconds = 0;
			
			//Update Stored World Data
			GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData ();
			
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds -= SpeedUpDiamonds;
			GameAppManagerInstance.UpdateGameStats();
			inAppPurchaseReady = false;
		} else {
			// When diamonds are short, the shared flag is raised and a popup is created from the
			// manager's popup prefab 9 under PopupBase.
			inAppPurchaseReady = true;
						
			GameObject DialogueBoxObject = NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab(9));
			DialogueBoxObject.GetComponent<MessageBoxPopupScript>().MessageTitleLabel.text = "Sorry";
			DialogueBoxObject.GetComponent<MessageBoxPopupScript>().MessageContent.text = " Not enough Gems to speed up item growth ";
		}
	
	}

	/// <summary>
	/// Replays the experience icon's slide from its start.
	/// </summary>
	public void OnFinishedCropIconTween()
	{
		TweenPosition tempPosition = ExperienceIcon.GetComponent <TweenPosition> ();
		tempPosition.ResetToBeginning ();
		tempPosition.method = UITweener.Method.EaseIn;
		tempPosition.PlayForward ();
	}

	/// <summary>
	/// Resets both icons' fades and plays them forward together.
	/// </summary>
	public void OnFinishedExperienceIconTween()
	{
		TweenAlpha tempAlpha1 = CropIcon.GetComponent <TweenAlpha> ();
		TweenAlpha tempAlpha2 = ExperienceIcon.GetComponent <TweenAlpha> ();

		tempAlpha1.ResetToBeginning ();
		tempAlpha2.ResetToBeginning ();

		tempAlpha1.method = UITweener.Method.EaseIn;
		tempAlpha2.method = UITweener.Method.EaseIn;

		tempAlpha1.PlayForward ();
		tempAlpha2.PlayForward ();

	}

	/// <summary>
	/// Rebuilds the tile from a saved slot. An active slot reloads the crop by ProductItemIndex,
	/// recreates the stage list and restores the timer's start time and CountSeconds. An inactive
	/// slot just shows the empty sprite.
	/// </summary>
	internal void SetGameWorldItemManufactureStateScript (GameWorldItemManufactureStateScript state)
	{
		if (state.IsActive) {
			//Reference CurrentCropItem Data
			CurrentCropItemData = GameAppManagerInstance.GameInventoryManager.CropInventoryItemList [state.ProductItemIndex];

			//Create New TileStateList
			TileStateList = new List<GameWorldItemStateScript> ();
			for (int i = 0; i < CurrentCropItemData.ItemStateList.Count; i++) {
				TileStateList.Add (new GameWorldItemStateScript (CurrentCropItemData.ItemStateList [i], GameWorldItemState.MS_ACTIVE, -1));
			}

			CultivationTimeInterval = CurrentCropItemData.CultivationTime;
			// An existing timer is kept, and its start time and CountSeconds are overwritten from
			// the slot.
			if (CropGrowthTimer == null) {
				CropGrowthTimer = new TimeHelperScript (CultivationTimeInterval);
			}

			//Restore the Growth State
			CropGrowthTimer.SetStartTime (state.ManufactureStartTime);
			CropGrowthTimer.CountSeconds = state.CountSeconds;

			// A stored CountSeconds of 0 marks a finished crop, so the final stage is shown.
			// Otherwise the tile starts at stage 0, and OnUpdate moves it to the correct stage on
			// the next frame.
			if (state.CountSeconds == 0) {
				UpgradeTileState (TileStateList.Count - 1);
			} else {
				UpgradeTileState (0);
			}

			//UpdateHelper Variables
			UpdateGrowthTriggerInterval = false;
			
			GetComponent <Animation> ().Play ();
			// The tile is marked as growing even when the crop is finished, so the next OnUpdate
			// checks the timer and decides whether the crop is ready.
			HarvestState = HarvestTileState.HTS_OCCUPIED;
		} else {
			UpgradeTileState (-1);
		}
	}
}
