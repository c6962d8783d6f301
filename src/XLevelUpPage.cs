/*
 * Shows a player's current stats next to the next level's stats, the silver and growth-point cost
 * of that level, and the team's growth points. It sends level-up requests for one or five levels.
 * SetDisplayPage must run before either button, since both read playerData. It also stores
 * playerID and the tag used by BackToOriginPage. Each button checks the costs, snapshots the
 * player, starts the add effect and sends the request. The success callbacks re-read the player by
 * ID and redraw through SetDisplayPage.
 */
using UnityEngine;

public class XLevelUpPage : XPage 
{ 
	public PlayerCardLarge Card;
	
	public UILabel LevelLabel;
	public UILabel QualityLabel;
	public UILabel SkillLabel;
	public UILabel PowerLabel;
	public UILabel AgileLabel;
	public UILabel SpiritLabel;
	
	public UILabel LevelUpLabel;
	public UILabel QualityUpLabel;
	public UILabel SkillUpLabel;
	public UILabel PowerUpLabel;
	public UILabel AgileUpLabel;
	public UILabel SpiritUpLabel;
	
	public UILabel SilverBallLabel;
	public UILabel NeedGrowthPointLabel;	
	public UILabel OwnGrowthPointLabel;	
	public UILabel GetExpLabel;	
	
	public UIButton OneTimeButton;
	public UIButton FiveTimesButton;
	
	public MiniTeamInfoBar TeamInfoBar;
	public PlayerAddExp AddExpEffect;

	private PlayerVOExt playerData;
    private string playerID;
	/// <summary>
	/// The page BackToOriginPage returns to, set by each SetDisplayPage call.
	/// </summary>
	private XManagementPage.ManagementTags backToTag;
    
    /// <summary>
    /// Filled from playerData before each request, so the five-level callback can count how many
    /// levels were actually gained.
    /// </summary>
    private PlayerVOExt playerBeforeRequest= new PlayerVOExt();


