/*
 * Drives a PvP screen with four tabs. Turning a tab's toggle on sends that tab's server request,
 * and a successful reply tells the child XPageManager to switch to the tab's page by name. The
 * opponent request also pushes the first three returned teams into the PvP tab page, and later
 * calls reuse that page reference. Awake publishes the instance statically and hooks the page
 * manager's lifecycle events, which are forwarded as SendMessage calls to methods named after each
 * page's type.
 */
using UnityEngine;
using Galtevio;
using System.Collections.Generic;


public class XPvpPage : XPage
{

    public enum PvpTags
    {
        PvpTag,
        RankTag,
        RecordTag,
        ExchangeTag,
        None
    }

    /// <summary>
    /// Set in Awake and never cleared here, so Instance is null until this component has awoken.
    /// </summary>
    static XPvpPage instance;

    public static XPvpPage Instance
    {
        get { return instance; }
    }

    public UIToggle m_PvpToggle, m_RankToggle, m_RecordToggle, m_ExchangeToggle;
    public MiniTeamInfoBar m_moneyState;

    PvpTags m_tags = PvpTags.None;
    string _m_tagName = string.Empty;
    XPageManager _m_tagManager;

    XPvpTagPage m_PvpTagPage;
    XRankTagPage m_RankTagPage;
    XRecordTagPage m_RecordTagPage;
    XExchangeTagPage m_ExchangeTagPage;


    void Awake()
    {
        instance = this;
        // Takes the first XPageManager on this object or its children; one must exist, because the
        // next lines dereference it.
        _m_tagManager = gameObject.GetComponentInChildren<XPageManager>();
        _m_tagManager.m_onPageAwakeDel = OnPageAwakeCallback;
        _m_tagManager.m_onPageStartDel = OnPageStartCallback;
        _m_tagManager.m_onPageEndDel = OnPageEndCallback;
        _m_tagManager.m_onPageDestroyDel = OnPageDestroyCallback;

    }

    #region Request and Reply From Server
    public void RefreshEnemyTeam()
    {
        // The wait window is shown after the request is sent; these reply handlers never close it.
        // On failure the auto error handler closes it and shows the error.
        XMain.instance.usrMgr.RefreshPVPTeam(RefreshPVPTeamReply);
        XMain.instance.m_waitForServerWindow.Show();
    }

    private void RefreshPVPTeamReply(bool isSuccess, string resp, string error)
    {
        if(isSuccess)
        {
            
                _m_tagManager.OnSwitchPage("PvpTagPage");
                RefreshEnemyTeamReply(XMain.instance.usrMgr.GetPVPOpponent());
            
        }
    }

    private void RefreshEnemyTeamReply(List<TeamVOExt> voList)
    {
        // Searches the manager's hierarchy on every reply and caches the result in m_PvpTagPage,
        // the only place that field is assigned; if no XPvpTagPage is found, the opponent data is
        // dropped.
        m_PvpTagPage = _m_tagManager.transform.GetComponentInChildren<XPvpTagPage>();
        if(m_PvpTagPage != null)
        {
            // Expects at least three opponents; the first three entries are passed in list order.
            m_PvpTagPage.SetPvpTagPageData(voList[0], voList[1], voList[2]);
        }
    }

    
    public void RefreshPVPRecord()
    {
        XMain.instance.usrMgr.GetPVPResult(RefreshPVPRecordReply);
        XMain.instance.m_waitForServerWindow.Show();        
    }

    private void RefreshPVPRecordReply(bool isSuccess, string resp, string error)
    {
        if(isSuccess)
        {
            
           _m_tagManager.OnSwitchPage("RecordTagPage");
        }

    }

    public void BuyPvpBattleTimes()
    {
        // Unlike the tab requests, this one shows no wait window.
        XMain.instance.usrMgr.PurchasePVPTimes(BuyPvpBattleTimesReply);
    }

    private void BuyPvpBattleTimesReply(bool isSuccess, string responseText, string errorText)
    {
        if(isSuccess)
        {        
            // Relies on m_PvpTagPage having been set by an earlier successful opponent refresh.
            m_PvpTagPage.SetPvpLessBattleTimes();
        }        
    }

    public void GetPVPStoreItem()
    {
        XMain.instance.usrMgr.QueryPVPStore(GetPVPStoreItemReply);
        XMain.instance.m_waitForServerWindow.Show();
    }

    private void GetPVPStoreItemReply(bool isSuccess, string responseText, string errorText)
    {
        if(isSuccess)
        {
            
                _m_tagManager.OnSwitchPage("ExchangeTagPage");
            
        }
    }

    public void GetPVPRankList()
    {
        XMain.instance.usrMgr.QueryPVPRanking(GetPVPRankListReply);
        XMain.instance.m_waitForServerWindow.Show();
    }

    private void GetPVPRankListReply(bool isSuccess, string responseText, string errorText)
    {
        
        if(isSuccess)
        {
            _m_tagManager.OnSwitchPage("RankTagPage");
        }
    }




    #endregion

    #region Messages to Controls
    /// <summary>
    /// UIToggle reports changes both on and off; only the toggle turning on sends a request, so
    /// leaving a tab does nothing.
    /// </summary>
    public void OnPvpActive(UIToggle toggle)
    {
        if(toggle.value)
        {
            RefreshEnemyTeam();
        }
    }

    public void OnRankActive(UIToggle toggle)
    {
        if(toggle.value)
        {
            GetPVPRankList();
        }
    }

    public void OnRecordActive(UIToggle toggle)
    {
        
        if(toggle.value)
        {
            RefreshPVPRecord();
        }
        
    }

    public void OnExchangeActive(UIToggle toggle)
    {
        if(toggle.value)
        {
            GetPVPStoreItem();
        }
    }

    #region Control individually

    void OnPageAwakeCallback(XPage page, object arg)
    {
        Debug.Log("Awake Page:" + page.name);
        // GetType().ToString() gives the full type name and Substring(1) drops its first
        // character, so a global-namespace page of type XRankTagPage yields OnRankTagPageAwake.
        string functionName = "On" + page.GetType().ToString().Substring(1) + "Awake";
        // With DontRequireReceiver, pages with no matching handler on this GameObject are skipped
        // silently; handlers get the page and argument packed as one KeyValuePair.
        SendMessage(functionName, new KeyValuePair<XPage, object >(page, arg) , SendMessageOptions.DontRequireReceiver);
    }

    void OnPageStartCallback(XPage page, object arg)
    {
        Debug.Log("Start Page:" + page.name);
        string functionName = "On" + page.GetType().ToString().Substring(1) + "Start";
        SendMessage(functionName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    void OnPageEndCallback(XPage page, object arg)
    {
        Debug.Log("End Page:" + page.name);
        string functionName = "On" + page.GetType().ToString().Substring(1) + "End";
        SendMessage(functionName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    void OnPageDestroyCallback(XPage page, object arg)
    {
        Debug.Log("Destroy Page:" + page.name);
        string functionName = "On" + page.GetType().ToString().Substring(1) + "Destroy";
        SendMessage(functionName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    #endregion
    #endregion
}
