/*
 * Drives the NGUI heads-up display. It builds the crop and machine shop grids from the inventory
 * manager, slides the two inventory panels in and out with tweens, and lets crop items be dragged
 * from the shop onto the harvest layer. Awake hands its labels and slider to the shared
 * GameAppManagerScript singleton, refreshes stats and then builds the inventory. Other scripts
 * toggle a panel indirectly by setting ToggleCropInventoryTab or ToggleMachineInventoryTab on the
 * manager. Update consumes and clears those flags, and also mirrors coins and diamonds into two
 * uGUI Text fields every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class GameHUDScript : MonoBehaviour {

    // GameAppManager Reference
    protected GameAppManagerScript GameAppManagerInstance;

    // NGUI Variables
    public GameObject CropScrollView;
    public GameObject MachineScrollView;
    public TweenPosition CropInventoryTweenPosition;
    public TweenPosition MachineInventoryTweenPosition;
    public GameObject CropShopInventoryItemPrefab;
    public GameObject MachineShopInventoryItemPrefab;
    public GameObject MachineItemPrefab;
	public UIGrid CropInventoryGrid;
	public UIGrid MachineInventoryGrid;
    public GameObject HarvestLayerBase;
    public GameObject MachineLayerBase;
    public GameObject PopupBase;
    public GameObject HelpMenu;

    // Labels
    public UILabel CoinsLabel;
    public UILabel DiamondsLabel;
    public UILabel LevelLabel;
    public UILabel ExperienceLabel;
    public UISlider ExperienceSlider;

    // Popups
    public GameObject InAppPopPrefab;
    public GameObject SettingsPrefab;

    // Lists
    [HideInInspector]
	public List<GameObject> CropInventoryItemList = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> MachineInventoryItemList = new List<GameObject>();

    // Bools
    bool CropInventoryOpen = false;
    bool MachineInventoryOpen = false;
    bool IsCropScrollViewMoving = false;

    // Script references
    UIScrollView CropScrollViewScript;

	/// <summary>
	/// These uGUI Text fields are rewritten from PlayerStats on every Update, separately from the
	/// NGUI labels handed to the manager in Awake.
	/// </summary>
	public Text _textCoinsT;
	public Text _textGemT;


    void Awake () {
        GameAppManagerInstance = GameAppManagerScript.Instance;
        // The label and slider references are handed over before UpdateGameStats is called, so
        // that refresh can reach this HUD's widgets.
        GameAppManagerInstance.CoinsLabelRef = CoinsLabel;
        GameAppManagerInstance.DiamondsLabelRef = DiamondsLabel;
        GameAppManagerInstance.LevelLabelRef = LevelLabel;
        GameAppManagerInstance.ExperienceLabelRef = ExperienceLabel;
        GameAppManagerInstance.ExperienceSliderRef = ExperienceSlider;
        GameAppManagerInstance.UpdateGameStats();
        CropScrollViewScript = CropScrollView.GetComponent<UIScrollView>();
        LoadInventory();
	}

    void Update ()
    {
       
        // Toggling through a flag lets scripts without a HUD reference, such as the world's scroll
        // handler, close an open panel. Clearing the flag afterwards makes each request toggle
        // only once.
        if (GameAppManagerInstance.ToggleCropInventoryTab)
        {
            OnCropShopButtonClicked();
            GameAppManagerInstance.ToggleCropInventoryTab = false;
        }

        if (GameAppManagerInstance.ToggleMachineInventoryTab)
        {
            OnMachineShopButtonClicked();
            GameAppManagerInstance.ToggleMachineInventoryTab = false;
        }

		_textCoinsT.text = GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins.ToString ();
		_textGemT.text = GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds.ToString ();
    }


    /// <summary>
    /// Creates one shop button per inventory entry in the manager's order, so index i of the lists
    /// here matches index i of the manager's lists. It appends without clearing and is called from
    /// Awake.
    /// </summary>
    public void LoadInventory()
    {
        for (int i = 0; i < GameAppManagerInstance.GameInventoryManager.CropInventoryItemList.Count; i++)
        {
            GameObject tShopItemButtonGObj = NGUITools.AddChild(CropInventoryGrid.gameObject, CropShopInventoryItemPrefab);
            // The prefab must carry two UIButtonMessage components. By component order, the first
            // is wired to the press handler and the second to the release handler.
            UIButtonMessage[] buttonMessages = tShopItemButtonGObj.GetComponents<UIButtonMessage>();
            buttonMessages[0].target = this.gameObject;
            buttonMessages[0].functionName = "OnCropItemPressed";
            buttonMessages[1].target = this.gameObject;
            buttonMessages[1].functionName = "OnCropItemReleased";
            tShopItemButtonGObj.GetComponent<CropInventoryItemScript>().AssignValues(GameAppManagerInstance.GameInventoryManager.CropInventoryItemList[i]);
            CropInventoryItemScript tCropItemScriptTemp = tShopItemButtonGObj.GetComponent<CropInventoryItemScript>();

            // Create the Drag scroll view reference url
            UIDragScrollView cropDragScrollScript = tCropItemScriptTemp.GetComponent<UIDragScrollView>();
            // Pointing the button's drag at the crop scroll view lets a swipe that starts on a
            // shop item scroll the list.
            cropDragScrollScript.scrollView = CropScrollView.GetComponent<UIScrollView>();


            // A crop whose UnLockLevel exceeds the player's level is greyed out and shows the
            // required level in place of its cost. It also loses button colour, scale, drag and
            // collider. For example, UnLockLevel 5 at player level 3 shows "Level : 5".
            if (tCropItemScriptTemp.CropInventoryItemData.UnLockLevel > GameAppManagerInstance.GamePlayerManager.PlayerStats.Level)
            {
                tCropItemScriptTemp.Disabled = true;
                tCropItemScriptTemp.GetComponent<UISprite>().color = Color.gray;
                tCropItemScriptTemp.ItemImageDDIcon.color = Color.gray;
                tCropItemScriptTemp.ItemImageSprite.color = Color.gray;
                tCropItemScriptTemp.ItemCostLabel.text = ("Level : " + tCropItemScriptTemp.CropInventoryItemData.UnLockLevel.ToString());
                tCropItemScriptTemp.GetComponent<UIButtonColor>().enabled = false;
                tCropItemScriptTemp.GetComponent<UIButtonScale>().enabled = false;
                tCropItemScriptTemp.GetComponent<UIDragObject>().enabled = false;
                tCropItemScriptTemp.GetComponent<BoxCollider>().enabled = false;
            }
            CropInventoryItemList.Add(tShopItemButtonGObj);
        }
        // The manager holds a reference to this same list object, not a copy.
        GameAppManagerInstance.CropInventoryItemListRef = CropInventoryItemList;

        // Setup all the machines
        for (int i = 0; i < GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList.Count; i++)
        {
            GameObject tMachineItemButtonObj = NGUITools.AddChild(MachineInventoryGrid.gameObject, MachineShopInventoryItemPrefab);
            // Clicks are routed by method name through an NGUI EventDelegate to
            // OnMachineItemClicked on this HUD.
            tMachineItemButtonObj.GetComponent<UIEventTrigger>().onClick.Add(new EventDelegate(GetComponent<GameHUDScript>(), "OnMachineItemClicked"));
            tMachineItemButtonObj.GetComponent<MachineInventoryItemScript>().AssignValues(GameAppManagerInstance.GameInventoryManager.MachineInventoryItemList[i]);
			MachineInventoryItemList.Add (tMachineItemButtonObj);
        }
        GameAppManagerInstance.MachineInventoryItemListRef = MachineInventoryItemList;
    }

    /// <summary>
    /// Starts a crop drag. The item's hidden drag icon is shown and moved under HarvestLayerBase so
    /// it can travel over the world, and the shop is closed at the end. That close works because
    /// OnCropShopButtonClicked is a toggle and the shop is open whenever one of its items is
    /// pressed.
    /// </summary>
    public void OnCropItemPressed(GameObject buttonObject)
    {
        // Can drag only if not disabled
        if (!buttonObject.GetComponent<CropInventoryItemScript>().Disabled)
        {
            // Fix for the scrollview bug
            GameAppManagerInstance.IsWorldDragging = false;

            // Reference the current item selected
            GameAppManagerInstance.CurrentSelectedCropItem = buttonObject.GetComponent<CropInventoryItemScript>();

            // Enable Drag Drop Image Icon Item to the Scroll View Object
            GameObject tDragDropItemGObj = buttonObject.GetComponent<CropInventoryItemScript>().ItemImageDDIconObject;
            tDragDropItemGObj.SetActive(true);
            // Setting transform.parent keeps the world position, and the next line then zeroes z
            // so the icon sits on the layer's plane.
            tDragDropItemGObj.transform.parent = HarvestLayerBase.transform;
            tDragDropItemGObj.transform.localPosition = new Vector3(tDragDropItemGObj.transform.localPosition.x, tDragDropItemGObj.transform.localPosition.y, 0);
            // The icon uses layer 10 while dragging, and the release handler puts it back on layer
            // 8.
            tDragDropItemGObj.layer = 10;

            // Bring the render the icon in front
            tDragDropItemGObj.GetComponent<UISprite>().depth = 21;

            // Switch on Collider for Icon
            tDragDropItemGObj.GetComponent<BoxCollider>().enabled = true;
            Vector3 tDragDropItemColliderSize = tDragDropItemGObj.GetComponent<BoxCollider>().size;
            tDragDropItemGObj.GetComponent<BoxCollider>().center = new Vector3(0, -25, 0);
            // The collider is shrunk to one eighth of its width and height, offset 25 units down
            // and given depth 100. For example, a 160 by 160 collider becomes 20 by 20.
            tDragDropItemGObj.GetComponent<BoxCollider>().size = new Vector3((tDragDropItemColliderSize.x / 8), (tDragDropItemColliderSize.y / 8), 100);

            // Mark Drag Drop UI for updating
            NGUITools.MarkParentAsChanged(tDragDropItemGObj);

            // Close shop
            OnCropShopButtonClicked();
        }
    }

    /// <summary>
    /// Ends the drag by undoing the press handler's changes. The icon goes back under the button at
    /// layer 8 and depth 8, is moved to the "3_ItemImage" child's position and hidden. World
    /// dragging is then switched back on and the world data is saved.
    /// </summary>
    public void OnCropItemReleased(GameObject buttonObject)
    {
         
        // Can drag only if not disabled
        if (!buttonObject.GetComponent<CropInventoryItemScript>().Disabled)
        {
           // Reset all the values to the original icon object
           GameObject tDragDropItemGObj = buttonObject.GetComponent<CropInventoryItemScript>().ItemImageDDIconObject;
           tDragDropItemGObj.transform.parent = buttonObject.transform;
           tDragDropItemGObj.layer = 8;
           tDragDropItemGObj.GetComponent<UISprite>().depth = 8;
           tDragDropItemGObj.GetComponent<BoxCollider>().enabled = false;

           // Mark Drag Drop UI for updating
           NGUITools.MarkParentAsChanged(tDragDropItemGObj);

           // Enable Drop Image Icon Item to the Scroll View Object
           GameObject tCachedIconGObj = buttonObject.transform.Find("3_ItemImage").gameObject;
           tDragDropItemGObj.transform.localPosition = tCachedIconGObj.transform.localPosition;
           tDragDropItemGObj.SetActive(false);

           // Update the configurations
           GameAppManagerInstance.IsWorldDragging = true;
           // Saving happens on every release of an enabled item, whether or not anything was
           // dropped.
           GameAppManagerScript.Instance.GameWorldManager.SaveAppStorageGameWorldData();

        }   
	}

    void OnMachineItemClicked()
    {
      
    }

    /// <summary>
    /// Toggles the crop panel. Opening starts a coroutine that shows the help menu later, while
    /// closing hides the help menu at once. In both cases the state is copied to the manager and a
    /// tap sound plays.
    /// </summary>
    public void OnCropShopButtonClicked()
    {

        if(CropInventoryOpen==false)
        {
            StartCoroutine(showMenu());


            CropInventoryTweenPosition.gameObject.SetActive(true);
            // repositionNow makes the UIGrid lay out its children again, so the buttons added in
            // LoadInventory are arranged before the panel slides in.
            CropInventoryGrid.repositionNow = true;
            CropInventoryTweenPosition.PlayForward();
            CropInventoryOpen = true;

        }

        else if(CropInventoryOpen == true)
        {
            HelpMenu.SetActive(false);
            CropInventoryOpen = false;
            CropInventoryTweenPosition.PlayReverse();
        }

        // Update GameApp State
        GameAppManagerInstance.IsCropInventoryTabOpen = CropInventoryOpen;
        GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);
    }


    /// <summary>
    /// Unlike the toggle, this always plays the close tween and records the closed state, so
    /// repeated calls leave the panel closed. It also activates the tween object so the reverse
    /// tween can update.
    /// </summary>
    public void CloseCropShopButtonClicked()
    {

            CropInventoryTweenPosition.gameObject.SetActive(true);
            CropInventoryGrid.repositionNow = true;
            CropInventoryTweenPosition.PlayReverse();
            CropInventoryOpen = false;
            HelpMenu.SetActive(false);

            GameAppManagerInstance.IsCropInventoryTabOpen = CropInventoryOpen;
            GameAppManagerInstance.GameSoundManager.TapSound.PlayOneShot(GameAppManagerInstance.GameSoundManager.TapSound.clip);


     }


    public void OnCropInventoryLeftSlideButton()
    {
       
            print("touched");
        
        // Pages left by 640 units only when the view sits at least 80 units left of its origin.
        // For example, at x = -640 a press moves it to 0, while at x = -50 nothing happens.
        if (CropScrollView.transform.localPosition.x <= -80.0f)
            {
                CropScrollView.GetComponent<UIScrollView>().MoveRelative(new Vector3(640.0f, 0, 0));
            }
    }

    public void OnCropInventoryRightSlideButton()
    {
      
        // Pages right while x is no further left than cellWidth times (item count minus 4). For
        // example, 10 items with cellWidth 160 give a bound of -960, so moves are allowed until x
        // drops below -960.
        if (CropScrollView.transform.localPosition.x >= -CropInventoryGrid.cellWidth * (CropInventoryItemList.Count-4))
            {
            CropScrollView.GetComponent<UIScrollView>().MoveRelative(new Vector3(-640.0f, 0, 0));

            
        }
    }

    // Machine Inventory Button Clickable Messages
    public void OnMachineShopButtonClicked()
    {
        // Works like the crop toggle but has no help menu, sound or grid reposition.
        if (MachineInventoryOpen == false)
        {
            MachineInventoryTweenPosition.gameObject.SetActive(true);
            MachineInventoryTweenPosition.PlayForward();
            MachineInventoryOpen = true;
        }    
        else if (MachineInventoryOpen == true)
        {
            MachineInventoryOpen = false;
            MachineInventoryTweenPosition.PlayReverse();
        }

        // Update GameApp logic
        GameAppManagerInstance.IsMachineInventoryTabOpen = MachineInventoryOpen;
    }

    public void OnMachineInventoryLeftSlideButton()
    {
        // Machine paging uses 100-unit steps and a -100 threshold. The right button uses the same
        // cellWidth bound formula as the crop grid.
        if (MachineScrollView.transform.localPosition.x <= -100.0f)
        {
            MachineScrollView.GetComponent<UIScrollView>().MoveRelative(new Vector3(100.0f, 0, 0));
        }
    }

    public void OnMachineInventoryRightSlideButton()
    {
        if (MachineScrollView.transform.localPosition.x >= -MachineInventoryGrid.cellWidth * (MachineInventoryItemList.Count - 4))
        {
            MachineScrollView.GetComponent<UIScrollView>().MoveRelative(new Vector3(-100.0f, 0, 0));
        }
    }

    public void OnSettingsButtonClicked()
    {
        // Open panels are closed through the manager's toggle flags, which Update consumes. A new
        // settings popup is then instantiated under PopupBase on each click.
        if (GameAppManagerInstance.IsCropInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleCropInventoryTab = true;
        }

        if (GameAppManagerInstance.IsMachineInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleMachineInventoryTab = true;
        }

        NGUITools.AddChild(PopupBase, SettingsPrefab);
    }

    /// <summary>
    /// Follows the same pattern as the settings handler but instantiates InAppPopPrefab.
    /// </summary>
    public void OnInAppClicked(GameObject buttonObject)
    {
        if (GameAppManagerInstance.IsCropInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleCropInventoryTab = true;
        }

        if (GameAppManagerInstance.IsMachineInventoryTabOpen)
        {
            GameAppManagerInstance.ToggleMachineInventoryTab = true;
        }

        NGUITools.AddChild(PopupBase, InAppPopPrefab);
    }

    /// <summary>
    /// Waits two seconds and then sets the help menu to match CropInventoryOpen at that moment, so
    /// a panel closed during the wait keeps the menu hidden.
    /// </summary>
    private IEnumerator showMenu()
    {
        
        yield return new WaitForSeconds(2f);

        if (CropInventoryOpen == true)
        {
            HelpMenu.SetActive(true);
        }
        else
        {
            HelpMenu.SetActive(false);
        }
            
    }

}
