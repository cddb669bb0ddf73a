/*
 * Builds the splash screen under a new UI Root. SplashSceneScript gets the logo sprite, the logo's
 * scale and rotation tweens and the loading label's position tween. The scale and label tweens are
 * also given SplashSceneScript methods by name.
 */
using UnityEngine;
using static SceneBuilderScript;

// 1_SplashScene: the logo bounces in and out, the loading label drops in, then the cinematic
public static class SplashScene
{
    public static void Build()
    {
        GameObject root = Child(null, "UI Root");
        SplashSceneScript splash = root.AddComponent<SplashSceneScript>();
        splash.SplashSprite = Sprite(root, "SplashSprite", "splash_logo");
        splash.SplashTweenScale = TweenScale(splash.SplashSprite.gameObject, Vector3.zero, Vector3.one, 1.15f, splash, "SplashBounceInAnimFinished");
        splash.SplashTweenRotation = Tween<TweenRotation>(splash.SplashSprite.gameObject, 1.15f);
        // One full turn about z, over the same 1.15 s as the scaling.
        splash.SplashTweenRotation.to = new Vector3(0, 0, 360);
        UILabel loading = Label(root, "LoadingLabel", "Loading...");
        splash.LoadingLabelTweenPosition = TweenPosition(loading.gameObject, new Vector3(0, -500, 0), new Vector3(0, -300, 0), 0.3f, splash, "LoadingLabelAnimFinished");
    }
}
