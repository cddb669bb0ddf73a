/*
 * Round-trips the player inventory through app storage: one manager saves a list, a second,
 * separately created manager loads it, and the test checks count, order, amounts and icon names.
 * Each test instance points PERSISTENT_DATA_PATH at its own fresh temp folder and deletes it
 * afterwards, so saves from one test do not reach another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerInventoryTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public PlayerInventoryTests()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    [Fact]
    public void SavedInventoryIsReadBackByANewManager()
    {
        GamePlayerManagerScript saving = new GameObject("Saving").AddComponent<GamePlayerManagerScript>();
        saving.Initialize();
        saving.PlayerInventoryList = new List<PlayerInventoryItemScript>
        {
            new PlayerInventoryItemScript("Carrot", 3, new SpriteItemDataScript("icon_carrot", 40, 40)),
            new PlayerInventoryItemScript("Bolts", 7, new SpriteItemDataScript("icon_bolts", 40, 40)),
        };
        saving.SaveAppStoragePlayerInventoryData();

        GamePlayerManagerScript loading = new GameObject("Loading").AddComponent<GamePlayerManagerScript>();
        loading.Initialize();
        // The loader shares nothing with the saver but the folder, so these values can only come
        // from the saved data.
        loading.LoadAppStoragePlayerInventoryData();

        Assert.Equal(2, loading.PlayerInventoryList.Count);
        Assert.Equal("Bolts", loading.PlayerInventoryList[1].ItemName);
        Assert.Equal(7, loading.PlayerInventoryList[1].ItemAmount);
        Assert.Equal("icon_carrot", loading.PlayerInventoryList[0].ItemIcon.SpriteName);
    }
}
