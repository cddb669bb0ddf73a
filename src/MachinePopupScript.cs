/*
 * Drives a machine's popup for the owning MachineTileScript. Initialize fills the product buttons
 * from the machine's inventory entry and activates as many manufacture slots as the current
 * upgrade level allows. OnUpdate then ticks those slots. Placing a product consumes the required
 * items and starts the first free slot; collecting a ready slot resets it. Each of these steps
 * writes the slot state into the world item's manufacture list and saves it. ProductsInSlotCount
 * is copied from the tile, changed on place and collect, and written back to the tile on each
 * change and on ExitPopup. The upgrade button spawns MachineUpgradePopupScript, which calls
 * UpgradeItemSlots back after an upgrade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachinePopupScript : BasePopupScript
{
	/// <summary>
	/// Index j of this list becomes a slot's ProductID. Initialize shows the first
	/// ProductItemList.Count entries, so the list must be at least that long.
	/// </summary>
	public List<MachineProductItemScript> MachineProductsList = new List<MachineProductItemScript>();
	/// <summary>
	/// Parallel by index to the tile's MachineManufactureSlotInfoList and the world item's
	/// GameWorldItemManufactureStateList; only the first SlotCount entries for the current upgrade
	/// level are used.
	/// </summary>
	public List<GameObject> MachineManufactureSlotList = new List<GameObject>();
	/// <summary>
	/// Star i is lit (alpha 1) once the upgrade level is greater than i.
	/// </summary>
	public List<GameObject> UpgradeStarList = new List<GameObject>();

	public GameObject UpgradeButtonObject;
	public GameObject placeButton;

	public UILabel MachineTitleLabel;

	public GameObject UpgradeButton;


	//Upgrade nums
	private int TotalDuration;
    
	public int ProductsInSlotCount;

	private GameObject UpgradePopupObjectInstance;
	/// <summary>
	/// Set only in Initialize; while null, UpdateProductManufacture and the fast-forward slot loop
	/// do nothing.
	/// </summary>
	private MachineTileScript MachineTileScriptInstance;

	[HideInInspector]
	public bool IsInitialized;
	private int TimeDuration=80;

	/// <summary>
	/// Product last tapped, null until the first tap. OnPlaceClicked places only when the pressed
	/// place button belongs to this product.
	/// </summary>
	private MachineProductItemScript CurrentProduct;
	
	private int UpgradeStarIndex;

    /// <summary>
    /// Static, so it is shared by all machine popups. After Start it holds 60, and OnPlaceClicked
    /// stores that value under the same PlayerPrefs key.
    /// </summary>
    public static int slotTime;


    public override void OnAwake()
	{
	}

    public void Start()
    {
        slotTime = PlayerPrefs.GetInt("slotTime");
        slotTime = 60;
    }

	public override void Initialize()
	{

		MachineTileScript ThisMachineTileScript = ThisGameObject.GetComponent<MachineTileScript>();
		MachineTileScriptInstance = ThisMachineTileScript;

        Debug.Log("machinePopup : init - SlotCount "+ ThisMachineTileScript.ProductInSlotCount);
		ProductsInSlotCount = ThisMachineTileScript.ProductInSlotCount;
		// Level 3 or higher hides the upgrade button; UpgradeItemSlots repeats this check.
		if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[ThisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel>=3)
		{
			UpgradeButton.SetActive(false);
		}

		MachineTitleLabel.text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ItemName;

		int productItemCount = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ProductItemList.Count;
		int productRequiredItemCount = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList.Count;

        Debug.Log("productItemCount " +productItemCount);
        for (int i = 0; i < productItemCount;i++)
		{
			MachineProductsList[i].gameObject.SetActive(true);
			MachineProductsList[i].MachineNameLabel.text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ProductItemList[i].ProductName;


			MachineProductsList[i].ItemIcon.spriteName = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ProductItemList[i].ProductItemSprite.SpriteName;

			Debug.Log(i + " thisMachineTileScript.MachineInventoryItemIndex " + ThisMachineTileScript.MachineInventoryItemIndex);

			// The required-item labels come from the machine's ProductRequiredItemList, not from
			// product i, so every product button shows the same requirement labels.
			for (int j=0;j<productRequiredItemCount;j++)
			{
				MachineProductsList[i].ItemNameLabel[j].text = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[ThisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList[j].Label;
                if(!MachineProductsList[i].ItemNameLabel[j].gameObject.activeSelf)
                {
                    MachineProductsList[i].ItemNameLabel[j].gameObject.SetActive(true);
                }
				
			}

		}
		// Activates and binds the slots for the current upgrade level before IsInitialized is set.
		UpgradeItemSlots();

		IsInitialized = true;
	}

	

	public override void OnUpdate()
	{
		UpdateProductManufacture();
	}

	public override void ExitPopup()
	{
		// Hands the slot count back so the tile keeps it after the popup closes.
		ThisGameObject.GetComponent<MachineTileScript>().IsPopupDisplayed = false;
		ThisGameObject.GetComponent<MachineTileScript>().ProductInSlotCount = ProductsInSlotCount;
	}

	private void OnProductPressed(GameObject buttonObject)
	{
	}

	private void OnProductReleased(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		// A first tap, or a repeat tap on the same product, shows its place button and
		// description, then restarts the hide timer.
		if (CurrentProduct == buttonObject.GetComponent<MachineProductItemScript>() || CurrentProduct == null)
		{
			CurrentProduct = buttonObject.GetComponent<MachineProductItemScript>();
			CurrentProduct.PlaceButton.SetActive(true);
			CurrentProduct.DescCloud.SetActive(true);
			// Stopping by name before starting keeps only one timer running, so the 2 seconds
			// count from the latest tap. The coroutine must be started by its string name for
			// StopCoroutine by name to find it.
			StopCoroutine("DelayOnProductSelection");
			StartCoroutine("DelayOnProductSelection");
		}
		else if (CurrentProduct != buttonObject.GetComponent<MachineProductItemScript>())
		{
			StopCoroutine("DelayOnProductSelection");
			// Tapping a different product hides the old one's controls first, then shows the new
			// one's.
			CurrentProduct.PlaceButton.SetActive(false);
			CurrentProduct.DescCloud.SetActive(false);
			CurrentProduct = buttonObject.GetComponent<MachineProductItemScript>();
			CurrentProduct.PlaceButton.SetActive(true);
			CurrentProduct.DescCloud.SetActive(true);
			StartCoroutine("DelayOnProductSelection");
		}
	}

	IEnumerator DelayOnProductSelection()
	{
		yield return new WaitForSeconds(2f);
		// Hides whatever CurrentProduct is at that moment but keeps it selected, so a later place
		// click still matches it.
		CurrentProduct.DescCloud.SetActive(false);
		CurrentProduct.PlaceButton.SetActive(false);
		StopCoroutine("DelayOnProductSelection");
        
	}

	private void OnPlaceClicked(GameObject buttonObject)
	{
        
        print("clicked 1");

        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
	
		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachineTileScript>();

		// Two parallel lists by requirement index: the amount the player owns, read through
		// StorageBarnIndex, and the amount required.
		List<int> PlayerItemAmountList = new List<int>();
		List<int> RequiredItemAmountList = new List<int>();

		for (int j = 0; j < GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList.Count; j++)
		{
			Debug.Log(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList[j].StorageBarnIndex].ItemName);
			PlayerItemAmountList.Add(GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList[j].StorageBarnIndex].ItemAmount);
			RequiredItemAmountList.Add(GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList[j].ItemAmount);
		}

		for (int i = 0; i < RequiredItemAmountList.Count;i++)
		{
            print("clicked 3");
            placeButton.SetActive(false);
            Debug.Log("Available : " + PlayerItemAmountList[i].ToString() + " Required : " + RequiredItemAmountList[i].ToString());
            // The first shortage opens a message box (prefab 9) and returns before any item is
            // taken.
            if (PlayerItemAmountList[i] < RequiredItemAmountList[i])
			{
				GameObject MessageBoxPopupObject = NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab(9));
				MessageBoxPopupObject.GetComponent<MessageBoxPopupScript>().MessageTitleLabel.text = "ooopppsss";
				MessageBoxPopupObject.GetComponent<MessageBoxPopupScript>().MessageContent.text = " Not enough items to produce the machine product ";
				return;
			}
		}


		// The slot count depends on the world item's current upgrade level.
		int NumSlots = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].UpgradeLevelList[GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel].SlotCount;
		for (int i=0;i<NumSlots;i++)
		{
			MachineManufactureSlotScript machineManufactureSlotScript = MachineManufactureSlotList[i].GetComponent<MachineManufactureSlotScript>();
			// Takes the first unoccupied slot, and only if the pressed button's parent is the
			// selected product. If every slot is occupied, nothing is consumed and nothing starts.
			if (!thisMachineTileScript.MachineManufactureSlotInfoList[i].IsSlotOccupied && CurrentProduct == buttonObject.transform.parent.gameObject.GetComponent<MachineProductItemScript>())
			{
				for (int k = 0; k < RequiredItemAmountList.Count; k++)
				{
					// Items are deducted only after a free slot is found, then saved at once.
					GameAppManagerInstance.GamePlayerManager.PlayerInventoryList[GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].ProductRequiredItemList[k].StorageBarnIndex].ItemAmount -= RequiredItemAmountList[k];
				}
				GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();

                PlayerPrefs.SetInt("slotTime", slotTime);
                // Starts the slot's timer; its start time and CountSeconds are copied into the
                // persisted state below.
                thisMachineTileScript.MachineManufactureSlotInfoList[i].StartManufacture(1000);
                print(PlayerPrefs.GetInt("slotTime") + "constant slottime updating");

                thisMachineTileScript.IsMachineInProductionPhase = true;
                
                machineManufactureSlotScript.ItemIcon.spriteName = CurrentProduct.ItemIcon.spriteName;

				// ProductID is the product's index in MachineProductsList; the collect handler
				// passes it to the slot's PurchaseItem.
				for (int j =0;j<MachineProductsList.Count;j++)
				{
					if(CurrentProduct == MachineProductsList[j])
					{
						thisMachineTileScript.MachineManufactureSlotInfoList[i].ProductID = j;
						break;
					}
				}
				// Records the sprite name with half the icon's width and height.
				thisMachineTileScript.MachineManufactureSlotInfoList[i].ProductSpriteInfo = new SpriteItemDataScript(CurrentProduct.ItemIcon.spriteName,CurrentProduct.ItemIcon.width/2,CurrentProduct.ItemIcon.height/2);
				// The world item's state for slot i mirrors the slot info, so manufacture can be
				// stored and read back; it is saved right after.
				GameWorldItemManufactureStateScript manufactureState = GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i];
				manufactureState.IsActive = true;
				manufactureState.ProductItemIndex = thisMachineTileScript.MachineManufactureSlotInfoList[i].ProductID;
				manufactureState.ManufactureStartTime = thisMachineTileScript.MachineManufactureSlotInfoList[i].ManufactureTime.GetStartTime();
				manufactureState.CountSeconds = thisMachineTileScript.MachineManufactureSlotInfoList[i].ManufactureTime.CountSeconds;
				manufactureState.ProductSpriteInfo = thisMachineTileScript.MachineManufactureSlotInfoList[i].ProductSpriteInfo;
				GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData();
                machineManufactureSlotScript.StartManufacture();
				thisMachineTileScript.OnStartProductionAnimation();
				// The count is pushed to the tile immediately, not only on ExitPopup.
				ProductsInSlotCount++;
				thisMachineTileScript.ProductInSlotCount = ProductsInSlotCount;

                print("indexxx"+thisMachineTileScript.GameWorldItemIndex);
               
                // One slot per click.
                break;

			}
		}
        
    }

	private void OnProductManufactureSlotClicked(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachineTileScript>();
		int NumSlots = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].UpgradeLevelList[GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel].SlotCount;
		for (int i = 0; i < NumSlots; i++)
		{
			MachineManufactureSlotScript machineManufactureSlotScript = MachineManufactureSlotList[i].GetComponent<MachineManufactureSlotScript>();
			// Acts only on the slot whose object was clicked and only when its product is ready.
			if (thisMachineTileScript.MachineManufactureSlotInfoList[i].IsProductReady && MachineManufactureSlotList[i] == buttonObject)
			{
				thisMachineTileScript.MachineManufactureSlotInfoList[i].PurchaseItem();
				machineManufactureSlotScript.PurchaseItem(thisMachineTileScript.MachineInventoryItemIndex,thisMachineTileScript.MachineManufactureSlotInfoList[i].ProductID);

				ProductsInSlotCount--;
				thisMachineTileScript.ProductInSlotCount = ProductsInSlotCount;

				Debug.Log("thisMachineTileScript.ProductInSlotCount " + thisMachineTileScript.ProductInSlotCount);
				// Resets the persisted slot: inactive, start time 0, CountSeconds 0 and
				// ProductItemIndex -1. Both world and inventory data are then saved.
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i].IsActive = false;
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i].ManufactureStartTime = 0.0f;
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i].CountSeconds = 0;
				GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i].ProductItemIndex = -1;
				GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData();
				GameAppManagerInstance.GamePlayerManager.SaveAppStoragePlayerInventoryData();
			}
		}


	}

	private void UpdateProductManufacture()
	{
		if (MachineTileScriptInstance != null)
		{
			
			// Ticks every slot visible at the current upgrade level each time OnUpdate runs.
			int NumSlots = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[MachineTileScriptInstance.MachineInventoryItemIndex].UpgradeLevelList[GameAppManagerInstance.GameWorldManager.GameWorldItemList[MachineTileScriptInstance.GameWorldItemIndex].CurrentPopupUpgradeLevel].SlotCount;
			for (int i = 0; i < NumSlots; i++)
			{
				MachineManufactureSlotScript machineManufactureSlotScript = MachineManufactureSlotList[i].GetComponent<MachineManufactureSlotScript>();
				machineManufactureSlotScript.UpdateManufacture();
			}
        }

    
        }

	private void OnUpgradeClicked(GameObject buttonObject)
	{
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);

		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachineTileScript>();

		// Spawned under this popup's parent as prefab 8.
		UpgradePopupObjectInstance = NGUITools.AddChild(transform.parent.gameObject, GameAppManagerInstance.GetPopupPrefab(8));
		// The upgrade popup's Initialize looks up MachinePopupScript on its ThisGameObject, so
		// this popup's object is handed over first.
		UpgradePopupObjectInstance.GetComponent<MachineUpgradePopupScript>().GetRespectiveObject(gameObject);
		UpgradePopupObjectInstance.GetComponent<MachineUpgradePopupScript>().Initialize();

		// Lights the star for the current level. Example: level 2 lights star index 1; level 0
		// gives -1 and lights none.
		UpgradeStarIndex = GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel-1;
      
        if (UpgradeStarIndex>-1)
        {
            
			UpgradeStarList[UpgradeStarIndex].GetComponent<UISprite>().alpha = 1f;
        }

        if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel>=3)
		{
			UpgradeButton.SetActive(false);
        }
       


	}

	/// <summary>
	/// Can run again after an upgrade. It lights stars 0 to level-1 and activates only slots that
	/// are still inactive.
	/// </summary>
	public void UpgradeItemSlots()
	{
		Debug.Log("Upgrade Item Slots");
		MachineTileScript thisMachineTileScript = ThisGameObject.GetComponent<MachineTileScript>();
		int NumSlots = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[thisMachineTileScript.MachineInventoryItemIndex].UpgradeLevelList[GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel].SlotCount;


		UpgradeStarIndex = GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel;
		for (int i = 0; i < UpgradeStarIndex; i++)
		{
			UpgradeStarList[i].GetComponent<UISprite>().alpha = 1f;
		}

        if (GameAppManagerInstance.GameWorldManager.GameWorldItemList[thisMachineTileScript.GameWorldItemIndex].CurrentPopupUpgradeLevel >= 3)
		{
			UpgradeButton.SetActive(false);
		}


		// Slots that are already active keep their state. Example: if level 1 has 2 slots and
		// level 2 has 3, an upgrade initializes only slot 2.
		for (int i=0;i<NumSlots;i++)
		{
			if (!MachineManufactureSlotList[i].activeSelf)
			{
				MachineManufactureSlotList[i].SetActive(true);
				MachineManufactureSlotScript machineManufactureSlotScript = MachineManufactureSlotList[i].GetComponent<MachineManufactureSlotScript>();
				// Binds the slot view to the tile's slot info at the same index before Initialize.
				machineManufactureSlotScript.MachineSlotInfoScript = thisMachineTileScript.MachineManufactureSlotInfoList[i];
				machineManufactureSlotScript.Initialize();
			}

		}
	}

	private void OnFastForwardClicked(GameObject buttonObject)
	{
        print("fast forward clicked");
		GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
		// Requires at least one diamond; with none, the need-diamond popup opens instead.
		if (GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds > 0)
		{
			GameAppManagerInstance.GameSoundManager.DiamondSpeedupSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.DiamondSpeedupSound.clip);

			if (MachineTileScriptInstance != null)
			{
				int NumSlots = GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[MachineTileScriptInstance.MachineInventoryItemIndex].UpgradeLevelList[GameAppManagerInstance.GameWorldManager.GameWorldItemList[MachineTileScriptInstance.GameWorldItemIndex].CurrentPopupUpgradeLevel].SlotCount;
				for (int i = 0; i < NumSlots; i++)
				{
					MachineManufactureSlotScript machineManufactureSlotScript = MachineManufactureSlotList[i].GetComponent<MachineManufactureSlotScript>();
					// Matches the occupied slot whose object is the fast-forward button's parent.
					if (MachineTileScriptInstance.MachineManufactureSlotInfoList[i].IsSlotOccupied && MachineManufactureSlotList[i] == buttonObject.transform.parent.gameObject)
					{
						// Zeroes the persisted countdown and saves before stopping both the slot
						// info and the slot view.
						GameAppManagerInstance.GameWorldManager.GameWorldItemList[MachineTileScriptInstance.GameWorldItemIndex].CurrentManufactureData.GameWorldItemManufactureStateList[i].CountSeconds = 0;
						GameAppManagerInstance.GameWorldManager.SaveAppStorageGameWorldData();
						MachineTileScriptInstance.MachineManufactureSlotInfoList[i].StopManufacture();
						machineManufactureSlotScript.StopManufacture();
					}
				}
			}
			// One diamond per click, taken after the slot loop.
			GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds--;
			GameAppManagerInstance.UpdateGameStats();
		}
		else
		{
			NGUITools.AddChild(GameAppManagerInstance.PopupBase, GameAppManagerInstance.GetPopupPrefab((int)PopupPrefabNameEnum.NeedDiamondPopupPrefab));
		}
	}
}
