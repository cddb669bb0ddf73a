// Stand-in for NGUI's event components: EventDelegate, UIButtonMessage, UIEventTrigger, UIButton,
// UIButtonColor and UIButtonScale. The input dispatch (UnityEngine.Player) sends OnPress and OnClick
// to the touched object; these components hand them on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;
    public int parameter;

    public EventDelegate() { }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public void Execute()
    {
        if (target != null && target.enabled) Messages.Invoke(target, methodName, parameter);
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToList()) d.Execute();
    }
}

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnClick() { if (trigger == Trigger.OnClick) Send(); }
    void OnPress(bool isPressed)
    {
        if (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease) Send();
    }

    void Send()
    {
        if (!enabled || string.IsNullOrEmpty(functionName)) return;
        GameObject receiver = target != null ? target : gameObject;
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
    void OnPress(bool isPressed) { if (enabled) EventDelegate.Execute(isPressed ? onPress : onRelease); }
}

/// <summary>
/// Empty in this stub, unlike NGUI, where UIButtonColor tints its target widget on hover and press.
/// </summary>
public class UIButtonColor : MonoBehaviour { }

/// <summary>
/// Empty in this stub, unlike NGUI, where UIButtonScale scales its target on hover and press.
/// </summary>
public class UIButtonScale : MonoBehaviour { }

public class UIButton : UIButtonColor
{
    public bool isEnabled = true;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { if (enabled && isEnabled) EventDelegate.Execute(onClick); }
}
