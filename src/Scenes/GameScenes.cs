using UnityEngine;

// The build settings: the scene builders by the names the scripts load
public static class GameScenes
{
    public const string FirstScene = "1_SplashScene";

    public static void Register()
    {
        Engine.RegisterScene("1_SplashScene", SplashScene.Build);
        Engine.RegisterScene("2_CinematicScene", CinematicScene.Build);
        Engine.RegisterScene("LoadingScene", LoadingScene.Build);
        Engine.RegisterScene("TutorialScene", TutorialScene.Build);
        Engine.RegisterScene("3_GameScene", GameScene.Build);
    }
}
