/*
 * Displays one task row: its title, its description, up to RewardList.Count reward icons and one
 * of three state buttons. SetData fills these from a TeamTaskVO. It also records the task code and
 * the button kind, which OnTaskItemButtonClick later passes back to the callback. The border
 * methods style the row for its place in a list.
 */
using UnityEngine;
using System.Collections.Generic;
using ServerUtils.VO;

public class TaskItem : MonoBehaviour 
{
	#region 變數
	// GUI Var
	public UIDragScrollView DragScrollView;
    public UILabel TitleLabel;
    public UILabel DescLabel;
    public GameObject NoButton;
    public GameObject ReachButton;
    public GameObject RewardButton;
    public UIGrid ItemArea;
    public List<CommonItem> RewardList;
	public UISprite BorderTop1;
	public UISprite BorderTop2;
	public UISprite BorderBottom1;
	public UISprite BorderBottom2;
    // Other Var
    private OnTaskButtonClick onTaskButtonClickDelegate;
    private string taskID;
    private TaskItemType itemType;
    private TaskButtonType buttonType;
    #endregion
    
    #region 列舉
    public enum TaskItemType
    {
        Daily,
        Level,
        Achievement
    }

    public enum TaskButtonType
    {
        No,
        Reach,
        Reward
    }
    #endregion

    #region Delegate
    public delegate void OnTaskButtonClick(string taskKey, TaskButtonType buttonType);
    #endregion

    #region Mono Method
    // Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	}
    #endregion

    #region 初始方法
    #endregion

    #region 一般方法

    public void SetData(TeamTaskVO vo, OnTaskButtonClick dele)
    {
        this.onTaskButtonClickDelegate = (dele == null) ? null : dele;
        TitleLabel.text = vo.TaskName;
        DescLabel.text = vo.Description;
        taskID = vo.TaskCode;
        // Reward slots are changed only when the task has rewards; otherwise they keep what an
        // earlier SetData showed.
        if (vo.RewardIds != null && vo.RewardIds.Count != 0)
        {
            // Slots and rewards are paired by index: with 3 slots and 2 rewards, slots 0 and 1 are
            // filled and slot 2 is hidden, and rewards beyond the slot count are not shown.
            // RewardTypes is read at the same index, so it must be at least as long as RewardIds.
            for (int i = 0; i < RewardList.Count; i++)
            {
                if(i < vo.RewardIds.Count)
                {
                    if (!RewardList[i].gameObject.activeInHierarchy) RewardList[i].gameObject.SetActive(true);
                    // A type that matches none of the three constants leaves the slot active with
                    // its earlier content.
                    if (vo.RewardTypes[i].Equals(TeamTaskVO.REWARDTYPES_PLAYER))
                    {
                        RewardList[i].GetComponent<CommonItem>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardIds[i]));
                    }
                    else if (vo.RewardTypes[i].Equals(TeamTaskVO.REWARDTYPES_ITEM))
                    {
                        RewardList[i].GetComponent<CommonItem>().SetItemData(XMain.instance.usrMgr.GetItemByID(vo.RewardIds[i]));
                    }
                    else if (vo.RewardTypes[i].Equals(TeamTaskVO.REWARDTYPES_PLAYERDEBRIS))
                    {
                        RewardList[i].GetComponent<CommonItem>().SetPlayerDebrisData(XMain.instance.usrMgr.GetPlayerDebris(vo.RewardIds[i]));
                    }
                }
                else
                {
                    RewardList[i].gameObject.SetActive(false);
                }
            }
        }
        // Each recognized state shows exactly one button; if no state check passes, the buttons
        // and buttonType stay as they were.
        if (vo.IsStateNo())
        {
            NoButton.SetActive(true);
            ReachButton.SetActive(false);
            RewardButton.SetActive(false);
            buttonType = TaskButtonType.No;
        }
        else if (vo.IsStateReach())
        {
            NoButton.SetActive(false);
            ReachButton.SetActive(true);
            RewardButton.SetActive(false);
            buttonType = TaskButtonType.Reach;
        }
        else if (vo.IsStateReward())
        {
            NoButton.SetActive(false);
            ReachButton.SetActive(false);
            RewardButton.SetActive(true);
            buttonType = TaskButtonType.Reward;
        }
    }

    public void OnTaskItemButtonClick()
    {
        Debug.Log("OnTaskItemButtonClick...");
        if (onTaskButtonClickDelegate != null)
        {
            onTaskButtonClickDelegate(taskID, buttonType);
        }
    }
	
	/// <summary>
	/// A top row hides its top borders and shows its bottom ones, and any other row does the
	/// reverse; ResetItem shows all four borders and SetOnlyOneItem hides all four.
	/// </summary>
	public void SetTopOrBottomItem(bool isTop)
	{
		if(isTop)
		{
			BorderTop1.alpha = 0;
    		BorderTop2.alpha = 0;
			BorderBottom1.alpha = 1;
    		BorderBottom2.alpha = 1;
		}
		else
		{
			BorderTop1.alpha = 1;
    		BorderTop2.alpha = 1;
			BorderBottom1.alpha = 0;
    		BorderBottom2.alpha = 0;
		}
	}
	
	public void ResetItem()
	{
		BorderTop1.alpha = 1;
    	BorderTop2.alpha = 1;
		BorderBottom1.alpha = 1;
    	BorderBottom2.alpha = 1;
	}
	
	public void SetOnlyOneItem()
	{
		BorderTop1.alpha = 0;
    	BorderTop2.alpha = 0;
		BorderBottom1.alpha = 0;
    	BorderBottom2.alpha = 0;
	}
    #endregion
}
