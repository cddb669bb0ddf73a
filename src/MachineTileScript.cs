/*
 * Drives one placed machine tile in the game world. It mirrors the saved world item at
 * GameWorldItemIndex and the inventory entry at MachineInventoryItemIndex onto an NGUI sprite, and
 * it writes position, facing and state changes back through the world manager's save call.
 * Initialize reads both indices, so they must be set before it runs; it copies the machine's state
 * sprites and builds one slot-info per stored manufacture state. Each OnUpdate advances the
 * occupied slots and drives the exclamation mark and the production bounce. Taps open a
 * description, a purchase or a machine popup depending on the item state, while trigger callbacks
 * tint the tile red or green during a move.
 */
using UnityEngine;
using System.Collections.Generic;

public class MachineTileScript : BaseTileScript
{
	// For Inspector
	public GameObject FlipButton;
	public GameObject ExclamationMark;
	public GameObject DescriptionLabel;

	public GameObject PopupMenuParent;
	public GameObject PopupMenuPrefab;

	// For Machine Production
	[HideInInspector]
	public List<MachineManufactureSlotInfoScript> MachineManufactureSlotInfoList = new List<MachineManufactureSlotInfoScript>();
	[HideInInspector]
	public bool IsMachineInProductionPhase;
	
	[HideInInspector]
	public int GameWorldItemIndex;
	[HideInInspector]
	public int MachineInventoryItemIndex;

	[HideInInspector]
	public bool IsLongPressed;	// For Long Press
	[HideInInspector]
	public GameObject PopupMenuObject;	// For PopupMenu Only
	[HideInInspector]
	public bool IsPopupDisplayed;	// For PopupMenu Only

	[HideInInspector]
	public MachineStates CurrentState;	// To Handle Multiple States


	// For Moving Machine Only

	[HideInInspector]
	public Camera WorldCamera;
	[HideInInspector]
	public int ProductInSlotCount;
	/// <summary>
	/// Offset from the touch's world point to the tile origin, captured at drag start so the tile
	/// keeps its grip point; touching 10 units right of the origin keeps the tile 10 units left of
	/// the finger.
	/// </summary>
	Vector3 DeltaPosition;

	// For Production Animation
	bool IsProductionAnimationPlaying = false;

	public override void OnAwake()
	{
		TileType = TileTypeIndex.TI_MACHINE;
	}

	// Use this for initialization
	void Start ()
	{
		// The default argument is ignored, because UpgradeTileState reads the state index from the
		// world item.
		UpgradeTileState();
	}
	
	// Update is called once per frame
	public override void OnUpdate()
	{
		UpdateMachineProduction();
	}

	// For Easy Touch Single Touch Event ////////////////////////////////////////////
	public override void RegisterEvents()
	{
		// EasyTouch raises these static events for every touch, so each handler filters on
		// pickObject, and every subscription must be undone in UnregisterEvents.
		EasyTouch.On_TouchStart += OnTouchStart1Finger;
		EasyTouch.On_TouchDown += OnTouchUpdate1Finger;
		EasyTouch.On_TouchUp += OnTouchEnd1Finger;
	}

	public override void UnregisterEvents()
	{
		EasyTouch.On_TouchStart -= OnTouchStart1Finger;
		EasyTouch.On_TouchDown -= OnTouchUpdate1Finger;
		EasyTouch.On_TouchUp -= OnTouchEnd1Finger;
	}

	void OnTouchStart1Finger(Gesture gesture)
	{
		// Tints on press only when no world pan, long press, open popup or machine drag is under
		// way; the tint is reversed on release or when a pan starts over the tile.
		if (gesture.pickObject == gameObject && !GameAppManagerInstance.IsWorldDragging && !IsLongPressed && !IsPopupDisplayed && !GameAppManagerInstance.IsMachineInDragMode)
		{
			GetComponent<TweenColor> ().PlayForward ();
		}
	}
	
