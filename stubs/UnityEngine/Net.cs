// Stand-in for the Unity engine (UnityEngine): WWW (real HTTP, made when constructed and done from the next frame), AssetBundle (plain text format),
// PlayerPrefs (a file under persistentDataPath), Resources, and the Android Java bridge (not on Android: defaults).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient();
        byte[] m_bytes = new byte[0];
        Texture2D m_texture;
        AssetBundle m_bundle;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Hashtable headers)
        {
            this.url = url;
            m_frame = Time.frameCount;
            responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
                {
                    if (postData != null)
                    {
                        req.Content = new ByteArrayContent(postData);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    if (headers != null)
                        foreach (DictionaryEntry h in headers)
                        {
                            string k = h.Key.ToString(), v = h.Value?.ToString() ?? "";
                            if (req.Content != null && k.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                req.Content.Headers.Remove(k);
                                req.Content.Headers.TryAddWithoutValidation(k, v);
                            }
                            else req.Headers.TryAddWithoutValidation(k, v);
                        }
                    using (HttpResponseMessage resp = s_client.Send(req))
                    {
                        foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers.Concat(resp.Content.Headers))
                            responseHeaders[h.Key] = string.Join(", ", h.Value);
                        using (MemoryStream ms = new MemoryStream())
                        {
                            resp.Content.ReadAsStream().CopyTo(ms);
                            m_bytes = ms.ToArray();
                        }
                        if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception ex) { error = ex.Message; }
        }

        public string url { get; }
        // The request is made when constructed; as a real download would, it reports done from the next frame on.
        readonly int m_frame;
        public bool isDone { get { return Time.frameCount > m_frame; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 here; Unity's WWW reports fractional progress while
        /// downloading.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return Encoding.UTF8.GetString(m_bytes); } }
        public Dictionary<string, string> responseHeaders { get; }
        public Texture2D texture { get { return m_texture ?? (m_texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(url) }); } }
        public AssetBundle assetBundle { get { return m_bundle ?? (m_bundle = new AssetBundle(text) { name = Path.GetFileName(url) }); } }
        /// <summary>
        /// Empty here; Unity's Dispose aborts a download still in progress.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>Stand-in bundle format: UTF-8 text, one asset per line: "AssetName ComponentType1 ComponentType2 ...".</summary>
    public sealed class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, string[]>> m_entries = new List<KeyValuePair<string, string[]>>();
        readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        internal AssetBundle(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0) m_entries.Add(new KeyValuePair<string, string[]>(parts[0], parts.Skip(1).ToArray()));
            }
        }

        public Object mainAsset { get { return m_entries.Count > 0 ? Load(m_entries[0].Key) : null; } }
        public bool Contains(string name) { return m_entries.Any(e => e.Key == name); }
        public Object[] LoadAll() { return m_entries.Select(e => Load(e.Key)).ToArray(); }
        public Object Load(string name, Type type)
        {
            Object o = Load(name);
            if (o == null || type.IsInstanceOfType(o)) return o;
            return o is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }
        public Object Load(string name)
        {
            if (m_loaded.TryGetValue(name, out Object o) && Alive(o)) return o;
            int i = m_entries.FindIndex(e => e.Key == name);
            if (i < 0) return null;
            string[] types = m_entries[i].Value;
            return m_loaded[name] = Engine.BuildPrefab(() =>
            {
                GameObject go = new GameObject(name);
                foreach (string tn in types)
                {
                    Type t = FindComponentType(tn);
                    if (t != null) go.AddComponent(t); else Debug.LogWarning("AssetBundle: unknown component type " + tn);
                }
                return go;
            });
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in m_loaded.Values) Engine.DestroyNow(o);
            m_loaded.Clear();
        }

        static Type FindComponentType(string name)
        {
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); }
                catch (System.Reflection.ReflectionTypeLoadException ex) { ts = ex.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in ts)
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return t;
            }
            return null;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            Object o = Engine.LoadPrefab(path);
            if (o != null)
            {
                if (type.IsInstanceOfType(o)) return o;
                return o is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return null;
            // With no prefab at the path, this stub makes a named placeholder texture, sprite,
            // audio clip, material or font, while Unity's Resources.Load returns null for a path
            // it cannot find.
            return Placeholder(path, type);
        }
        public static Object[] LoadAll(string path)
        {
            Object o = Engine.LoadPrefab(path);
            if (o != null) return new[] { o };
            string n = LastPart(path);
            // With no prefab at the path, this stub returns two sprites named after the last path
            // part; Unity returns only assets that exist there, and an empty array when there are
            // none.
            return new Object[] { new Sprite { name = n }, new Sprite { name = n } };
        }

        static string LastPart(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

        static Object Placeholder(string path, Type type)
        {
            string n = LastPart(path);
            if (type == typeof(Sprite)) return new Sprite { name = n };
            if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Object)) return new Texture2D(2, 2) { name = n };
            if (type == typeof(AudioClip)) return new AudioClip { name = n };
            if (type == typeof(Material)) return new Material((Shader)null) { name = n };
            if (type == typeof(Font)) return new Font { name = n };
            return null;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static string s_file;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.txt");
                if (s_values != null && file == s_file) return s_values;
                s_file = file;
                s_values = new Dictionary<string, string>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) s_values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                    }
                return s_values;
            }
        }

        internal static void Forget() { s_values = null; s_file = null; }

        /// <summary>
        /// Every set writes the whole file at once; Unity keeps changes in memory until Save is
        /// called or the application quits.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int r) ? r : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            Dictionary<string, string> v = Values;
            File.WriteAllLines(s_file, v.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
