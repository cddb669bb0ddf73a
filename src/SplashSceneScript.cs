/*
 * Plays the splash animation and then moves to the cinematic scene. Update starts the bounce-in
 * tweens once while ReplaySplashAnim is set. SplashBounceInAnimFinished reverses the logo with a
 * short ease-out after a two-second delay. LoadingLabelAnimFinished starts a coroutine that waits,
 * reverses the loading label and loads "2_CinematicScene".
 */
using UnityEngine;
using System.Collections;

public class SplashSceneScript : MonoBehaviour {

    // NGUI
    public UISprite SplashSprite;
    public TweenScale SplashTweenScale;
    public TweenRotation SplashTweenRotation;
    public TweenPosition LoadingLabelTweenPosition;
    public bool ReplaySplashAnim = true;


    void Update()
    {
        // The flag is cleared after one run, so setting it to true again restarts the bounce-in on
        // the next frame.
        if (ReplaySplashAnim)
        {
            LoadingLabelTweenPosition.ResetToBeginning ();
            LoadingLabelTweenPosition.method = UITweener.Method.BounceIn;
            SplashTweenScale.method = UITweener.Method.BounceIn;
            SplashTweenRotation.method = UITweener.Method.BounceIn;
            SplashTweenScale.delay = 0.5f;
            SplashTweenRotation.delay = 0.5f;
            SplashTweenRotation.duration = 1.15f;
            SplashTweenScale.duration = 1.15f;
            LoadingLabelTweenPosition.PlayForward ();
            SplashTweenScale.PlayForward ();
            SplashTweenRotation.PlayForward ();
            ReplaySplashAnim = false;
        }
    }

    public void SplashBounceInAnimFinished()
    {
        SplashTweenScale.method = UITweener.Method.EaseOut;
        SplashTweenRotation.method = UITweener.Method.EaseOut;
        SplashTweenScale.delay = 2;
        SplashTweenRotation.delay = 2;
        SplashTweenRotation.duration = 0.25f;
        SplashTweenScale.duration = 0.25f;
        SplashTweenScale.PlayReverse ();
        SplashTweenRotation.PlayReverse ();
    }

    public void LoadingLabelAnimFinished()
    {
        StartCoroutine ("MoveToNextScene");
    }

    public IEnumerator MoveToNextScene()
    {
        yield return new WaitForSeconds (1f);
        LoadingLabelTweenPosition.method = UITweener.Method.BounceOut;
        LoadingLabelTweenPosition.delay = 0;
        LoadingLabelTweenPosition.PlayReverse ();
        yield return new WaitForSeconds (0.3f);
        // The scene loads 1.3 seconds after LoadingLabelAnimFinished runs, giving the 0.3-second
        // reverse tween time to play.
        Application.LoadLevel ("2_CinematicScene");
        StopCoroutine ("MoveToNextScene");
    }
}
