/*
 * Builds the intro scene's object tree with the SceneBuilderScript helpers. It makes a UI root
 * holding CinematicSceneScript, five parts of sprites that each get color, position, scale and
 * alpha tweens, and a skip button. The parts are assigned to the script's fields, and one tween
 * per part reports its end to a method on that script, which chains the parts.
 */
using UnityEngine;
using static SceneBuilderScript;

// 2_CinematicScene: the five parts of the intro and the skip button
public static class CinematicScene
{
    // Parts 4 and 5 end on a tween that is reversed a second before the part closes: it must not finish again
    const float Duration = 0.5f;
    const float ReversedDuration = 1.5f;

    public static void Build()
    {
        GameObject root = Child(null, "UI Root");
        CinematicSceneScript cinematic = root.AddComponent<CinematicSceneScript>();
        cinematic.Scene_01 = Part(root, "Scene_01", Duration, "1_Background", "2_Item_01", "3_Item_02", "4_Item_03");
        cinematic.Scene_02 = Part(root, "Scene_02", Duration, "1_Background", "2_Item01", "3_Item02", "4_Item03");
        cinematic.Scene_03 = Part(root, "Scene_03", Duration, "1_Background", "2_Item01", "3_Item02", "4_Item03", "5_Item04");
        cinematic.Scene_04 = Part(root, "Scene_04", ReversedDuration, "1_Background", "2_Item01");
        cinematic.Scene_05 = Part(root, "Scene_05", ReversedDuration, "1_Background", "2_Item01a", "2_Item01b", "3_Item02", "4_Item03", "5_Item04", "6_Item05", "7_Item06a", "7_Item06b");
        // These two items are switched off after building, so they start hidden.
        cinematic.Scene_03.transform.Find("5_Item04").gameObject.SetActive(false);
        cinematic.Scene_05.transform.Find("2_Item01b").gameObject.SetActive(false);

        // The tween that ends each part hands on to the next one
        Finish(cinematic.Scene_01.transform.Find("3_Item_02").GetComponent<TweenScale>(), cinematic, "OnFinishedScene01Animation");
        Finish(cinematic.Scene_02.transform.Find("2_Item01").GetComponent<TweenScale>(), cinematic, "OnFinishedScene02Animation");
        Finish(cinematic.Scene_03.transform.Find("4_Item03").GetComponent<TweenPosition>(), cinematic, "OnFinishedScene03Animation");
        Finish(cinematic.Scene_04.transform.Find("2_Item01").GetComponent<TweenColor>(), cinematic, "OnFinishedScene04Animation");
        Finish(cinematic.Scene_05.transform.Find("3_Item02").GetComponent<TweenColor>(), cinematic, "OnFinishedScene05Animation");

        // The click message goes to the root object, which carries the cinematic script.
        Button(root, "TapToSkipButton", root, "OnTapToSkipClicked");
    }

    static GameObject Part(GameObject root, string name, float duration, params string[] children)
    {
        GameObject part = Child(root, name, false);
        foreach (string child in children)
        {
            // Sprite names join the part and child names in lower case; for example, Scene_01 and
            // 1_Background give cinematic_scene_01_1_background.
            GameObject item = Sprite(part, child, "cinematic_" + name.ToLower() + "_" + child.ToLower()).gameObject;
            TweenColor(item, Color.black, Color.white, duration);
            TweenPosition(item, new Vector3(-300, 0, 0), Vector3.zero, duration);
            TweenScale(item, Vector3.zero, Vector3.one, duration);
            TweenAlpha(item, 0, 1, duration);
        }
        return part;
    }

    /// <summary>
    /// Adds to the tween's onFinished list, so existing handlers stay. The method is named by a
    /// string and called on the target.
    /// </summary>
    static void Finish(UITweener tween, MonoBehaviour target, string method)
    {
        tween.onFinished.Add(new EventDelegate(target, method));
    }
}
