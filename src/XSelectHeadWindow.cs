/*
 * Lets the player pick a team logo from the player codes the team owns. Show splits the codes into
 * pages, builds a HeadItem for each code on the current page, and stores the callback that Close
 * invokes. Choosing an item only records its code. SelectHead closes at once when the code matches
 * the current logo; otherwise it asks the user manager to change the logo, and the reply closes
 * the window and shows a hint on success.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class XSelectHeadWindow : MonoBehaviour
{
    private XScalePopUpAnimator _m_scalePopUpAnimator;
    
    [SerializeField]
    private UITable pageGrid;
    [SerializeField]
    private UIScrollBar scrollBar;
    
    private Action func;
    private int currentPage;
    
    private string onSelectedCode = string.Empty;

    private List<HeadItem> headList = new List<HeadItem>();
    /// <summary>
    /// Maps each page number, starting at 1, to the codes on that page.
    /// </summary>
    private Dictionary<int, List<string>> pageList = new Dictionary<int, List<string>>();
    private List<string> selectHeadList = new List<string>();
    
    private int itemsOfPage = 40;
    //-----

    void Start ()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        gameObject.SetActive(false);
    }
        
    //-----

    public void Show(Action action)
    {
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            SetReference();
            currentPage = 1;
            onSelectedCode = string.Empty;
            prepareData();
            createData();
            resetCardState();
            func = action;
            _m_scalePopUpAnimator.FadeIn();
        }//end if
    }

    //-----

    public void Close()
    {
        // Items are destroyed and the list cleared before fading out, so the next Show builds a
        // fresh set.
        for(int i = 0 ; i < headList.Count ; i++)
        {
            if(headList[i].gameObject != null)
            {
                Destroy(headList[i].gameObject);
            }//end if
        }//end for

        // The callback from Show runs on every close, whether or not the logo changed.
        if(func != null) func();
        
        headList.Clear();
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    //-----

    private void OnFinished()
    {
        gameObject.SetActive(false);
    }

    //-----

    private void SetReference()
    {
        if(pageGrid == null)
        {
            pageGrid = transform.FindChild("UI/HeadSelectTable/Table").GetComponent<UITable>();
        }//end if

        if(scrollBar == null)
        {
            scrollBar = transform.FindChild("UI/HeadSelectTable/DragMask").GetComponent<UIScrollBar>();
        }//end if
    }

    //-----

    private void prepareData()
    {
        List<string> codeList = XMain.instance.usrMgr.teamVO.HavePlayers;

        pageList.Clear();
        // With 95 codes, pages 1 and 2 hold 40 each and page 3 holds the last 15. With exactly 80,
        // the final code fills page 2 in the first branch, so no empty page is added.
        if(codeList.Count > itemsOfPage)
        {
            int pageCount = Mathf.CeilToInt((float)codeList.Count/(float)itemsOfPage);
            int index = 1;
            List<string> list = new List<string>();
            for(int i = 0 ; i < codeList.Count ; i++)
            {
                list.Add(codeList[i]);
                if(list.Count == itemsOfPage)
                {
                    pageList.Add(index, list);
                    list = new List<string>();
                    index++;
                }//end if
                else if(i == codeList.Count - 1)
                {
                    pageList.Add(index, list);
                }//end if
            }//end for
        }//end if
        else
        {
            // With 40 codes or fewer, page 1 holds the team's own list rather than a copy.
            pageList.Add(1, codeList);
        }//end else
    }
    
    //-----
    
    private void createData()
    {
        // Only items for currentPage are built, and Show sets that to 1.
        List<string> dataList = pageList[currentPage];
        for(int i = 0 ; i < dataList.Count ; i++)
        {
            GameObject item = (GameObject)Instantiate(Resources.Load("Prefabs/HeadItem"));
            item.transform.parent = pageGrid.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            // The prefab's Rigidbody is removed from each copy, and a UIDragScrollView is added so
            // dragging an item scrolls the table.
            Destroy(item.GetComponent<Rigidbody>());
            item.GetComponent<HeadItem>().SetData(dataList[i], OnCardSelected);
            item.GetComponent<HeadItem>().InitToggle(50);
            item.AddComponent<UIDragScrollView>().scrollView = pageGrid.GetComponent<UIScrollView>();
            headList.Add(item.GetComponent<HeadItem>());
        }//end for
        
        pageGrid.Reposition();
    }

    //-----

    private void ResetPosition()
    {
        scrollBar.value = 0f;
    }

    //-----

    private void resetCardState()
    {
        for(int i = 0 ; i < headList.Count ; i++)
        {
            headList[i].InitToggle(50);

        }//end for
    }

    public void OnCardSelected(string itemCode)
    {
        onSelectedCode = itemCode;
    }

    public void SelectHead()
    { 
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SelectHead"); 
        // With no item chosen, the current logo is used, so the next check closes without a
        // request.
        if(string.IsNullOrEmpty(onSelectedCode))
        {
            onSelectedCode = XMain.instance.usrMgr.teamVO.TeamLogo;
        }//end if

        if(XMain.instance.usrMgr.teamVO.TeamLogo.Equals(onSelectedCode))
        {
            Close();
        }
        else
        {
            XMain.instance.usrMgr.RequestSetteamlogo(onSelectedCode, SetTeamlogoReply);
        }//end if

        
    }

    void SetTeamlogoReply(bool isSuccess, string resp, string error)
    {
        // The window closes whatever the outcome; only success shows the hint.
        Close();
        if(isSuccess)
        {
            XMain.instance.hintMessage.ShowHint(Localization.Get("home_window_selecthead_success"));
        }//end if
        
    }
}
