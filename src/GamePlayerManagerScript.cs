/*
 * Keeps the player's statistics object and inventory list in memory and moves them between JSON
 * text and three stores: a text asset in a Resources folder, a .json file under the persistent
 * data path, and older PlayerPrefs keys. Initialize must run first, because it creates the
 * statistics object and the private file helper that every app-storage load and save, and each
 * install save, calls. JSON loads replace PlayerStats or PlayerInventoryList with new objects. The
 * PlayerPrefs loaders instead overwrite fields of objects already present.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class GamePlayerManagerScript : MonoBehaviour {
    /// <summary>
    /// Created only in Initialize; any method that calls it throws a NullReferenceException if
    /// Initialize has not run.
    /// </summary>
    private FileHelperScript FileHelper;
    public PlayerStatisticsScript PlayerStats;
    public string PlayerStatsDataFileName = "PlayerStatsDataFile";
    public List<PlayerInventoryItemScript> PlayerInventoryList = new List<PlayerInventoryItemScript>();
    public string PlayerInventoryDataFileName = "PlayerInventoryDataFile";


    public void Initialize()
    {
        PlayerStats = new PlayerStatisticsScript();
        FileHelper = new FileHelperScript();
    }

    #region PlayerStatsData
    public void LoadInstallPlayerStatsData()
    {
        string jsonFile = PlayerStatsDataFileName;
        // Resources.Load takes the name without extension, so it finds the .txt that
        // SaveInstallPlayerStatsData writes under Application.dataPath/Resources; a missing asset
        // gives null and PlayerStats stays as it was.
        TextAsset jsonFileSO = (TextAsset)Resources.Load(jsonFile, typeof(TextAsset));
        if (jsonFileSO != null)
        {
            PlayerStats = JsonReader.Deserialize<PlayerStatisticsScript>(jsonFileSO.text);
            PlayerStats.PrintPlayerStatisticsData();
        }
        else {
            Debug.Log("LoadInstallPlayerStatsData : File No Exist :" + jsonFile);
        }
    }

    public void SaveInstallPlayerStatsData()
    {
        // The .txt extension makes Unity import the file as a TextAsset, which is the type
        // LoadInstallPlayerStatsData asks Resources.Load for.
        string jsonFile = Application.dataPath + "/Resources/" + PlayerStatsDataFileName + ".txt";
        Debug.Log(jsonFile);

        PlayerStats.PrintPlayerStatisticsData();
        FileHelper.WriteJsonFileSO<PlayerStatisticsScript>(jsonFile, PlayerStats);
    }



    public void LoadAppStoragePlayerStatsData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerStatsDataFileName + ".json";

        // With no saved file the current PlayerStats, such as the default object from Initialize,
        // is kept.
        if (!File.Exists(jsonFile)) {
            Debug.Log("LoadAppStoragePlayerStatsData : File No Exist " + jsonFile);
            return;
        }

        PlayerStats = FileHelper.ReadJsonFileSO<PlayerStatisticsScript>(jsonFile);
        Debug.Log(jsonFile + " " + PlayerStats.PrintPlayerStatisticsData());
    }

    public void ClearAppStoragePlayerStatsData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerStatsDataFileName + ".json";

        if (!File.Exists(jsonFile))
        {
            Debug.Log("LoadAppStoragePlayerStatsData : File No Exist " + jsonFile);
            return;
        }

        File.Delete(jsonFile);
    }

    public void SaveAppStoragePlayerStatsData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerStatsDataFileName + ".json";

        PlayerStats.PrintPlayerStatisticsData();
        FileHelper.WriteJsonFileSO<PlayerStatisticsScript>(jsonFile, PlayerStats);
    }

    internal void LoadOldPlayerStatsData()
    {
        // Missing keys give the PlayerPrefs defaults, an empty string or 0, so these fields are
        // overwritten even when no old data exists.
        PlayerStats.UserName = PlayerPrefs.GetString("GanjaFarm_UserData_Personal_userName");
        PlayerStats.TownName = PlayerPrefs.GetString("GanjaFarm_UserData_Personal_townName");

        PlayerStats.Coins = PlayerPrefs.GetInt("GanjaFarm_GameStats_Currencies_cash");
        PlayerStats.Diamonds = PlayerPrefs.GetInt("GanjaFarm_GameStats_Currencies_diamonds");
        PlayerStats.Level = PlayerPrefs.GetInt("GanjaFarm_GameStats_Progress_level");
        PlayerStats.Experience = PlayerPrefs.GetInt("GanjaFarm_GameStats_Progress_currentExp");

    }

    #endregion

    #region PlayerInventoryData

    public void LoadInstallPlayerInventoryData()
    {
        string jsonFile = PlayerInventoryDataFileName;
        TextAsset jsonFileSO = (TextAsset)Resources.Load(jsonFile, typeof(TextAsset));

        if (jsonFileSO != null)
        {
            // The JSON holds an array, which is wrapped in a new list; this replaces the old list
            // instance, so references held elsewhere to the previous list stop tracking it.
            PlayerInventoryList = new List<PlayerInventoryItemScript>(JsonReader.Deserialize<PlayerInventoryItemScript[]>(jsonFileSO.text));

            for (int i = 0; i < PlayerInventoryList.Count; i++) {
                PlayerInventoryList[i].PrintPlayerInventoryData();
            }
        }
        else {
            Debug.Log("LoadInstallPlayerInventoryData : File No Exist");
        }
    }

    public void SaveInstallPlayerInventoryData()
    {
        string jsonFile = Application.dataPath + "/Resources/" + PlayerInventoryDataFileName + ".txt";
        Debug.Log("SaveInstallPlayerInventoryData" + jsonFile);
        for (int i = 0; i < PlayerInventoryList.Count; i++) {
            PlayerInventoryList[i].PrintPlayerInventoryData();
        }
        FileHelper.WriteJsonFile<PlayerInventoryItemScript>(jsonFile, PlayerInventoryList);
    }

    public void ClearInstallPlayerInventoryData()
    {
        // Clearing before saving rewrites the Resources file with an empty list, so the next
        // install load yields no items.
        PlayerInventoryList.Clear();
        SaveInstallPlayerInventoryData();
    }

    public void LoadAppStoragePlayerInventoryData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerInventoryDataFileName + ".json";

        if (!File.Exists(jsonFile)){
            Debug.Log("LoadAppStoragePlayerInventoryData:" + jsonFile);
            return;
        }

        PlayerInventoryList =FileHelper.ReadJsonFile<PlayerInventoryItemScript>(jsonFile);
        for (int i = 0; i < PlayerInventoryList.Count; i++) {
            PlayerInventoryList[i].PrintPlayerInventoryData();
        }
    }

    public void SaveAppStoragePlayerInventoryData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerInventoryDataFileName + ".json";
        Debug.Log(jsonFile);
        for (int i = 0; i < PlayerInventoryList.Count; i++) {
            PlayerInventoryList[i].PrintPlayerInventoryData();
        }
        FileHelper.WriteJsonFile<PlayerInventoryItemScript>(jsonFile, PlayerInventoryList);
    }

    public void ClearAppStoragePlayerInventoryData()
    {
        string jsonFile = Application.persistentDataPath + "/" + PlayerInventoryDataFileName + ".json";
        Debug.Log(jsonFile);

        for (int i = 0; i < PlayerInventoryList.Count; i++) {
            PlayerInventoryList[i].PrintPlayerInventoryData();
        }

        File.Delete(jsonFile);
    }

    /// <summary>
    /// Only items already in PlayerInventoryList are updated, so the list must be loaded before
    /// this runs.
    /// </summary>
    internal void LoadOldPlayerInventoryData()
    {
        for (int i = 0; i < PlayerInventoryList.Count; i++)
        {
            string loadItemName = PlayerInventoryList[i].ItemName;
            loadItemName = ConvertNewInvenItemNameToOldName(loadItemName);
            // The harvest key uses the converted name, while the random-item key uses ItemName
            // unchanged; an item named "Red Leaf" gives the suffixes "redleaf" and "Red Leaf".
            string harvestInvenKeyName = "GanjaFarm_Inventory_Harvest_" + loadItemName;
            string farmItemInvenKeyName = "GanjaFarm_RandomItem_" + PlayerInventoryList[i].ItemName;
            // The harvest key wins when both exist; with neither, ItemAmount keeps its current
            // value.
            if (PlayerPrefs.HasKey(harvestInvenKeyName))
            {
                PlayerInventoryList[i].ItemAmount = PlayerPrefs.GetInt(harvestInvenKeyName);
            }
            else if (PlayerPrefs.HasKey(farmItemInvenKeyName))
            {
                PlayerInventoryList[i].ItemAmount = PlayerPrefs.GetInt(farmItemInvenKeyName);
            }
            else
            {
                Debug.Log("LoadOldInventory " + harvestInvenKeyName + " no exist");
            }
        }
    }

    /// <summary>
    /// Takes a current item name despite the parameter name, lowercases it and removes spaces, then
    /// swaps two names for older spellings: "K 2" becomes "k2" and then "ktwee", while "Red Leaf"
    /// becomes "redleaf" and is returned as is. A null input throws.
    /// </summary>
    public string ConvertNewInvenItemNameToOldName(string oldName)
    {
        string convertedName = oldName.ToLower().Replace(" ", string.Empty);
        if (convertedName == "k2") {
            convertedName = "ktwee";
        }
        if (convertedName == "pinkpanther") {
            convertedName = "pinkpanter";
        }
        return convertedName;
    }

    public int GetInventoryItemIndexFromOldName(string oldName) {
        for (int i = 0; i < PlayerInventoryList.Count; i++) {
            string itemName = PlayerInventoryList[i].ItemName;
            itemName = ConvertNewInvenItemNameToOldName(itemName);

            // oldName is compared without conversion, so it must already be lowercase with no
            // spaces; the first match wins.
            if (itemName == oldName) {
                return i;
            }
        }
        Debug.Log("\tGetInventoryItemIndexFromOldName Error" + oldName + " ");
     
        // -1 means no match, so callers must check it before indexing the list.
        return -1;
    }


    #endregion

}
