/*
 * Drives a top and a bottom menu bar and the page switches a player makes from them, using the
 * XPageManager on the same GameObject. The On...Page handlers, several of them marked as called by
 * UIToggle, log an analytics event and call OnSwitchPage on that manager. Some handlers first send
 * a server request and show the shared wait window, and they switch the page only in the reply
 * callback. SwitchPage stores a pending page name and then turns on a toggle, and the handler that
 * runs next opens that name instead of its default page. HideTopMenu and HideButtomMenu slide the
 * bars with iTween and pass the final state to a caller's callback. The red-point sprites mark new
 * content, using flags kept by XMain's status-object manager.
 */
using UnityEngine;
using System.Collections.Generic;

using Galtevio.Utils;

public class XMenuManager : MonoBehaviour
{
    #region Inner Type
    /// <summary>
    /// Holds the local y positions of one bar in its shown and hidden states; the Hide methods
    /// tween m_menu between them with "islocal", so both values are relative to the bar's parent.
    /// </summary>
    [System.Serializable]
    public class MenuData
    {
        public float m_yShow = 0.0f;
        public float m_yHide = 0.0f;
        public GameObject m_menu = null;
    }
    /// <summary>
    /// Chooses which toggle SwitchPage turns on: Managemant maps to m_managementToggle and Shop to
    /// m_shopToggle.
    /// </summary>
    public enum Classify
    {
        Home,
        Quest,
        Transaction,
        Managemant,
        Backpack,
        Shop
    }
    #endregion

    public MenuData m_topMenu = new MenuData();
    public MenuData m_buttomMenu = new MenuData();

    public UIToggle m_homeToggle = null;
    public UIToggle m_questToggle = null;
    public UIToggle m_transactionToggle = null;
    public UIToggle m_managementToggle = null;
    public UIToggle m_backpackToggle = null;
    public UIToggle m_shopToggle = null;
    
    /// <summary>
    /// When enabled, these sprites show a marker for new content; Start and the page handlers set
    /// them from stored "new" flags.
    /// </summary>
    public UI2DSprite backpackRedPoint;
    public UI2DSprite questGameRedPoint;
    public UI2DSprite managementRedPoint;
    
    /// <summary>
    /// Callbacks stored by HideTopMenu and HideButtomMenu; each is called once from the matching
    /// tween-complete method and then set to null.
    /// </summary>
    private System.Action<bool> m_onHideTopMenuFinishedDel = null;
    private System.Action<bool> m_onHideButtomMenuFinishedDel = null;

    /// <summary>
    /// Holds the requested state and is set as soon as a Hide call changes it, before the tween
    /// ends, so the properties below report the target state even while the bar is still moving.
    /// </summary>
    private bool _m_isHideTopMenu = false;
    private bool _m_isHideButtomMenu = false;

    private XPageManager _m_pageMgr = null;
    /// <summary>
    /// Passed to every OnSwitchPage call; nothing in this class changes it, so it stays true.
    /// </summary>
    private bool _m_updateHistory = true;

    /// <summary>
    /// Holds a page requested through SwitchPage; while empty, each toggle handler opens its own
    /// default page.
    /// </summary>
    private string _m_pageName = string.Empty;
	
    #region Public Functions
    void Update()
    {
    }
    
    public bool isHideTopMenu
    {
        get { return _m_isHideTopMenu; }
    }

    public bool isHideButtomMenu
    {
        get { return _m_isHideButtomMenu; }
    }

    public XPageManager pageMgr
    {
        get { return _m_pageMgr; }
    }
    