    void Start()
    {
    	XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "LevelUpPage");
    }
    
	// Update is called once per frame
	void Update () 
	{
	
	}
	

	/// <summary>
	/// Called by the opener and again after every successful level-up, so it also refreshes the
	/// team info bar and the owned growth points.
	/// </summary>
	public void SetDisplayPage(PlayerVOExt vo, XManagementPage.ManagementTags tags)
	{
		Card.SetPlayerData(vo);

		playerData = vo;
        playerID = vo.PlayerID;
		backToTag = tags;

		LevelLabel.text = vo.Level.ToString();
		QualityLabel.text = vo.GetCommentOfPlayerQuality();
		SkillLabel.text = vo.SkillValue.ToString();
		PowerLabel.text = vo.PowerValue.ToString();
		AgileLabel.text = vo.AgileValue.ToString();
		SpiritLabel.text = vo.SpiritValue.ToString();
		
		LevelUpLabel.text = (vo.Level + 1).ToString();
		// Quality shows the same comment in both columns, since it is read from the same vo.
		QualityUpLabel.text = vo.GetCommentOfPlayerQuality();
		SkillUpLabel.text = vo.NextLevelSkill.ToString();
		PowerUpLabel.text = vo.NextLevelPower.ToString();
		AgileUpLabel.text = vo.NextLevelAgile.ToString();
		SpiritUpLabel.text = vo.NextLevelSpirit.ToString();
		
		SilverBallLabel.text = vo.NextLevelSilver.ToString();
		NeedGrowthPointLabel.text = vo.NextLevelGrowthPoint.ToString();
		GetExpLabel.text = vo.ExperienceMax.ToString();
        OwnGrowthPointLabel.text = XMain.instance.usrMgr.teamVO.GrowthPoint.ToString();

		TeamInfoBar.RefreshData();
	}
	
	public void LevelUpFiveTimesButtonOnClick()
	{
    	XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "LevelUpPage_LevelUpFiveTimesButton");
        // These checks compare only the next single level's cost against the team's totals, even
        // for the five-level request. The callback measures how many levels were actually gained.
        if (playerData.NextLevelGrowthPoint > XMain.instance.usrMgr.teamVO.GrowthPoint) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_growthpointnotenough"));
			return;
		} 
		if (playerData.NextLevelSilver > XMain.instance.usrMgr.teamVO.GameMoney) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_silverballnotenough"));
			return;
		} 
		// A player level equal to the team level blocks levelling, since the player is already at
		// the team's level.
		if (playerData.Level == XMain.instance.usrMgr.teamVO.Level) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_teamlevellimit"));
			return;
		}

        playerBeforeRequest.SetValue(playerData);
        AddExpEffect.PlayAdd();
        XMain.instance.usrMgr.RequestLevelUp(playerData.PlayerID, 5, requestLevelUp5TimesCallBack);
	}
	
	public void LevelUpOneTimeButtonOnClick()
	{
    	XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "LevelUpPage_LevelUpOneTimeButton");
        if (playerData.NextLevelGrowthPoint > XMain.instance.usrMgr.teamVO.GrowthPoint) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_growthpointnotenough"));
            return;
        } 
        if (playerData.NextLevelSilver > XMain.instance.usrMgr.teamVO.GameMoney) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_silverballnotenough"));
            return;
        } 
        if (playerData.Level == XMain.instance.usrMgr.teamVO.Level) {
            XMain.instance.hintMessage.ShowHint( Localization.Get("levelup_teamlevellimit"));
            return;
        }
        
        playerBeforeRequest.SetValue(playerData);
        AddExpEffect.PlayAdd();
	    XMain.instance.usrMgr.RequestLevelUp(playerData.PlayerID, 1, requestLevelUpCallBack);
	}

    void requestLevelUpCallBack(bool isSuccess, string responseText, string errorText)
    {
		if (isSuccess) {
        	// The player is re-read by playerID rather than reused from playerData, so the display
        	// reflects the data after the request.
        	PlayerVOExt newPlayerData = XMain.instance.usrMgr.GetPlayerVOByPlayerID(playerID);
            XMain.instance.hintMessage.ShowHint( string.Format(Localization.Get("levelup_upto"), newPlayerData.Level.ToString()));
            
            AddExpEffect.PlayLevelUp();
            
            SetDisplayPage(newPlayerData, backToTag);
        
		} else {
		}
	}
	
    void requestLevelUp5TimesCallBack(bool isSuccess, string responseText, string errorText)
    {
		if (isSuccess) {
            PlayerVOExt newPlayerData = XMain.instance.usrMgr.GetPlayerVOByPlayerID(playerID);
            XMain.instance.hintMessage.ShowHint( string.Format(Localization.Get("levelup_upto"), newPlayerData.Level.ToString()));            

            AddExpEffect.PlayLevelUp();

			// Example: the level goes from 10 to 13, and 3 < 5, so each limit is re-checked. If
			// NextLevelSilver is 500 and GameMoney is 320, the silver alert is shown with 180
			// appended. Several alerts can be shown in a row.
			if (newPlayerData.Level - playerBeforeRequest.Level < 5) {
				if (newPlayerData.NextLevelSilver > XMain.instance.usrMgr.teamVO.GameMoney) {
					XMain.instance.hintMessage.ShowHint(Localization.Get("levelup_alert_silverball") + (newPlayerData.NextLevelSilver - XMain.instance.usrMgr.teamVO.GameMoney).ToString());
				}
				if (newPlayerData.Level == XMain.instance.usrMgr.teamVO.Level) {
					XMain.instance.hintMessage.ShowHint(Localization.Get("levelup_alert_levellimit") + newPlayerData.Level.ToString());
				}
				if (newPlayerData.NextLevelGrowthPoint > XMain.instance.usrMgr.teamVO.GrowthPoint) {
					XMain.instance.hintMessage.ShowHint(Localization.Get("levelup_alert_growthpoint") + (newPlayerData.NextLevelGrowthPoint - XMain.instance.usrMgr.teamVO.GrowthPoint).ToString());
				}
			}
			
            SetDisplayPage(newPlayerData, backToTag);
        
		} else {
		}
	}
	
	public void BackToOriginPage()
	{
    	XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "LevelUpPage_BackButton");
		// TeamRecord and Strategy fall to the default case, so the back button does nothing for
		// them.
		switch (backToTag) {
			case XManagementPage.ManagementTags.Fielder:
				XLobby.instance.m_menuManager.GoToFielderPage();
				break;
			case XManagementPage.ManagementTags.Order:
				XLobby.instance.m_menuManager.GoToOrderPage();
				break;
			case XManagementPage.ManagementTags.Pitcher:
				XLobby.instance.m_menuManager.GoToPitcherPage();
				break;
			case XManagementPage.ManagementTags.Backpack:
				XLobby.instance.m_menuManager.GoToBackpackPage();
				break;
			default:
				break;
		}
	}
	
}
