// Stand-in for NGUI's widgets and containers: UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UIRoot,
// UIGrid, UIScrollView, UIDragScrollView, UIInput, UISlider and NGUITools. Widgets keep their state;
// nothing is drawn (sprites are names only).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha = 1;
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
}

public class UIPanel : UIRect
{
    public Vector4 baseClipRegion = new Vector4(0, 0, 1000, 1000);
    public float width { get { return baseClipRegion.z; } }
    public float height { get { return baseClipRegion.w; } }
}

public class UIRoot : MonoBehaviour { }

// Lays its active children out in a row, cellWidth apart.
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
    }

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(i * cellWidth, 0, child.localPosition.z);
            i++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public bool isDragging;

    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIDragObject : MonoBehaviour { }

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public static class NGUITools
{
    // Clones the prefab under the parent, keeping the prefab's local position, rotation and scale.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
        go.name = prefab.name;
        if (parent != null)
        {
            Transform t = go.transform;
            Vector3 p = prefab.transform.localPosition, s = prefab.transform.localScale;
            Quaternion r = prefab.transform.localRotation;
            t.parent = parent.transform;
            t.localPosition = p; t.localRotation = r; t.localScale = s;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// Does nothing in this stub. NGUI's version tells every UIRect under the object that its
    /// parent has changed.
    /// </summary>
    public static void MarkParentAsChanged(GameObject go) { }

    public static int RandomRange(int min, int max) { return min == max ? min : UnityEngine.Random.Range(min, max + 1); }

}
