/*
 * Serializable data shapes for saved game data. JsonWrapper holds one GameData, which has a date,
 * a time and a list of quests. Quest and HarvestList share name, desc and an integer status.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameData
{
    public string date=string.Empty;
    public string time=string.Empty;
    public List<Quest> quests = new List<Quest>();
}

[System.Serializable]
public class HarvestList
{
    public string name = string.Empty;
    public string desc = string.Empty;
    public int status;
}

[System.Serializable]
public class JsonWrapper
{
    public GameData gameData;
}

[System.Serializable]
public class Quest
{
    public string name =string.Empty;
    public string desc = string.Empty;
    public int status;
}
