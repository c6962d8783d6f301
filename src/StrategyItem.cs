/*
 * Displays one strategy entry and reports clicks with its strategy type and current selection
 * state. SetData fills the texts and locks the entry by hiding its button when the team level is
 * below LevelLimit. It then resets the state to None. SetStrategyState restyles the button and the
 * masks for None, Active or Inactive. SetTopOrBottomItem hides the border pair at one end of the
 * list.
 */
using UnityEngine;

public class StrategyItem : MonoBehaviour {
	
	#region 變數
	// GUI Var
	public UILabel StrategyName;
    public UILabel StrategyDesc;
    public UILabel LockNotice;
    public UISprite StrategyButton;
	public UISprite StrategyButtonWord;
	public UISprite DescMask;
	public UISprite IconMask;
	public UISprite BorderTop1;
	public UISprite BorderTop2;
	public UISprite BorderBottom1;
	public UISprite BorderBottom2;
    // Other Var
    private StrategyVOExt strategyData;
    /// <summary>
    /// Last state passed to SetStrategyState; OnButtonClick reports this value.
    /// </summary>
    private StrategyItemState strategyState;
    private OnStrategyItemClickDelegate onStrategyItemClickDelegate;
    #endregion

    #region 列舉
    public enum StrategyItemState
    {
        None,
        Active,
        Inactive
    }
    #endregion

    #region Delegate
    public delegate void OnStrategyItemClickDelegate(string strategyID, StrategyItemState state);
    #endregion

    #region Mono Method
    // Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
    #endregion

    #region GUI onClick
    public void OnButtonClick()
    {
        // Sends the StrategyType of the data given to SetData, together with the current state.
        if (onStrategyItemClickDelegate != null) onStrategyItemClickDelegate(strategyData.StrategyType, strategyState);
    }
    #endregion

    #region 初始方法
    public void SetData(StrategyVOExt vo, OnStrategyItemClickDelegate dele)
    {
        this.onStrategyItemClickDelegate = (dele == null) ? null : dele;
        strategyData = vo;
        StrategyName.text = vo.Name;
        StrategyDesc.text = vo.Description;
        // Example: team level 3 with LevelLimit 5 shows a notice naming level 5 and hides the
        // button; team level 5 or more clears the notice and shows the button.
        if (XMain.instance.usrMgr.teamVO.Level < vo.LevelLimit)
        {
            LockNotice.text = "*球隊等級 " + vo.LevelLimit + " 開放。";
            StrategyButton.gameObject.SetActive(false);
        }
        else
        {
            LockNotice.text = string.Empty;
            StrategyButton.gameObject.SetActive(true);
        }
        SetStrategyState(StrategyItemState.None);
    }
    #endregion

    #region 一般方法
    /// <summary>
    /// The state is stored even when a locked entry's button is hidden, but the styling is then
    /// skipped, so the masks keep the colors they had before.
    /// </summary>
    public void SetStrategyState(StrategyItemState state)
    {
        this.strategyState = state;
        if(state.Equals(StrategyItemState.Active))
        {
            if (StrategyButton.gameObject.activeInHierarchy)
            {
                StrategyButton.spriteName = "commonbutton_002";
				// Setting normalSprite as well keeps the UIButton from switching back to its
				// earlier sprite when its hover or press state ends.
				StrategyButton.gameObject.GetComponent<UIButton>().normalSprite
					= StrategyButton.spriteName;
                StrategyButtonWord.spriteName = "commonbutton_ward_003";
				
				DescMask.color = Color.green;
				// Alpha is set after color because the Color constants are opaque; the masks end
				// up tinted at half opacity.
				DescMask.alpha = 0.5f;
				
				IconMask.color = Color.green;
				IconMask.alpha = 0.5f;
            }
        }
        else if(state.Equals(StrategyItemState.Inactive))
        {
            if (StrategyButton.gameObject.activeInHierarchy)
            {
                StrategyButton.spriteName = "commonbutton_001";
				StrategyButton.gameObject.GetComponent<UIButton>().normalSprite
					= StrategyButton.spriteName;
                StrategyButtonWord.spriteName = "commonbutton_ward_001";
				DescMask.color = Color.black;
				DescMask.alpha = 0.5F;
				
				IconMask.color = Color.black;
				IconMask.alpha = 0.5F;
            }
        }
        else if(state.Equals(StrategyItemState.None))
        {
            if (StrategyButton.gameObject.activeInHierarchy)
            {
                StrategyButton.spriteName = "commonbutton_003";
				StrategyButton.gameObject.GetComponent<UIButton>().normalSprite
					= StrategyButton.spriteName;
                StrategyButtonWord.spriteName = "commonbutton_ward_005";
				
				DescMask.color = Color.red;
				DescMask.alpha = 0.5F;
				
				IconMask.color = Color.red;
				IconMask.alpha = 0.5F;
            }
        }
    }
	
	/// <summary>
	/// This only sets one pair's alpha to zero; neither pair is made visible again here.
	/// </summary>
	public void SetTopOrBottomItem(bool isTop)
	{
		if(isTop)
		{
			BorderTop1.alpha = 0;
    		BorderTop2.alpha = 0;
		}
		else
		{
			BorderBottom1.alpha = 0;
    		BorderBottom2.alpha = 0;
		}
	}
	
    #endregion
}
