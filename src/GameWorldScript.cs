/*
 * Runs the scrollable, zoomable farm world. Awake loads saved world data, registers the world
 * camera and scroll view with the GameAppManagerScript singleton, and spawns the machine tiles.
 * While the object is enabled it listens to EasyTouch events. One-finger touches hide the sickle
 * tool or close open inventory panels through the manager's toggle flags, and pinches change
 * CurrentZoomValue. Each Update keeps WorldBase aligned with the scroll view, applies the zoom,
 * and publishes whether the world is being dragged. Public methods add fixed diamond or coin
 * amounts to the player stats.
 */
using UnityEngine;
using Stores;
using UnityEngine.Advertisements;

//this is the main class where it controls the world

public class GameWorldScript : MonoBehaviour {


    // GameAppManager Reference
    protected GameAppManagerScript GameAppManagerInstance;

    // Cameras
    public Camera GameWorldCamera;

    // NGUI
    public GameObject GameWorldBase;
    public GameObject WorldBase;
    public UIScrollView WorldScrollView;
    public UIPanel WorldScrollViewPanel;
    public GameObject WorldScrollViewCollider;
    public UIPanel GameWorldPanel;
    public UIRoot GameWorldRoot;
	public UISprite GrassLayer;
    public BoxCollider WorldScrollViewBoxCollider;
    public UISprite WorldOutline;

    // World Width/Height
    private float WorldLimitWidth = 0;
	private float WorldLimitHeight = 0;

    // Mobile Stuff
    private bool Pinching;

    // Prefabs
    public GameObject MachineTilePrefab;
    public GameObject TouchPointPrefab;

    // Gameobjects
    public GameObject MachineLayer;
    public GameObject PopupBase;

    // Variables
    public float CurrentZoomValue = 1.0f;
    /// <summary>
    /// These are unscaled world sizes. ControlWorldZoom multiplies them by the zoom and subtracts
    /// the panel size to get the scroll clip region.
    /// </summary>
    public float WorldScrollWidth = 2900;
    public float WorldScrollHeight = 2900;
    /// <summary>
    /// These zoom bounds are enforced both in the pinch handlers and by the clamp in
    /// ControlWorldZoom.
    /// </summary>
    public float MinZoomValue = 0.7f;
    public float MaxZoomValue = 2.0f;

    // Delta Position
    private Vector3 DeltaPosition = Vector3.zero;



    public delegate void UnregisterWorldItemMovementHandler();
    public static event UnregisterWorldItemMovementHandler UnregisterWorldItemMovementEvent;


    // Use this for initialization
    void Awake()
    {
        GameAppManagerInstance = GameAppManagerScript.Instance;
        // World data is loaded before SetupMachines, which reads GameWorldItemList entries 0 to 6.
        GameAppManagerInstance.GameWorldManager.LoadAppStorageGameWorldData();
        GameAppManagerInstance.IsWorldDragging = true;
        // The manager's zoom starts as the camera's orthographic size. From the first Update on,
        // ControlWorldZoom replaces it with the clamped CurrentZoomValue.
        GameAppManagerInstance.CurrentZoomValue = GameWorldCamera.orthographicSize;
        GameAppManagerInstance.GameWorldScrollView = WorldScrollView;
        GameAppManagerInstance.GameWorldCameraRef = GameWorldCamera;
        SetupMachines();
    }

    // Update is called once per frame
    void Update ()
    {
        // WorldBase copies the scroll view's local position each frame so the world content
        // follows the panning.
        WorldBase.transform.localPosition = WorldScrollView.transform.localPosition;
        ControlWorldZoom();
        // This overwrites IsWorldDragging every frame from the scroll view, so values set by the
        // HUD's crop press and release hold only until the next Update here.
        GameAppManagerInstance.IsWorldDragging = WorldScrollView.isDragging;
    }

    // Handles all the event registration
    #region EventHandling
    void OnEnable()
    {
        RegisterEvents();
    }

    void OnDisable()
    {
        UnregisterEvents();
    }

    void OnDestroy()
    {
        // Removing a handler that is not subscribed is a no-op for C# events, so running this
        // after OnDisable has already done so is harmless.
        UnregisterEvents();
    }

