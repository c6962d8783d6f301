/*
 * Shows the team's tasks in three tabs, Daily, Level and Achievement, reusing one pool of TaskItem
 * rows for all tabs. Show opens a wait window and requests the task list. On first use, the reply
 * starts a coroutine that builds as many rows as the largest category needs, one per frame, and
 * then fades in; later opens only refresh. refreshList regroups tasks into dataDict, fills rows
 * for the selected tab and hides the rest. Claiming a reached task's reward refreshes on success,
 * and each request callback closes the wait window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ServerUtils.VO;
using Galtevio.Utils;
using Object = UnityEngine.Object;

public class XTaskListWindow : MonoBehaviour
{
    public enum TaskListTags
    {
        Daily,
        Level,
        Achievement
    }

    public UIToggle DailyToggle;
    public UIToggle LevelToggle;
    public UIToggle AchievementToggle;

    public UIGrid ListGrid;
    public UIScrollBar ScrollBar;

    private List<TaskItem> itemList;

    private XScalePopUpAnimator _m_scalePopUpAnimator;

    /// <summary>
    /// False until the first createData run builds the rows; refreshList does nothing before that.
    /// </summary>
    private bool loaded;

    /// <summary>
    /// Selected tab; Level is the default, and OnFinished restores it.
    /// </summary>
    private TaskListTags taskListType = TaskListTags.Level;
    /// <summary>
    /// The largest category from the last prepareData; its size sets how many rows the pool needs.
    /// </summary>
    private List<TeamTaskVO> bufferList = new List<TeamTaskVO>();
    /// <summary>
    /// Index of that category: 0 Daily, 1 Level, 2 Achievement.
    /// </summary>
    private int bufferIndex = -1;
    private Dictionary<TaskListTags, List<TeamTaskVO>> dataDict = new Dictionary<TaskListTags, List<TeamTaskVO>>();

    //-----

    void Awake()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        gameObject.SetActive(false);
    }

    //-----

    void Start()
    {
    }

    //-----

    void Update()
    {
    }

    //-----

    public void Show()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "TaskListWindow_Show");
        // The wait window is shown only when a request is sent. Only the request path
        // closes it.
        if (!gameObject.activeSelf)
        {
            XMain.instance.m_waitForServerWindow.Show();
            XMain.instance.QuestMgr.RequestTaskList(requestTaskListCallback);
            gameObject.SetActive(true);
        }
    }

    //-----

    public void Close()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "TaskListWindow_CloseButton");
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    //-----

    private void OnFinished()
    {
        // Toggles and the tab reset to Level so the next Show opens on that tab.
        DailyToggle.value = false;
        LevelToggle.value = true;
        AchievementToggle.value = false;
        taskListType = TaskListTags.Level;

        gameObject.SetActive(false);
    }

    //-----

    private void requestTaskListCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            //Close waiting window after Task item image loaded.
            Action doneAction = delegate()
            {
                XMain.instance.m_waitForServerWindow.Close();
            };

            StartCoroutine(createData(doneAction));
        }
        else
        {
            // On failure the wait window is closed at once and no rows are built.
            XMain.instance.m_waitForServerWindow.Close();
        }//end if
    }

    //-----

    private void prepareData()
    {
        // A new dictionary on each call keeps the Add calls below from hitting duplicate keys.
        dataDict = new Dictionary<TaskListTags, List<TeamTaskVO>>();
        List<TeamTaskVO> originList = XMain.instance.QuestMgr.GetTaskList();
        List<TeamTaskVO> daily = new List<TeamTaskVO>();
        List<TeamTaskVO> level = new List<TeamTaskVO>();
        List<TeamTaskVO> achievement = new List<TeamTaskVO>();

        for (int i = 0; i < originList.Count; i++)
        {
            if (originList[i].IsTaskCategoryDaily())
            {
                daily.Add(originList[i]);
            }
            else if (originList[i].IsTaskCategoryLevel())
            {
                level.Add(originList[i]);
            }
            else if (originList[i].IsTaskCategoryAchievement())
            {
                achievement.Add(originList[i]);
            }//end if
        }

        List<int> countList = new List<int>();
        countList.Add(daily.Count);
        countList.Add(level.Count);
        countList.Add(achievement.Count);

        int maxNumber = -1;
        for (int i = 0; i < countList.Count; i++)
        {
            // With <=, ties go to the later category: counts 3, 5, 5 select index 2, Achievement,
            // and all-zero counts also select index 2.
            if (maxNumber <= countList[i])
            {
                maxNumber = countList[i];
                bufferIndex = i;
            }
        }

        if (bufferIndex == 0)
        {
            bufferList = daily;
        }
        else if (bufferIndex == 1)
        {
            bufferList = level;
        }
        else if (bufferIndex == 2)
        {
            bufferList = achievement;
        }//end if

        dataDict.Add(TaskListTags.Daily, daily);
        dataDict.Add(TaskListTags.Level, level);
        dataDict.Add(TaskListTags.Achievement, achievement);
    }

    //-----

    private IEnumerator createData(Action callback)
    {
        //Wait Server reply to close.

        if (!loaded)
        {
            loaded = true;
        }
        else
        {
            // Later opens reuse the rows: refresh, fade in, wait a frame, then close the wait
            // window directly instead of through the callback.
            refreshList();
            _m_scalePopUpAnimator.FadeIn();
            yield return null;
            XMain.instance.m_waitForServerWindow.Close();
            yield break;
        }

        prepareData();
        List<TeamTaskVO> dataList = dataDict[taskListType];
        itemList = new List<TaskItem>();

        // One row is created per frame, as many as the largest category has, so every tab fits in
        // the pool.
        for (int i = 0; i < bufferList.Count; i++)
        {
            addItem();
            yield return new WaitForEndOfFrame();
        }//end for 

        ListGrid.Reposition();
        //Wait One Frame to reposition height.
        yield return new WaitForEndOfFrame();
        // refreshList then fills the rows for the selected tab and hides the extras.
        refreshList();
        _m_scalePopUpAnimator.FadeIn();
        yield return null;

        if (callback != null)
        {
            callback();
        }//end if
    }

    //-----

    private void addItem()
    {
        GameObject item = (GameObject)Instantiate(Resources.Load("Prefabs/TaskItem"));
        ListGrid.AddChild(item.transform);
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = Vector3.zero;
        // The prefab's UIDragScrollView is pointed at the grid's scroll view so dragging a row
        // scrolls the list.
        item.GetComponent<UIDragScrollView>().scrollView = ListGrid.GetComponent<UIScrollView>();
        itemList.Add(item.GetComponent<TaskItem>());
    }

    //-----

    private void taskItemDelegate(string taskKey, TaskItem.TaskButtonType itemType)
    {
        Debug.Log("taskItemDelegate...");
        // Only a Reach button asks QuestMgr for the reward; other button types are ignored.
        if (itemType.Equals(TaskItem.TaskButtonType.Reach))
        {
            XMain.instance.QuestMgr.GetTaskReward(taskKey, recieveGiftCallback);
        }//end if
    }
    
    //-----
    
    public void SwitchPage(TaskListTags tags)
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "TaskListWindow_Toggle_" + tags.ToString());
        // Only the toggle is set here; taskListType and the rows are not changed in this method.
        switch (tags)
        {
            case TaskListTags.Daily:
                DailyToggle.value = true;
                break;

            case TaskListTags.Level:
                LevelToggle.value = true;
                break;

            case TaskListTags.Achievement:
                AchievementToggle.value = true;
                break;
        }//end switch
    }

    //-----

    public void OnDailyActive(UIToggle toggle)
    {
        // Only the toggle being switched on acts; switching off does nothing.
        if (toggle.value)
        {
            taskListType = TaskListTags.Daily;
            refreshList();
        }
        else
        {
        }//end if
    }

    //-----

    public void OnLevelActive(UIToggle toggle)
    {
        if (toggle.value)
        {
            taskListType = TaskListTags.Level;
            refreshList();
        }
        else
        {
        }//end if
    }
    //-----

    public void OnAchievementActive(UIToggle toggle)
    {
        if (toggle.value)
        {
            taskListType = TaskListTags.Achievement;
            refreshList();
        }
        else
        {
        }//end if
    }

    //-----

    private void refreshList()
    {
        if (!loaded)
            return;

        // Regroups tasks from QuestMgr on every refresh, so claimed rewards show up. The item pool
        // grows when the largest category outgrows it.
        prepareData();
        while (itemList.Count < bufferList.Count)
        {
            addItem();
        }
        Debug.Log("refreshList....");

        // The scroll bar returns to the top on every refresh, including tab switches and claims.
        ScrollBar.value = 0f;

        List<TeamTaskVO> list = dataDict[taskListType];

        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < list.Count)
            {
                // Hidden rows are reactivated before SetData, active rows get SetData directly,
                // and both are then reset.
                if (!itemList[i].gameObject.activeInHierarchy)
                {
                    itemList[i].gameObject.SetActive(true);
                    itemList[i].GetComponent<TaskItem>().SetData(list[i], taskItemDelegate);
                }
                else
                {
                    itemList[i].GetComponent<TaskItem>().SetData(list[i], taskItemDelegate);
                }//end if
                itemList[i].ResetItem();
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }//end if
        }//end for 

        ListGrid.Reposition();

        // After Reposition, a single row gets the only-item look; otherwise the first row is
        // marked top and the row at list.Count - 1 bottom, so 4 tasks mark rows 0 and 3.
        if (list.Count == 1)
        {
            itemList[0].SetOnlyOneItem();
        }
        else if (list.Count > 1)
        {
            itemList[0].SetTopOrBottomItem(true);
            itemList[list.Count - 1].SetTopOrBottomItem(false);
        }//end if
    }
    //-----

    private void recieveGiftCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            // A successful claim refreshes the rows from QuestMgr's list, and the wait window
            // closes on either outcome.
            prepareData();
            refreshList();
        }
        else
        {
        }//end if
        XMain.instance.m_waitForServerWindow.Close();
    }
}
