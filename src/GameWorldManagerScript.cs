/*
 * Holds the world item list and the level table, each first read from an installed JSON resource.
 * The world list can then be replaced from, and written back to, a JSON file in persistent
 * storage. Initialize must run before the storage methods, because it creates the file helper they
 * use.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

//GameWorldManagerScript holds the world items (machines, harvest fields, plane) and the level table
public class GameWorldManagerScript : MonoBehaviour {
    private FileHelperScript FileHelper;
    public List<GameWorldItemDataScript> GameWorldItemList = new List<GameWorldItemDataScript>();
    public string GameWorldDataFileName = "GameWorldDataFile";
    public List<GameLevelItemDataScript> GameLevelItemList = new List<GameLevelItemDataScript>();
    public string GameLevelDataFileName = "GameLevelDataFile";

    public void Initialize()
    {
        FileHelper = new FileHelperScript();
    }

    public void LoadInstallGameWorldData()
    {
        TextAsset jsonFileSO = (TextAsset)Resources.Load(GameWorldDataFileName, typeof(TextAsset));
        // A missing resource only logs, and the list keeps its previous contents, which are empty
        // at first.
        if (jsonFileSO != null)
        {
            GameWorldItemList = new List<GameWorldItemDataScript>(JsonReader.Deserialize<GameWorldItemDataScript[]>(jsonFileSO.text));
        }
        else {
            Debug.Log("LoadInstallGameWorldData : File No Exist :" + GameWorldDataFileName);
        }
    }

    /// <summary>
    /// With no saved file, the installed list stays as it is. A saved file replaces it wholesale,
    /// so the install load must run first to supply the defaults.
    /// </summary>
    public void LoadAppStorageGameWorldData()
    {
        string jsonFile = Application.persistentDataPath + "/" + GameWorldDataFileName + ".json";

        if (!File.Exists(jsonFile)) {
            Debug.Log("LoadAppStorageGameWorldData : File No Exist " + jsonFile);
            return;
        }

        GameWorldItemList = FileHelper.ReadJsonFile<GameWorldItemDataScript>(jsonFile);
    }

    public void SaveAppStorageGameWorldData()
    {
        string jsonFile = Application.persistentDataPath + "/" + GameWorldDataFileName + ".json";
        // Writes the whole list to the same path that LoadAppStorageGameWorldData reads.
        FileHelper.WriteJsonFile<GameWorldItemDataScript>(jsonFile, GameWorldItemList);
    }

    public void LoadInstallGameLevelData()
    {
        TextAsset jsonFileSO = (TextAsset)Resources.Load(GameLevelDataFileName, typeof(TextAsset));
        if (jsonFileSO != null)
        {
            GameLevelItemList = new List<GameLevelItemDataScript>(JsonReader.Deserialize<GameLevelItemDataScript[]>(jsonFileSO.text));
        }
        else {
            Debug.Log("LoadInstallGameLevelData : File No Exist :" + GameLevelDataFileName);
        }
    }
}