    void RegisterEvents()
    {
        
        // 2 Fingers Touch
        // Touch Began
        EasyTouch.On_TouchStart2Fingers += OnTouchStartEvent2Fingers;

        // Pinch In
        EasyTouch.On_PinchIn += OnPinchIn;

        // Pinch Out
        EasyTouch.On_PinchOut += OnPinchOut;

        // Pinch End
        EasyTouch.On_PinchEnd += OnPinchEnd;

        // Touch Cancel
        EasyTouch.On_Cancel2Fingers += OnTouchCancelEvent2Fingers;

        // 1 Finger Touch
        // Touch Began
        EasyTouch.On_TouchStart += OnTouchStart1Finger;

        // Touch Update
        EasyTouch.On_TouchDown += OnTouchUpdate1Finger;

        // Touch End
        EasyTouch.On_TouchUp += OnTouchEnd1Finger;
    }

    void UnregisterEvents()
    {
        // 2 Fingers Touch
        // Touch Began
        EasyTouch.On_TouchStart2Fingers -= OnTouchStartEvent2Fingers;

        // Pinch In
        EasyTouch.On_PinchIn -= OnPinchIn;

        // Pinch Out
        EasyTouch.On_PinchOut -= OnPinchOut;

        // Pinch End
        EasyTouch.On_PinchEnd -= OnPinchEnd;

        // Touch Cancel
        EasyTouch.On_Cancel2Fingers -= OnTouchCancelEvent2Fingers;

        // 1 Finger Touch
        // Touch Began
        EasyTouch.On_TouchStart -= OnTouchStart1Finger;

        // Touch Update
        EasyTouch.On_TouchDown -= OnTouchUpdate1Finger;

        // Touch End
        EasyTouch.On_TouchUp -= OnTouchEnd1Finger; 
    }
    #endregion

    #region TouchEvents
    //Touch Event 1 Finger
    //Event that checks whether to hide the sickle or not
    void OnTouchStart1Finger(Gesture gesture)
    {
        // Close the Sickle Tool when scrolling
        if (GameAppManagerInstance.SickleObject.activeSelf)
        {
            // Hides the sickle when a touch starts on any object not named "SickleItemPrefab",
            // unless the sickle script reports it is being dragged.
            if (gesture.pickObject.name != "SickleItemPrefab" 
                && !GameAppManagerInstance.SickleObject.GetComponent<SickleItemScript>().IsDragging)
            {
                GameAppManagerInstance.SickleObject.SetActive(false);  
            }
        }
    }

    void OnTouchUpdate1Finger(Gesture gesture)
    {
        // Close the inventory when scrolling
        if (gesture.pickObject == WorldScrollViewCollider)
        {
            // Panels close only when a touch on the world scroll collider has become a scroll
            // drag. The close is done by setting the flags the HUD consumes in its Update.
            if (WorldScrollView.isDragging)
            {
                if (GameAppManagerInstance.IsCropInventoryTabOpen)
                {
                    GameAppManagerInstance.ToggleCropInventoryTab = true;
                }

                if (GameAppManagerInstance.IsMachineInventoryTabOpen)
                {
                    GameAppManagerInstance.ToggleMachineInventoryTab = true;
                }
            }
        }
    }

    void OnTouchEnd1Finger(Gesture gesture)
    {
    }

    //End of Touch Event 1 Finger
    
    //Touch Event 2 Finger
    void OnTouchStartEvent2Fingers(Gesture gesture)
    {
        //Enable Pinch Gesture
        EasyTouch.SetEnablePinch(true);
        UnityEngine.Debug.Log("Touch Detected");
    }

    //Pinch Gesture Event for 2 Finger Touch
    void OnPinchIn(Gesture gesture)
    {
        UnityEngine.Debug.Log("Pinch In");
        if (CurrentZoomValue > MinZoomValue)
        {
            // The step is deltaPinch times deltaTime times 0.2. For example, deltaPinch 50 at 0.02
            // s per frame lowers the zoom by 0.2, from 1.0 to 0.8, and the result is then clamped
            // to the bounds.
            CurrentZoomValue -= gesture.deltaPinch * Time.deltaTime * 0.2f;
            if (CurrentZoomValue >= MaxZoomValue)
            {
                CurrentZoomValue = MaxZoomValue;
            }

            if (CurrentZoomValue <= MinZoomValue)
            {
                CurrentZoomValue = MinZoomValue;
            }         
       }
    }   

