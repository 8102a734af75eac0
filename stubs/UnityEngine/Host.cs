// The stand-in's host-facing side, kept apart from the engine's API names: the build list, the
// frame step, prefabs, clip events, button wiring and pointer input that the host program drives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EngineHost
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>Clears every object, the clock, the input and the prefs, as a fresh app start.</summary>
        public static void Reset(IEnumerable<(string name, Action build)> buildList)
        {
            foreach (GameObject root in Runtime.roots.ToList()) Runtime.DestroyNow(root);
            Runtime.roots.Clear();
            Runtime.buildList = buildList.ToList();
            Runtime.frame = 0;
            Runtime.time = 0;
            Runtime.sceneIndex = -1;
            Runtime.pendingScene = null;
            Runtime.inputPhase = null;
            Input.held = Input.down = Input.up = false;
            Input.keys.Clear();
            Input.mousePosition = new Vector3(0, 0, 0);
            PlayerPrefs.values.Clear();
            Application.quitRequested = false;
        }

        public static Action<string> Output { get => Debug.output; set => Debug.output = value; }
        public static void LoadPrefs(string file) => PlayerPrefs.Load(file);
        public static void SavePrefs(string file) => PlayerPrefs.Write(file);
        public static IReadOnlyDictionary<string, string> Prefs => PlayerPrefs.values;
        public static bool QuitRequested => Application.quitRequested;
        public static string SceneName => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

        /// <summary>Runs the build step of a prefab: what `make` creates gets no messages and stays out of every scene.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            bool was = Runtime.building;
            Runtime.building = true;
            GameObject go;
            try { go = make(); }
            finally { Runtime.building = was; }
            foreach (GameObject g in Runtime.Walk(go, false)) g.prefab = true;
            Runtime.RemoveRoot(go);
            return go;
        }

        public static void LoadScene(int index) => Runtime.LoadNow(index);
        public static void Step() => Runtime.Step(FrameTime);
        public static void Seconds(float s)
        {
            for (int i = (int)Math.Ceiling(s / FrameTime - 1e-4); i > 0; i--) Step();
        }

        public static void AddClipEvent(Animator animator, string state, float time, string method) =>
            animator.events.Add(new ClipEvent { state = state, time = time, method = method });
        public static string AnimatorState(Animator animator) => animator.state;
        public static int Plays(AudioSource source) => source.plays;

        /// <summary>Wires a persistent listener, as the editor does: `method` of `target`, with an optional object argument.</summary>
        public static void Wire(UnityEvent e, UnityEngine.Object target, string method, UnityEngine.Object argument = null) =>
            e.calls.Add(new PersistentCall { target = target, method = method, argument = argument });

        /// <summary>
        /// Finds an object by path among all scene objects, inactive ones included (active ones
        /// first); a part "#N" stands for the N-th child, where siblings share a name.
        /// </summary>
        public static GameObject FindAny(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (bool activeOnly in new[] { true, false })
                foreach (GameObject start in Runtime.All(activeOnly).Where(g => g.name == parts[0]))
                {
                    Transform t = start.transform;
                    for (int i = 1; i < parts.Length && t != null; i++)
                        t = parts[i].StartsWith("#") && int.TryParse(parts[i].Substring(1), out int n)
                            ? (n < t.childCount ? t.GetChild(n) : null)
                            : t.children.FirstOrDefault(c => c.gameObject.name == parts[i] && (!activeOnly || c.gameObject.activeSelf));
                    if (t != null) return t.gameObject;
                }
            return null;
        }


        static void Handlers<T>(GameObject go, Action<T> send) where T : class
        {
            if (go == null || !go) return;
            foreach (T h in go.GetComponents<T>()) send(h);
        }

        static void Call(Action a)
        {
            try { a(); }
            catch (Exception e) { Runtime.LogException(e); }
        }

        /// <summary>A tap on the object: the pointer goes down and up on it, with a pointer click and the button's press.</summary>
        public static void Click(GameObject go)
        {
            Input.mousePosition = Camera.WorldToScreen(go.transform.position);
            Input.held = Input.down = true;
            var data = new PointerEventData { position = Input.mousePosition };
            Runtime.inputPhase = () =>
            {
                Handlers<IPointerClickHandler>(go, h => Call(() => h.OnPointerClick(data)));
                Button b = go.GetComponent<Button>();
                if (b != null) b.Press();
            };
            Step();
            Runtime.inputPhase = null;
            Input.held = false;
            Input.up = true;
            Step();
        }

        /// <summary>A tap at a screen point: the pointer goes down there for one frame and up the next.</summary>
        public static void Tap(Vector3 screen)
        {
            Input.mousePosition = screen;
            Input.held = Input.down = true;
            Step();
            Input.held = false;
            Input.up = true;
            Step();
        }

        public static void Key(string name)
        {
            Input.keys.Add(name);
            Step();
        }

        public static void Pause()
        {
            Runtime.OnApplicationPause(true);
            Runtime.OnApplicationPause(false);
        }

        /// <summary>Presses on the object, moves the pointer through the world points in `framesPerLeg` frames each, and lets go.</summary>
        public static void Drag(GameObject go, IList<Func<Vector3>> legs, int framesPerLeg)
        {
            Vector3 from = Camera.WorldToScreen(go.transform.position);
            Input.mousePosition = from;
            Input.held = Input.down = true;
            var data = new PointerEventData { position = from };
            Runtime.inputPhase = () => Handlers<IBeginDragHandler>(go, h => Call(() => h.OnBeginDrag(data)));
            Step();
            foreach (Func<Vector3> leg in legs)
            {
                Vector3 to = Camera.WorldToScreen(leg());
                for (int k = 1; k <= framesPerLeg; k++)
                {
                    Input.mousePosition = Vector3.Lerp(from, to, (float)k / framesPerLeg);
                    data.position = Input.mousePosition;
                    Runtime.inputPhase = () => Handlers<IDragHandler>(go, h => Call(() => h.OnDrag(data)));
                    Step();
                }
                from = to;
            }
            Input.held = false;
            Input.up = true;
            Runtime.inputPhase = () => Handlers<IEndDragHandler>(go, h => Call(() => h.OnEndDrag(data)));
            Step();
            Runtime.inputPhase = null;
        }
    }
}
