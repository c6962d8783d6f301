using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// X(C#) animation menu manager
/// 遊戲中所有頁面的管理系統
/// </summary>
public class XPageManager : MonoBehaviour
{
    /// <summary>
    /// Page prefab array
    /// </summary>
    //在 prefab 中宣告的所有頁面列表
    public XPage[] m_pagePrefabList;

    /// <summary>
    /// Page history
    /// </summary>
    //遊玩過的頁面紀錄（經過 OnSwitchPage 的紀錄
    List<string> _m_pageHistory = new List<string>();



    /// <summary>
    /// If m_onNextPageDel or m_onPreviousPageDel returns false, the switch is cancelled and the
    /// history index is restored.
    /// </summary>
    [HideInInspector]//在 inspector 上隱藏而已 而這裡的意思是：「當要去下一頁時，該做什麼
    public Func<string, bool> m_onNextPageDel;
    [HideInInspector]//當要去前一頁時，要做什麼
    public Func<string, bool> m_onPreviousPageDel;

    [HideInInspector]//當 page 一開始醒來的時候要做的事
    public Action<XPage, object> m_onPageAwakeDel;
    [HideInInspector]//當 page 一開始的時候要做的事
    public Action<XPage, object> m_onPageStartDel;
    [HideInInspector]//當 page 開始結束的時候要做的事
    public Action<XPage, object> m_onPageEndDel;
    [HideInInspector]//當 page 被銷毀的時候要做的事
    public Action<XPage, object> m_onPageDestroyDel;

    /// <summary>
    /// Index of the current page in _m_pageHistory; -1 &lt; index &lt; Count once any page has been
    /// recorded.
    /// </summary>
    int _m_currentPageHistoryIndex;//目前為止第幾個頁面
    string tempPageName = string.Empty;//暫時的頁面名稱

    XPage _m_tempPagePrefab;//暫時的 page prefab
    object _m_tempPageArg;//暫時的頁面要啟動的參數（比如 POST 的內容）
    bool _m_pause;//是否 pause 當前頁面

    XPage tempPage;//暫時保有的 page，用來摧毀（因為會開啟兩個 page 在場景中）

    string previousPageName;//前一個page 的名稱
    object tempArgs;//暫時的參數列（用來恢復等會復活的 page
    bool tempHistory;//用來恢復等會復活的 page

    [HideInInspector]//當 page pasuse 的時候要做的動作
    public Action<XPage, object> m_onPausedPageDel;

    /// <summary>
    /// Singleton instance
    /// </summary>
    private static XPageManager _m_instance = null;
    /// <summary>
    /// Get singleton instance
    /// </summary>
    /// <value>Instance</value>
    public static XPageManager instance
    {
        get { return _m_instance; }
    }

    public bool isPause//Pause 中的頁面
    {
        get
        {
            return _m_pause;
        }
        set
        {
            _m_pause = value;
        }
    }

    public void OnResumeSwithPage()//解除 Pause，並切換到 Pause 期間暫存的頁面
    {
        isPause = false;

        // tempPageName starts as string.Empty, not null, so this return only happens if a caller
        // passed null as the page name.
        if (tempPageName == null)
        {
            return;
        }

        OnSwitchPage(tempPageName, tempArgs, tempHistory);//回到目前這個頁面
    }

