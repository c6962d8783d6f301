// Stand-in for the Unity engine (UnityEngine): assets and media components that keep their state and draw nothing —
// Animation, audio, particles, renderers/materials/textures, camera, colliders, input, screen, system info, GUI/Gizmos.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // ---------------- assets ----------------

    public class Texture : Object { }

    public sealed class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are dropped in this stub, whereas Unity creates a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_texture;
        /// <summary>
        /// With no texture set, the first read makes a 2 by 2 placeholder named after the sprite
        /// and keeps it, whereas Unity's Sprite.texture is read-only and comes from the texture the
        /// sprite was made from.
        /// </summary>
        public Texture2D texture { get { return m_texture ?? (m_texture = new Texture2D(2, 2) { name = name }); } set { m_texture = value; } }
    }

    public sealed class Font : Object { }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Any name yields a shader, created and cached on first request or after the cached
            // one was destroyed, whereas Unity returns null when no shader of that name exists.
            if (!s_shaders.TryGetValue(name, out Shader s) || !Alive(s)) s_shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            foreach (KeyValuePair<string, object> p in source.m_props) m_props[p.Key] = p.Value;
            name = source.name;
        }
        public Shader shader { get; set; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetColor(string propertyName, Color c) { m_props[propertyName] = c; }
        public void SetTexture(string propertyName, Texture t) { m_props[propertyName] = t; }
        public Texture GetTexture(string propertyName) { return m_props.TryGetValue(propertyName, out object v) ? (Texture)v : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "_Offset"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "_Scale"] = scale; }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>Seconds; 0 (the placeholder) means it plays until stopped.</summary>
        public float length { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    // ---------------- components ----------------

    [Serializable]
    public sealed class AnimationState
    {
        internal Animation m_animation;
        internal bool m_playing;
        internal float m_start;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        internal float weight = 1f;
        public bool enabled { get { return m_playing; } set { if (value && !m_playing) Begin(); else if (!value) m_playing = false; } }
        public float time
        {
            get { return m_playing ? (Time.time - m_start) * speed : 0f; }
            set { m_start = Time.time - (speed != 0f ? value / speed : 0f); }
        }
        internal void Begin() { m_playing = true; m_start = Time.time; }
        internal bool Running
        {
            get
            {
                if (!m_playing) return false;
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : m_animation != null ? m_animation.wrapMode : WrapMode.Default;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                float dur = speed != 0f ? length / Math.Abs(speed) : float.PositiveInfinity;
                if (Time.time - m_start < dur - 1e-4f) return true;
                m_playing = false;
                return false;
            }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> m_states = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        internal override void EngineAwake()
        {
            if (clip != null && GetState(clip.name) == null) AddClip(clip, clip.name);
            if (clip != null) Play();
        }

        AnimationState GetState(string name) { return m_states.FirstOrDefault(s => s.name == name); }
        public AnimationState this[string name] { get { return GetState(name); } }
        public IEnumerator GetEnumerator() { return m_states.ToList().GetEnumerator(); }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            m_states.RemoveAll(s => s.name == newName);
            m_states.Add(new AnimationState { m_animation = this, clip = clip, name = newName, wrapMode = clip.wrapMode });
        }

        public bool isPlaying { get { return m_states.Any(s => s.Running); } }
        public bool IsPlaying(string name) { AnimationState s = GetState(name); return s != null && s.Running; }

        public bool Play()
        {
            if (clip == null) return false;
            if (GetState(clip.name) == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }
        public bool Play(string animation)
        {
            AnimationState st = GetState(animation);
            if (st == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState s in m_states) if (s.layer == st.layer && s != st) s.m_playing = false;
            st.weight = 1f;
            st.Begin();
            return true;
        }
        /// <summary>
        /// fadeLength is ignored and the weight jumps to targetWeight at once, whereas Unity fades
        /// it over fadeLength seconds.
        /// </summary>
        public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f)
        {
            AnimationState st = GetState(animation);
            if (st == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return; }
            st.weight = targetWeight;
            if (!st.m_playing) st.Begin();
        }
        public void Stop() { foreach (AnimationState s in m_states) s.m_playing = false; }
        public void Stop(string name) { AnimationState s = GetState(name); if (s != null) s.m_playing = false; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_start;
        bool m_playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        internal List<AudioClip> m_oneShots = new List<AudioClip>();

        internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }

        public bool isPlaying
        {
            get
            {
                if (m_playing && !loop && clip != null && clip.length > 0f && Time.time - m_start >= clip.length) m_playing = false;
                return m_playing;
            }
        }
        public float time { get { return m_playing ? Time.time - m_start : 0f; } }
        public void Play() { m_playing = true; m_start = Time.time; }
        /// <summary>
        /// The delay is ignored and play starts at once, whereas Unity waits that many samples
        /// first.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { m_playing = false; }
        /// <summary>
        /// Pause acts like Stop here and drops the playback position, whereas Unity keeps the
        /// position so play can resume from it.
        /// </summary>
        public void Pause() { m_playing = false; }
        public void PlayOneShot(AudioClip clip) { m_oneShots.Add(clip); }
        /// <summary>
        /// volumeScale is ignored and the clip is only recorded in m_oneShots, whereas Unity plays
        /// it with its volume scaled by volumeScale.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { m_oneShots.Add(clip); }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_playing;
        float m_start;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        internal override void EngineAwake() { if (playOnAwake) Play(false); }
        public bool isPlaying { get { return IsAlive(false); } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) { p.m_playing = true; p.m_start = Time.time; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.m_playing = false; }
        public bool IsAlive() { return IsAlive(true); }
        public bool IsAlive(bool withChildren)
        {
            return Systems(withChildren).Any(p => p.m_playing && (p.loop || Time.time - p.m_start < p.duration));
        }
        IEnumerable<ParticleSystem> Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        public bool enabled { get; set; } = true;
        public Material material
        {
            get
            {
                if (m_materials.Length == 0) m_materials = new[] { new Material(Shader.Find("Diffuse")) { name = "Default-Material (Instance)" } };
                return m_materials[0];
            }
            set { m_materials = new[] { value }; }
        }
        public Material[] materials { get { if (m_materials.Length == 0) { Material m = material; } return m_materials; } set { m_materials = value ?? new Material[0]; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Every collider type except BoxCollider reports no hit in this stub, whereas Unity tests
        /// the ray against the collider's real shape.
        /// </summary>
        public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }

        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            if (!enabled || gameObject == null || !gameObject.activeInHierarchy) return false;
            // slab test in the collider's local space
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float h = size[i] / 2f;
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < -h || o[i] > h) return false; continue; }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < Math.Max(tmin, 0f)) return false;
            // A ray starting inside the box gets t = 0, a hit at its origin with distance 0,
            // whereas Unity's Collider.Raycast reports no hit for a ray that begins inside the
            // collider.
            float t = Math.Max(tmin, 0f);
            Vector3 p = ray.origin + ray.direction * t;
            float dist = (p - ray.origin).magnitude;
            if (dist > maxDistance) return false;
            hitInfo = new RaycastHit { point = p, distance = dist, collider = this };
            return true;
        }
    }

    public sealed class Rigidbody : Component { }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public sealed class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        internal float fieldOfView = 60f, nearClipPlane = 0.3f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        float aspect { get { return pixelWidth / Math.Max(1f, pixelHeight); } }
        float pixelWidth { get { return Screen.width * rect.width; } }
        float pixelHeight { get { return Screen.height * rect.height; } }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return (Camera)Engine.FindObjects(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled && ((Camera)c).gameObject.tag == "MainCamera"); }
        }

        float HalfHeightAt(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float vx = (p.x - Screen.width * rect.x) / pixelWidth * 2f - 1f;
            float vy = (p.y - Screen.height * rect.y) / pixelHeight * 2f - 1f;
            float hh = HalfHeightAt(p.z);
            Vector3 local = new Vector3(vx * hh * aspect, vy * hh, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float hh = HalfHeightAt(local.z);
            if (hh == 0f) hh = 1e-6f;
            float vx = local.x / (hh * aspect), vy = local.y / hh;
            return new Vector3((vx + 1f) / 2f * pixelWidth + Screen.width * rect.x, (vy + 1f) / 2f * pixelHeight + Screen.height * rect.y, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.rotation * Vector3.forward : near - transform.position;
            return new Ray(near, dir);
        }
    }

    // ---------------- platform ----------------

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable defaults of 640 by 1136 here, whereas Unity reports the real
        /// screen size and these properties are read-only.
        /// </summary>
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 1136;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (System.Security.Cryptography.SHA1 sha = System.Security.Cryptography.SHA1.Create())
                    return string.Concat(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName)).Select(b => b.ToString("x2")));
            }
        }
        /// <summary>
        /// This is always "PC" in this stub, whereas Unity reports the actual device model.
        /// </summary>
        public static string deviceModel { get { return "PC"; } }
        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode { None = 0, A = 97, B = 98 }

    /// <summary>No device here: no touches, no keys, no mouse buttons.</summary>
    public static class Input
    {
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        /// <summary>
        /// Draws nothing and always returns false, so click handlers never run, whereas Unity draws
        /// the button and returns true on the frame it is clicked.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
