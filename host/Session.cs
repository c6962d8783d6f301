// The host's console: runs the engine's frames and the commands a person would give
// (taps, typing, animation events, web links, waiting, reading the screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public class Session
{
    readonly TextWriter _out;

    public Session(TextWriter output)
    {
        _out = output;
    }

    /// <summary>Registers the scenes and prefabs, loads "Main" and runs its first frame.</summary>
    public void Start(string persistentDataPath)
    {
        Engine.Reset();
        Engine.PersistentDataPath = Path.GetFullPath(persistentDataPath);
        Scenes.Register();
        Application.LoadLevel("Main");
        Engine.RunFrame();
    }

    /// <summary>Runs one console line; false after "quit".</summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click": Click(rest); break;
            case "type": Type(rest); break;
            case "send": Send(rest); break;
            case "web": Web(rest); break;
            case "drag": Drag(rest); break;
            case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return true;
            case "show": Show(rest); return true;
            case "quit": Engine.Quit(); return false;
            default: _out.WriteLine("unknown command: " + words[0]); return true;
        }
        Engine.RunFrame();
        return true;
    }

    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        foreach (GameObject root in Engine.Roots)
        {
            if (root.name != parts[0])
                continue;
            Transform t = root.transform;
            for (int i = 1; i < parts.Length && t != null; i++)
                t = Child(t, parts[i]);
            if (t != null)
                return t.gameObject;
        }
        return null;
    }

    // A path step is a child's name, or NAME[N] for the N-th child of that name (rows of a list
    // share one name).
    static Transform Child(Transform parent, string step)
    {
        Match m = Regex.Match(step, @"^(.*)\[(\d+)\]$");
        string name = m.Success ? m.Groups[1].Value : step;
        int n = m.Success ? int.Parse(m.Groups[2].Value) : 1;
        foreach (Transform c in parent)
            if (c.name == name && --n == 0)
                return c;
        return null;
    }

    GameObject Target(string path)
    {
        GameObject go = Find(path);
        if (go == null)
            _out.WriteLine("no object at " + path);
        return go;
    }

    void Click(string path)
    {
        GameObject go = Target(path);
        if (go == null)
            return;
        _out.WriteLine("click " + path);
        Tap(go);
    }

    public static void Tap(GameObject go)
    {
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    // Paths may hold spaces ("UI Root"): the path is the longest run of leading words that
    // names an object; the words after it are the rest.
    static string[] PathAndRest(string rest, int parts)
    {
        string[] words = rest.Split(' ');
        for (int n = words.Length; n > 0; n--)
        {
            string path = string.Join(" ", words.Take(n));
            if (Find(path) != null)
            {
                List<string> a = new List<string> { path };
                string tail = string.Join(" ", words.Skip(n));
                if (tail.Length > 0)
                    a.AddRange(tail.Split(new[] { ' ' }, parts - 1));
                return a.ToArray();
            }
        }
        return rest.Split(new[] { ' ' }, parts);
    }

    void Type(string rest)
    {
        string[] a = PathAndRest(rest, 2);
        GameObject go = Target(a[0]);
        if (go == null)
            return;
        UIInput input = go.GetComponent<UIInput>();
        input.value = a.Length > 1 ? a[1] : "";
        _out.WriteLine("type " + a[0] + " = " + input.value);
    }

    void Send(string rest)
    {
        string[] a = PathAndRest(rest, 3);
        GameObject go = Target(a[0]);
        if (go == null)
            return;
        _out.WriteLine("send " + rest);
        if (a.Length < 3)
        {
            go.SendMessage(a[1]);
            return;
        }
        go.SendMessage(a[1], Argument(go, a[1], a[2]));
    }

    // Converts ARG to the type of the receiving method's parameter: a number, true/false, a
    // text, or @PATH for the component at PATH.
    static object Argument(GameObject go, string method, string arg)
    {
        Type want = null;
        foreach (Component c in go.GetComponents<Component>())
            for (Type t = c.GetType(); t != null && want == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == 1)
                        want = m.GetParameters()[0].ParameterType;
        if (arg.StartsWith("@"))
        {
            GameObject other = Find(arg.Substring(1));
            return want != null && want != typeof(GameObject) ? (object)other.GetComponent(want) : other;
        }
        if (want == null || want == typeof(string) || want == typeof(object))
            return arg;
        if (want.IsEnum)
            return Enum.Parse(want, arg);
        return Convert.ChangeType(arg, want, CultureInfo.InvariantCulture);
    }

    // A drag as touch and physics deliver it: press on the card at PATH, hold it past its
    // DragAndDropItem.HoldTime, move the lifted card onto the card at TARGET (the two touch:
    // OnCollisionEnter to both), release. A PATH or TARGET that is no card (a slot) names the
    // card lying there.
    void Drag(string rest)
    {
        string[] a = PathAndRest(rest, 2);
        GameObject from = Target(a[0]);
        GameObject to = a.Length > 1 ? Target(a[1]) : null;
        DragAndDropItem card = from != null ? CardAt(from) : null;
        if (card == null || to == null)
        {
            _out.WriteLine("no card to drag");
            return;
        }
        _out.WriteLine("drag " + rest);
        Camera camera = null;
        for (Transform t = card.transform; t != null && camera == null; t = t.parent)
            camera = t.GetComponent<Camera>();
        UICamera.currentCamera = camera;
        if (camera != null)
            UICamera.lastTouchPosition = camera.WorldToScreenPoint(card.transform.position);
        card.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        Engine.RunFor(card.HoldTime + 0.1f);

        DragAndDropItem target = CardAt(to);
        if (target != null)
        {
            if (camera != null)
                UICamera.lastTouchPosition = camera.WorldToScreenPoint(target.transform.position);
            Engine.RunFrame();
            foreach (GameObject root in Engine.Roots.ToList())
                foreach (DragAndDropItem lifted in root.GetComponentsInChildren<DragAndDropItem>().Where(d => d.IsDragUp))
                {
                    lifted.SendMessage("OnCollisionEnter", new Collision { collider = target.GetComponent<BoxCollider>() });
                    target.SendMessage("OnCollisionEnter", new Collision { collider = lifted.GetComponent<BoxCollider>() });
                }
        }
        card.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
    }

    // The card at that object, or the resting card whose collider lies under its place.
    static DragAndDropItem CardAt(GameObject at)
    {
        DragAndDropItem own = at.GetComponent<DragAndDropItem>();
        if (own != null)
            return own;
        foreach (GameObject root in Engine.Roots)
            foreach (DragAndDropItem d in root.GetComponentsInChildren<DragAndDropItem>())
            {
                BoxCollider c = d.GetComponent<BoxCollider>();
                if (d.IsDragUp || c == null || !c.enabled)
                    continue;
                Vector3 p = d.transform.InverseTransformPoint(at.transform.position) - c.center;
                if (Math.Abs(p.x) <= c.size.x / 2f && Math.Abs(p.y) <= c.size.y / 2f)
                    return d;
            }
        return null;
    }

    void Web(string url)
    {
        UniWebView view = UniWebView.Current;
        _out.WriteLine("web " + url);
        if (view != null)
            view.ReceiveLink(url);
    }

    public void Wait(float seconds)
    {
        Engine.RunFor(seconds);
    }

    /// <summary>Prints the screen: each visible label as "path: text", then each open window.</summary>
    public void Show(string path)
    {
        foreach (string line in Screen(path))
            _out.WriteLine(line);
    }

    public static List<string> Screen(string path = "")
    {
        List<string> lines = new List<string>();
        IEnumerable<GameObject> roots = string.IsNullOrEmpty(path) ? Engine.Roots : new[] { Find(path) }.Where(g => g != null);
        List<string> windows = new List<string>();
        foreach (GameObject root in roots)
        {
            foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
                if (label.enabled && label.alpha > 0.001f && Visible(label.transform))
                    lines.Add(PathOf(label.transform) + ": " + label.text);
            foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>())
            {
                string n = b.GetType().Name;
                if ((n.EndsWith("Window") || n.EndsWith("Page") || n == "TeamLevelUp") && Visible(b.transform) && Open(b))
                    windows.Add("open: " + PathOf(b.transform));
            }
        }
        lines.AddRange(windows.Distinct());
        return lines;
    }

    // A web view shows when shown; a window made of widgets shows while one of them is enabled.
    static bool Open(MonoBehaviour window)
    {
        UniWebView view = window.GetComponent<UniWebView>();
        if (view != null)
            return view.IsShowing;
        UIWidget[] widgets = window.GetComponentsInChildren<UIWidget>();
        return widgets.Length == 0 || widgets.Any(w => w.enabled);
    }

    // Shown unless a panel above it is faded out.
    static bool Visible(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel panel = t.GetComponent<UIPanel>();
            if (panel != null && panel.alpha <= 0.001f)
                return false;
        }
        return true;
    }

    public static string PathOf(Transform t)
    {
        string p = Step(t);
        for (Transform u = t.parent; u != null; u = u.parent)
            p = Step(u) + "/" + p;
        return p;
    }

    static string Step(Transform t)
    {
        if (t.parent == null)
            return t.name;
        int n = 0;
        foreach (Transform c in t.parent)
        {
            if (c.name == t.name)
                n++;
            if (c == t)
                break;
        }
        return n > 1 ? t.name + "[" + n + "]" : t.name;
    }
}
