/*
 * Drives the shop screen's tabs. Only the item tab opens a page, through the child XPageManager;
 * the other two tabs show an under-construction hint and fall back to the item tab. The page
 * manager's four lifecycle callbacks become SendMessage calls on this object, with names built
 * from the page's type.
 */
using System.Collections.Generic;
using UnityEngine;

public class XShopPage : XPage
{ 
    public enum ShopTags
    {
        ItemTag,
        PrepaidTag,
        SilverTag,
        None,
    } 

    /// <summary>
    /// Set in Awake, so Instance returns null until a shop page has woken.
    /// </summary>
    private static XShopPage instance;
    private ShopTags m_tags = ShopTags.None;
    /// <summary>
    /// A page name to open the next time the item tab turns on. It is used once and then cleared.
    /// </summary>
    private string _m_tagName = string.Empty;

    private XPageManager _m_tagManager;
    
    public UIToggle m_ItemToggle = null;
    public UIToggle m_PrepaidToggle = null;
    public UIToggle m_SilverToggle = null;
    public MiniTeamInfoBar m_moneyState = null;
    private XShopItemPage m_ShopItemTagPage;

    public static XShopPage Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Expects an XPageManager on this object or a child, found with GetComponentInChildren. All
    /// four delegates are hooked here so that page events reach the callbacks below.
    /// </summary>
    private void Awake()
    {
        instance = this;
        _m_tagManager = base.gameObject.GetComponentInChildren<XPageManager>();
        _m_tagManager.m_onPageAwakeDel = OnPageAwakeCallback;
        _m_tagManager.m_onPageStartDel = OnPageStartCallback;
        _m_tagManager.m_onPageEndDel = OnPageEndCallback;
        _m_tagManager.m_onPageDestroyDel = OnPageDestroyCallback;
    }

    private void SetUserMoney()
    {
    }


    /// <summary>
    /// Turns on the matching toggle and records the tab. None and any other value change nothing.
    /// </summary>
    public void SwitchPage(ShopTags tags)
    {
        switch (tags)
        {
            case ShopTags.ItemTag:
                m_ItemToggle.value = true;
                m_tags = ShopTags.ItemTag;
                break;
            case ShopTags.PrepaidTag:
                m_PrepaidToggle.value = true;
                m_tags = ShopTags.PrepaidTag;
                break;
            case ShopTags.SilverTag:
                m_SilverToggle.value = true;
                m_tags = ShopTags.SilverTag;
                break;
            default:
                break;
        }
    }
    #region Toggles
    /// <summary>
    /// On item page toggle clicked.
    /// </summary>
    public void OnShopItemActive(UIToggle toggle)
    {
        SetUserMoney();

        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnShopItemActive");
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "OnShopItemActive");
            Debug.Log("ShopItemPage Active");
            // Opens ShopItemPage unless a page name is pending, then clears the pending name
            // either way.
            if (_m_tagName == string.Empty)
            {
                _m_tagManager.OnSwitchPage("ShopItemPage", null);
            }
            else
            {
                _m_tagManager.OnSwitchPage(_m_tagName, null);
            }
            _m_tagName = string.Empty;
        }
        else
        {
            Debug.Log("PvpTag Non-Active");
        }
    }
    public void OnPrepaidPageActive(UIToggle toggle)
    {
        SetUserMoney();
        // This tab cannot be used: a hint is shown, the toggle is turned off, and the selection
        // moves back to the item tab.
        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnPrepaidPageActive");
            XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
            toggle.value = false;
            m_ItemToggle.value = true;
        }
        else
        {
            Debug.Log("ShopPrepaidPage Non-Active");
        }
    }
    public void OnSilverPageActive(UIToggle toggle)
    {
        SetUserMoney();
        // Uses the same fallback as the prepaid tab.
        if (toggle.value)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "OnSilverPageActive");
            XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
            toggle.value = false;
            m_ItemToggle.value = true;
        }
        else
        {
            Debug.Log("ShopSilverBallPage Non-Active");
        }
    }
    #endregion

    #region Pages Call Back
    private void OnPageAwakeCallback(XPage page, object arg)
    {
        Debug.Log("Awake Page:" + page.name);
        // The message name drops the first character of the type's full name, so a page of type
        // XShopItemPage with no namespace gives OnShopItemPageAwake. SendMessage reaches every
        // script on this object that has that method and passes the page and argument as one
        // KeyValuePair. With DontRequireReceiver, having no receiver is not an error.
        string messageName = "On" + page.GetType().ToString().Substring(1) + "Awake";
        gameObject.SendMessage(messageName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);  
        if (XMain.instance != null)
        {
            SetUserMoney();
        } 
    }
    private void OnPageStartCallback(XPage page, object arg)
    {
        Debug.Log("Start Page:" + page.name);
        // Follows the same naming rule, with the Start suffix.
        string messageName = "On" + page.GetType().ToString().Substring(1) + "Start";
        gameObject.SendMessage(messageName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }
    private void OnPageEndCallback(XPage page, object arg)
    {
        Debug.Log("End Page:" + page.name);
        // Follows the same naming rule, with the End suffix.
        string messageName = "On" + page.GetType().ToString().Substring(1) + "End";
        gameObject.SendMessage(messageName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }
    private void OnPageDestroyCallback(XPage page, object arg)
    {
        Debug.Log("Destroy Page:" + page.name);
        // Follows the same naming rule, with the Destroy suffix.
        string messageName = "On" + page.GetType().ToString().Substring(1) + "Destroy";
        gameObject.SendMessage(messageName, new KeyValuePair<XPage, object>(page, arg), SendMessageOptions.DontRequireReceiver);
    }
    #endregion
}