    void OnPinchOut(Gesture gesture)
    {
        UnityEngine.Debug.Log("Pinch Out");
        if (CurrentZoomValue < MaxZoomValue)
        {
            // This mirrors pinch in. For example, 1.9 plus a 0.2 step would give 2.1, which is
            // clamped to 2.0.
            CurrentZoomValue += gesture.deltaPinch * Time.deltaTime * 0.2f;
            if (CurrentZoomValue >= MaxZoomValue)
            {
                CurrentZoomValue = MaxZoomValue;
            }

            if (CurrentZoomValue <= MinZoomValue)
            {
                CurrentZoomValue = MinZoomValue;
            }
        }
    }

    void OnPinchEnd(Gesture gesture)
    {
        UnityEngine.Debug.Log("Pinch End");
    }

    void OnTouchCancelEvent2Fingers(Gesture gesture)
    {
        UnityEngine.Debug.Log("Cancel Touch");
    }
    //End of Touch Event 2 Finger
    #endregion

    // Custom Methods 
    // Control world zoom with the camera
    public void ControlWorldZoom()
    {
		// Clamping again keeps values written from outside the pinch handlers in range. For
		// example, zoom 1.5 with a panel 1024 wide gives a clip width of 2900 * 1.5 - 1024 = 3326.
		float cZoomValue = Mathf.Clamp (CurrentZoomValue, MinZoomValue, MaxZoomValue);
        WorldBase.transform.localScale  = new Vector3(cZoomValue, cZoomValue, 1);
        float tScrollWidth = (WorldScrollWidth * cZoomValue) - GameWorldPanel.width;
        float tScrollHeight = (WorldScrollHeight * cZoomValue) - GameWorldPanel.height;
        // Keeps the clip region's centre and changes only its size, so the scrollable area grows
        // with the zoom.
        WorldScrollViewPanel.baseClipRegion = new Vector4(WorldScrollViewPanel.baseClipRegion.x,WorldScrollViewPanel.baseClipRegion.y, tScrollWidth, tScrollHeight);
        GameAppManagerInstance.CurrentZoomValue = cZoomValue;
    }


    //Setup initial machines positions
    private void SetupMachines()
    {
        // Always creates seven tiles from the first seven GameWorldItemList entries, so that list
        // must hold at least seven items.
        for (int i = 0; i < 7; i++)
        {
            // Initialize
            GameObject tMachineTileTempGObj = NGUITools.AddChild(MachineLayer, MachineTilePrefab);
            MachineTileScript tMachineTileScriptTemp = tMachineTileTempGObj.GetComponent<MachineTileScript>();

            // Assign values
            tMachineTileScriptTemp.GameWorldItemIndex = GameAppManagerInstance.GameWorldManager.GameWorldItemList[i].ItemIndex;
            tMachineTileScriptTemp.MachineInventoryItemIndex = GameAppManagerInstance.GameWorldManager.GameWorldItemList[i].InventoryItemIndex;
            tMachineTileScriptTemp.WorldCamera = GameWorldCamera;
            tMachineTileScriptTemp.PopupMenuParent = PopupBase;

            // Create the Drag scroll view reference url
            UIDragScrollView machineDragScrollScript = tMachineTileScriptTemp.GetComponent<UIDragScrollView>();
            // Dragging on a tile pans the world scroll view.
            machineDragScrollScript.scrollView = WorldScrollView;
   

            // Call machine tile script initialization
            tMachineTileScriptTemp.Initialize();

            // Add into the reference list
            GameAppManagerInstance.MachineTilesList.Add(tMachineTileTempGObj);
        }
    }

    /// <summary>
    /// Adds 50 diamonds to PlayerStats. AddDiamond2 to AddDiamond6 add 130, 275, 750, 1500 and 3750
    /// in the same way.
    /// </summary>
    public void AddDiamond1()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 50;
    }

    public void AddDiamond2()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 130;
    }

    public void AddDiamond3()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 275;
    }

    public void AddDiamond4()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 750;
    }

    public void AddDiamond5()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 1500;
    }

    public void AddDiamond6()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Diamonds += 3750;
    }


    /// <summary>
    /// Adds 50 coins to PlayerStats.
    /// </summary>
    public void AddMoneyAd()
    {
        GameAppManagerInstance.GamePlayerManager.PlayerStats.Coins += 50;
    }


}
