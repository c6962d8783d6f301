/*
 * Acts as the persistent root object that reaches every manager component and UI window, and it
 * drives startup from asset download to login. Awake sets the static instance, keeps the object
 * across scene loads and finds or creates the managers on the same GameObject. Start arms the task
 * tracker and the web view. After the logo callback, asset bundles load, then the font; once the
 * task tracker reports all tasks done, the start window appears. Login goes through the
 * login-process request, whose reply loads the Lobby scene, or through the new-team window when
 * the server has no team.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Galtevio.Utils;
using ServerUtils.VO;

public class XMain : MonoBehaviour
{
    public XCheckWindow         m_checkWindow;
    public XPopUpWindow         m_popUpWindow;
    public XPatchingWindow      m_patchingWindow;
    public XStartWindow         m_startWindow;

    public XLoginWindow         m_loginWindow;
    public XWaitForServerWindow m_waitForServerWindow;
    public XOfflineDataWindow   m_offlineDataWindow;
    public XMailBoxWindow       m_mailBoxWindow;
    public XPlayerDetailWindow  m_playerDetailWindow;
    public XMailMessageWindow   m_mailMessageWindow;
    public XTaskListWindow      m_taskListWindow;
    public HintMessage          hintMessage;
    public XLoadingPage         m_loadingWindow;
    public InputWindow          m_inputWindow;
    public XMonthCheckWindow    m_monthcheckWindow;
    public TeamLevelUp          m_teamLevelUp;
    public TeachWindow          m_teachWindow;
    
    public UIFont font;
    UnityEngine.GameObject notofont;

    private MultiTaskManager taskM;

    /// <summary>
    /// Set in Awake; code that reads instance before then gets null.
    /// </summary>
    private static XMain _m_instance = null;
    public static XMain instance
    {
        get
        {
            return _m_instance;
        }
    }

    private XAudio _m_audio;
    public XAudio audioPlayer
    {
        get
        {
            // Each manager getter falls back to GetMgr, which finds the component on this
            // GameObject or adds it. Only the audio field is assigned, in Awake. The other fields
            // stay null, so later calls repeat the lookup, which then finds the component already
            // added.
            if (_m_audio == null) return GetMgr<XAudio>();

            return _m_audio;
        }
    }

    private XNetManager _netMgr;
    public XNetManager netMgr
    {
        get
        {
            if (_netMgr == null) return GetMgr<XNetManager>();

            return _netMgr;
        }
    }

    private XUserManager _usrMgr;
    public XUserManager usrMgr
    {
        get
        {
            if (_usrMgr == null) return GetMgr<XUserManager>();

            return _usrMgr;
        }
    }

    private XGameManager _gameMgr;
    public XGameManager gameMgr
    {
        get
        {
            if (_gameMgr == null) return GetMgr<XGameManager>();

            return _gameMgr;
        }
    }
    
    private XQuestManager _questMgr;
    public XQuestManager QuestMgr
    {
        get
        {
            if (_questMgr == null) return GetMgr<XQuestManager>();

            return _questMgr;
        }
    }

    private XMailManager _mailMgr;
    public XMailManager mailMgr
    {
        get
        {
            if (_mailMgr == null) return GetMgr<XMailManager>();

            return _mailMgr;
        }
    }

    private XChatManager _chatMgr;
    public XChatManager chatMgr
    {
        get
        {
            if (_chatMgr == null) return GetMgr<XChatManager>();

            return _chatMgr;
        }
    }

    private StatusObjectManager _stobjMgr;
    public StatusObjectManager stobjMgr
    {
        get
        {
            if (_stobjMgr == null) return GetMgr<StatusObjectManager>();

            return _stobjMgr;
        }
    }

    public string WebViewUrl = "https://bsb.example/bsb2/board";


    public void OnLogin()
    {
        // An FB auth type left by LoginManager skips the login window and goes straight to the FB
        // login process; loginReply finishes either path.
        if (netMgr.LoginMgr.LastAuthType == LoginManager.authType.FB)
        {
            m_waitForServerWindow.Show();

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("FBLogin", string.Empty);
            netMgr.GetRequest(XNetManager.API_LOGINPROCESS).send(param, loginReply);
        }
        else
        {
            m_loginWindow.Show(OnLoginCallback);
        }
    }

    public void GoLobby()
    {
        // Loads asynchronously; this object survives the load because Awake calls
        // DontDestroyOnLoad.
        Application.LoadLevelAsync("Lobby");
    }

    public void OnCocosPlayLogoFadeOutFinishedCallback()
    {
        GetAssets();
        m_loadingWindow.Show();
    }

    /// <summary>
    /// Assigned to netMgr.OnNewPlayer, so it runs when the login reply has no team or player list.
    /// The pending login completes later through the create-team reply.
    /// </summary>
    public void CreateNewTeam()
    {
        usrMgr.IsNewbie = true;
        m_waitForServerWindow.Close();
        NewAccountWindow.instance.Show();
    }

    private void Awake()
    {
        // Reading netMgr here adds XNetManager if it is absent, and Unity runs that component's
        // Awake during AddComponent, so LoginMgr and the request table exist before this call.
        // This line runs before instance is set, so XMain.instance is still null for anything it
        // triggers.
        netMgr.LoginMgr.RemoveAuthToken();
        _m_instance = this;

        Localization.language = "TW";
        Application.targetFrameRate = 300;

        // Added here rather than fetched; Start resets it and hooks AllTaskDone.
        taskM = gameObject.AddComponent<MultiTaskManager>();

        _m_audio = GetComponent<XAudio>();

        gameObject.AddComponent<Console>();

        DontDestroyOnLoad(this);

        // usrMgr and stobjMgr are created on first access if absent, and the stored object states
        // are loaded during Awake.
        usrMgr.Initial();
        stobjMgr.loadObjectMiscs();

        netMgr.OnNewPlayer = CreateNewTeam;

    }
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Reset in Start; GetAssets adds its task later, from the logo callback.
        taskM.reset();
        taskM.AllTaskDone = AllTaskDone;

        UniwebInitial();
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "App Store");
        Umeng.Analytics.SetLogEnabled(true);
    }

    #region uniweb
    void UniwebInitial()
    {  
        BulletinWindow.Instance.SetWebView(WebViewUrl);
        BulletinWindow.Instance.LoadComplete = LoadCompleteDelegate;
    }


    /// <summary>
    /// 網頁讀取完成後呼叫
    /// </summary>
    private void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage)
    {
        if (success)
        {
            
        }
    }

    #endregion

    void AllBundleProgressListener(float p)
    {
        // Reports bundle progress p to the tracker, then shows the tracker's overall progress in
        // the loading window, not p itself.
        taskM.SetProgress("AssetBundle", p);
        m_loadingWindow.SetPrograss(taskM.TotalProgress);
    }

    void GetAssets()
    {
        taskM.AddTask("AssetBundle", 10);
        // When the GAME_ASSET_URL environment variable is set, it overrides the built-in bundle
        // base address; the address must be set before LoadAllBundle runs.
        AssetBundleLoader.UrlBase = System.Environment.GetEnvironmentVariable("GAME_ASSET_URL") ?? "https://cdn.example/assetbundle/";

        AssetBundleLoader.Instance.AllBundleProgressListener = AllBundleProgressListener;
        AssetBundleLoader.Instance.LoadAllBundle(LoadAllBundleFinish);
    }

    void LoadAllBundleFinish()
    {
        // Marks the bundle task complete before the font loads; the font is then fetched by name.
        taskM.SetProgress("AssetBundle", 1);
        
        AssetBundleLoader.Instance.LoadTask("NotoFont", GetFont);
    }

    void GetFont(string name, string result, Object obj)
    {
        // Guards against a later callback creating a second copy. The instantiated font object is
        // kept across scene loads and set as the replacement for the scene font.
        if (notofont == null)
        {
            notofont = Instantiate(obj) as GameObject;
            DontDestroyOnLoad(notofont);
            font.replacement = notofont.GetComponent<UIFont>();
            print(name + " " + result);
        }
    }



    void AllTaskDone()
    {
        // Waits one second before switching from the loading window to the start window.
        StartCoroutine(waitsecsThenShowStartWindow(1));        
    }

    IEnumerator waitsecsThenShowStartWindow(float sec)
    {
        yield return new WaitForSeconds(sec);
        m_startWindow.Show();
        m_loadingWindow.Close();
    }

    /// <summary>
    /// Returns the existing component of type T or adds one; it does not store the result.
    /// </summary>
    private T GetMgr<T>() where T : Component
    {
        T r = GetComponent<T>();
        if (r == null)
        {
            r = gameObject.AddComponent<T>();
        }

        return r;
    }

    #region Login

    void OnLoginCallback(XLoginWindow.Type type)
    {
        LoginProcess(type);
    }

    /// <summary>
    /// Shows the wait window, then sends the login-process request with either FBLogin or FastLogin
    /// as an empty parameter; other types send nothing.
    /// </summary>
    private void LoginProcess(XLoginWindow.Type type)
    {
        m_waitForServerWindow.Show();

        if (type == XLoginWindow.Type.Facebook)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("FBLogin", string.Empty);
            netMgr.GetRequest(XNetManager.API_LOGINPROCESS).send(param, loginReply);
        }
        else if (type == XLoginWindow.Type.Guest)
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("FastLogin", string.Empty);
            netMgr.GetRequest(XNetManager.API_LOGINPROCESS).send(param, loginReply);
        }
    }

    void reply(bool ok, string text, string error)
    {
        print(ok + " " + text);
    }

    void loginReply(bool isSuccess, string responseText, string errorText)
    {
        // Closes the wait window on both outcomes; only success closes the login and start windows
        // and loads the Lobby.
        m_waitForServerWindow.Close();

        if (isSuccess)
        {
            m_loginWindow.Close();
            m_startWindow.Close();
            GoLobby();
        }
    }

    #endregion

    #region Tutorial Manager
    public void addAllTutorialKey()
    {
        // Each key is the team's Identify plus a suffix, so a team "T1" gets "T1_Intro" and so on,
        // and all of them are set to NEW.
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_Intro", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_QuestList", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_Transaction", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_BackpackPage", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_QuestPage", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_ManagementPage", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_FristGame", StatusObjectManager.ObjectMisc.State.NEW);
        stobjMgr.AddObjectMisc(usrMgr.teamVO.Identify + "_FristManagement", StatusObjectManager.ObjectMisc.State.NEW);
    }
    #endregion
    public enum AnalyticType
    {
        OnClick,
        OnEnter,
        Other
    };
    //Umeng UI analytics
    public void SendAnalyticsEvent(AnalyticType at, string tagName)
    {
        // Concatenating with an empty string turns the enum into its name, so OnClick is sent as
        // "OnClick".
        Umeng.Analytics.Event(at + "", tagName);
    }
}
