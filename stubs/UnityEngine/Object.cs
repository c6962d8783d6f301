// Stand-in for the Unity engine (UnityEngine): object model — Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        int m_id = ++s_nextId;
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }

        internal Object ShallowClone() { Object o = (Object)MemberwiseClone(); o.m_id = ++s_nextId; return o; }
        internal static bool Alive(Object o) { return (object)o != null && !o.m_destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && !Alive(this)); }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Engine.ScheduleDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_keep = true;
        }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
        public static Object FindObjectOfType(Type type) { return Engine.FindObjects(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true, m_isPrefab, m_keep;
        readonly Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            m_isPrefab = Engine.s_prefabBuild > 0;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Engine.s_objects.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag here; Unity reports an error for a tag that is not
        /// defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return !m_destroyed && ActiveChain && !InPrefab; } }
        internal bool ActiveChain
        {
            get { for (Transform t = m_transform; t != null; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false; return true; }
        }
        internal bool InPrefab { get { return m_transform.root.m_gameObject.m_isPrefab; } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            Engine.ActiveChanged(this, was);
        }

        public static GameObject Find(string name) { return Engine.FindGameObject(name); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            // Only the first required type is read here; Unity's RequireComponent can name up to
            // three types and adds each of them.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (activeInHierarchy && Engine.s_deferAwake == 0) Engine.Awaken(c);
            return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components) if (Alive(c) && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return m_components.Where(c => Alive(c) && c is T).Cast<T>().ToArray(); }
        public Component GetComponentInChildren(Type type) { return Engine.InChildren(this, type, false).FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Engine.InChildren(this, type, includeInactive).ToArray(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Engine.InChildren(this, typeof(T), includeInactive).Cast<T>().ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
                if (t.m_gameObject.activeInHierarchy && t.m_gameObject.GetComponent(typeof(T)) is T c) return c;
            return default(T);
        }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true, options); }
        public void BroadcastMessage(string methodName) { Engine.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value) { Engine.Broadcast(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Broadcast(this, methodName, null, false, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Engine.Broadcast(this, methodName, value, true, options); }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken, m_started;
        internal virtual void EngineAwake() { }

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject?.transform; } }
        public override string name
        {
            get { return m_gameObject != null ? m_gameObject.name : base.name; }
            set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
        }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_gameObject.GetComponentsInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { m_gameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { m_gameObject.BroadcastMessage(methodName, value); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.BroadcastMessage(methodName, value, options); }

        // Unity 4 shortcut properties (the ones the code uses)
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (m_awoken && m_gameObject != null && m_gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value) { return Engine.StartCoroutine(this, methodName, value); }
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.m_method == methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
        public void CancelInvoke() { Engine.s_invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Engine.s_invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
        public IEnumerator GetEnumerator() { return m_children.ToList().GetEnumerator(); }
        internal bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_parent) if (t == (object)p) return true; return false; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == (object)m_parent) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make a transform a child of itself"); return; }
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            bool was = m_gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = p;
            if (p != null) p.m_children.Add(this);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                m_localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Engine.ActiveChanged(m_gameObject, was);
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.m_children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) { return Find(name); }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }
        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Internal in this stub, while Unity's Transform.lossyScale is public.
        /// </summary>
        internal Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            for (Transform t = this; t != null; t = t.m_parent) p = t.m_localRotation * Vector3.Scale(t.m_localScale, p) + t.m_localPosition;
            return p;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_parent != null) p = m_parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
            return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }
        public string componentMenu { get; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Takes a single type here; Unity also has constructors that take two or three required
        /// types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only so that `using UnityEngine.SocialPlatforms;` resolves.
    internal static class SocialPlatformsNamespace { }
}
