// Stand-in for the EasyTouch plug-in: its static touch events and the Gesture they carry. The input
// dispatch (UnityEngine.Player) raises them for typed taps, drags, swipes and pinches.
using UnityEngine;

public class Gesture
{
    public GameObject pickObject;
    public float deltaPinch;
    public float actionTime;
    public Vector2 position;
    public float swipeAngle;

    public float GetSwipeOrDragAngle() { return swipeAngle; }
    /// <summary>
    /// Ignores the camera and worldZ, unlike EasyTouch, which projects the screen position to a
    /// world point through the camera; here it returns the picked object's position, or else the
    /// raw position.
    /// </summary>
    public Vector3 GetTouchToWordlPoint(float z, bool worldZ, Camera camera) { return pickObject != null ? pickObject.transform.position : new Vector3(position.x, position.y, z); }
}

public static class EasyTouch
{
    public delegate void TouchHandler(Gesture gesture);

    public static event TouchHandler On_TouchStart, On_TouchDown, On_TouchUp, On_Cancel;
    public static event TouchHandler On_DragStart, On_Drag, On_DragEnd;
    public static event TouchHandler On_TouchStart2Fingers, On_Cancel2Fingers, On_PinchIn, On_PinchOut, On_PinchEnd;

    public static bool PinchEnabled = true;
    public static void SetEnablePinch(bool enable) { PinchEnabled = enable; }

    public static void RaiseTouchStart(Gesture g) { On_TouchStart?.Invoke(g); }
    public static void RaiseTouchDown(Gesture g) { On_TouchDown?.Invoke(g); }
    public static void RaiseTouchUp(Gesture g) { On_TouchUp?.Invoke(g); }
    public static void RaiseDragStart(Gesture g) { On_DragStart?.Invoke(g); }
    public static void RaiseDrag(Gesture g) { On_Drag?.Invoke(g); }
    public static void RaiseDragEnd(Gesture g) { On_DragEnd?.Invoke(g); }
    public static void RaisePinch(Gesture g)
    {
        On_TouchStart2Fingers?.Invoke(g);
        if (!PinchEnabled) return;
        if (g.deltaPinch >= 0) On_PinchOut?.Invoke(g); else { g.deltaPinch = -g.deltaPinch; On_PinchIn?.Invoke(g); }
        On_PinchEnd?.Invoke(g);
    }
    public static void Clear()
    {
        On_TouchStart = On_TouchDown = On_TouchUp = On_Cancel = On_DragStart = On_Drag = On_DragEnd = null;
        On_TouchStart2Fingers = On_Cancel2Fingers = On_PinchIn = On_PinchOut = On_PinchEnd = null;
    }
}