    /// <summary>
    /// Assigning OnPlayerCardNew replaces any handler registered before, so only this menu's
    /// backpack marker follows new-card events.
    /// </summary>
    void Start()
    {
        if(XMain.instance!=null)
        {
            XMain.instance.usrMgr.OnPlayerCardNew = SetBackpackRedPoint;
            // Each flag key joins the team Identify with a suffix, so every team has its own flag;
            // the flag is read before AddObjectMisc records the key as OLD.
            questGameRedPoint.enabled = XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_FristGame");
            XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_FristGame", StatusObjectManager.ObjectMisc.State.OLD);
            managementRedPoint.enabled = XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_FristManagement");
            XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_FristManagement", StatusObjectManager.ObjectMisc.State.OLD);
        }
    }
    /// <summary>
    /// Passing true hides the bar and false shows it. If the bar is already in the requested state,
    /// nothing moves and the callback runs at once with the current state. Otherwise the state
    /// changes and the callback waits for the tween, replacing any callback an earlier call left
    /// waiting. If m_menu is null, the state and the callback are still stored, but no tween starts
    /// to call it.
    /// </summary>
    public void HideTopMenu(bool value, float time, System.Action<bool> hideFinishedCallback)
    {
        if (_m_isHideTopMenu != value)
        {
            _m_isHideTopMenu = value;
            if (m_topMenu.m_menu != null)
            {
                if (_m_isHideTopMenu)
                {
                    // iTween sends the "OnTopMenuFinished" message to this GameObject when the
                    // move ends, with the new state as its argument, so the string must match the
                    // private method's name.
                    iTween.MoveTo(m_topMenu.m_menu, iTween.Hash( "y", m_topMenu.m_yHide,
                                                                 "time", time,
                                                                 "islocal", true,
                                                                 "oncomplete", "OnTopMenuFinished",
                                                                 "oncompletetarget", this.gameObject,
                                                                 "oncompleteparams", _m_isHideTopMenu));
                }
                else
                {
                    iTween.MoveTo(m_topMenu.m_menu, iTween.Hash( "y", m_topMenu.m_yShow,
                                                                 "time", time,
                                                                 "islocal", true,
                                                                 "oncomplete", "OnTopMenuFinished",
                                                                 "oncompletetarget", this.gameObject,
                                                                 "oncompleteparams", _m_isHideTopMenu));
                }
            }
            m_onHideTopMenuFinishedDel = hideFinishedCallback;
        }
        else
        {
            if (hideFinishedCallback != null)
            {
                hideFinishedCallback(_m_isHideTopMenu);
            }
        }
    }

    /// <summary>
    /// Works like HideTopMenu, but on m_buttomMenu, its own state flag and its own stored callback,
    /// which OnButtomMenuFinished calls.
    /// </summary>
    public void HideButtomMenu(bool value, float time, System.Action<bool> hideFinishedCallback)
    {
        if (_m_isHideButtomMenu != value)
        {
            _m_isHideButtomMenu = value;
            if (m_buttomMenu.m_menu != null)
            {
                if (_m_isHideButtomMenu)
                {
                    iTween.MoveTo(m_buttomMenu.m_menu, iTween.Hash( "y", m_buttomMenu.m_yHide,
                                                                    "time", time,
                                                                    "islocal", true,
                                                                    "oncomplete", "OnButtomMenuFinished",
                                                                    "oncompletetarget", this.gameObject,
                                                                    "oncompleteparams", _m_isHideButtomMenu));
                }
                else
                {
                    iTween.MoveTo(m_buttomMenu.m_menu, iTween.Hash( "y", m_buttomMenu.m_yShow,
                                                                    "time", time,
                                                                    "islocal", true,
                                                                    "oncomplete", "OnButtomMenuFinished",
                                                                    "oncompletetarget", this.gameObject,
                                                                    "oncompleteparams", _m_isHideButtomMenu));
                }
            }
            m_onHideButtomMenuFinishedDel = hideFinishedCallback;
        }
        else
        {
            if (hideFinishedCallback != null)
            {
                hideFinishedCallback(_m_isHideButtomMenu);
            }
        }
    }

