/*
 * Survives scene loads as the shared hub for the game's managers and scene references. Awake
 * publishes the static Instance, gets the four manager components on the same object, initializes
 * three of them, and loads all data before Start picks the next scene. Data is loaded in layers:
 * installed JSON resources first, then saved files from persistent storage on top, then a one-time
 * import from PlayerPrefs, and default plane offers when none exist. UpdateGameStats is the path
 * after any currency or experience change. It raises the level against the level table, refreshes
 * the HUD labels if they are bound, unlocks world items and shop cards, and saves the stats.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

//GameAppManagerScript is the main manager, kept from the loading scene on:
//it loads the game data, holds the managers and the references the scenes share
public class GameAppManagerScript : MonoBehaviour {

    /// <summary>
    /// Set in Awake, and other code reaches the managers and scene references through it. Nothing
    /// may use it before this object's Awake has run.
    /// </summary>
    public static GameAppManagerScript Instance;

    // Managers
    public GamePlayerManagerScript GamePlayerManager;
    public GameInventoryManagerScript GameInventoryManager;
    public GameSoundManagerScript GameSoundManager;
    public GameWorldManagerScript GameWorldManager;

    // Game scene references
    public GameObject PopupBase;
    public List<GameObject> PopupPrefabList = new List<GameObject>();
    public List<UIAtlas> AtlasList = new List<UIAtlas>();
    public GameObject SickleObject;
    public GameObject DiamondSpeedUpButton;
    public UIScrollView GameWorldScrollView;
    public Camera GameWorldCameraRef;
    public List<GameObject> MachineTilesList = new List<GameObject>();
    public List<GameObject> CropInventoryItemListRef = new List<GameObject>();
    public List<GameObject> MachineInventoryItemListRef = new List<GameObject>();

    // HUD references
    public UILabel CoinsLabelRef;
    public UILabel DiamondsLabelRef;
    public UILabel LevelLabelRef;
    public UILabel ExperienceLabelRef;
    public UISlider ExperienceSliderRef;

    // States
    public bool IsWorldDragging;
    public bool IsMachineInDragMode;
    public bool IsCropInventoryTabOpen;
    public bool IsMachineInventoryTabOpen;
    public bool ToggleCropInventoryTab;
    public bool ToggleMachineInventoryTab;
    public float CurrentZoomValue = 1.0f;
    public CropInventoryItemScript CurrentSelectedCropItem;
    public int HarvestCount;
    public int HarvestRandomPick = -1;

    // Plane notes in the plane popup
    public int PlaneNoteCount = 3;
    // World item of the plane, repaired from level 5
    public int PlaneWorldItemIndex = 15;
    public int PlaneUnLockLevel = 5;

    void Awake()
    {
        Instance = this;
        // Keeps this object and its loaded managers alive when Start loads the next scene, so the
        // loaded data is not lost.
        DontDestroyOnLoad(gameObject);

        GamePlayerManager = GetComponent<GamePlayerManagerScript>();
        GameInventoryManager = GetComponent<GameInventoryManagerScript>();
        GameSoundManager = GetComponent<GameSoundManagerScript>();
        GameWorldManager = GetComponent<GameWorldManagerScript>();

        // Initialize must run before LoadGameData, because GameWorldManager creates its file
        // helper there and its storage load and save use that helper.
        GamePlayerManager.Initialize();
        GameInventoryManager.Initialize();
        GameWorldManager.Initialize();

        LoadGameData();
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first run goes to the tutorial.
    /// </summary>
    void Start()
    {
        // The loading scene goes on to the tutorial until it is done, then to the game
        Application.LoadLevel(PlayerPrefs.GetInt("TutorialDone") == 1 ? "3_GameScene" : "TutorialScene");
    }

    /// <summary>
    /// Order matters: each install load fills a list from resources, and each storage load that
    /// finds a saved file replaces that data. Reversing the two would let installed defaults
    /// overwrite saved progress.
    /// </summary>
    void LoadGameData()
    {
        // Install data
        GamePlayerManager.LoadInstallPlayerStatsData();
        GamePlayerManager.LoadInstallPlayerInventoryData();
        GameInventoryManager.LoadInstallHarvestFieldInventoryData();
        GameInventoryManager.LoadInstallCropInventoryData();
        GameInventoryManager.LoadInstallMachineInventoryData();
        GameInventoryManager.LoadInstallCustomerInventoryData();
        GameWorldManager.LoadInstallGameWorldData();
        GameWorldManager.LoadInstallGameLevelData();

        // Offers map item names through the player inventory
        GameInventoryManager.LoadInstallCustomerOffersXMLData();
        GameInventoryManager.LoadInstallPlaneOffersXMLData();

        // Saved progress
        bool hasSavedStats = File.Exists(Application.persistentDataPath + "/" + GamePlayerManager.PlayerStatsDataFileName + ".json");
        GamePlayerManager.LoadAppStoragePlayerStatsData();
        GamePlayerManager.LoadAppStoragePlayerInventoryData();
        GameInventoryManager.LoadAppStoragePlaneOffersStateData();
        GameWorldManager.LoadAppStorageGameWorldData();

        // First start after the older version: import its saved stats and inventory
        if (!hasSavedStats && PlayerPrefs.HasKey("GanjaFarm_GameStats_Currencies_cash"))
        {
            GamePlayerManager.LoadOldPlayerStatsData();
            GamePlayerManager.LoadOldPlayerInventoryData();
        }

        // First run: one plane offer per plane note
        if (GameInventoryManager.PlaneOffersStateList.Count == 0)
        {
            for (int i = 0; i < PlaneNoteCount; i++)
            {
                GameInventoryManager.PlaneOffersStateList.Add(new PlaneOffersItemStateScript(PlaneOfferItemState.POIS_ORDER_ENABLE, GameInventoryManager.GetRandomPlaneOfferDataIndex(), 0));
            }
            GameInventoryManager.SaveAppStoragePlaneOffersStateData();
        }
    }

    /// <summary>
    /// The index must be within the list, or the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public GameObject GetPopupPrefab(int index)
    {
        return PopupPrefabList[index];
    }

    public UIAtlas GetAtlas(int index)
    {
        return AtlasList[index];
    }

    // Called after every change of coins, diamonds or experience
    public void UpdateGameStats()
    {
        PlayerStatisticsScript stats = GamePlayerManager.PlayerStats;

        // Level up while the experience reaches the next level
        int nextLevelExperience = GetLevelExperience(stats.Level + 1);
        // A 0 from GetLevelExperience ends the loop at the top of the table. For example, at level
        // 2 with 350 experience and level entries 3 = 100 and 4 = 300, the level rises to 4 with
        // two level-up sounds. It then stops if there is no level 5.
        while (nextLevelExperience > 0 && stats.Experience >= nextLevelExperience)
        {
            stats.Level++;
            GameSoundManager.LevelUpSound.PlayOneShot(GameSoundManager.LevelUpSound.clip);
            nextLevelExperience = GetLevelExperience(stats.Level + 1);
        }

        // Only the coins label is checked, and the other four HUD references are used unchecked
        // whenever it is set.
        if (CoinsLabelRef != null)
        {
            CoinsLabelRef.text = stats.Coins.ToString();
            DiamondsLabelRef.text = stats.Diamonds.ToString();
            LevelLabelRef.text = stats.Level.ToString();
            // At the top of the level table the label shows the experience alone, e.g. "150";
            // otherwise it shows the experience and the target, e.g. "150/300".
            ExperienceLabelRef.text = nextLevelExperience > 0 ? stats.Experience + "/" + nextLevelExperience : stats.Experience.ToString();
            ExperienceSliderRef.value = nextLevelExperience > 0 ? stats.Experience / nextLevelExperience : 1;
        }

        // Runs on every call, so gaining a level unlocks content with no separate call. The stats
        // are saved last, after any level change.
        UnlockItems(stats.Level);

        GamePlayerManager.SaveAppStoragePlayerStatsData();
    }

    /// <summary>
    /// Linear search of the level table for the first entry with that level. A return of 0 means no
    /// such entry, which UpdateGameStats treats as the top level.
    /// </summary>
    int GetLevelExperience(int level)
    {
        for (int i = 0; i < GameWorldManager.GameLevelItemList.Count; i++)
        {
            if (GameWorldManager.GameLevelItemList[i].Level == level)
            {
                return GameWorldManager.GameLevelItemList[i].Experience;
            }
        }
        return 0;
    }

    // Moves the world items and shop cards whose unlock level is reached from locked to unlocked
    void UnlockItems(int level)
    {
        bool changed = false;
        for (int i = 0; i < GameWorldManager.GameWorldItemList.Count; i++)
        {
            GameWorldItemDataScript worldItem = GameWorldManager.GameWorldItemList[i];
            // An item unlocks once the player level reaches its unlock level; for example, the
            // plane item at index 15 unlocks at level 5 or above. Items in any other state are
            // left as they are.
            if (worldItem.CurrentState.StateType == GameWorldItemState.MS_LOCKED && GetUnLockLevel(i) <= level)
            {
                worldItem.CurrentState.StateType = GameWorldItemState.MS_UNLOCKED;
                worldItem.CurrentState.CurrentStateIndex = 1;
                changed = true;
            }
        }
        // The world data is saved and tiles are refreshed only when at least one item changed.
        // Only machine, harvest field and plane tiles are refreshed.
        if (changed)
        {
            GameWorldManager.SaveAppStorageGameWorldData();
            foreach (BaseTileScript tile in FindObjectsOfType<BaseTileScript>())
            {
                if (tile is MachineTileScript || tile is HarvestFieldScript || tile is PlaneTileScript)
                {
                    tile.UpgradeTileState();
                }
            }
        }

        // Shop cards are checked on every call, whether or not world items changed. A re-enabled
        // card gets its colors reset to white, its cost label filled, and its input components
        // switched back on.
        for (int i = 0; i < CropInventoryItemListRef.Count; i++)
        {
            CropInventoryItemScript cropItem = CropInventoryItemListRef[i].GetComponent<CropInventoryItemScript>();
            if (cropItem.Disabled && cropItem.CropInventoryItemData.UnLockLevel <= level)
            {
                cropItem.Disabled = false;
                cropItem.GetComponent<UISprite>().color = Color.white;
                cropItem.ItemImageDDIcon.color = Color.white;
                cropItem.ItemImageSprite.color = Color.white;
                cropItem.ItemCostLabel.text = cropItem.CropInventoryItemData.ItemCost;
                cropItem.GetComponent<UIButtonColor>().enabled = true;
                cropItem.GetComponent<UIButtonScale>().enabled = true;
                cropItem.GetComponent<UIDragObject>().enabled = true;
                cropItem.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Indices 0 to 6 read the machine inventory, and PlaneWorldItemIndex returns the fixed
    /// PlaneUnLockLevel. Every other index reads the harvest field inventory, each through the
    /// world item's InventoryItemIndex.
    /// </summary>
    int GetUnLockLevel(int worldItemIndex)
    {
        int inventoryIndex = GameWorldManager.GameWorldItemList[worldItemIndex].InventoryItemIndex;
        if (worldItemIndex < 7)
        {
            return GameInventoryManager.MachineInventoryItemList[inventoryIndex].UnLockLevel;
        }
        if (worldItemIndex == PlaneWorldItemIndex)
        {
            return PlaneUnLockLevel;
        }
        return GameInventoryManager.HarvestFieldInventoryItemList[inventoryIndex].UnLockLevel;
    }
}
