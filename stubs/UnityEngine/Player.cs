// Stand-in for the device's touch screen and display: the typed commands of the host (tap, drag,
// swipe, pinch, rightclick, wait, show, quit) are delivered here as NGUI's camera, EasyTouch and uGUI would
// deliver touches, and the screen is printed as text. Tests call the same code.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        // Loads the first scene, as the engine does at start.
        public static void Start(string firstScene)
        {
            Engine.LoadScene(firstScene);
            Engine.Frame();
        }

        // Runs one typed command; false once the program should end.
        public static bool Execute(string line, TextWriter output)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return !Engine.QuitRequested;
            try
            {
                switch (words[0])
                {
                    case "tap": Tap(Find(words, 1)); break;
                    case "drag": Drag(Find(words, 1), Find(words, 2)); break;
                    case "swipe": Swipe(Find(words, 1), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                    case "type": (Find(words, 1).GetComponent<UIInput>() ?? throw new ArgumentException(words[1] + " is no input field")).value = words.Length > 2 ? string.Join(" ", words.Skip(2)) : string.Empty; break;
                    case "rightclick": Input.mouseButtons[1] = true; Engine.Frame(); Input.mouseButtons[1] = false; break;
                    case "pinch": Pinch(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); return !Engine.QuitRequested;
                    case "show": Show(output); return true;
                    case "quit": return false;
                    default: throw new ArgumentException("unknown command " + words[0]);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                output.WriteLine("error: " + e.Message);
            }
            Engine.Frame();
            return !Engine.QuitRequested;
        }

        // The active object with that name or path ending: the newest one (the topmost popup), or
        // with NAME#N the N-th one in the order they were made (a path goes on below it: NAME#N/CHILD).
        public static GameObject Find(string nameOrPath) { return Find(nameOrPath, null); }

        static GameObject Find(string path, Transform under)
        {
            int hash = path.IndexOf('#');
            string[] parts = (hash < 0 ? path : path.Substring(0, hash)).Split('/');
            GameObject[] found = Engine.Objects.Where(go => go.activeInHierarchy && Matches(go.transform, parts) && (under == null || Below(go.transform, under))).ToArray();
            if (hash < 0) return found.LastOrDefault();
            int slash = path.IndexOf('/', hash);
            int n = int.Parse(path.Substring(hash + 1, (slash < 0 ? path.Length : slash) - hash - 1));
            GameObject nth = n >= 1 && n <= found.Length ? found[n - 1] : null;
            return slash < 0 || nth == null ? nth : Find(path.Substring(slash + 1), nth.transform);
        }

        static bool Below(Transform t, Transform under)
        {
            for (t = t.parent; t != null; t = t.parent) if (t == under) return true;
            return false;
        }

        static bool Matches(Transform t, string[] parts)
        {
            int p = parts.Length - 1;
            while (p >= 0 && t != null && t.gameObject.name == parts[p]) { p--; t = t.parent; }
            return p < 0;
        }

        static GameObject Find(string[] words, int index)
        {
            if (words.Length <= index) throw new ArgumentException("missing name");
            GameObject go = Find(words[index]);
            if (go == null) throw new ArgumentException("no active object " + words[index]);
            return go;
        }

        static void CheckTouchable(GameObject go)
        {
            Collider[] colliders = go.GetComponents<Collider>();
            UIButton button = go.GetComponent<UIButton>();
            if ((colliders.Length > 0 && colliders.All(c => !c.enabled)) || (button != null && !button.isEnabled))
                throw new ArgumentException(go.name + " can't be touched");
        }

        public static void Tap(GameObject go)
        {
            CheckTouchable(go);
            Gesture gesture = new Gesture { pickObject = go, position = go.transform.position };
            EasyTouch.RaiseTouchStart(gesture);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            EasyTouch.RaiseTouchDown(gesture);
            if (go == null) return;
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (go == null) return;
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (go == null) return;
            foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>())
                if (((Behaviour)h).enabled) h.OnPointerClick(new PointerEventData { pointerPress = go });
            EasyTouch.RaiseTouchUp(gesture);
        }

        public static void Drag(GameObject go, GameObject onto)
        {
            CheckTouchable(go);
            Gesture gesture = new Gesture { pickObject = go, position = go.transform.position };
            PointerEventData data = new PointerEventData { pointerPress = go };
            Pointer(go);
            Input.mouseButtons[0] = true;
            EasyTouch.RaiseTouchStart(gesture);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            EasyTouch.RaiseDragStart(gesture);
            foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
            Engine.Frame();
            Vector3 delta = onto.transform.position - go.transform.position;
            go.SendMessage("OnDrag", (Vector2)delta, SendMessageOptions.DontRequireReceiver);
            gesture.position = onto.transform.position;
            Pointer(onto);
            EasyTouch.RaiseDrag(gesture);
            foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
            Collider mine = go.GetComponent<Collider>(), theirs = onto.GetComponent<Collider>();
            onto.SendMessage("OnTriggerEnter", mine, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnTriggerEnter", theirs, SendMessageOptions.DontRequireReceiver);
            onto.SendMessage("OnTriggerStay", mine, SendMessageOptions.DontRequireReceiver);
            Engine.Frame();
            foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            Input.mouseButtons[0] = false;
            EasyTouch.RaiseDragEnd(gesture);
            EasyTouch.RaiseTouchUp(gesture);
        }

        // The mouse over the object: its screen point seen from the main camera
        static void Pointer(GameObject go)
        {
            Camera camera = Camera.main;
            Vector3 point = go.transform.position - (camera != null ? camera.transform.position : Vector3.zero);
            // The mouse position here is a world-space offset from the main camera, or from the
            // origin when there is no camera, not a pixel coordinate from the screen's lower-left
            // corner as Unity's Input.mousePosition is.
            Input.mousePosition = new Vector3(point.x, point.y, 0);
        }

        public static void Swipe(GameObject go, float angle)
        {
            CheckTouchable(go);
            Gesture gesture = new Gesture { pickObject = go, position = go.transform.position, swipeAngle = angle };
            EasyTouch.RaiseTouchStart(gesture);
            EasyTouch.RaiseDragStart(gesture);
            EasyTouch.RaiseDrag(gesture);
            EasyTouch.RaiseDragEnd(gesture);
            EasyTouch.RaiseTouchUp(gesture);
        }

        public static void Pinch(float delta)
        {
            EasyTouch.RaisePinch(new Gesture { deltaPinch = delta, actionTime = 0 });
        }

        // The screen as text: each active object with a label, text or sprite, indented by depth.
        public static void Show(TextWriter output)
        {
            foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList())
                Show(root.transform, 0, output);
        }

        static void Show(Transform t, int depth, TextWriter output)
        {
            if (!t.gameObject.activeInHierarchy) return;
            // A faded widget hides its children too, as NGUI multiplies alpha down the hierarchy
            if (t.gameObject.GetComponents<UIRect>().Any(r => r.alpha <= 0.01f)) return;
            string shown = Describe(t.gameObject);
            if (shown != null) output.WriteLine(new string(' ', depth * 2) + t.gameObject.name + shown);
            foreach (Transform child in t.children.ToList()) Show(child, shown != null ? depth + 1 : depth, output);
        }

        static string Describe(GameObject go)
        {
            string shown = null;
            foreach (Component c in go.components)
            {
                if (c is UIWidget w && !w.enabled) continue;
                if (c is UILabel label) shown += " \"" + label.text.Replace("\n", "\\n") + "\"";
                else if (c is UISprite sprite) shown += " [" + sprite.spriteName + "]";
                else if (c is Text text && text.enabled) shown += " \"" + text.text.Replace("\n", "\\n") + "\"";
                else if (c is Image image && image.enabled) shown += " [" + (image.sprite != null ? image.sprite.name : "image") + "]";
            }
            return shown;
        }
    }
}
