using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game from a start of the program, in its own save folder, by typed commands
public abstract class GameTest : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Engine.Reset();
        GameScenes.Register();
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    protected GameAppManagerScript App { get { return GameAppManagerScript.Instance; } }
    protected PlayerStatisticsScript Stats { get { return App.GamePlayerManager.PlayerStats; } }
    protected List<PlayerInventoryItemScript> Inventory { get { return App.GamePlayerManager.PlayerInventoryList; } }

    // Every inventory item at that amount
    protected void Stock(int amount)
    {
        foreach (PlayerInventoryItemScript item in Inventory)
        {
            item.ItemAmount = amount;
        }
    }

    // A new start of the program at the scene, as the engine does
    protected void Start(string scene)
    {
        Engine.Reset();
        Player.Start(scene);
        Engine.Frame();
    }

    // The tutorial done before, a start goes straight through the loading scene to the game
    protected void StartGame()
    {
        PlayerPrefs.SetInt("TutorialDone", 1);
        Start("LoadingScene");
    }

    // Runs the typed commands and returns what they printed
    protected string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Player.Execute(command, output);
        }
        return output.ToString();
    }

    protected string Screen()
    {
        return Do("show");
    }

    protected string Text(string name)
    {
        GameObject go = Player.Find(name);
        Assert.NotNull(go);
        UILabel label = go.GetComponent<UILabel>();
        return label != null ? label.text : go.GetComponent<UnityEngine.UI.Text>().text;
    }
}
