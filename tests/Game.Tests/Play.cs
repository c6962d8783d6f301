using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;

// One run of the program as a person starts it: the server stand-in on a loopback port with a
// data folder (a copy the test may change), then the host with its scenes, driven by console lines.
public sealed class Play : IDisposable
{
    public readonly string Data;
    public readonly Server Server;
    public readonly Session Session;
    public readonly StringWriter Output = new StringWriter();
    readonly string _dir;

    public Play(Action<string> changeData = null)
    {
        _dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Data = Path.Combine(_dir, "data");
        CopyDir(Path.Combine(Root(), "stubs", "GameServer", "data"), Data);
        if (changeData != null)
            changeData(Data);
        Server = new Server(Data) { Log = null };
        Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.BaseUrl);
        Environment.SetEnvironmentVariable("GAME_ASSET_URL", Server.BaseUrl + "assetbundle/");
        Session = new Session(Output);
        Session.Start(Path.Combine(_dir, "persistent"));
    }

    /// <summary>Runs console lines, one a line.</summary>
    public Play Do(params string[] lines)
    {
        foreach (string line in lines)
            Session.Execute(line);
        return this;
    }

    /// <summary>The boot and the guest login, up to the lobby.</summary>
    public Play GuestLogin()
    {
        return Do("send Main OnCocosPlayLogoFadeOutFinishedCallback", "wait 2", "send Main OnLogin", "wait 1",
            "click Main/m_loginWindow/m_ui/Guest", "wait 3");
    }

    /// <summary>A tap on one of several rows that share a name (a console path reaches only the
    /// first): what `click` sends, then its frame.</summary>
    public Play Click(Component row)
    {
        Session.Tap(row.gameObject);
        Engine.RunFrame();
        return this;
    }

    /// <summary>Closes the intro help and the month sign-in window that opens after it.</summary>
    public Play CloseIntro()
    {
        return Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click Main/m_monthcheckWindow/CloseButton", "wait 1");
    }

    public List<string> Screen(string path = "")
    {
        return Session.Screen(path);
    }

    /// <summary>The texts shown under PATH by labels named NAME, in screen order.</summary>
    public List<string> Labels(string path, string name)
    {
        return Screen(path).Where(l => l.Contains("/" + name + ": ")).Select(l => l.Substring(l.IndexOf(": ") + 2)).ToList();
    }

    /// <summary>Whether a hint message shows TEXT.</summary>
    public bool Hint(string text)
    {
        return Screen("Main/hintMessage").Any(l => l.EndsWith(": " + text));
    }

    public string Label(string path)
    {
        return Session.Find(path).GetComponent<UILabel>().text;
    }

    public bool IsOpen(string path)
    {
        return Screen().Contains("open: " + path);
    }

    public List<string> Sent()
    {
        return Server.Requests.Select(r => r.Path.TrimStart('/')).ToList();
    }

    public Dictionary<string, string> LastForm(string path)
    {
        return Server.Requests.Last(r => r.Path.TrimStart('/') == path).Form;
    }

    /// <summary>Replaces FROM by TO in one file of a data folder.</summary>
    public static void Replace(string data, string file, string from, string to)
    {
        string path = Path.Combine(data, file);
        File.WriteAllText(path, File.ReadAllText(path).Replace(from, to));
    }

    public static string Root()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "GameServer", "data")))
            dir = Path.GetDirectoryName(dir);
        return dir;
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from))
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (string d in Directory.GetDirectories(from))
            CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }

    public void Dispose()
    {
        Engine.Reset();
        Server.Dispose();
        try { Directory.Delete(_dir, true); } catch (IOException) { }
    }
}
