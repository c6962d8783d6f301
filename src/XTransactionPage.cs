/*
 * Hosts the tabbed trade screen and forwards page lifecycle events from its child XPageManager.
 * Awake stores this object as the static Instance, attaches four callbacks to the manager, and
 * shows the trade help window when the team's status key is still new. Only the transaction tab
 * switches pages. The exchange and black market tabs show a construction hint and turn the
 * transaction tab back on. Each lifecycle callback builds a handler name from the page's type and
 * the phase, then sends it as a message to this GameObject.
 */
using UnityEngine;

public class XTransactionPage : XPage
{
    public enum PvpTags
    {
        PvpTag = 0,
        RankTag = 1,
        RecordTag = 2,
        ExchangeTag = 3,
        None = 4,
    }

    /// <summary>
    /// Set in Awake, so a later page's Awake replaces an earlier one; it is read through Instance.
    /// </summary>
    static XTransactionPage instance;

    public static XTransactionPage Instance
    {
        get
        {
            return instance;
        }
    }
    #region UI element
    public UIToggle m_TransToggle;
    public UIToggle m_ExchangeToggle;
    public UIToggle m_BlackMarketToggle;
    public MiniTeamInfoBar m_moneyState;
    #endregion

    private XPageManager _m_tagManager;
    private XPvpTagPage m_PvpTagPage;
    private XRankTagPage m_RankTagPage;
    private XRecordTagPage m_RecordTagPage;


    PvpTags m_tags = PvpTags.None;
    /// <summary>
    /// Name of the page to open on the next transaction-tab activation. Empty means the default
    /// TransactionTagPage, and it is cleared after each switch.
    /// </summary>
    string _m_tagName = string.Empty;

    // Use this for initialization
  
    void Awake()
    {
        instance = this;

        _m_tagManager = this.gameObject.GetComponentInChildren<XPageManager>();
        _m_tagManager.m_onPageAwakeDel = OnPageAwakeCallback;
        _m_tagManager.m_onPageStartDel = OnPageStartCallback;
        _m_tagManager.m_onPageEndDel = OnPageEndCallback;
        _m_tagManager.m_onPageDestroyDel = OnPageDestroyCallback;
        // The key is the team's Identify plus a fixed suffix, so each team has its own record.
        // After the help is shown, the key is stored with state OLD.
        if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_Transaction"))
        {
            ExplainWindow();
            XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_Transaction", StatusObjectManager.ObjectMisc.State.OLD);
        }
    }

    void SetUserMoney()
    {
    }

    public void SwitchPage(PvpTags tags)
    {
        switch (tags)
        {
            // PvpTag and ExchangeTag both leave m_tags at None. RankTag and ExchangeTag both turn
            // on the exchange toggle, and RecordTag turns on the black market toggle.
            case PvpTags.PvpTag:
                m_TransToggle.value = true;
                m_tags = PvpTags.None;
                break;
            case PvpTags.RankTag:
                m_ExchangeToggle.value = true;
                m_tags = PvpTags.RankTag;
                break;
            case PvpTags.RecordTag:
                m_BlackMarketToggle.value = true;
                m_tags = PvpTags.RecordTag;
                break;
            case PvpTags.ExchangeTag:
                m_ExchangeToggle.value = true;
                m_tags = PvpTags.None;
                break;
            // None, or any other value, changes nothing.
            default:
                break;
        }
    }

    public void OnTransationTagActive(UIToggle toggle)
    {
        SetUserMoney();
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnTransationTagActive");
        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_TransactionTagPage");
            Debug.Log("TransactionTagPage Active");
            if (_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("TransactionTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            // Cleared after use, so a stored page name applies to one activation only.
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("TransactionTagPage Non-Active");
        }
    }

    public void OnTransactionExchangeTagActive(UIToggle toggle)
    {
        SetUserMoney();
        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnTransactionExchangeTagActive");
            XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
            // Turning this toggle back off and the transaction toggle on keeps the transaction tab
            // selected.
            toggle.value = false;
            m_TransToggle.value = true;
        }
        else
        {
            Debug.Log("TransactionBounsPage Non-Active");
        }
    }

    public void OnBlackMarketTagActive(UIToggle toggle)
    {
        SetUserMoney();
        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnBlackMarketTagActive");
            XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
            toggle.value = false;
            m_TransToggle.value = true;
        }
        else
        {
            Debug.Log("TransactionBlackMarketPage Non-Active");
        }
    }

    private void OnPageAwakeCallback(XPage page, object arg)
    {
        Debug.Log("Awake Page:" + page.name);
        // For a type named XPvpTagPage with no namespace, dropping the first character gives
        // "OnPvpTagPageAwake". ToString gives the full type name, so a namespace would become part
        // of the method name.
        string methodString = "On" + page.GetType().ToString().Substring(1) + "Awake";

        // DontRequireReceiver makes the message a no-op when no component here has a matching
        // method. The page and its argument travel together as one KeyValuePair.
        this.SendMessage(methodString, new System.Collections.Generic.KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
        if (XMain.instance != null)
        {
            SetUserMoney();
        }
    }

    private void OnPageStartCallback(XPage page, object arg)
    {
        Debug.Log("Start Page:" + page.name);
        string methodString = "On" + page.GetType().ToString().Substring(1) + "Start";
        this.SendMessage(methodString, new System.Collections.Generic.KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    private void OnPageEndCallback(XPage page, object arg)
    {
        Debug.Log("End Page:" + page.name);
        string methodString = "On" + page.GetType().ToString().Substring(1) + "End";
        this.SendMessage(methodString, new System.Collections.Generic.KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    private void OnPageDestroyCallback(XPage page, object arg)
    {
        Debug.Log("Destroy Page:" + page.name);
        string methodString = "On" + page.GetType().ToString().Substring(1) + "Destroy";
        this.SendMessage(methodString, new System.Collections.Generic.KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }

    public void ExplainWindow()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpTrade");
        XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleTrade, XMain.instance.usrMgr.settingVO.HelpTrade, null, TeachWindow.TeachMode.Small);
    }
}