	void OnTouchUpdate1Finger(Gesture gesture)
	{
		// Catch ArgumentOutOfRangeException
		if (GameWorldItemIndex < 0 || GameAppManagerInstance.GameWorldManager.GameWorldItemList.Count <= GameWorldItemIndex) {
			return;
		}

		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE) {
			// actionTime is how long the touch has lasted, so a hold of one second or more with
			// nothing dragging counts as a long press and calls OnLongPress on every TouchDown
			// event after that.
			if (gesture.pickObject == gameObject && gesture.actionTime >= 1 && !GameAppManagerInstance.IsWorldDragging && !GameAppManagerInstance.IsMachineInDragMode)
			{
				OnLongPress ();
			}
			else if (gesture.pickObject == gameObject && GameAppManagerInstance.IsWorldDragging && !GameAppManagerInstance.IsMachineInDragMode)
			{
				// A pan that starts over this tile undoes the press tint so the tile does not stay
				// highlighted.
				GetComponent<TweenColor> ().PlayReverse ();
			}
		}
	}

	void OnTouchEnd1Finger(Gesture gesture)
	{
		// After a long press the tint stays on when the finger lifts.
		if (gesture.pickObject == gameObject && !IsLongPressed && !GameAppManagerInstance.IsMachineInDragMode)
		{
			GetComponent<TweenColor> ().PlayReverse ();
		}
	}

	// =============================================================
	// =============================================================
	// For Easy Touch Single Touch Event /////////////////////////////////////////

	// For Easy Touch Drag Event To Move Objects ///////////////////////////////////

	void On_DragStart(Gesture gesture)
	{
		if (gesture.pickObject == gameObject)
		{
			// Projects the touch through WorldCamera, which must be assigned before a drag begins.
			Vector3 position = gesture.GetTouchToWordlPoint(0.0f, false, WorldCamera);
			DeltaPosition = position - transform.position;
		}
	}
	
	void OnDragUpdate(Gesture gesture)
	{
		if (gesture.pickObject == gameObject)
		{
			Vector3 position = gesture.GetTouchToWordlPoint(0.0f, false, WorldCamera);
			transform.position = position - DeltaPosition;

		}
	}

	void On_DragEnd(Gesture gesture)
	{
		// Green means the last trigger callback found no overlap, so only a free spot is saved; on
		// red, nothing is written and the tile stays in move mode.
		if (GetComponent<UISprite> ().color == Color.green) {
			// Unregistering first removes the drag handlers and resets z to 0, so the saved z is
			// 0.
			HandleUnregisterWorldItemMovementEvent ();

			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition[0] = gameObject.transform.localPosition.x;
			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition[1] = gameObject.transform.localPosition.y;
			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition[2] = gameObject.transform.localPosition.z;
			// localScale.x is 1 or -1 for the two facings and is stored as an int; Initialize
			// restores it as the x scale.
			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentDirection = (int) (gameObject.transform.localScale.x);
		
			Debug.Log ("Save WorldItem Pos " + GameWorldItemIndex
		                       + " " + gameObject.transform.localPosition.x
		                       + " " + gameObject.transform.localPosition.y
		                       + " " + gameObject.transform.localPosition.z
		                       + " " + gameObject.transform.localScale.x
		                       );

			GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData ();
		}
	}

	// =============================================================
	// =============================================================
	// For Easy Touch Drag Event To Move Objects /////////////////////////////////



	public override void UpgradeTileState(int stateIdx = 0)
	{
		// The argument is overwritten with the saved index, so callers only choose when to
		// refresh, not which state.
		stateIdx = GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.CurrentStateIndex;

		// Indices 0 to 2 are derived again from StateType: locked and unlocked map to 0, purchased
		// to 1 and active to 2, while an index of 3 or more is kept as stored. For example, a
		// purchased item stored with index 0 becomes 1 and is saved as 1.
		if (stateIdx < 3) 
		{
			if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_LOCKED) {
				TileStateIndex = stateIdx = 0;
			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_UNLOCKED) {
				TileStateIndex = stateIdx = 0;
				// Unlocked shows the exclamation mark and purchased hides it; locked and active
				// leave it unchanged.
				ExclamationMark.SetActive (true);

			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_PURCHASED) {
				TileStateIndex = stateIdx = 1;
				ExclamationMark.SetActive (false);
			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE) {
				TileStateIndex = stateIdx = 2;
			}
		}
		else 
		{
			TileStateIndex = stateIdx;
		}

		GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.CurrentStateIndex = stateIdx;
		// Saves on every refresh, even when the index did not change.
		GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData ();
		
		// With 3 states, index 3 falls through to the log in the else branch and index 4 returns
		// here; only 0 to 2 change the sprite.
		if (stateIdx > TileStateList.Count) 
		{
			Debug.Log ("stateIdx > TileStateList " + stateIdx + " " + TileStateList.Count);
			return;
		}

		if (stateIdx < TileStateList.Count) 
		{
			UISprite refSprite = GetComponent<UISprite>();
			// Only the sprite name changes; the atlas set in Initialize stays, so every state
			// sprite is looked up in that atlas.
			refSprite.spriteName = TileStateList[stateIdx].StateSprite.SpriteName;
		}
		else 
		{
			Debug.Log ("Invalid State Index");
		}
	}

	public void Initialize()
	{
		// Each call appends the inventory machine's states after whatever TileStateList already
		// holds.
		for (int idx = 0; idx < GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList
			[MachineInventoryItemIndex].MachineStateList.Count; idx++) 
		{
			TileStateList.Add (GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList
			                   [MachineInventoryItemIndex].MachineStateList[idx]);
		}

		UISprite refBasePlatformSprite = 
			GetComponent<UISprite>();
		
		// Atlas and sprite come from the world item's current state, not from TileStateList.
		refBasePlatformSprite.atlas = GameAppManagerInstance.
			GetAtlas(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].
			         CurrentState.StateSprite.SpriteAtlasIndex);

		refBasePlatformSprite.spriteName = 
			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].
			CurrentState.StateSprite.SpriteName;

		transform.localPosition = new Vector3 (
			x: GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition [0],
			y: GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition [1],
			z: GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentPosition [2] );

		// x scale carries the saved facing (1 or -1); y and z are kept.
		transform.localScale = new Vector3 (
			x: GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentDirection,
			y: transform.localScale.y,
			z: transform.localScale.z );

		// World index and sprite name form the object name, e.g. item 4 with sprite "mill" becomes
		// "4_mill".
		name = GameWorldItemIndex.ToString() + "_" + refBasePlatformSprite.spriteName;

		// Read Production From GameWorldItem Instead
		PopupMenuPrefab = GameAppManagerInstance.GetPopupPrefab(GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].PopupItemIndex);
		// PopupItemIndex chooses which popup prefab a tap opens for this machine.
		List<GameWorldItemManufactureStateScript> GameWorldItemManufactureStateList = 
			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList;
		
		ProductInSlotCount = 0;
		// Every stored state gets a slot-info so that indices line up, but only active ones load
		// their saved progress and are counted; states [active, inactive, active] give three
		// slot-infos and a ProductInSlotCount of 2.
		for (int idx = 0; idx < GameWorldItemManufactureStateList.Count; idx++) 
		{
			MachineManufactureSlotInfoList.Add(new MachineManufactureSlotInfoScript());
			if (GameWorldItemManufactureStateList[idx].IsActive)
			{
				MachineManufactureSlotInfoList[idx].SetGameWorldItemManufactureState(GameWorldItemManufactureStateList[idx]);
				ProductInSlotCount++;
			}
		}
	}
	// ============================================================
	// ============================================================

	void OnMachineClicked(GameObject buttonObject)
	{
		// The tap sound plays even when the tap is then ignored because the world is panning.
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		if (GameAppManagerInstance.IsWorldDragging) {
			Debug.Log("World is in Drag/Pan State");
		}
		else {
			Debug.Log("On Click : " + buttonObject.name + " : " 
				+ GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType + " : " 
				+ IsPopupDisplayed
				);

			// Locked: fades in the description. Its x scale is set to the facing so that, under a
			// parent scaled by -1, the product -1 × -1 = 1 keeps the text readable.
			if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_LOCKED)
			{
				print("worked here2");
				DescriptionLabel.GetComponent<UILabel>().text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[MachineInventoryItemIndex].DescriptionText;
				DescriptionLabel.transform.localScale = new Vector3(x: GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentDirection, y: 1, z: 1);
				DescriptionLabel.gameObject.SetActive (true);
				// Resetting both tweens first lets repeated taps restart the animation from its
				// start.
				DescriptionLabel.gameObject.GetComponent<TweenPosition> ().ResetToBeginning ();
				DescriptionLabel.gameObject.GetComponent<TweenAlpha> ().ResetToBeginning ();
				DescriptionLabel.gameObject.GetComponent<TweenPosition> ().PlayForward ();
				DescriptionLabel.gameObject.GetComponent<TweenAlpha> ().PlayForward ();
				
			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_UNLOCKED)
			{
				print("worked here3");
				// Unlocked: creates the popup at prefab index 7 and hands it this tile before
				// initializing it.
				GameObject popUp = NGUITools.AddChild (PopupMenuParent, GameAppManagerInstance.GetPopupPrefab (7));
				popUp.GetComponent<BasePopupScript> ().GetRespectiveObject (gameObject);
				popUp.GetComponent<PurchasePopupScript>().Initialize();
			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_PURCHASED)
			{
				// Purchased: one tap activates the machine; UpgradeTileState maps active back to
				// index 2, sets the sprite and saves.
				GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.UnLockUpgradeSound.clip);

				print("worked here4");
				// possibly not used, but still set to active
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType = GameWorldItemState.MS_ACTIVE;
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.CurrentStateIndex = 2;
				UpgradeTileState();
			}
			else if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE 
			         && PopupMenuParent != null 
			         && PopupMenuPrefab != null 
			         && CurrentState == MachineStates.MS_IDLE 
			         && !IsPopupDisplayed
			         && !GameAppManagerInstance.IsMachineInDragMode
			         )
			{
				print("worked here5");
				Debug.Log ("On Tap Pressed");


				// Flags any open crop or machine inventory tab for toggling before the popup is
				// created.
				if (GameAppManagerInstance.IsCropInventoryTabOpen) {
					GameAppManagerInstance.ToggleCropInventoryTab = true;
				}

				if (GameAppManagerInstance.IsMachineInventoryTabOpen) {
					GameAppManagerInstance.ToggleMachineInventoryTab = true;
				}


				// The popup is kept in PopupMenuObject so UpdateMachineProduction can stop its
				// slot displays.
				PopupMenuObject = NGUITools.AddChild (PopupMenuParent, PopupMenuPrefab); 
				PopupMenuObject.GetComponent<BasePopupScript> ().GetRespectiveObject (gameObject);
				PopupMenuObject.GetComponent<BasePopupScript>().Initialize();
				IsPopupDisplayed = true;
			}
		}
	}

	public void OnLongPress()
	{
	}

	public void OnFlipTileTap(GameObject buttonObject)
	{
		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE) {
			// Only an x scale of exactly 1 or -1 is flipped; any other value is left as is but
			// still saved, truncated to int.
			if (transform.localScale.x == 1)
			{
				transform.localScale = new Vector3(-1,1,1);
			}
			else if (transform.localScale.x == -1)
			{
				transform.localScale = new Vector3(1,1,1);	
			}

			// Also ends move mode when the tile is moving over a free spot; only the direction is
			// saved here, not the position.
			HandleUnregisterWorldItemMovementEvent();

			GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentDirection = (int) (transform.localScale.x);
			GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData ();
		}
	}

	public void HandleUnregisterWorldItemMovementEvent()
	{
		// Acts only for an active item in move mode over a free (green) spot; otherwise nothing
		// changes.
		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_ACTIVE
		    && CurrentState == MachineStates.MS_MOVE
		    && GetComponent<UISprite> ().color == Color.green
		    ) 
		{

			// Looks up the child named FlipButton rather than using the inspector field of the
			// same name, and hides it.
			GameObject FlipButton = this.transform.Find ("FlipButton").gameObject;
			FlipButton.SetActive (false);
			GetComponent<UISprite> ().color = new Color (1, 1, 1);
			CurrentState = MachineStates.MS_IDLE;
			IsLongPressed = false;
			gameObject.transform.localPosition = new Vector3 (
				gameObject.transform.localPosition.x, 
				gameObject.transform.localPosition.y, 
				0);
			GetComponent<TweenColor> ().ResetToBeginning ();
			// Re-enables world scrolling and clears the drag-mode flag that the touch and tap
			// handlers check.
			GameAppManagerInstance.GameWorldScrollView.enabled = true;
			GameAppManagerInstance.IsMachineInDragMode = false;

			// These are the only removals of the drag handlers shown, so leaving move mode is what
			// stops the drag tracking.
			EasyTouch.On_DragStart -= On_DragStart;
			EasyTouch.On_Drag -= OnDragUpdate;
			EasyTouch.On_DragEnd -= On_DragEnd;
			// A 16-unit rise with a 20-pixel squash settles the tile in place.
			OnStartBounceAnimation (posYMax: 16, heightSubtract: 20, playBoth: true);
			
			GameAppManagerInstance.IsWorldDragging = true;
			Debug.Log ("Unregistered Successfully");
		}
	}

	void UpdateMachineProduction()
	{
		// Check if Machine is In Use (Slot is Occupied)

		if (MachineManufactureSlotInfoList.Count > 0) {


			// The slot count comes from the upgrade level stored on the world item, e.g. level 1
			// reads UpgradeLevelList[1].SlotCount; the loop indexes MachineManufactureSlotInfoList
			// up to it, so that list needs at least that many entries.
			int numSlot = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[MachineInventoryItemIndex].
				UpgradeLevelList [GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].
				                  CurrentPopupUpgradeLevel].SlotCount;

			// Once set, it stays true for the rest of the loop, so later slots in the same frame
			// keep the mark on.
			bool anySetOutOfStock = false;

			int outputProductReady = 0;
			for (int idx = 0; idx < numSlot; idx++)
			{
				if (MachineManufactureSlotInfoList [idx].IsSlotOccupied)
				{
					// If Any Slots are Occupied
					if(MachineManufactureSlotInfoList[idx].UpdateManufacture())
					{
						// A true result means the slot is still working; the animation start is
						// guarded, so calling it every frame adds nothing.
						IsMachineInProductionPhase = true;
						OnStartProductionAnimation ();
					}
					else 
					{
						// A false result on a slot that was manufacturing ends it: the saved state
						// stays active with CountSeconds reset to 0, then the slot-info stops, and
						// so does the matching popup slot if a popup is open.
						if(MachineManufactureSlotInfoList[idx].IsManufacturing)
						{
							// Stop Manufacture
							List<GameWorldItemManufactureStateScript> GameWorldItemManufactureStateList = 
								GameAppManagerInstance.GameWorldManager.GameWorldItemList [GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList;

							GameWorldItemManufactureStateList[idx].IsActive = true;
							GameWorldItemManufactureStateList[idx].CountSeconds = 0;

							MachineManufactureSlotInfoList[idx].StopManufacture();

						}

						anySetOutOfStock = true;

						if (PopupMenuObject != null)
						{
							PopupMenuObject.GetComponent<MachinePopupScript>().MachineManufactureSlotList[idx].GetComponent<MachineManufactureSlotScript>().StopManufacture();
						}
					}
				}

				// If Any Set is Out of Stock Show, Notification
				if(anySetOutOfStock) {
					// The mark is set inside the loop, so its final value comes from the last
					// slot's pass, with the unlocked check below taking precedence.
					ExclamationMark.SetActive(true);
				} else {
					ExclamationMark.SetActive(false);
				}

				if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[GameWorldItemIndex].CurrentState.StateType == GameWorldItemState.MS_UNLOCKED)
				{
					
					ExclamationMark.SetActive(true);
				}

				// Check If All Product Has Been Collecter
				if(MachineManufactureSlotInfoList[idx].IsProductReady)
				{
					// Counts ready slots this frame; with ProductInSlotCount 2 the second ready
					// slot stops the animation, while a count of 0 never matches because this
					// value is at least 1 here.
					outputProductReady++;
					if(outputProductReady == ProductInSlotCount)
					{
						OnStopProductionAnimation();
						IsMachineInProductionPhase = false;
					}
				}
			}
		}
	}

	public void OnStartProductionAnimation()
	{
		// Sets up a ping-pong squash of 20 pixels, taking 1 second each way, until
		// OnStopProductionAnimation runs.
		if (!IsProductionAnimationPlaying) {
				TweenHeight refTweenHeight = GetComponent<TweenHeight> ();
				refTweenHeight.method = UITweener.Method.BounceIn;
				refTweenHeight.from = GetComponent<UISprite> ().height;
				refTweenHeight.to = GetComponent<UISprite> ().height - 20;
				refTweenHeight.duration = 1.0f;
				refTweenHeight.style = UITweener.Style.PingPong;
				refTweenHeight.PlayForward ();

				IsProductionAnimationPlaying = true;
			}
	}

	public void OnStopProductionAnimation()
	{
		if (IsProductionAnimationPlaying) {
		
			TweenHeight refTweenHeight = GetComponent<TweenHeight> ();
			// Resetting before disabling restores the original height, and clearing the flag lets
			// the next start set the tween up again.
			refTweenHeight.ResetToBeginning ();
			refTweenHeight.enabled = false;

			IsProductionAnimationPlaying = false;
		}
	}

	/// <summary>
	/// Sets up the shared TweenPosition and TweenHeight for a one-shot 0.4-second bounce; at y 100
	/// and height 80 with (16, 20) the tile goes to y 116 and height 60. With playBoth false, only
	/// the position moves.
	/// </summary>
	public void OnStartBounceAnimation(float posYMax, int heightSubtract, bool playBoth)
	{
		// Play Animation
		TweenPosition refTweenPosition = GetComponent<TweenPosition> ();
		TweenHeight refTweenHeight = GetComponent<TweenHeight> ();
		
		refTweenPosition.method = UITweener.Method.BounceIn;
		refTweenPosition.from = transform.localPosition;
		refTweenPosition.to = new Vector3 (transform.localPosition.x, transform.localPosition.y + 
			posYMax, transform.localPosition.z);
		
		refTweenPosition.duration = 0.4f;
		refTweenHeight.method = UITweener.Method.BounceIn;
		refTweenHeight.from = GetComponent<UISprite> ().height;
		refTweenHeight.to = GetComponent<UISprite> ().height - heightSubtract;
		refTweenHeight.style = UITweener.Style.Once;
		refTweenHeight.duration = 0.4f;
		
		if (playBoth) {
			refTweenHeight.PlayForward ();
			refTweenPosition.PlayForward ();
		}
		else {
			refTweenPosition.PlayForward ();
		}
	}

	/// <summary>
	/// Reverses the height unless long-pressed, then requests the production animation again while
	/// producing, because the bounce reuses the same TweenHeight and overwrites its settings.
	/// </summary>
	public void OnHalfBounceHeightAnimation()
	{
		// Long Pressed Needs to Stay Longer
		if (!IsLongPressed) {
			TweenHeight refTweenHeight = GetComponent<TweenHeight> ();
			refTweenHeight.PlayReverse ();
		}

		if(IsMachineInProductionPhase)
		{
			OnStartProductionAnimation ();
		}
	}

	public void OnHalfBouncePositionAnimation()
	{
		// Mirrors the height callback for the position tween, leaving the raised position in place
		// during a long press.
		if (!IsLongPressed) {
			TweenPosition refTweenPosition = GetComponent<TweenPosition> ();
			refTweenPosition.PlayReverse ();
		}

		if(IsMachineInProductionPhase)
		{
			OnStartProductionAnimation ();
		}
	}

	// Handle Collider On Move
	void OnTriggerEnter(Collider col) {
		
		// Handle Event
		if (CurrentState == MachineStates.MS_MOVE) {
			// Any overlap during a move turns the sprite red, which blocks both the saved drop in
			// On_DragEnd and leaving move mode.
			GetComponent<UISprite> ().color = new Color (1, 0, 0);
			CurrentState = MachineStates.MS_MOVE;
		}
	}
	void OnTriggerStay(Collider col) {
		
		// Handle Event
		if (CurrentState == MachineStates.MS_MOVE) {
			GetComponent<UISprite> ().color = new Color (1, 0, 0);
			CurrentState = MachineStates.MS_MOVE;
		}
	}
	void OnTriggerExit(Collider col) {
		
		// Handle Event
		if (CurrentState == MachineStates.MS_MOVE) {
			// Leaving an overlap turns the sprite green again; if a second collider still
			// overlaps, its OnTriggerStay sets red again on the next physics step.
			GetComponent<UISprite> ().color = new Color (0, 1, 0);
			CurrentState = MachineStates.MS_MOVE;
		}
	}
}
