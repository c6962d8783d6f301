using ServerUtils.VO;
using UnityEngine;
using Galtevio.Utils;


/// <summary>
/// Challenge tab: shows the user row and up to three opponents in high, mid and low slots.
/// </summary>
public class XPvpTagPage : XPage
{
	[SerializeField]
	private PvpPlayerRoll m_UserRoll;
	[SerializeField]
	private PvpPlayerRoll m_HighEnemyRoll;
	[SerializeField]
	private PvpPlayerRoll m_MidEnemyRoll;
	[SerializeField]
	private PvpPlayerRoll m_LowEnemyRoll;
	[SerializeField]
	private UILabel pvpLessTimes;

    private TeamVOExt m_highLevelTeam = null;
    private TeamVOExt m_midLevelTeam = null;
    private TeamVOExt m_lowLevelTeam = null;
    private string pvpName;

	private void Start()
	{
		XMain.instance.m_waitForServerWindow.Close();
		// Shows only the number, while SetPvpLessBattleTimes adds a localized prefix in front of
		// it.
		pvpLessTimes.text = XMain.instance.usrMgr.teamVO.DailyPvpLeft.ToString();
		
		m_UserRoll.SetData(XMain.instance.usrMgr.teamVO);
		// GetPVPOpponent must return at least three entries. A null entry hides that slot.
		SetPvpTagPageData(XMain.instance.usrMgr.GetPVPOpponent()[0], XMain.instance.usrMgr.GetPVPOpponent()[1], XMain.instance.usrMgr.GetPVPOpponent()[2]);

        // Cleared after setup, so it is only filled once a challenge is sent.
        pvpName = string.Empty;
	}
	
	/// <summary>
	/// Sets the PVP tag page data.
	/// </summary>
	/// <param name="highLevelTeam">High level team.</param>
	/// <param name="midLevelTeam">Mid level team.</param>
	/// <param name="lowLevelTeam">Low level team.</param>
	public void SetPvpTagPageData(TeamVOExt highLevelTeam,
	                              TeamVOExt midLevelTeam,
	                              TeamVOExt lowLevelTeam)
	{
		m_UserRoll.SetData(XMain.instance.usrMgr.teamVO);
		
		// When an entry is null, the slot is hidden but the cached team is kept, so a stale team
		// can stay stored behind a hidden roll.
		if (highLevelTeam == null) {
			m_HighEnemyRoll.gameObject.SetActive(false);
		} else {
			m_HighEnemyRoll.gameObject.SetActive(true);
			m_HighEnemyRoll.SetData(highLevelTeam);
			m_highLevelTeam = highLevelTeam;
		}
		
		if (midLevelTeam == null) {
			m_MidEnemyRoll.gameObject.SetActive(false);
		} else {
			m_MidEnemyRoll.gameObject.SetActive(true);
			m_MidEnemyRoll.SetData(midLevelTeam);
			m_midLevelTeam = midLevelTeam;
		}
		
		if (lowLevelTeam == null) {
			m_LowEnemyRoll.gameObject.SetActive(false);
		} else {
			m_LowEnemyRoll.gameObject.SetActive(true);
			m_LowEnemyRoll.SetData(lowLevelTeam);
			m_lowLevelTeam = lowLevelTeam;
		}
	}
	
	/// <summary>
	/// Sets the PVP less battle times.
	/// </summary>
	public void SetPvpLessBattleTimes()
	{
		pvpLessTimes.text = Localization.Get("pvp_daily_battle_times") + XMain.instance.usrMgr.teamVO.DailyPvpLeft;
	}
	
	/// <summary>
	/// Challenges the high level.
	/// </summary>
	public void ChallengeHighLevel()
	{
        // The name is stored right after sending and is read by PvpReply to show the next-game
        // tip.
        XMain.instance.usrMgr.PVP(m_highLevelTeam.TeamID, PvpReply);
        pvpName = m_highLevelTeam.TeamName;
        
        XQuestPagePrefab.Instance.ClearMessageBoard(XQuestPagePrefab.EnemyType.User);
	}
	
	/// <summary>
	/// Challenges the mid level.
	/// </summary>
	public void ChallengeMidLevel()
	{
		XMain.instance.usrMgr.PVP(m_midLevelTeam.TeamID, PvpReply);
        pvpName = m_midLevelTeam.TeamName;
        
        XQuestPagePrefab.Instance.ClearMessageBoard(XQuestPagePrefab.EnemyType.User);
	}
	
	/// <summary>
	/// Challenges the low level.
	/// </summary>
	public void ChallengeLowLevel()
	{
		XMain.instance.usrMgr.PVP(m_lowLevelTeam.TeamID, PvpReply);
        pvpName = m_lowLevelTeam.TeamName;
        
        XQuestPagePrefab.Instance.ClearMessageBoard(XQuestPagePrefab.EnemyType.User);
	}
	
	/// <summary>
	/// PVs the reply.
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	/// <param name="responseText">Response text.</param>
	/// <param name="errorText">Error text.</param>
	public void PvpReply(bool isSuccess, string responseText, string errorText)
	{
		if (isSuccess) {
			PvpRespVO pvpRespVO = new PvpRespVO();
			pvpRespVO.FromJSON(responseText);
			
			// Switching the quest toggle brings up the match page, where the tip shows the stored
			// opponent name.
			XLobby.instance.m_menuManager.m_questToggle.value = true;
            XQuestPagePrefab.Instance.SetNextGameTip(pvpName);
		}
	}
	
	/// <summary>
	/// Changes the challenge list.
	/// </summary>
	public void ChangeChallengeList()
	{
        XMain.instance.usrMgr.RefreshPVPTeam(RefreshPVPTeamReply);
        
        XMain.instance.m_waitForServerWindow.Show();
	}

    private void RefreshPVPTeamReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            // The reply only redraws the three slots; the remaining-challenge label is not updated
            // here.
            SetPvpTagPageData(XMain.instance.usrMgr.GetPVPOpponent()[0], XMain.instance.usrMgr.GetPVPOpponent()[1], XMain.instance.usrMgr.GetPVPOpponent()[2]);

            // The wait window is closed here only on success; on failure the auto error handler
            // closes it.
            XMain.instance.m_waitForServerWindow.Close();
        }
    }
	
	/// <summary>
	/// Buies the battle times.
	/// </summary>
	public void BuyChallengeTimes()
	{
		// The prompt shows DailyPvpCost, and the actual purchase is done by XPvpPage.
		string waitBuyTimesInfo = string.Format(Localization.Get("pvp_purchase_ballte_times"), XMain.instance.usrMgr.teamVO.DailyPvpCost);
		
		XMain.instance.m_popUpWindow.Show("pvp_purchase_ballte_title", waitBuyTimesInfo, false, BuyBattleTimes, null);
	}
	
	/// <summary>
	/// Buies the battle times.
	/// </summary>
	/// <param name="isYes">If set to <c>true</c> is yes.</param>
	/// <param name="o">O.</param>
	public void BuyBattleTimes(bool isYes, object o)
	{
		if (isYes) {
			XPvpPage.Instance.BuyPvpBattleTimes();
		}
	}
}
