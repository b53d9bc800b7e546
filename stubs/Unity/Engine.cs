// Stand-in for the Unity engine (UnityEngine core module): objects, components, transforms, maths, time,
// input, screen, application, resources, player prefs. Only what the scripts of src/ call; the player
// (Player.cs) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityPlayer;

namespace UnityEngine
{
    public class Object
    {
        internal string name = "";
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once here: a GameObject leaves the player's lists along with
        /// its children, and a component leaves its object's list. Unity delays the actual
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null) return;
            if (obj is GameObject go) Player.DestroyObject(go);
            else if (obj is Component c) { c.destroyed = true; c.go?.components.Remove(c); }
            else obj.destroyed = true;
        }

        /// <summary>
        /// Only a GameObject can be cloned here, since the cast throws for any other original,
        /// where Unity would clone a component together with its GameObject. Each clone is also
        /// recorded by the player as a list row.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Player.Clone((GameObject)(Object)original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)(Object)Player.Clone((GameObject)(Object)original, parent);

        static bool IsNull(Object o) => o is null || o.destroyed || (o is Component c && c.go != null && c.go.destroyed);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.stopped = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        readonly Transform tr;

        public GameObject() : this("GameObject") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, where Unity gives a plain Transform to
            // an object made in code.
            tr = new RectTransform { go = this };
            components.Add(tr);
            Player.objects.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (tr.parent is null || tr.parent.go.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// When T is a concrete component type, a missing component is added and returned here,
        /// where Unity returns null; any other type still gives its default.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            // what a script looks up here, the scene had
            return typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract ? (T)(object)Add(typeof(T)) : default;
        }

        /// <summary>
        /// Both searches include inactive children and create missing ones, where Unity's defaults
        /// skip inactive objects and never create any. So GetComponentInChildren always finds at
        /// least one, and GetComponentsInChildren at least Player.ChildrenMade (24).
        /// </summary>
        public T GetComponentInChildren<T>() => Find<T>(1)[0];
        public T[] GetComponentsInChildren<T>() => Find<T>(Player.ChildrenMade).ToArray();

        // an object without enough children of a kind gets them, as the scene's prefab had them
        List<T> Find<T>(int atLeast)
        {
            var found = new List<T>();
            Collect(this, found);
            for (int i = found.Count; i < atLeast; i++)
            {
                var child = new GameObject(typeof(T).Name + i);
                child.tr.SetParent(tr, false);
                // the rows' pictures: up to two status bars that start with no width, then the backgrounds
                if (typeof(T) == typeof(UnityEngine.UI.Image) && i >= 2) ((RectTransform)child.tr).sizeDelta = new Vector2(100, 100);
                found.Add((T)(object)child.Add(typeof(T)));
            }
            return found;
        }

        static void Collect<T>(GameObject g, List<T> into)
        {
            foreach (var c in g.components) if (c is T t) into.Add(t);
            foreach (var child in g.tr.children) Collect(child.go, into);
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            components.Add(c);
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTr;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent => parentTr;
        public Quaternion rotation { get; set; }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            parentTr?.children.Remove(this);
            parentTr = parent;
            parent?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parentTr == null) return;
            parentTr.children.Remove(this);
            parentTr.children.Add(this);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Quaternion
    {
        internal float x, y, z;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
    }

    public struct Rect
    {
        internal float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"{x},{y} {width}x{height}";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
    }

    public struct Color32
    {
        internal byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public class Texture : Object
    {
        internal int w, h;
        public int width => w;
        public int height => h;
    }

    public class Texture2D : Texture
    {
        internal byte[] data;
        public Texture2D(int width, int height) { w = width; h = height; }
        public static Texture2D blackTexture => new Texture2D(4, 4);
    }

    public static class ImageConversion
    {
        // keeps the picture's bytes and size; a picture that can't be decoded leaves the texture as it was
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            try
            {
                var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                tex.w = img.Width; tex.h = img.Height; tex.data = data;
                return true;
            }
            catch { return false; }
        }
    }

    public struct WebCamDevice
    {
        public string name => "camera";
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; } = new Texture2D(2, 2);
    }

    public class TextAsset : Object
    {
        internal string content;
        public string text => content;
    }

    public static class Resources
    {
        /// <summary>
        /// Only a text file named path plus .txt, in a Resources folder beside the program, loads
        /// here, and always as a TextAsset; Unity loads any asset type from its built resources.
        /// </summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { content = File.ReadAllText(file) } : null;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5,
        Landscape = 3,
    }

    public static class Screen
    {
        internal static int w = 1600, h = 1000;
        static ScreenOrientation asked = ScreenOrientation.AutoRotation;

        public static int width => w;
        public static int height => h;
        public static bool autorotateToPortrait { set { } }

        // a fixed orientation turns the screen to it; AutoRotation follows how the phone is held
        public static ScreenOrientation orientation
        {
            get => asked == ScreenOrientation.AutoRotation ? (w > h ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait) : asked;
            set
            {
                asked = value;
                bool landscape = value == ScreenOrientation.LandscapeLeft || value == ScreenOrientation.LandscapeRight;
                bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
                if ((landscape && w < h) || (portrait && w > h)) (w, h) = (h, w);
            }
        }

        internal static void Reset(int width, int height) { w = width; h = height; asked = ScreenOrientation.AutoRotation; }
        internal static void Rotate() { if (asked == ScreenOrientation.AutoRotation) (w, h) = (h, w); }
    }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        public static string persistentDataPath => Player.DataFolder;
        /// <summary>
        /// The request completes at once and permission is always reported as granted, where Unity
        /// asks the user.
        /// </summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new AsyncOperation();
        public static bool HasUserAuthorization(UserAuthorization mode) => true;
        public static void Quit() => Player.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message?.ToString());
        public static void LogError(object message) => Player.Log("Error: " + message);
    }

    public struct Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Time
    {
        internal static float delta, now;
        public static float deltaTime => delta;
        public static float time => now;
    }

    public static class Input
    {
        internal static bool keyDown;
        public static bool anyKeyDown => keyDown;
    }

    // kept in a file of the folder named by ERP_DATA
    public static class PlayerPrefs
    {
        /// <summary>
        /// Every read loads the whole file and every set writes it back immediately, where Unity
        /// caches prefs and writes them on Save or on quit.
        /// </summary>
        static string File_ => Path.Combine(Player.DataFolder, "PlayerPrefs.txt");

        static Dictionary<string, string> Read()
        {
            var d = new Dictionary<string, string>();
            if (File.Exists(File_))
                foreach (var line in File.ReadAllLines(File_))
                {
                    int i = line.IndexOf('\t');
                    if (i > 0) d[Uri.UnescapeDataString(line[..i])] = Uri.UnescapeDataString(line[(i + 1)..]);
                }
            return d;
        }

        static void Write(Dictionary<string, string> d) =>
            File.WriteAllLines(File_, d.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static string GetString(string key) => Read().TryGetValue(key, out var v) ? v : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
        public static void SetString(string key, string value) { var d = Read(); d[key] = value ?? ""; Write(d); }
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void DeleteKey(string key) { var d = Read(); d.Remove(key); Write(d); }
    }

    public static class ScreenCapture
    {
        // a blank PNG of one white pixel
        public static void CaptureScreenshot(string filename) =>
            File.WriteAllBytes(Path.IsPathRooted(filename) ? filename : Path.Combine(Player.DataFolder, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
    }

    // the Android package installer plug-in: nothing to install here
    public class AndroidJavaObject
    {
        public T CallStatic<T>(string methodName, params object[] args) { Player.Log("Android: " + methodName); return default; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done, stopped; internal IEnumerator routine; }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class AsyncOperation : YieldInstruction { internal virtual bool done => true; }
    public abstract class CustomYieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class GraphicsBuffer { }
}

namespace UnityEngine.EventSystems { class Imported { } }
namespace UnityEngine.Rendering { class Imported { } }
namespace UnityEngine.Android { class Imported { } }
namespace UnityEngine.SocialPlatforms { class Imported { } }
namespace UnityEngine.SocialPlatforms.Impl { class Imported { } }
namespace UnityEngine.Profiling { class Imported { } }
namespace UnityEngine.Animations { class Imported { } }
