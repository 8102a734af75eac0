// Stand-in for the engine's player loop: object registry, messages, coroutines, 2D triggers and
// pointer-over, animator clip events, deferred Destroy and scene loading. The host drives it
// through EngineHost.Engine (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs one simplified frame per Step in a fixed order: pending Start calls, one trigger and
    /// pointer pass, the host's input hook, Update, coroutines, animators, then deferred destroys
    /// and any queued scene load. Unlike Unity, Step calls no FixedUpdate or LateUpdate, and the
    /// trigger pass runs once per frame rather than on a fixed physics timestep.
    /// </summary>
    internal static class Runtime
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        static Collider2D underPointer;
        internal static int frame;
        internal static float time;
        internal static int? pendingScene;
        internal static int sceneIndex = -1;
        internal static List<(string name, Action build)> buildList = new List<(string, Action)>();
        internal static Action inputPhase;

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static IEnumerable<GameObject> Walk(GameObject go, bool activeOnly)
        {
            if (go.destroyed || (activeOnly && !go.activeSelf)) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Walk(child.gameObject, activeOnly)) yield return g;
        }
        internal static IEnumerable<GameObject> All(bool activeOnly) =>
            roots.ToList().Where(r => !r.prefab).SelectMany(r => Walk(r, activeOnly));

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type b = t; b != null && m == null; b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return null;
        }

        internal static void LogException(Exception e) =>
            Debug.Log(e.GetType().Name + ": " + e.Message + " at " + (e.StackTrace ?? "").Split('\n')[0].Trim());

        /// <summary>Calls a message method by name if the script has one.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            object r = Invoke(mb, m, arg);
            // An IEnumerator Awake is started as a coroutine here as well as an IEnumerator Start,
            // whereas Unity runs only Start as a coroutine.
            if (r is IEnumerator e && (name == "Start" || name == "Awake")) StartCoroutine(mb, e);
            return true;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || mb.gameObject.prefab || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.prefab) return;
            if (building) pendingAwake.Add(mb);
            else Wake(mb);
        }

        internal static void Activated(GameObject go)
        {
            foreach (GameObject g in Walk(go, true).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                    if (building) { if (!pendingAwake.Contains(mb)) pendingAwake.Add(mb); }
                    else Wake(mb);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (GameObject g in Walk(go, false).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    mb.StopAllCoroutines();
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
        }

        internal static void Enabled(MonoBehaviour mb) { if (!building) Wake(mb); }

        internal static void Destroy(Object o)
        {
            if (o is null || o.destroyed) return;
            // While a scene is being built, the object is destroyed at once; Unity always delays
            // Destroy until after the current update loop.
            if (building) DestroyNow(o);
            else if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
        }

        /// <summary>
        /// Objects are only flagged and unlinked here, and neither OnDisable nor OnDestroy is sent,
        /// unlike Unity, which calls both on the scripts it destroys.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                foreach (GameObject g in Walk(go, false).ToList())
                {
                    foreach (Component c in g.components)
                    {
                        if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                }
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
                else roots.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static GameObject Find(string path)
        {
            bool rootOnly = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject g in All(true))
            {
                Transform t = g.transform;
                bool match = true;
                for (int i = parts.Length - 1; i >= 0 && match; i--, t = t?.parentValue)
                    match = t != null && t.gameObject.name == parts[i];
                if (match && (!rootOnly || t == null)) return g;
            }
            return null;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { routine = routine, owner = owner };
            owner.coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more || co.done)
            {
                co.done = true;
                co.owner.coroutines.Remove(co);
                return;
            }
            object current = co.routine.Current;
            co.waitFor = null;
            co.resumeFrame = frame + 1;
            co.resumeTime = 0;
            if (current is WaitForSeconds w) co.resumeTime = time + w.seconds;
            else if (current is Coroutine other) co.waitFor = other;
            else if (current is IEnumerator nested) co.waitFor = StartCoroutine(co.owner, nested);
        }

        // ---- frame loop ----
        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var todo = All(true).SelectMany(g => g.components.OfType<MonoBehaviour>())
                    .Where(mb => mb.awoken && !mb.started && mb.enabled && !mb.destroyed).ToList();
                if (todo.Count == 0) return;
                foreach (MonoBehaviour mb in todo)
                    if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
            }
        }

        static void SendToAll(GameObject go, string message, object arg)
        {
            if (go.destroyed) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb.enabled && !mb.destroyed) Call(mb, message, arg);
        }

        static void Physics()
        {
            var colliders = All(true).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || IsAncestor(a.transform, b.transform) || IsAncestor(b.transform, a.transform)) continue;
                    // Any two enabled colliders on unrelated objects count as a pair, with no
                    // check for a Rigidbody2D or a trigger flag, both of which Unity requires.
                    // OnTriggerStay2D is never sent.
                    if (a.Overlaps(b)) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var (a, b) in now.Where(p => !overlaps.Contains(p)).ToList())
            {
                // SendToAll skips disabled scripts, whereas Unity sends trigger messages to
                // disabled MonoBehaviours too.
                SendToAll(a.gameObject, "OnTriggerEnter2D", b);
                SendToAll(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in overlaps.Where(p => !now.Contains(p)).ToList())
                if (a.isActiveAndEnabled && b.isActiveAndEnabled)
                {
                    SendToAll(a.gameObject, "OnTriggerExit2D", b);
                    SendToAll(b.gameObject, "OnTriggerExit2D", a);
                }
            overlaps = now;

            Vector3 pointer = Camera.ScreenToWorld(Input.mousePosition);
            Collider2D hit = colliders.LastOrDefault(c => c.isActiveAndEnabled && c.Contains(pointer));
            if (hit != underPointer)
            {
                if (underPointer != null && underPointer) SendToAll(underPointer.gameObject, "OnMouseExit", null);
                underPointer = hit;
                if (hit != null) SendToAll(hit.gameObject, "OnMouseEnter", null);
            }
        }

        static bool IsAncestor(Transform a, Transform b)
        {
            for (Transform t = b.parentValue; t != null; t = t.parentValue) if (t == a) return true;
            return false;
        }

        internal static void Step(float dt)
        {
            frame++;
            time += dt;
            Time.deltaTime = dt;
            RunStarts();
            Physics();
            inputPhase?.Invoke();
            foreach (MonoBehaviour mb in All(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "Update");
            foreach (Coroutine co in All(true).SelectMany(g => g.components.OfType<MonoBehaviour>()).SelectMany(mb => mb.coroutines).ToList())
            {
                if (co.done || !co.owner.gameObject.activeInHierarchy) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                if (frame >= co.resumeFrame && time >= co.resumeTime - 1e-4f) Resume(co);
            }
            foreach (Animator an in All(true).SelectMany(g => g.components.OfType<Animator>()).ToList())
                if (an.enabled) an.Advance(dt);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            Input.EndFrame();
            if (pendingScene is int index)
            {
                pendingScene = null;
                LoadNow(index);
            }
        }

        internal static void LoadNow(int index)
        {
            foreach (GameObject root in roots.ToList())
                if (!root.kept && !root.prefab) DestroyNow(root);
            overlaps.Clear();
            underPointer = null;
            sceneIndex = index;
            building = true;
            try { buildList[index].build(); }
            finally { building = false; }
            FlushAwake();
        }

        internal static void FlushAwake()
        {
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in list) Wake(mb);
        }

        internal static void OnApplicationPause(bool paused)
        {
            foreach (GameObject g in All(true).ToList()) SendToAll(g, "OnApplicationPause", paused);
        }
    }
}
