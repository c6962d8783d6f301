/*
 * Runs the lobby home page. Awake hooks five menu buttons to the menu manager and starts the
 * marquee; Start checks for new mail to set the mailbox red dot. The rest opens windows: mail,
 * tasks, user info, month check, bulletin and help. The marquee uses one fixed message when XMain
 * or its list is missing, and retries every 2 seconds while the list is empty. The mailbox window
 * gets toCheckIsMailNew as its callback, so the red dot is checked again afterwards.
 */
using UnityEngine;
using ServerUtils.VO;
using UnityEngine.SocialPlatforms;
using Galtevio.Utils;

public class XHomePage : XPage
{
    /// <summary>
    /// Invoked by OnTeamInfo; while it is null, OnTeamInfo does nothing.
    /// </summary>
    public System.Action m_onTeamInfoDel = null;


    public UIButton pvpButton = null;
    public UIButton questButton = null;
    public UIButton recuritButton = null;
    public UIButton competitionsButton = null;
    public UIButton leagueButton = null;
    public XScrollingText scrollingText = null;

    public XUserInfoWindow infoWindow = null;

    public UI2DSprite MailBoxRedPoint;
    public PlayerInfo m_playerInfo;
    public void OnTeamInfo()
    {
        if (m_onTeamInfoDel != null)
        {
            m_onTeamInfoDel();
        }
    }
    void Awake()
    {
        // Needs XLobby.instance and its menu manager to exist when this page wakes.
        EventDelegate.Add(pvpButton.onClick, XLobby.instance.m_menuManager.OnPvpPage);
        EventDelegate.Add(questButton.onClick, XLobby.instance.m_menuManager.OnQuestListPage);
        EventDelegate.Add(recuritButton.onClick, XLobby.instance.m_menuManager.OnRecruitPage);
        EventDelegate.Add(competitionsButton.onClick, XLobby.instance.m_menuManager.OnCompetitionsPage);
        EventDelegate.Add(leagueButton.onClick, XLobby.instance.m_menuManager.OnLeaguePage);

        scrollingText.SetupMessage(MarqueeStringList());
        scrollingText.Play();
    }

    void Start()
    {
        toCheckIsMailNew();
    }

    void toCheckIsMailNew()
    {
        // With no XMain the mail check is skipped and the red dot keeps its scene state.
        if (XMain.instance != null)
            XMain.instance.mailMgr.QueryMails(checkNewMailCallback);
    }

    private void checkNewMailCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            // The red dot changes only when the query succeeds; a failure leaves it as it was.
            MailBoxRedPoint.enabled = XMain.instance.mailMgr.IsNewMail();
        }
    }

    private void QuestListReply(bool isSuccess, string resp, string error)
    {

    }

    private void OfflineGameReply(bool isSuccess, string resp, string error)
	{


	}

    private string[] TestScrollingText()
    {
        string[] strList = new string[1];
        strList[0] = "公會挑戰賽即將開打，快去報名喔!";

        return strList;
    }

    /// <summary>
    /// Invoked 2 seconds after an empty marquee list. Each call can schedule another, so polling
    /// continues until messages arrive.
    /// </summary>
    void DelayCallMarquee()
    {
        scrollingText.SetupMessage(MarqueeStringList());
        scrollingText.Play();
    }

    string[] MarqueeStringList()
    {
        if(XMain.instance == null || XMain.instance.usrMgr.MarqueeVOList == null)
        {
            return TestScrollingText();
        }

        // The array size comes from the list count, e.g. three marquee entries give three messages
        // in list order. An empty list returns an empty array and schedules a retry.
        string[] lst = new string[XMain.instance.usrMgr.MarqueeVOList.Count];
        if (XMain.instance.usrMgr.MarqueeVOList.Count == 0)
        {
            Invoke("DelayCallMarquee", 2f);
        }

        int count = 0;
        foreach (MarqueeVO marquee in XMain.instance.usrMgr.MarqueeVOList)
        {
            lst[count] = marquee.Message;
            count++;
        }
        return lst;
    }

    public void OpenMailBoxWindows()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "Open_MailBoxWindow");
        XMain.instance.m_waitForServerWindow.Show();
        XMain.instance.mailMgr.QueryMails(queryMailsCallback);
    }

    private void queryMailsCallback(bool isSuccess, string responseText, string errorText)
    {
        // The wait window is closed here only on success. On failure the request's auto error
        // handler (XNetManager) closes it and shows the error.
        if (isSuccess)
        {
            XMain.instance.m_waitForServerWindow.Close();
            // The window calls toCheckIsMailNew, so the red dot is checked again.
            XMain.instance.m_mailBoxWindow.Show(toCheckIsMailNew);
        }
    }

    public void OpenTaskListWindows()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "Open_TaskListWindow");
        XMain.instance.m_taskListWindow.Show();
    }

    public void ShowMyInfo()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "Open_UesrInfoWindow");
        infoWindow.Show();
        // Set after Show; a changed head refreshes m_playerInfo.
        infoWindow.changeHeadFunc = RefreshPlayerInfo;
    }
    public void RefreshPlayerInfo()
    {
        m_playerInfo.SetplayerInfo();
    }

    public void OpenMonthCheckWindow()
    {
        XMain.instance.m_monthcheckWindow.Show();
    }

    public void showBulletin()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "Open_BulletinWindow");
        // The bulletin window opens only after the web view reports a successful load to
        // displayBulletin.
        BulletinWindow.Instance.SetWebView(XMain.instance.WebViewUrl);
        BulletinWindow.Instance.LoadComplete = displayBulletin;
    }

    void displayBulletin(UniWebView uniweb, bool Show, string error)
    {
            // Closes the wait window whether or not the load succeeded.
            XMain.instance.m_waitForServerWindow.Close();
        if (Show)
        {
            BulletinWindow.Instance.Show();
        }

    }

    public void OpenTeachWindow()
    {
        XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleAll, XMain.instance.usrMgr.settingVO.HelpAll, null, TeachWindow.TeachMode.Large);
    }
    public void ShowPrepaidPage()
    {
        // Shows a localized hint instead of opening a page.
        XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
    }

}
