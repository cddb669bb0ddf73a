// Stand-in for the Unity engine's runtime services: Time, Application, Resources, PlayerPrefs, Debug,
// the editor attributes, audio (no device), cameras, colliders, renderers and 2D physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// Writes the URL to standard output instead of opening it in the system's browser as Unity
        /// does.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("open URL: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        // The name without extension, as in Unity: a name with one finds nothing.
        public static Object Load(string name, Type type)
        {
            string folder = Path.Combine(Application.dataPath, "Resources");
            if (!Directory.Exists(folder)) return null;
            string file = Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
            // Only a request for TextAsset, or a type derived from it, finds anything, read from a
            // plain Resources folder next to the program; any other type gives null here, while
            // Unity loads every asset type.
            if (file == null || !typeof(TextAsset).IsAssignableFrom(type)) return null;
            return new TextAsset { name = name, text = File.ReadAllText(file) };
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    values = System.IO.File.Exists(File)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, object>();
                return values;
            }
        }
        internal static void Reload() { values = null; }
        /// <summary>
        /// Each set rewrites the JSON file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(values)); }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }

    // The player log: standard error.
    public static class Debug
    {
        // The host plays a release build; only test code sets it to see the development tools.
        public static bool isDebugBuild;
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
        public static string ToJson(object value, bool prettyPrint) { return JsonConvert.SerializeObject(value, prettyPrint ? Formatting.Indented : Formatting.None); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }

    public class AudioClip : Object { }

    // No audio device: playing does nothing audible.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        /// <summary>
        /// Any camera on an active object counts, taking the first found, whereas Unity's
        /// Camera.main is the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        // A screen point is measured from the camera's centre, one unit a world unit; z is the depth.
        public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + p; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static readonly bool[] mouseButtons = new bool[3];
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;
    }
    public class Collider2D : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }
    public class Material : Object { public Color color = Color.white; }
    public class SpriteRenderer : Renderer { public Color color = Color.white; }
    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public Color startColor = Color.white, endColor = Color.white;
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }
    public class Light : Behaviour { public Color color = Color.white; }

    // The object's clip: no art here, so playing shows nothing.
    public class Animation : Behaviour
    {
        public bool Play() { return true; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            // Only the collider's transform position is measured against the circle, ignoring the
            // collider's shape and size, unlike Unity, which tests overlap with the shape itself.
            return Object.FindObjectsOfType<Collider2D>().FirstOrDefault(c =>
                ((1 << c.gameObject.layer) & layerMask) != 0 && Vector2.Distance(c.transform.position, point) <= radius);
        }
    }
}
