/*
 * Builds the loading scene: a UI root with a Loading... label, and a separate top-level
 * GameAppManager object carrying the app, player, inventory, world and sound managers. Each sound
 * gets its own child AudioSource, and only the loop sound is set to repeat.
 */
using UnityEngine;
using static SceneBuilderScript;

// LoadingScene: the GameAppManagerScript object with its managers, kept for the rest of the game
public static class LoadingScene
{
    public static void Build()
    {
        GameObject root = Child(null, "UI Root");
        Label(root, "LoadingLabel", "Loading...");

        // The manager object is made at the top level as its own root, not under the UI root.
        GameObject manager = Child(null, "GameAppManager");
        manager.AddComponent<GameAppManagerScript>();
        manager.AddComponent<GamePlayerManagerScript>();
        manager.AddComponent<GameInventoryManagerScript>();
        manager.AddComponent<GameWorldManagerScript>();
        GameSoundManagerScript sound = manager.AddComponent<GameSoundManagerScript>();
        sound.GanjaLoopSound = Sound(manager, "LoopSound");
        sound.GanjaLoopSound.loop = true;
        sound.LevelUpSound = Sound(manager, "LevelUpSound");
        sound.UnLockUpgradeSound = Sound(manager, "UnLockUpgradeSound");
        sound.DiamondSpeedupSound = Sound(manager, "DiamondSpeedupSound");
        sound.UpgradeItemsSound = Sound(manager, "UpgradeItemsSound");
        sound.PlantCropSound = Sound(manager, "PlantCropSound");
        sound.PlantHarvestSound = Sound(manager, "PlantHarvestSound");
        sound.PlantSellSound = Sound(manager, "PlantSellSound");
        sound.TapSound = Sound(manager, "TapSound");
        sound.PlaneSound = Sound(manager, "PlaneSound");
        sound.Achievementget = Sound(manager, "AchievementSound");
        sound.GetItem = Sound(manager, "GetItemSound");
    }

    static AudioSource Sound(GameObject parent, string name)
    {
        AudioSource source = Child(parent, name).AddComponent<AudioSource>();
        // The clip is created empty and named after the child, e.g. LoopSound; no audio data is
        // loaded here.
        source.clip = new AudioClip { name = name };
        return source;
    }
}
