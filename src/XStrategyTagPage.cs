/*
 * Builds the strategy list page and keeps each item's state in step with the team's applied
 * strategies. createData runs from Start. It sorts the entries of StrategyData by Order, makes one
 * prefab item per entry under Container, and registers each item by StrategyType. A click adds or
 * removes the strategy in appliedStrategy and sends the whole list through ApplyStrategy while the
 * waiting window is shown. When that succeeds, every item is redrawn.
 */
using UnityEngine;
using Galtevio.Utils;
using LitJson;
using ServerUtils.VO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Linq;

public class XStrategyTagPage : XPage
{
    public UIGrid Container;
    public UILabel StrategyCapacity;
    public UILabel BottomMessage;
    public UIProgressBar SlotBar;

    /// <summary>
    /// When the team's StrategyTypes list exists, this is that same list object, so clicks edit the
    /// team's list directly.
    /// </summary>
    List<string> appliedStrategy;

    /// <summary>
    /// Keyed by StrategyType; refreshStrategyItem looks items up here by StrategyData key.
    /// </summary>
    private Dictionary<string, StrategyItem> strategyItemDict;

    // Use this for initialization
    void Start()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "StrategyPage");
        createData();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only sends an analytics event; clicks on a None item end up here.
    /// </summary>
    public void ExpandSlots()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "StrategyPage_ExpandButton");
    }

    void createData()
    {
        if (XMain.instance.usrMgr.teamVO.StrategyTypes != null)
        {
            appliedStrategy = XMain.instance.usrMgr.teamVO.StrategyTypes;
        }
        else
        {
            appliedStrategy = new List<string>();
        }

        strategyItemDict = new Dictionary<string, StrategyItem>();

        Dictionary<string, StrategyVOExt> StrategyData = XMain.instance.usrMgr.StrategyData;
        List<StrategyVOExt> StrategyList = new List<StrategyVOExt>();
        foreach (KeyValuePair<string, StrategyVOExt> item in StrategyData)
        {
            StrategyList.Add(item.Value);
        }

        //sort
        StrategyList.Sort(
            delegate(StrategyVOExt x, StrategyVOExt y)
            {
               return x.Order.CompareTo(y.Order);
            }
        );
        for (int i = 0; i < StrategyList.Count; i++)
        {
            GameObject itemObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/StrategyItem"));
            itemObj.transform.parent = Container.transform;
            itemObj.transform.localScale = Vector3.one;
            itemObj.name = "StrategyItem_" + i;
            itemObj.GetComponent<StrategyItem>().SetData(StrategyList[i], OnStrategyItemClick);
            // Dictionary.Add throws if two entries share a StrategyType.
            strategyItemDict.Add(StrategyList[i].StrategyType, itemObj.GetComponent<StrategyItem>());

            // With 2 of 3 slots used, unapplied items are Inactive. Once all 3 are used they
            // become None, and a click leads to ExpandSlots.
            if (checkStrategyState(StrategyList[i].StrategyType))
            {
                itemObj.GetComponent<StrategyItem>().SetStrategyState(StrategyItem.StrategyItemState.Active);
            }
            else if (appliedStrategy.Count < XMain.instance.usrMgr.teamVO.StrategyCount)
            {
                itemObj.GetComponent<StrategyItem>().SetStrategyState(StrategyItem.StrategyItemState.Inactive);
            }
            else
            {
                itemObj.GetComponent<StrategyItem>().SetStrategyState(StrategyItem.StrategyItemState.None);
            }

            // With a single entry both calls hit the same item, and the false call comes last.
            if (i == 0)
            {
                itemObj.GetComponent<StrategyItem>().SetTopOrBottomItem(true);
            }

            if (i == StrategyList.Count - 1)
            {
                itemObj.GetComponent<StrategyItem>().SetTopOrBottomItem(false);
            }
        }

        Container.Reposition();

        if (XMain.instance.usrMgr.teamVO.StrategyTypes != null)
        {
            StrategyCapacity.text = XMain.instance.usrMgr.teamVO.StrategyTypes.Count + " / " + XMain.instance.usrMgr.teamVO.StrategyCount;
            // With 2 applied of 5 slots this shows "2 / 5" and sets the bar to 0.4; the float
            // casts keep the division from truncating to 0.
            SlotBar.value = (float)XMain.instance.usrMgr.teamVO.StrategyTypes.Count / (float)XMain.instance.usrMgr.teamVO.StrategyCount; ;
        }
        else
        {
            StrategyCapacity.text = "0 / " + XMain.instance.usrMgr.teamVO.StrategyCount;
            SlotBar.value = 0;
        }
    }

    void OnStrategyItemClick(string strategyID, StrategyItem.StrategyItemState state)
    {
        bool shouldExeApply = false;

        // The membership checks keep appliedStrategy free of duplicates: an Active click removes
        // the ID only if present, and an Inactive click adds it only if absent.
        if (state.Equals(StrategyItem.StrategyItemState.Active))
        {
            if (checkStrategyState(strategyID))
            {
                appliedStrategy.Remove(strategyID);
            }

            shouldExeApply = true;
        }
        else if (state.Equals(StrategyItem.StrategyItemState.Inactive))
        {
            if (!checkStrategyState(strategyID))
            {
                appliedStrategy.Add(strategyID);
            }

            shouldExeApply = true;
        }
        else if (state.Equals(StrategyItem.StrategyItemState.None))
        {
            shouldExeApply = false;
            ExpandSlots();
        }

        if (shouldExeApply)
        {
            // The full list is sent, not just the changed ID, so ApplyStrategy receives the
            // complete applied set.
            XMain.instance.usrMgr.ApplyStrategy(appliedStrategy, ApplyStrategyCallback);
            XMain.instance.m_waitForServerWindow.Show();
        }
    }

    void ApplyStrategyCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            refreshStrategyItem();
        }
        // Closed on failure too, so a failed request does not leave the waiting window open; items
        // are redrawn only on success.
        XMain.instance.m_waitForServerWindow.Close();
    }

    void refreshStrategyItem()
    {
        Dictionary<string, StrategyVOExt> StrategyData = XMain.instance.usrMgr.StrategyData;
        foreach (KeyValuePair<string, StrategyVOExt> item in StrategyData)
        {
            // Every StrategyData key must equal an item's StrategyType, since the dictionary was
            // built with those; a key with no item throws KeyNotFoundException.
            strategyItemDict[item.Key].SetData(item.Value, OnStrategyItemClick);

            if (checkStrategyState(item.Value.StrategyType))
            {
                strategyItemDict[item.Key].SetStrategyState(StrategyItem.StrategyItemState.Active);
            }
            else if (appliedStrategy.Count < XMain.instance.usrMgr.teamVO.StrategyCount)
            {
                strategyItemDict[item.Key].SetStrategyState(StrategyItem.StrategyItemState.Inactive);
            }
            else
            {
                strategyItemDict[item.Key].SetStrategyState(StrategyItem.StrategyItemState.None);
            }
        }

        float activeStrategyCount = 0;
        if (XMain.instance.usrMgr.teamVO.StrategyTypes != null)
        {
            activeStrategyCount = XMain.instance.usrMgr.teamVO.StrategyTypes.Count;
        }
        StrategyCapacity.text = activeStrategyCount + " / " + XMain.instance.usrMgr.teamVO.StrategyCount;
        // activeStrategyCount is a float, so this division keeps fractions: 1 of 4 gives 0.25.
        SlotBar.value = activeStrategyCount / XMain.instance.usrMgr.teamVO.StrategyCount;
    }

    bool checkStrategyState(string strategyId)
    {
        // With zero slots every strategy counts as not applied, whatever appliedStrategy holds.
        // Otherwise this is a linear scan by ordinal string equality.
        if (XMain.instance.usrMgr.teamVO.StrategyCount != 0)
        {
            for (int i = 0; i < appliedStrategy.Count; i++)
            {
                if (strategyId.Equals(appliedStrategy[i]))
                {
                    //this detail is selected
                    return true;
                }
            }
        }
        else
        {
            //not selected
            return false;
        }

        return false;
    }
}
