/*
 * Reads and rewrites harvest pod state kept as JSON files, using JsonUtility. The files ship in the
 * read-only streaming assets folder. Awake reads the default HarvestJ.json. SaveDataHarvest loads
 * the file numbered by ID, from the saved copy if there is one, overwrites the name, pod state and
 * selected pod, and writes the copy pretty-printed to the persistent data folder.
 */
using System.IO;
using UnityEngine;

public class ScriptDataSave : MonoBehaviour
{
    //Harvest
    private string filePathH;
    private string jsonStringH;
    
    void Awake()
    {
        //Harvest
        filePathH = Application.streamingAssetsPath + "/HarvestJ.json";
        jsonStringH = File.ReadAllText(filePathH);

        
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    public void SaveDataHarvest(int IDNumber, string incName, int incState, int incPodSelected)
    {
        // An ID of 3 gives HarvestJ3.json; the shipped file must exist, because ReadAllText throws
        // instead of creating it.
        string incFilePath = "/HarvestJ" + IDNumber + ".json";

        filePathH = Application.persistentDataPath + incFilePath;
        jsonStringH = File.ReadAllText(File.Exists(filePathH) ? filePathH : Application.streamingAssetsPath + incFilePath);

        HarvestData savedHarvestData = JsonUtility.FromJson<HarvestData>(jsonStringH);

        savedHarvestData.Name = incName;
        savedHarvestData.PodState = incState;
        savedHarvestData.PodSelected = incPodSelected;

        string json = JsonUtility.ToJson(savedHarvestData, true);
        File.WriteAllText(filePathH, json);

    }

    public void LoadMissionsHarvestMultiple(int PodId, string nameN, string descN)
    {
        // filePathH holds whichever path was set last, either the default from Awake or the most
        // recent save.
        if (File.Exists(filePathH))
        {
            filePathH = Application.streamingAssetsPath + "/HarvestJ.json";
            jsonStringH = File.ReadAllText(filePathH);
            HarvestData harvestData = JsonUtility.FromJson<HarvestData>(jsonStringH);
        }
        else
        {
            print("path does not exsist");
        }
    }
    
    /// <summary>
    /// The field names must match the JSON keys for JsonUtility to fill them; keys with no matching
    /// field are ignored.
    /// </summary>
    [System.Serializable]
    public class HarvestData
    {
        public string Name;
        public int PodState;
        public int PodSelected;
    }
}