    /// <summary>
    /// Switch page in different widget
    /// </summary>
    /// <param name="name">Page name</param>
    /// <param name="arg">Page argument</param>
    public void OnSwitchPage(string name, object arg = null, bool updateHistory = true)//變更頁面（GO NEXT or GO PREVIOUS
    {
        // While paused, the request is recorded in history here, stored in tempPageName/tempArgs
        // and replayed by OnResumeSwithPage without recording it again.
        if (isPause)//如果現在是 Pause 中的狀態（不能任意 SWITCH 頁面
        {
            tempPageName = name;//趁現在 Pause 中的暫時頁面
            tempArgs = arg;
            tempHistory = false;

            XPage previousPagePrefab = null;
            foreach (XPage comp in m_pagePrefabList)
            {
                // The paused branch looks up previousPageName, the page that is paused, for the
                // callback, and records the requested name in history.
                if (comp.name == previousPageName)
                {
                    previousPagePrefab = comp;

                    if (updateHistory)
                    {
                        // Adding a page after going back drops every forward entry; with history
                        // [A,B,C] at index 0, adding D gives [A,D].
                        if (_m_currentPageHistoryIndex != _m_pageHistory.Count - 1)
                        {
                            while (_m_pageHistory.Count > _m_currentPageHistoryIndex + 1)
                            {
                                _m_pageHistory.RemoveAt(_m_pageHistory.Count - 1);
                            }
                        }
                        _m_pageHistory.Add(name);
                        _m_currentPageHistoryIndex = _m_pageHistory.Count - 1;
                    }

                    break;
                }
            }

            if (m_onPausedPageDel != null)
            {
                m_onPausedPageDel(previousPagePrefab, arg);
            }
        }
        else
        {
            XPage pagePrefab = null;
            foreach (XPage comp in m_pagePrefabList)//去找名稱相符的頁面 prefab
            {
                if (comp.name == name)
                {
                    pagePrefab = comp;

                    //history
                    if (updateHistory)
                    {
                        if (_m_currentPageHistoryIndex != _m_pageHistory.Count - 1)
                        {
                            while (_m_pageHistory.Count > _m_currentPageHistoryIndex + 1)//清除目前為止的歷史紀錄
                            {
                                _m_pageHistory.RemoveAt(_m_pageHistory.Count - 1);
                            }
                        }
                        _m_pageHistory.Add(name);
                        _m_currentPageHistoryIndex = _m_pageHistory.Count - 1;
                    }

                    break;
                }
            }

            if (pagePrefab != null)
            {
                SwitchPage(pagePrefab, arg);//把由頁面名稱得到的資訊來，到下方的函示 SwitchPage();
            }
            else
            {
                Debug.LogWarning("XMenuManager::OnSwitchPage: Page,\"" + name + "\", doesn't exist!");
            }

            // Records the last page that was actually switched to, which the paused branch above
            // relies on.
            previousPageName = name;//未來可能用到的暫時資料
            tempArgs = null;
            tempHistory = false;
        }

        // Runs in both branches, so after a switch outside pause, OnResumeSwithPage reopens the
        // last page.
        tempPageName = name;//未來可能用到的暫時資料
    }

    /// <summary>
    /// Switch page to next one
    /// </summary>
    public void GoNextPage()//如果按下去下一頁按鈕（而且上一頁有到過這一頁
    {
        // Moves first and undoes the step if out of range, so the index never stays past the end.
        _m_currentPageHistoryIndex++;

        if (_m_currentPageHistoryIndex < _m_pageHistory.Count)
        {
            string pageName = _m_pageHistory[_m_currentPageHistoryIndex];

            if (m_onNextPageDel != null)
            {
                if (m_onNextPageDel(pageName))
                {
                    OnSwitchPage(pageName, null, false);
                }
                else
                {
                    _m_currentPageHistoryIndex--;
                }
            }
            else
            {
                OnSwitchPage(pageName, null, false);
            }
        }
        else
        {
            Debug.LogWarning("No more next page!");
            _m_currentPageHistoryIndex--;
        }

    }

