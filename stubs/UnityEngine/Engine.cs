// Stand-in for the Unity engine (UnityEngine): the frame driver (what the Unity player does) — messages by reflection,
// coroutines, Invoke, deferred Destroy, scene loading, Instantiate, and the host/test entry points (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 30f;
        const float Eps = 1e-4f;

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<Component> s_behaviours = new List<Component>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<Object>> s_prefabs = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> s_prefabCache = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo[]> s_methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly List<AsyncOperation> s_asyncLoads = new List<AsyncOperation>();
        internal static int s_deferAwake, s_prefabBuild;
        static bool s_inFrame;
        static string s_pendingLevel;
        static double s_time;
        static string s_persistentDataPath;

        /// <summary>Every error logged (Debug.LogError, exceptions thrown by messages and coroutines) since Reset.</summary>
        public static readonly List<string> Errors = new List<string>();

        internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due; public int frame; }

        // ---------------- host / test entry points ----------------

        public static string PersistentDataPath
        {
            get
            {
                // With no path set by the host, this falls back to a unity-persistent folder under
                // the system temp directory and creates it on every read, instead of using Unity's
                // per-company, per-product location.
                if (s_persistentDataPath == null) s_persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent");
                System.IO.Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
            set { s_persistentDataPath = value; }
        }

        /// <summary>The scene roots (objects without a parent that are not prefab templates).</summary>
        public static IList<GameObject> Roots
        {
            get { return s_objects.Where(g => !g.m_destroyed && g.transform.m_parent == null && !g.m_isPrefab).ToList(); }
        }

        public static void RegisterScene(string name, Action builder) { s_scenes[name] = builder; }
        public static void RegisterPrefab(string path, Func<Object> builder) { s_prefabs[path] = builder; s_prefabCache.Remove(path); }

        /// <summary>Runs a builder as a prefab asset: the objects it makes are templates (no Awake/Update, not in the scene).</summary>
        public static T BuildPrefab<T>(Func<T> builder) where T : Object
        {
            s_prefabBuild++;
            s_deferAwake++;
            try { return builder(); }
            finally { s_prefabBuild--; s_deferAwake--; }
        }

        /// <summary>One frame: Start, Update, coroutines, Invokes, LateUpdate, end-of-frame coroutines, Destroys.</summary>
        public static void RunFrame()
        {
            s_inFrame = true;
            try
            {
                Time.frameCount++;
                // Every frame lasts exactly Step times timeScale, a fixed 1/30 s at scale 1,
                // instead of Unity's measured frame time. RunFor(1) therefore runs ceil(30 -
                // 0.001) = 30 frames.
                Time.deltaTime = Step * Time.timeScale;
                s_time += Time.deltaTime;
                Time.time = (float)s_time;

                // An async load finishes all at once at the start of the next frame, and progress
                // jumps from 0 straight to 1. Unity loads such a scene in the background over
                // several frames.
                foreach (AsyncOperation op in s_asyncLoads.ToArray())
                {
                    s_asyncLoads.Remove(op);
                    LoadScene(op.m_level);
                    op.isDone = true; op.progress = 1f;
                }
                // Only Start, Update and LateUpdate are sent in the frame loop. FixedUpdate, OnGUI
                // and the rendering callbacks that Unity also sends are never called here.
                Component[] snap = s_behaviours.ToArray();
                foreach (Component b in snap)
                    if (!b.m_started && Runnable(b)) { b.m_started = true; Call(b, "Start"); }
                foreach (Component b in snap)
                    if (b.m_started && Runnable(b)) Call(b, "Update");
                RunCoroutines(false);
                foreach (InvokeEntry i in s_invokes.ToArray())
                {
                    if (!s_invokes.Contains(i) || i.frame >= Time.frameCount || Time.time + Eps < i.due) continue;
                    if (!Object.Alive(i.owner)) { s_invokes.Remove(i); continue; }
                    s_invokes.Remove(i);
                    if (!Call(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
                foreach (Component b in snap)
                    if (b.m_started && Runnable(b)) Call(b, "LateUpdate");
                RunCoroutines(true);
                ProcessDestroys();
            }
            finally { s_inFrame = false; }
            if (s_pendingLevel != null) { string l = s_pendingLevel; s_pendingLevel = null; LoadScene(l); }
        }

        /// <summary>Runs frames for that much simulated time.</summary>
        public static void RunFor(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-3));
            for (int i = 0; i < n; i++) RunFrame();
        }

        /// <summary>Destroys everything and clears all registries and the clock (for a new session in the same process).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray()) if (go.transform.m_parent == null) DestroyNow(go);
            s_objects.Clear(); s_behaviours.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_pendingDestroy.Clear();
            s_scenes.Clear(); s_prefabs.Clear(); s_prefabCache.Clear(); s_asyncLoads.Clear(); Errors.Clear();
            s_deferAwake = 0; s_prefabBuild = 0; s_pendingLevel = null; s_time = 0;
            Time.Reset();
            PlayerPrefs.Forget();
        }

        public static void SendApplicationPause(bool paused)
        {
            foreach (Component b in s_behaviours.ToArray()) if (Object.Alive(b) && b.m_gameObject.activeInHierarchy) Call(b, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (Component b in s_behaviours.ToArray()) if (Object.Alive(b) && b.m_gameObject.activeInHierarchy) Call(b, "OnApplicationQuit");
        }

        /// <summary>Fills a component's unset serialized references to GameObject, Transform or a concrete Component type
        /// with new child objects named after the field, recursively (what a scene file would have held).</summary>
        public static void FillReferences(Component c)
        {
            s_deferAwake++;
            try { Fill(c, 0, new List<Type> { c.GetType() }); }
            finally { s_deferAwake--; }
            if (s_deferAwake == 0) AwakePending();
        }

        static void Fill(Component c, int depth, List<Type> chain)
        {
            if (depth >= 6) return;
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false)) continue;
                    Type ft = f.FieldType;
                    // A null serializable class (or list) field gets a fresh instance, as the scene's serialized data would give.
                    if (f.GetValue(c) == null && !typeof(Object).IsAssignableFrom(ft) && !ft.IsAbstract && ft.GetConstructor(Type.EmptyTypes) != null
                        && (ft.IsDefined(typeof(SerializableAttribute), false) && ft.IsClass && !typeof(Delegate).IsAssignableFrom(ft) || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
                    { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
                    if (!(ft == typeof(GameObject) || ft == typeof(Transform) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))) continue;
                    if (Object.Alive(f.GetValue(c) as Object) || chain.Contains(ft)) continue;
                    GameObject go = new GameObject(f.Name);
                    go.transform.SetParent(c.transform, false);
                    object v = ft == typeof(GameObject) ? go : ft == typeof(Transform) ? (object)go.transform : go.AddComponent(ft);
                    f.SetValue(c, v);
                    if (v is Component nc && !(v is Transform))
                    {
                        chain.Add(ft);
                        Fill(nc, depth + 1, chain);
                        chain.RemoveAt(chain.Count - 1);
                    }
                }
            }
        }

        // ---------------- life cycle ----------------

        static bool Runnable(Component b)
        {
            return Object.Alive(b) && b.m_awoken && b.m_gameObject != null && ((Behaviour)b).m_enabled && b.m_gameObject.activeInHierarchy;
        }

        internal static void Awaken(Component c)
        {
            if (c.m_awoken) return;
            c.m_awoken = true;
            c.EngineAwake();
            if (!(c is MonoBehaviour)) return;
            s_behaviours.Add(c);
            Call(c, "Awake");
            if (Object.Alive(c) && ((Behaviour)c).m_enabled && c.m_gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void AwakePending()
        {
            foreach (GameObject go in s_objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components.ToArray())
                        if (!c.m_awoken && Object.Alive(c) && go.activeInHierarchy) Awaken(c);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform t in go.transform.m_children.ToArray())
                foreach (GameObject g in Tree(t.m_gameObject)) yield return g;
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            foreach (GameObject g in Tree(go).ToList())
            {
                if (!ChainTo(g, go)) continue;
                foreach (Component c in g.m_components.ToArray())
                {
                    if (!Object.Alive(c)) continue;
                    bool enabled = c is Behaviour b && b.m_enabled;
                    if (now)
                    {
                        if (!c.m_awoken) { if (s_deferAwake == 0) Awaken(c); }
                        else if (enabled) Call(c, "OnEnable");
                    }
                    else if (c.m_awoken)
                    {
                        if (enabled) Call(c, "OnDisable");
                        StopCoroutines(c as MonoBehaviour, x => true);
                    }
                }
            }
        }

        // whether g's own flag and those of its ancestors below top are all set (top's own flag is the one that changed)
        static bool ChainTo(GameObject g, GameObject top)
        {
            for (Transform t = g.transform; t != top.transform; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false;
            return true;
        }

        // ---------------- messages ----------------

        static MethodInfo[] Methods(Type type, string name)
        {
            if (s_methodCache.TryGetValue((type, name), out MethodInfo[] ms)) return ms;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
            return s_methodCache[(type, name)] = list.ToArray();
        }

        static MethodInfo FindMessage(Type type, string name, object arg, bool hasArg, out object[] args)
        {
            MethodInfo[] ms = Methods(type, name);
            args = null;
            if (ms.Length == 0) return null;
            if (hasArg)
                foreach (MethodInfo m in ms)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    Type pt = ps[0].ParameterType;
                    if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg)) { args = new[] { arg }; return m; }
                    if (arg is IConvertible && (pt.IsPrimitive || pt == typeof(string)))
                    {
                        try { args = new[] { Convert.ChangeType(arg, pt, System.Globalization.CultureInfo.InvariantCulture) }; return m; }
                        catch (Exception) { }
                    }
                }
            foreach (MethodInfo m in ms)
                if (m.GetParameters().Length == 0) { args = new object[0]; return m; }
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (!hasArg && ps.All(p => p.IsOptional)) { args = ps.Select(p => p.DefaultValue).ToArray(); return m; }
            }
            return null;
        }

        /// <summary>Calls a message on a component if it has it; returns whether it was found.</summary>
        internal static bool Call(Component c, string name) { return Deliver(c, name, null, false); }
        internal static bool Call(Component c, string name, object arg) { return Deliver(c, name, arg, true); }

        static bool Deliver(Component c, string name, object arg, bool hasArg)
        {
            MethodInfo m = FindMessage(c.GetType(), name, arg, hasArg, out object[] args);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(c, args);
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, name);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); }
            return true;
        }

        public static void LogException(Exception ex)
        {
            Debug.LogError(ex.GetType().FullName + ": " + ex.Message + "\n" + ex.StackTrace);
        }

        internal static bool Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            bool found = false;
            if (Object.Alive(go) && go.activeInHierarchy)
                foreach (Component c in go.m_components.ToArray())
                    if (c is MonoBehaviour && Object.Alive(c)) found |= Deliver(c, name, arg, hasArg);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + (Object.Alive(go) ? go.name : "null") + ")");
            return found;
        }

        internal static void Broadcast(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
        {
            bool found = false;
            foreach (GameObject g in Tree(go).ToList()) found |= Send(g, name, arg, hasArg, SendMessageOptions.DontRequireReceiver);
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + name + " has no receiver!");
        }

        // ---------------- coroutines and Invoke ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string method, object arg)
        {
            MethodInfo m = FindMessage(owner.GetType(), method, arg, arg != null, out object[] args);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + method + "' couldn't be started!");
                return null;
            }
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(owner, args); }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); return null; }
            return StartCoroutine(owner, e, method);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_method = method };
            c.m_stack.Push(routine);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            if ((object)owner == null) return;
            foreach (Coroutine c in s_coroutines.ToArray())
                if (c.m_owner == (object)owner && which(c)) { c.m_done = true; s_coroutines.Remove(c); }
        }

        static void Advance(Coroutine c)
        {
            c.m_wait = 0; c.m_waitObj = null; c.m_frame = Time.frameCount;
            while (!c.m_done)
            {
                IEnumerator top = c.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { LogException(ex); moved = false; c.m_stack.Clear(); }
                if (c.m_done) return;
                if (!moved)
                {
                    if (c.m_stack.Count > 0) c.m_stack.Pop();
                    if (c.m_stack.Count == 0) { c.m_done = true; s_coroutines.Remove(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.m_stack.Push(nested); continue; }
                if (y is WaitForSeconds w) { c.m_wait = 1; c.m_until = Time.time + w.m_seconds; }
                else if (y is WaitForEndOfFrame) c.m_wait = 2;
                else if (y is Coroutine || y is AsyncOperation) { c.m_wait = 3; c.m_waitObj = y; }
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                if (!Object.Alive(c.m_owner) || !c.m_owner.m_gameObject.activeInHierarchy) { c.m_done = true; s_coroutines.Remove(c); continue; }
                bool due;
                if (endOfFrame) due = c.m_wait == 2;
                else if (c.m_wait == 2 || c.m_frame >= Time.frameCount) due = false;
                else if (c.m_wait == 1) due = Time.time + Eps >= c.m_until;
                else if (c.m_wait == 3) due = c.m_waitObj is Coroutine co ? co.m_done : ((AsyncOperation)c.m_waitObj).isDone;
                else due = true;
                if (due) Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, frame = Time.frameCount });
        }

        // ---------------- destroy ----------------

        internal static void ScheduleDestroy(Object o, float t)
        {
            if (!Object.Alive(o)) return;
            s_pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }

        static void ProcessDestroys()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (KeyValuePair<Object, float> p in s_pendingDestroy.ToArray())
                {
                    if (p.Value > Time.time + Eps && Object.Alive(p.Key)) continue;
                    s_pendingDestroy.Remove(p);
                    if (Object.Alive(p.Key)) { DestroyNow(p.Key); any = true; }
                }
            }
            s_behaviours.RemoveAll(b => b.m_destroyed);
        }

        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject go)
            {
                List<GameObject> tree = Tree(go).ToList();
                bool active = go.activeInHierarchy;
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_components.ToArray())
                        if (c is Behaviour b && c.m_awoken && !c.m_destroyed)
                        {
                            if (active && b.m_enabled && g.activeInHierarchy) Call(c, "OnDisable");
                            Call(c, "OnDestroy");
                        }
                if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
                go.transform.m_parent = null;
                foreach (GameObject g in tree)
                {
                    g.m_destroyed = true;
                    foreach (Component c in g.m_components) c.m_destroyed = true;
                    s_objects.Remove(g);
                }
            }
            else if (o is Component comp)
            {
                if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
                if (comp is Behaviour b && comp.m_awoken)
                {
                    if (b.m_enabled && comp.m_gameObject.activeInHierarchy) Call(comp, "OnDisable");
                    Call(comp, "OnDestroy");
                }
                comp.m_gameObject?.m_components.Remove(comp);
                comp.m_destroyed = true;
            }
            else o.m_destroyed = true;
        }

        // ---------------- finding ----------------

        internal static IEnumerable<Component> InChildren(GameObject go, Type type, bool includeInactive)
        {
            if (!includeInactive && !go.ActiveChain) yield break;
            foreach (Component c in go.m_components)
                if (Object.Alive(c) && type.IsInstanceOfType(c)) yield return c;
            foreach (Transform t in go.transform.m_children)
                if (includeInactive || t.m_gameObject.m_activeSelf)
                    foreach (Component c in InChildren(t.m_gameObject, type, includeInactive)) yield return c;
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_components)
                    if (Object.Alive(c) && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject r in Roots)
                {
                    if (r.name != parts[0] || !r.activeInHierarchy) continue;
                    Transform t = parts.Length > 1 ? r.transform.Find(parts[1]) : r.transform;
                    if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
                }
                return null;
            }
            foreach (GameObject r in Roots)
                foreach (GameObject g in Tree(r))
                    if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        // ---------------- scenes and prefabs ----------------

        internal static void LoadLevel(string name)
        {
            if (s_inFrame) s_pendingLevel = name; else LoadScene(name);
        }

        internal static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { m_level = name };
            s_asyncLoads.Add(op);
            return op;
        }

        static void LoadScene(string name)
        {
            if (!s_scenes.TryGetValue(name, out Action builder))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject r in Roots) if (!r.m_keep) DestroyNow(r);
            s_deferAwake++;
            try { builder(); }
            finally { s_deferAwake--; }
            if (s_deferAwake == 0) AwakePending();
        }

        internal static Object LoadPrefab(string path)
        {
            if (s_prefabCache.TryGetValue(path, out Object o) && Object.Alive(o)) return o;
            if (!s_prefabs.TryGetValue(path, out Func<Object> builder)) return null;
            return s_prefabCache[path] = BuildPrefab(builder);
        }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (src == null)
            {
                Object copy = original.ShallowClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject root;
            s_deferAwake++;
            try
            {
                List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
                root = CloneTree(src, null, map, pairs);
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), map);
                root.name = src.name + "(Clone)";
                root.transform.localPosition = pos ?? src.transform.position;
                root.transform.localRotation = rot ?? src.transform.rotation;
            }
            finally { s_deferAwake--; }
            if (s_deferAwake == 0 && root.activeInHierarchy)
                foreach (GameObject g in Tree(root).ToList())
                    if (g.activeInHierarchy) foreach (Component c in g.m_components.ToArray()) if (Object.Alive(c)) Awaken(c);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_activeSelf = src.m_activeSelf;
            dst.tag = src.tag; dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            if (parent != null) { dst.transform.m_parent = parent; parent.m_children.Add(dst.transform); }
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || !Object.Alive(c)) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_gameObject = dst;
                dst.m_components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform t in src.transform.m_children) CloneTree(t.m_gameObject, dst.transform, map, pairs);
            return dst;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            // Every instance field is copied, private and NonSerialized ones included. Unity's
            // Instantiate copies only serialized fields and leaves the rest at the values the
            // constructor gives.
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        // Serialization-like copy: Unity objects are remapped into the clone, lists/arrays, dictionaries/sets and the
        // project's own [Serializable] classes are copied, delegates bound to cloned objects are rebound; anything else is shared.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Object) return v;
            if (v is Delegate d)
            {
                Delegate r = null;
                foreach (Delegate one in d.GetInvocationList())
                    r = Delegate.Combine(r, one.Target is Object && map.TryGetValue(one.Target, out object nt)
                        ? Delegate.CreateDelegate(d.GetType(), nt, one.Method) : one);
                return map[v] = r;
            }
            if (v is Array m && m.Rank > 1) return map[v] = m.Clone();
            if (v is Array a)
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            Type t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object e in (IList)v) nl.Add(CopyValue(e, map));
                return nl;
            }
            if (v is IDictionary || (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(HashSet<>) || t.GetGenericTypeDefinition() == typeof(Queue<>))))
            {
                // a container the clone must not share with its original (Unity would give the clone its own)
                try { return map[v] = Activator.CreateInstance(t, v); }
                catch (Exception) { return v; }
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object n = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                CopyFields(v, n, t, map);
                return n;
            }
            return v;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; timeScale = 1f; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal string m_method;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        internal int m_wait, m_frame;
        internal float m_until;
        internal object m_waitObj;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string m_level;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error rather than to Unity's console and player log, and no
        /// stack trace is attached.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message)
        {
            // Besides printing, each error is kept in Engine.Errors so a host can check it.
            // Unity's LogError has no such list.
            Engine.Errors.Add(message?.ToString());
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
        public static RuntimePlatform platform
        {
            // Only three platforms exist in this stub, and the value is chosen from the operating
            // system of the host process. Any host that is not Windows or macOS reports
            // LinuxPlayer.
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
        /// <summary>
        /// This is always false, whereas Unity returns true when running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// The value is stored but never read. Frames here advance by the fixed Step regardless,
        /// while Unity uses this value to cap the frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// The URL is only printed to standard output and is not opened in a browser as Unity
        /// would.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevelAsync(name); }
        /// <summary>
        /// This only sends OnApplicationQuit to live behaviours on active objects. The process
        /// keeps running and frames can still be run, unlike a Unity player, which shuts down.
        /// </summary>
        public static void Quit() { Engine.Quit(); }
    }
}