    /// <summary>
    /// The name is stored before the toggle changes, so the handler that the value change triggers
    /// can read it. For example, with Classify.Home and "TransactionPage", a Home toggle wired to
    /// OnHomeActive would open TransactionPage instead of HomePage. If no handler runs, the name
    /// stays stored until the next handler that reads it.
    /// </summary>
    public void SwitchPage(Classify classify, string pageName)
    {
        _m_pageName = pageName;
        switch (classify)
        {
            case Classify.Home:
                {
                    m_homeToggle.value = true;
                    break;
                }
            case Classify.Quest:
                {
                    m_questToggle.value = true;
                    break;
                }
            case Classify.Transaction:
                {
                    m_transactionToggle.value = true;
                    break;
                }
            case Classify.Managemant:
                {
                    m_managementToggle.value = true;
                    break;
                }
            case Classify.Backpack:
                {
                    m_backpackToggle.value = true;
                    break;
                }
            case Classify.Shop:
                {
                    m_shopToggle.value = true;
                    break;
                }
        }
    }
    //
    // Toggle Functions
    //
   
    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnHomeActive(UIToggle toggle)
    {
        // Handlers also run when the toggle turns off; that branch only logs.
        if (toggle.value)
        {
            Debug.Log("Home Active");
			
			if(XMain.instance != null)
			{
				XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_HomePage");
			}
			
            // A pending name from SwitchPage takes the place of the default page. Clearing it
            // after the switch makes later toggle presses open their defaults again.
            if (_m_pageName == string.Empty)
            {
                
                _m_pageMgr.OnSwitchPage("HomePage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
            _m_pageName = string.Empty;
        }
        else
        {
            Debug.Log("Home Non-Active");
        }
    }
    
    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnQuestPage(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("Quest Active");
			
			if(XMain.instance != null)
            {
                // Refreshes the quest marker from the same first-game flag that Start reads.
                questGameRedPoint.enabled = XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_FristGame");
            }
			
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_QuestPage");
            if (_m_pageName == string.Empty)
            {
                
                _m_pageMgr.OnSwitchPage("QuestPage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
            _m_pageName = string.Empty;
        }
        else
        {
            Debug.Log("Quest Non-Active");
        }
    }

    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnGachaPage(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("Gacha Active");
            // Unlike the other toggle handlers, this one sends no analytics event; the
            // pending-name logic is the same.
            if (_m_pageName == string.Empty)
            {
                _m_pageMgr.OnSwitchPage("GachaPage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
            _m_pageName = string.Empty;
        }
        else
        {
            Debug.Log("Gacha Non-Active");
        }
    }
    
    /// <summary>
    /// Neither reads nor clears the pending page name: ShopPage opens only from
    /// GetStoreItemListReply, after the store query succeeds.
    /// </summary>
    public void OnShopPage(UIToggle toggle)
    {
        if(toggle.value)
        {
            XMain.instance.usrMgr.QueryStore(GetStoreItemListReply);

			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_ShopPage");
            XMain.instance.m_waitForServerWindow.Show();
        }
        else
        {
            Debug.Log("Shop Non-Active");
        }
    }
    
    /// <summary>
    /// On failure, the page does not change.
    /// </summary>
    private void GetStoreItemListReply(bool isSuccess, string responseText, string errorText)
    {
        if(isSuccess)
        {
            _m_pageMgr.OnSwitchPage("ShopPage", null, _m_updateHistory);
        }
    }

    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnTransactionPageToggle(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("Transaction Active");
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_TransactionPage");
            if (_m_pageName == string.Empty)
            {
                _m_pageMgr.OnSwitchPage("TransactionPage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
            _m_pageName = string.Empty;
        }
        else
        {
            Debug.Log("Transaction Non-Active");
        }
    }

    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnOthersPage(UIToggle toggle)
    {
        
        if (toggle.value)
        {
            Debug.Log("Others Active");
            if (_m_pageName == string.Empty)
            {
                _m_pageMgr.OnSwitchPage("OthersPage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
            _m_pageName = string.Empty;
        }
        else
        {
            
            Debug.Log("Others Non-Active");
        }
    }
    /// <summary>
    ///  Called by <seealso cref="UIToggle"/>
    /// </summary>
    public void OnBackpackPage(UIToggle toggle)
    {
        if (toggle.value)
        {
            Debug.Log("BackpackPage Active");
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_BackpackPage");
            // Every owned player is marked OLD before the backpack marker is hidden.
            ChangePlayCardState();
			backpackRedPoint.enabled = false;

			XMain.instance.m_waitForServerWindow.Show();
            // The page opens in getBackpackCallback only after the backpack request succeeds.
            XMain.instance.usrMgr.GetBackpack(getBackpackCallback);

            // The pending name is cleared after the request is sent, so getBackpackCallback sees
            // it only if the reply arrives before this line or SwitchPage runs again in between.
            _m_pageName = string.Empty;
        }
        else
        {
            Debug.Log("BackpackPage Non-Active");
        }
    }
	
	/// <summary>
	/// Opens the pending page or BackpackPage on success and logs the error otherwise; the wait
	/// window is closed in both cases.
	/// </summary>
	void getBackpackCallback(bool isSuccess, string respText, string error)
	{
		if (isSuccess)
        {
            
            if (_m_pageName == string.Empty)
            {
                _m_pageMgr.OnSwitchPage("BackpackPage", null, _m_updateHistory);
            }
            else
            {
                _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
            }
		}
		else
		{
			Debug.LogError("ERROR : " + error);
		}
		XMain.instance.m_waitForServerWindow.Close();
	}
	
	/// <summary>
	/// Refreshes the management marker, then asks for team stats; ManagementPage opens from
	/// getTeamStatesCallback.
	/// </summary>
	public void OnManagementPage(UIToggle toggle)
	{
		if (toggle.value)
		{
			Debug.Log("Management Active");
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_ManagementPage");
			if(XMain.instance != null)
            {
                managementRedPoint.enabled = XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_FristManagement");
            }
			
			// The wait window is shown only when QueryTeamStats returns false.
			if(!XMain.instance.usrMgr.QueryTeamStats(getTeamStatesCallback))
			{
				XMain.instance.m_waitForServerWindow.Show();
			}
		}
		else
		{
			Debug.Log("Management Non-Active");
		}
	}
	
	/// <summary>
	/// On success opens ManagementPage on the Pitcher tag through GoToTeamRecordPage; in both cases
	/// the wait window is closed.
	/// </summary>
	void getTeamStatesCallback(bool isSuccess, string respText, string error)
	{
		if (isSuccess)
        {            
            GoToTeamRecordPage();
        }
		else
		{
			Debug.LogError("ERROR : " + error);
		}
		XMain.instance.m_waitForServerWindow.Close();
	}
	
	/// <summary>
	/// Passes the same Pitcher tag as GoToPitcherPage, so both methods open the same tab of
	/// ManagementPage.
	/// </summary>
	public void GoToTeamRecordPage()
	{
        _m_pageMgr.OnSwitchPage("ManagementPage", XManagementPage.ManagementTags.Pitcher, _m_updateHistory);
    }

    public void GoToStrategyPage()
    {
        _m_pageMgr.OnSwitchPage("ManagementPage", XManagementPage.ManagementTags.Strategy, _m_updateHistory);
    }

    public void GoToFielderPage()
    {
        _m_pageMgr.OnSwitchPage("ManagementPage", XManagementPage.ManagementTags.Fielder, _m_updateHistory);
    }
    
    public void GoToOrderPage()
	{
        _m_pageMgr.OnSwitchPage("ManagementPage", XManagementPage.ManagementTags.Order, _m_updateHistory);
    }
    public void GoToPitcherPage()
    {
        _m_pageMgr.OnSwitchPage("ManagementPage", XManagementPage.ManagementTags.Pitcher, _m_updateHistory);
    }
    /// <summary>
    /// Opens BackpackPage and passes the Backpack tag as its parameter.
    /// </summary>
    public void GoToBackpackPage()
    {
        _m_pageMgr.OnSwitchPage("BackpackPage", XManagementPage.ManagementTags.Backpack, _m_updateHistory);
    }

    /// <summary>
    /// Passes the player under the key "vo" and the tag under "tags"; OnEvolvePage and OnBuffPage
    /// use the same keys, so any change here must be made in all three.
    /// </summary>
    public void OnLevelUpPage(PlayerVOExt playerData, XManagementPage.ManagementTags tags)
    {
        Dictionary<string, object> paramDic = new Dictionary<string, object>();
        paramDic.Add("vo", playerData);
        paramDic.Add("tags", tags);
        _m_pageMgr.OnSwitchPage("LevelUpPage", paramDic, _m_updateHistory);
    }
    
    public void OnEvolvePage(PlayerVOExt playerData, XManagementPage.ManagementTags tags)
    {
        Dictionary<string, object> paramDic = new Dictionary<string, object>();
        paramDic.Add("vo", playerData);
        paramDic.Add("tags", tags);
        _m_pageMgr.OnSwitchPage("EvolvePage", paramDic, _m_updateHistory);
    }

    public void OnBuffPage(PlayerVOExt playerData, XManagementPage.ManagementTags tags)
    {
        Dictionary<string, object> paramDic = new Dictionary<string, object>();
        paramDic.Add("vo", playerData);
        paramDic.Add("tags", tags);
        _m_pageMgr.OnSwitchPage("BuffPage", paramDic, _m_updateHistory);
    }
    
    /// <summary>
    /// Switches no page: only logs the event and shows the "game_construction" hint, as
    /// OnCompetitionsPage and OnRecruitPage do.
    /// </summary>
    public void OnLeaguePage()
    {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_LeaguePage");
		XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
    }

    public void OnCompetitionsPage()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_CompetitionsPage");
		XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
    }

    /// <summary>
    /// PvpPage opens only if the RefreshPVPTeam reply reports success, through RefreshPVPTeamReply
    /// and SwitchToPvpPage.
    /// </summary>
    public void OnPvpPage()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_PvPPage");
        XMain.instance.usrMgr.RefreshPVPTeam(RefreshPVPTeamReply);
        XMain.instance.m_waitForServerWindow.Show();
    }

    void RefreshPVPTeamReply(bool isSuccess, string resp, string error)
    {
        if(isSuccess)
        {
            SwitchToPvpPage();
        }
    }
    
    /// <summary>
    /// ClearToggles runs after the switch because PvpPage is not reached through any of the six
    /// toggles.
    /// </summary>
    void SwitchToPvpPage()
    {
        XMain.instance.m_waitForServerWindow.Close();
        Debug.Log("PVP Active");
        _m_pageMgr.OnSwitchPage("PvpPage", null, _m_updateHistory);
        ClearToggles();
    }
    
    /// <summary>
    /// Uses the same pending-name logic as OnTransactionPageToggle, but is called directly, so it
    /// ends with ClearToggles.
    /// </summary>
    public void OnTransactionPage()
    {
        Debug.Log("Transaction Active");
        if (_m_pageName == string.Empty)
        {
            _m_pageMgr.OnSwitchPage("TransactionPage", null, _m_updateHistory);
        }
        else
        {
            _m_pageMgr.OnSwitchPage(_m_pageName, null, _m_updateHistory);
        }
        _m_pageName = string.Empty;
        ClearToggles();
    }

    /// <summary>
    /// Chains two requests: the quest list first, then the elite quests from its reply;
    /// QuestListPage opens only after both succeed.
    /// </summary>
    public void OnQuestListPage()
    {
	   XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_QuestListPage");
	   XMain.instance.QuestMgr.RequestQuestList(RequestQuestListReply);
	   XMain.instance.m_waitForServerWindow.Show();
	}
	
	void RequestQuestListReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)
		{
			XMain.instance.QuestMgr.RequestEliteQuest(RequestEliteQuestReply);
		}
	}
	
	void RequestEliteQuestReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)
		{
			print(resp);
			_m_pageMgr.OnSwitchPage("QuestListPage", null, _m_updateHistory);
			ClearToggles();
		}
	}

    public void OnRecruitPage()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "Open_RecruitPage");
        XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
    }
   
    #endregion

    #region  Private Functions
    /// <summary>
    /// Every page switch goes through this cached XPageManager, which must be on the same
    /// GameObject.
    /// </summary>
    void Awake()
    {
        _m_pageMgr = GetComponent<XPageManager>();
    }

    /// <summary>
    /// Clearing the delegate after the call makes each stored callback run once per Hide call.
    /// </summary>
    private void OnTopMenuFinished(bool isHide)
    {
        if (m_onHideTopMenuFinishedDel != null)
        {
            m_onHideTopMenuFinishedDel(isHide);
        }
        m_onHideTopMenuFinishedDel = null;
    }
    private void OnButtomMenuFinished(bool isHide)
    {
        if (m_onHideButtomMenuFinishedDel != null)
        {
            m_onHideButtomMenuFinishedDel(isHide);
        }
        m_onHideButtomMenuFinishedDel = null;
    }
    #endregion
    
    /// <summary>
    /// Applies SetActive(false) to all six toggles; called after opening PvpPage, QuestListPage and
    /// TransactionPage through OnTransactionPage.
    /// </summary>
    public void ClearToggles()
    {
        m_homeToggle.SetActive(false);
        m_questToggle.SetActive(false);
        m_transactionToggle.SetActive(false);
        m_managementToggle.SetActive(false);
        m_backpackToggle.SetActive(false);
        m_shopToggle.SetActive(false);
    }
    
    /// <summary>
    /// Registered in Start as the user manager's OnPlayerCardNew handler.
    /// </summary>
    void SetBackpackRedPoint(bool isNew)
    {
        backpackRedPoint.enabled = isNew;
    }
    
    /// <summary>
    /// Marks every player from GetMyPlayerList as OLD in the status-object manager; it does nothing
    /// when XMain.instance is null.
    /// </summary>
    void ChangePlayCardState()
    {
        if(XMain.instance!=null)
        {
            foreach(PlayerVOExt player in XMain.instance.usrMgr.GetMyPlayerList())
            {
                XMain.instance.stobjMgr.AddPlayerMisc(player.PlayerID, StatusObjectManager.ObjectMisc.State.OLD);
            }
        }
    }
}