    /// <summary>
    /// Switch page to previous one
    /// </summary>
    public void GoPreviousPage()//如果按下去上一頁按鈕（而且下一頁有到過這一頁
    {
        _m_currentPageHistoryIndex--;

        if (_m_currentPageHistoryIndex >= 0)
        {
            string pageName = _m_pageHistory[_m_currentPageHistoryIndex];

            if (m_onPreviousPageDel != null)
            {
                if (m_onPreviousPageDel(pageName))
                {
                    OnSwitchPage(pageName, null, false);
                }
                else
                {
                    _m_currentPageHistoryIndex++;
                }
            }
            else
            {
                OnSwitchPage(pageName, null, false);
            }
        }
        else
        {
            Debug.LogWarning("No more previous page!");
            _m_currentPageHistoryIndex++;
        }
    }

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        _m_instance = this;
    }

    /// <summary>
    /// Switch page
    /// </summary>
    /// <param name="pagePrefab">Page prefab</param>
    /// <param name="arg">Page argument</param>
    private void SwitchPage(XPage pagePrefab, object arg)//進行頁面的真正轉換
    {
        // A switch requested while paused is dropped here; only OnSwitchPage's paused branch
        // stores it for later.
        if (!isPause)
        {
            StartCoroutine(SwitchPageProcess(pagePrefab, arg));
        }
    }

    IEnumerator SwitchPageProcess(XPage pagePrefab, object arg)
    {
        _m_tempPagePrefab = pagePrefab;//暫時的 page
        _m_tempPageArg = arg;//暫時的 page 變數

        // Only one page sits under the manager at a time, apart from the outgoing page that
        // tempPage holds during a swap.
        XPage page = GetComponentInChildren<XPage>();//有沒有目前這個 Menus Manager 下的 Page 物件
        if (page != null)//如果有
        {
            // Pages are matched by script type; asking for the current page type just fades the
            // page in again without rebuilding it.
            if (pagePrefab.GetType() != page.GetType())//目前已經有頁面了
            {

                if (m_onPageEndDel != null)
                {
                    m_onPageEndDel(page, null);
                }

                // Pausing between the end callback and the fade-out delays the fade-out until
                // resume.
                while (isPause)
                {
                    yield return null;
                }

                page.FadeOut(OnPageFadeOutFinishedCallback);//直接淡出
                //注意：OnPageFadeOutFinishedCallback 會產生另外一個新頁面
            }
            else
            {
                page.FadeIn(OnPageFadeInFinishedCallback);
            }
        }
        else if (_m_tempPagePrefab != null)//如果沒有
        {
            page = Instantiate(_m_tempPagePrefab) as XPage;//直接產生 page 物件
            if (page != null)
            {
                XUtility.SetParent(transform, page.transform);//將物件設定到目前物件底下

                if (m_onPageAwakeDel != null)//如果有設定頁面一起來要做什麼的話
                {
                    m_onPageAwakeDel(page, _m_tempPageArg);//那就做
                }

                while (isPause)
                {
                    yield return null;
                }

                page.FadeIn(OnPageFadeInFinishedCallback);
            }

            // Clearing the prefab keeps a later fade-out callback from creating a second page.
            _m_tempPagePrefab = null;
        }

    }

    /// <summary>
    /// On page fade out finished callback
    /// </summary>
    /// <param name="page">Page script</param>
    void OnPageFadeOutFinishedCallback(XPage page)
    {
        // A fade that finishes while paused starts no follow-up, so the new page is not built
        // then.
        if (!isPause)
        {
            StartCoroutine(OnPageFadeOutFinishedCallbackProcess(page));
        }
    }

    /// <summary>
    /// On page fade in finished callback
    /// </summary>
    /// <param name="page">Page script</param>
    void OnPageFadeInFinishedCallback(XPage page)
    {
        if (!isPause)
        {
            StartCoroutine(OnPageFadeInFinishedCallbackProcess(page));
        }
    }

    IEnumerator OnPageFadeInFinishedCallbackProcess(XPage page)
    {
        if (m_onPageStartDel != null)
        {
            m_onPageStartDel(page, _m_tempPageArg);
        }

        while (isPause)
        {
            yield return null;
        }

        // The old page is destroyed only after the new page has faded in, so the screen is never
        // empty during a switch.
        if ((tempPage != null) && (tempPage.gameObject != null))
        {
            Destroy(tempPage.gameObject);
        }

        tempPage = null;
        _m_tempPageArg = null;
    }

    IEnumerator OnPageFadeOutFinishedCallbackProcess(XPage page)
    {
        if (m_onPageDestroyDel != null)//準備要摧毀頁面
        {
            m_onPageDestroyDel(page, null);
        }

        while (isPause)
        {
            yield return null;
        }

        // Keeps the outgoing page alive until the incoming one finishes fading in.
        tempPage = page;

        if (_m_tempPagePrefab != null)//如果還有 暫時 prefab 頁面存在
        {
            page = Instantiate(_m_tempPagePrefab) as XPage;//就直接產新頁面出來
            if (page != null)
            {
                XUtility.SetParent(transform, page.transform);//將物件設定到目前物件底下

                if (m_onPageAwakeDel != null)
                {
                    m_onPageAwakeDel(page, _m_tempPageArg);
                }

                while (isPause)
                {
                    yield return null;
                }

                page.FadeIn(OnPageFadeInFinishedCallback);
            }

            _m_tempPagePrefab = null;
        }
    }

}
