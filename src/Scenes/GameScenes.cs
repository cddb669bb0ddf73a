using UnityEngine;

// The build settings: the scene builders by the names the scripts load
public static class GameScenes
{
    public const string FirstScene = "1_SplashScene";

    public static void Register()
    {
    }
}
