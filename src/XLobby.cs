/*
 * Runs the lobby scene. It finds or creates a single lobby component, and it forwards page
 * lifecycle events from the menu's page manager to SendMessage calls on this object. Start reloads
 * the Main scene when no "Main" object exists. Otherwise it closes the start window, shows the
 * bulletin and the intro help window, and plays lobby audio. On the first lobby entry after login
 * it requests offline game results, the quest list and the marquee list, and a MultiTaskManager
 * tracks those requests, with SetOfflineData as its completion handler. LoginEver becomes true
 * once the offline data has been handled or its request has failed, and that stops the requests
 * from repeating on later Starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XLobby : MonoBehaviour
{
    private static XLobby _m_instance = null;

    /// <summary>
    /// The getter returns the cached instance, else one found in the scene, else a new GameObject
    /// named "Lobby" with this component added. Awake also overwrites the cache, so whichever lobby
    /// awakens last becomes the instance.
    /// </summary>
    public static XLobby instance
    {
        get
        {
            // Search the game object hierarchy for a controller.
            // This will allow us to find a currently instantiated object, if any.
            if (_m_instance == null)
            {
                _m_instance = FindObjectOfType(typeof(XLobby)) as XLobby;
            }

            // If we haven't found an object in the game hierarchy
            // instantiate a new controller.
            if (_m_instance == null)
            {
                var controllerObject = new GameObject("Lobby");
                _m_instance = (XLobby)controllerObject.AddComponent(typeof(XLobby));
                _m_instance.name = "Lobby";
            }

            return _m_instance;
        }
    }


    public XMenuManager m_menuManager;

    public bool LoginEver;

    void Awake()
    {
        _m_instance = this;
    }

    /// <summary>
    /// Task names passed to AddTask must match the names used in SetProgress by the reply handlers
    /// below, or a task is never marked done.
    /// </summary>
    MultiTaskManager mtm = new MultiTaskManager();
    // Use this for initialization
    void Start()
    {
        //pages have been removed from Main scene, may as well test for Main scene

        if (GameObject.Find("Main") == null)
        {
            Application.LoadLevel("Main");

        }
        else
        { 
        

            if (m_menuManager == null)
            {
                // transform.Find returns null when the path is absent, and the GetComponent call
                // then throws.
                m_menuManager = transform.Find("UI Root/Camera/MenuManager").GetComponent<XMenuManager>();
            }
            m_menuManager.pageMgr.m_onPageAwakeDel = OnPageAwakeCallback;
            m_menuManager.pageMgr.m_onPageStartDel = OnPageStartCallback;
            m_menuManager.pageMgr.m_onPageEndDel = OnPageEndCallback;
            m_menuManager.pageMgr.m_onPageDestroyDel = OnPageDestroyCallback;
            m_menuManager.pageMgr.m_onPausedPageDel = OnPagePausedCallback;

            XMain.instance.m_startWindow.Close();

            BulletinWindow.Instance.Show();


            ShowFristTeachWindow();
            if (!instance.LoginEver)
            { 
                mtm.AddTask("AskOfflineData", 1.0f);
                XMain.instance.gameMgr.OfflineGame(OfflineGameReply);

                mtm.AddTask("AskQuestList", 1.0f);
                XMain.instance.QuestMgr.RequestQuestList(QuestListReply);

                mtm.AddTask("MarqueeVOList", 1.0f);
                XMain.instance.usrMgr.RequestMarqueeList(RequestQuestListReply);

                // SetOfflineData shows the offline results and sets LoginEver.
                mtm.AllTaskDone = SetOfflineData;
            }

            if(!XQuestPagePrefab.Instance.IsPlaying){
                XQuestPagePrefab.Instance.GetNewGameLog();
            }
            
            XMain.instance.audioPlayer.PlayWithIndex(1, 0.5f, 0,0.75f);

        }
    
        // This runs in both branches, including right after LoadLevel, so the subscription is
        // guarded by a null check.
        if(XMain.instance != null)
        {
            XMain.instance.usrMgr.teamLevel.OnChange += SetTeamLevelUp;
        }
    }

    private void ShowMonthCheckWindow()
    {
        if (XMain.instance.usrMgr.IsSignUp()){
            XMain.instance.m_monthcheckWindow.Show();
        }
    }
    public void SetTeamLevelUp(long before,long after)
    {
        // Only an increase plays the animation. For example, 4 to 5 plays with "4" and "5", while
        // 5 to 5 or a drop does nothing.
        if (after > before)
        {
            XMain.instance.m_teamLevelUp.Play(before.ToString(),after.ToString());
        }
    }
    void QuestListReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            mtm.SetProgress("AskQuestList", 1.0f);
        }
    }

    /// <summary>
    /// Both outcomes mark the task done so the completion handler can still run. On failure,
    /// LoginEver is set at once and the offline-data window is closed.
    /// </summary>
    void OfflineGameReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            mtm.SetProgress("AskOfflineData", 1.0f);
        
        }
        else
        {
            mtm.SetProgress("AskOfflineData", 1.0f);
            instance.LoginEver = true;
            XMain.instance.m_offlineDataWindow.Close();
        }
    }
    void RequestQuestListReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            mtm.SetProgress("MarqueeVOList", 1.0f);
        }
    }
   
    void SetOfflineData()
    {
       // Non-newbies see offlinegamelog in the window, with ShowMonthCheckWindow passed as its
       // callback; newbies get neither here.
       if (!XMain.instance.usrMgr.IsNewbie)
       {
           XMain.instance.m_offlineDataWindow.Show(XOfflineDataWindow.WindowType.OfflineData, XMain.instance.gameMgr.offlinegamelog, ShowMonthCheckWindow);
           XMain.instance.m_offlineDataWindow.SetWindowText(XMain.instance.gameMgr.offlinegamelog);
       }
        instance.LoginEver = true;
    }

    void OnPageAwakeCallback(XPage page, object arg)
    {
        Debug.Log("Awake Page:" + page.name);
        // The receiver name is built from the page's type name minus its first character. For
        // example, a type named XFooPage in the global namespace yields OnFooPageAwake.
        // DontRequireReceiver turns a missing handler into a no-op; the other four callbacks
        // follow the same pattern.
        string fnName = "On" + page.GetType().ToString().Substring(1) + "Awake";
        SendMessage(fnName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    void OnPageStartCallback(XPage page, object arg)
    {
        Debug.Log("Start Page:" + page.name);
        string fnName = "On" + page.GetType().ToString().Substring(1) + "Start";
        SendMessage(fnName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    void OnPageEndCallback(XPage page, object arg)
    {
        Debug.Log("End Page:" + page.name);
        string fnName = "On" + page.GetType().ToString().Substring(1) + "End";
        SendMessage(fnName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    void OnPageDestroyCallback(XPage page, object arg)
    {
        Debug.Log("Destroy Page:" + page.name);
        string fnName = "On" + page.GetType().ToString().Substring(1) + "Destroy";
        SendMessage(fnName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);


    }

    void OnPagePausedCallback(XPage page, object arg)
    {
        Debug.Log("Paused Page:" + page.name);
        string fnName = "On" + page.GetType().ToString().Substring(1) + "Paused";
        SendMessage(fnName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);


    }

    private void ShowFristTeachWindow()
    {

        // The key joins the team identity with "_Intro", so each team sees the intro once; it is
        // then marked OLD. ShowMonthCheckWindow is passed as the window's callback.
        if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify+"_Intro"))
        {
            XMain.instance.m_teachWindow.Show(
                XMain.instance.usrMgr.settingVO.HelpTitleIntro,
                XMain.instance.usrMgr.settingVO.HelpIntro,new Action(ShowMonthCheckWindow),
                TeachWindow.TeachMode.Large);
            XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_Intro", StatusObjectManager.ObjectMisc.State.OLD);
        }
    }
}
