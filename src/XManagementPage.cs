/*
 * Hosts the team management tabs. Five toggles each make a child XPageManager switch to a named
 * page. The lifecycle events of that manager are forwarded by SendMessage to methods named after
 * the page's type. Toggles are disabled when a page ends and re-enabled when the next page starts,
 * so tabs cannot be switched during a transition. The first visit for each team opens the help
 * window. If no toggle is on at Start, the Pitcher tab is selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class XManagementPage : XPage
{
    /// <summary>
    /// Backpack has no toggle here. SwitchPage ignores it via its default case, and XLevelUpPage
    /// uses it to decide where to return.
    /// </summary>
    public enum ManagementTags
	{
		TeamRecord = 0, 
		Strategy, 
		Fielder, 
		Pitcher, 
		Order,
        Backpack
    }

    public UIToggle m_teamRecordToggle;
    public UIToggle m_strategyToggle;
    public UIToggle m_fielderToggle;
    public UIToggle m_pitcherToggle;
    public UIToggle m_orderToggle;
    
    /// <summary>
    /// When non-empty, the next activated tab opens this page name instead of its default page.
    /// Each tab handler then clears it, so it applies once.
    /// </summary>
    private string _m_tagName = string.Empty;
    private XPageManager _m_tagManager;
    private List<UIToggle> toggleList;
    
    void Awake()
    {
        _m_tagManager = gameObject.GetComponentInChildren<XPageManager>();
        _m_tagManager.m_onPageAwakeDel = OnPageAwakeCallback;
        _m_tagManager.m_onPageStartDel = OnPageStartCallback;
        _m_tagManager.m_onPageEndDel = OnPageEndCallback;
        _m_tagManager.m_onPageDestroyDel = OnPageDestroyCallback;

        // The order matches the toggle fields, and enableToggles and Start iterate only these
        // five.
        toggleList = new List<UIToggle>(); 
        toggleList.Add(m_teamRecordToggle);
        toggleList.Add(m_strategyToggle);
        toggleList.Add(m_fielderToggle);
        toggleList.Add(m_pitcherToggle);
        toggleList.Add(m_orderToggle);

        // The key is the team's Identify plus "_ManagementPage". Marking it OLD right after
        // showing the help makes it appear once per team.
        if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_ManagementPage")) {
            ExplainWindow();
            XMain.instance.stobjMgr.AddObjectMisc(
                XMain.instance.usrMgr.teamVO.Identify + "_ManagementPage", 
                StatusObjectManager.ObjectMisc.State.OLD);
        }
    }

    void Start()
    {
        bool allNonActive = true;
        for (int i = 0; i < toggleList.Count; i++) {
            if (toggleList[i].value) {
                allNonActive = false;
            }
        }

        // This runs in Start, after Awake has built toggleList, so a tab already switched on is
        // respected and Pitcher is only the fallback.
        if (allNonActive) {
            SwitchPage(ManagementTags.Pitcher);
        }
    }

    void enableToggles(bool isEnable)
    {
        for(int i=0; i<toggleList.Count; i++)
        {
            toggleList[i].enabled = isEnable;
        }
    }
	
	public void SwitchPage(ManagementTags tags)
	{
		switch (tags)
		{
			case ManagementTags.TeamRecord:
				// Sets the toggle on and then calls its handler directly, so the page switch
				// happens here rather than waiting on the toggle's own callback.
				m_teamRecordToggle.value = true;
                OnTeamRecordActive(m_teamRecordToggle);
                break;
			case ManagementTags.Strategy:
				m_strategyToggle.value = true;
                OnStrategyActive(m_strategyToggle);
                break;
			case ManagementTags.Fielder:
				m_fielderToggle.value = true;
                OnFielderActive(m_fielderToggle);
                break;
			case ManagementTags.Pitcher:
				m_pitcherToggle.value = true;
                OnPitcherActive(m_pitcherToggle);
                break;
			case ManagementTags.Order:
				m_orderToggle.value = true;
                OnOrderActive(m_orderToggle);
                break;
			default:
				break;
		}
	}
    public void OnTeamRecordActive(UIToggle toggle)
    {
        if (toggle.value) {
            Debug.Log("TeamRecordTag Active");
            if(_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("TeamRecordTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("TeamRecordTag Non-Active");
        }
    }
    public void OnStrategyActive(UIToggle toggle)
    {
        if (toggle.value) {
            Debug.Log("StrategyTag Active");
            if(_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("StrategyTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("StrategyTag Non-Active");
        }
    }
    public void OnFielderActive(UIToggle toggle)
    {
        if (toggle.value) {
            Debug.Log("FielderTag Active");
            
            if(_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("FielderTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("FielderTag Non-Active");
        }
    }
    public void OnPitcherActive(UIToggle toggle)
    {
        if (toggle.value) {
            Debug.Log("Pitcher Active");
            if(_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("PitcherTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("PitcherTag Non-Active");
        }
    }
    public void OnOrderActive(UIToggle toggle)
    {
        if (toggle.value) {
            Debug.Log("Order Active");
            
            if(_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("OrderTagPage");
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("OrderTag Non-Active");
        }
    }

    private void OnPageAwakeCallback(XPage page, object arg)
    {
        Debug.Log("Awake Page:" + page.name);
        // The type name's first character is dropped. For example, XFielderTagPage becomes
        // "OnFielderTagPageAwake". The receiver gets the page and argument as a KeyValuePair.
        // DontRequireReceiver means no error is raised if no such method exists.
        string methodName = "On" + page.GetType().ToString().Substring(1) + "Awake";
        base.SendMessage( methodName, new KeyValuePair<XPage, object>(page,arg), SendMessageOptions.DontRequireReceiver );
    }

    private void OnPageStartCallback(XPage page, object arg)
    {
        Debug.Log("Start Page:" + page.name);
        string methodName = "On" + page.GetType().ToString().Substring(1) + "Start";
        base.SendMessage( methodName, new KeyValuePair<XPage, object>(page,arg), SendMessageOptions.DontRequireReceiver );

        // Re-enables the tabs that OnPageEndCallback disabled, once the new page has started.
        enableToggles(true);
    }

    private void OnPageEndCallback(XPage page, object arg)
    {
        Debug.Log("End Page:" + page.name);
        string methodName = "On" + page.GetType().ToString().Substring(1) + "End";
        base.SendMessage( methodName, new KeyValuePair<XPage, object>(page,arg), SendMessageOptions.DontRequireReceiver );
    
        // Disabled until the next page's start event, which blocks tab clicks mid-switch.
        enableToggles(false);
    }
    
    private void OnPageDestroyCallback(XPage page, object arg)
    {
        Debug.Log("Destroy Page:" + page.name);
        string methodName = "On" + page.GetType().ToString().Substring(1) + "Destroy";
        base.SendMessage( methodName, new KeyValuePair<XPage, object>(page,arg), SendMessageOptions.DontRequireReceiver );
    }

    /// <summary>
    /// Also runs automatically from Awake on a first visit, so the "HelpTeam" analytics event is
    /// sent then too. Title and text come from the user's settings.
    /// </summary>
    public void ExplainWindow()
    {
    	XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpTeam");
        XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleTeam, XMain.instance.usrMgr.settingVO.HelpTeam, null,
                                                TeachWindow.TeachMode.Small);
    }
}
