// Stand-in for the engine's static services (Time, Input, Screen, Camera, Debug, PlayerPrefs,
// Application, SceneManager), its assets (Sprite, Texture2D, AudioClip) and components
// (Animator, AudioSource, Collider2D, Rigidbody2D), and the Android bridge, which has no activity
// here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Unless the host changes it, the screen is fixed at 1080 by 1920, unlike Unity, which
        /// reports the device's screen.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Input
    {
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static bool held, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKey => held || keys.Count > 0;
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        /// <summary>
        /// Keys are cleared after every frame, so GetKey is true for one frame only, unlike Unity,
        /// where it stays true while the key is held.
        /// </summary>
        internal static void EndFrame() { down = false; up = false; keys.Clear(); }
    }

    public static class Debug
    {
        internal static Action<string> output = Console.WriteLine;
        public static void Log(object message) => output(Convert.ToString(message, CultureInfo.InvariantCulture));
    }

    public class Camera : Behaviour
    {
        public static Camera main =>
            Runtime.All(true).Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// This stub ignores the camera's position, size and projection, unlike Unity, where
        /// ScreenToWorldPoint depends on them.
        /// </summary>
        internal static Vector3 ScreenToWorld(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0);
        internal static Vector3 WorldToScreen(Vector3 p) => new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, 0);
        /// <summary>One world unit is one screen pixel; the screen's centre is the world's origin.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => ScreenToWorld(p);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
        public static int GetInt(string key, int fallback = 0) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : fallback;
        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static string GetString(string key, string fallback = "") => values.TryGetValue(key, out string v) ? v : fallback;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Save writes nothing in this stub, unlike Unity, which writes the prefs to disk.
        /// </summary>
        public static void Save() { }

        internal static void Load(string file)
        {
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }
        internal static void Write(string file) => File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
    }

    public static class Application
    {
        internal static bool quitRequested;
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// OpenURL and Quit only log here, and Quit also sets a flag, unlike Unity, which opens the
        /// URL or closes the player.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, name = texture.name };
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() => (Color[])pixels.Clone();
        /// <summary>
        /// Apply does nothing here, unlike Unity, which uploads the pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        bool playing;
        /// <summary>How many times this source has started to play; the host shows it.</summary>
        [NonSerialized] internal int plays;
        /// <summary>
        /// No sound is made, and isPlaying stays true until Stop, unlike Unity, where it turns
        /// false when the clip ends.
        /// </summary>
        public bool isPlaying => playing && enabled && gameObject.activeInHierarchy;
        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            playing = true;
            plays++;
        }
        public void Stop() => playing = false;
    }

    /// <summary>One clip event: at `time` seconds into `state`, `method` is sent to the object.</summary>
    public class ClipEvent
    {
        public string state;
        public float time;
        public string method;
    }

    public class Animator : Behaviour
    {
        public List<ClipEvent> events = new List<ClipEvent>();
        [NonSerialized] internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] internal string state;
        [NonSerialized] float stateTime;
        [NonSerialized] int fired;

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
            fired = 0;
        }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;

        internal void Advance(float dt)
        {
            if (state == null) return;
            stateTime += dt;
            string playing = state;
            var due = events.Where(e => e.state == playing).OrderBy(e => e.time).ToList();
            while (state == playing && fired < due.Count && due[fired].time <= stateTime + 1e-4f && enabled && gameObject.activeInHierarchy)
                gameObject.SendMessage(due[fired++].method);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 Size => new Vector2(0, 0);

        /// <summary>
        /// The box stays axis-aligned and only the offset turns with the object, unlike Unity's
        /// BoxCollider2D, which rotates with it.
        /// </summary>
        internal (Vector3 centre, Vector2 half) Box()
        {
            Vector3 s = transform.lossyScale;
            Vector3 off = Transform.Turn(new Vector3(offset.x * s.x, offset.y * s.y), transform.worldAngle);
            return (transform.position + off, new Vector2(Math.Abs(Size.x * s.x) / 2, Math.Abs(Size.y * s.y) / 2));
        }
        internal bool Overlaps(Collider2D other)
        {
            var (c1, h1) = Box();
            var (c2, h2) = other.Box();
            return Math.Abs(c1.x - c2.x) <= h1.x + h2.x && Math.Abs(c1.y - c2.y) <= h1.y + h2.y;
        }
        internal bool Contains(Vector3 p)
        {
            var (c, h) = Box();
            return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    public class Rigidbody2D : Component
    {
        public float rotation
        {
            get => transform.rotation.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>
        /// These calls do nothing and CallStatic&lt;T&gt; gives default(T), unlike Unity on
        /// Android, which calls into Java.
        /// </summary>
        public void Call(string methodName, params object[] args) { }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default(T);
    }

    /// <summary>There is no Android activity here: every static field reads as null.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) => default(T);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene
        {
            buildIndex = Runtime.sceneIndex,
            name = Runtime.sceneIndex < 0 ? "" : Runtime.buildList[Runtime.sceneIndex].name
        };
        public static void LoadScene(int index, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (index < 0 || index >= Runtime.buildList.Count) { Debug.Log("Scene with build index " + index + " couldn't be loaded"); return; }
            Runtime.pendingScene = index;
        }
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            int index = Runtime.buildList.FindIndex(s => s.name == name);
            if (index < 0) { Debug.Log("Scene '" + name + "' couldn't be loaded"); return; }
            LoadScene(index, mode);
        }
    }
}
