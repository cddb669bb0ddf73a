/*
 * Static helpers that create named GameObjects with NGUI widgets, uGUI texts and buttons,
 * UIButtonMessage handlers and tweens. Every widget helper goes through Child, so each object's
 * name, parent and active state are set in one place. Every tween helper goes through Tween, so
 * all tweens start disabled, with an optional finish callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Helpers the scene builders use to create objects as the editor would:
// named children, widgets, buttons and tweens with their inspector values
public static class SceneBuilderScript
{
    public static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // With worldPositionStays false, the child keeps its local position, rotation and
            // scale under the new parent; with a null parent, it stays at the scene root.
            go.transform.SetParent(parent.transform, false);
        }
        // An inactive object also hides all its children, whatever their own active state.
        go.SetActive(active);
        return go;
    }

    public static GameObject Prefab(string name)
    {
        return Engine.Prefab(new GameObject(name));
    }

    public static UILabel Label(GameObject parent, string name, string text = "", bool active = true)
    {
        UILabel label = Child(parent, name, active).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    public static UISprite Sprite(GameObject parent, string name, string spriteName = "", bool active = true)
    {
        UISprite sprite = Child(parent, name, active).AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    public static Text Text(GameObject parent, string name, string text = "", bool active = true)
    {
        Text uiText = Child(parent, name, active).AddComponent<Text>();
        uiText.text = text;
        return uiText;
    }

    // An NGUI button: a sprite with a collider whose click sends functionName to target
    public static GameObject Button(GameObject parent, string name, GameObject target, string functionName, bool active = true)
    {
        // The sprite name equals the object name, so a button named CloseRepairButton draws the
        // CloseRepairButton sprite.
        GameObject go = Sprite(parent, name, name, active).gameObject;
        go.AddComponent<BoxCollider>();
        AddMessage(go, target, functionName);
        return go;
    }

    /// <summary>
    /// The trigger defaults to OnClick; the crop shop card passes OnPress and OnRelease instead.
    /// </summary>
    public static UIButtonMessage AddMessage(GameObject go, GameObject target, string functionName, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
    {
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = functionName;
        message.trigger = trigger;
        return message;
    }

    // A uGUI button whose click calls methodName on target
    public static GameObject UIButton(GameObject parent, string name, MonoBehaviour target, string methodName, bool active = true)
    {
        GameObject go = Child(parent, name, active);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.calls.Add(new EventDelegate(target, methodName));
        return go;
    }

    // A tween as set in the inspector: not playing until a script plays it
    public static T Tween<T>(GameObject go, float duration, MonoBehaviour finishedTarget = null, string finishedMethod = null) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        tween.duration = duration;
        // Disabled so nothing plays at startup; a script must enable or play the tween. The finish
        // delegate is added only when a target is given.
        tween.enabled = false;
        if (finishedTarget != null)
        {
            tween.onFinished.Add(new EventDelegate(finishedTarget, finishedMethod));
        }
        return tween;
    }

    /// <summary>
    /// from and to are set after Tween has applied the duration, disabled state and callback;
    /// TweenAlpha, TweenColor and TweenScale follow the same pattern.
    /// </summary>
    public static TweenPosition TweenPosition(GameObject go, Vector3 from, Vector3 to, float duration, MonoBehaviour finishedTarget = null, string finishedMethod = null)
    {
        TweenPosition tween = Tween<TweenPosition>(go, duration, finishedTarget, finishedMethod);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    public static TweenAlpha TweenAlpha(GameObject go, float from, float to, float duration, MonoBehaviour finishedTarget = null, string finishedMethod = null)
    {
        TweenAlpha tween = Tween<TweenAlpha>(go, duration, finishedTarget, finishedMethod);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    public static TweenColor TweenColor(GameObject go, Color from, Color to, float duration, MonoBehaviour finishedTarget = null, string finishedMethod = null)
    {
        TweenColor tween = Tween<TweenColor>(go, duration, finishedTarget, finishedMethod);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    public static TweenScale TweenScale(GameObject go, Vector3 from, Vector3 to, float duration, MonoBehaviour finishedTarget = null, string finishedMethod = null)
    {
        TweenScale tween = Tween<TweenScale>(go, duration, finishedTarget, finishedMethod);
        tween.from = from;
        tween.to = to;
        return tween;
    }

    // A label that floats up and fades out when played
    public static UILabel FloatingLabel(GameObject parent, string name)
    {
        UILabel label = Label(parent, name, "", false);
        // Rises 60 units and fades out over 1.5 s: lower and slower than FlyingIcon's 150 units in
        // 0.8 s.
        TweenPosition(label.gameObject, Vector3.zero, new Vector3(0, 60, 0), 1.5f);
        TweenAlpha(label.gameObject, 1, 0, 1.5f);
        return label;
    }
}
