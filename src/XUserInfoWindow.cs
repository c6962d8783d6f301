/*
 * Shows a popup with the current team's profile: a multi-line info text, the signature and a logo
 * sprite, all read from XMain's user manager. The popup starts hidden. Show activates it, finds
 * its child labels, fills them and fades it in; Close fades it out and then deactivates it. Name
 * and signature edits go through XMain's input window and a server request, and each successful
 * reply fills the view again.
 */
using UnityEngine;
using Galtevio.Utils;

public class XUserInfoWindow : MonoBehaviour
{
	private XScalePopUpAnimator _m_scalePopUpAnimator;
	private UILabel desc = null;
	private UILabel signature = null;
	public XSelectHeadWindow headWindow = null;
	
	public UI2DSprite myHead= null;
	public System.Action changeHeadFunc;
	
	void Start ()
	{
		_m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does nothing while the popup is active, so repeated calls neither refill the data nor replay
	/// the fade. SetReference must run before SetData, because the labels are looked up lazily.
	/// </summary>
	public void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			SetReference();
			SetData();
			SetLogo();
			_m_scalePopUpAnimator.FadeIn();
		}
	}
	
	/// <summary>
	/// Loads the SpritePack from the Resources prefab "OfflineData/CharIcon" and looks up TeamLogo
	/// plus "_icon", lowercased, so "Eagle" becomes "eagle_icon". If no such sprite exists, it uses
	/// a random sprite from the pack. OpenSelectHeadWindow also passes this method as the head
	/// window's callback.
	/// </summary>
	void SetLogo()
	{
		SpritePack pack = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
		
		UnityEngine.Sprite teamLogo = pack.GetSprite((XMain.instance.usrMgr.teamVO.TeamLogo + "_icon").ToLower());
		
		if(teamLogo == null)
		{
			myHead.nextSprite = pack.RandomSpriteName();
		}
		else
		{
			myHead.nextSprite = teamLogo;
		}
	}
	
	void SetData()
	{
		desc.text = MyInfoString();
		signature.text = MySignatureString();
	}
	
	public void Close()
	{
		_m_scalePopUpAnimator.FadeOut( new System.Action( OnFinished ) );
	}
	
	private void OnFinished()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Finds the two labels under "UI/Desc" and "UI/Signature" on the first call only and reuses
	/// the cached references after that.
	/// </summary>
	void SetReference()
	{
		if(desc == null)
		{
			desc = transform.FindChild("UI/Desc").GetComponent<UILabel>();
		}
		
		if(signature == null)
		{
			signature = transform.FindChild("UI/Signature").GetComponent<UILabel>();
		}
	}
	
	string MyInfoString()
	{
		string str = string.Empty;
		
		str += Localization.Get("home_window_playerid_desc") + XMain.instance.usrMgr.teamVO.Identify + "\n";
		str += Localization.Get("home_window_signature_desc") + XMain.instance.usrMgr.teamVO.TeamName + "\n";
		// int.Parse throws if the Vip string is not a whole number, and the rest of the text is
		// then not built.
		int vip = int.Parse(XMain.instance.usrMgr.teamVO.Vip);
		str += Localization.Get("home_window_vip_desc") + vip.ToString() + "\n";
		long playerlevel = XMain.instance.usrMgr.teamVO.Level;
		str += Localization.Get("home_window_level_desc") + playerlevel.ToString() + "\n";
		str += Localization.Get("home_window_exp_desc") + XMain.instance.usrMgr.teamVO.Experience.ToString() + "/" + XMain.instance.usrMgr.teamVO.NextLevelExp.ToString() + "\n";
		
		// The rank, league and league-class lines show only their localized labels, with no value
		// after them.
		str += Localization.Get("home_window_rank_desc") + "\n";
		str += Localization.Get("home_window_league_desc") + "\n";
		str += Localization.Get("home_window_leagueclass_desc") + "\n\n";
		
		str += Localization.Get("home_window_bossticket_desc") + BossChallengeCount().ToString() + "\n";
		str += Localization.Get("home_window_pvpticket_desc") + PvpChallengeCount().ToString() + "\n";
		str += Localization.Get("home_window_storeticket_desc") + StoreRefreshCount().ToString() + "\n\n";
		
		str += Localization.Get("home_window_silver_desc") + XMain.instance.usrMgr.gameMoney.value.ToString() + "\n";
		str += Localization.Get("home_window_gold_desc") + XMain.instance.usrMgr.creditMoney.value.ToString() + "\n";
		str += Localization.Get("home_window_exppoint_desc") + XMain.instance.usrMgr.teamVO.GrowthPoint.ToString() + "\n";
		str += Localization.Get("home_window_rewardpoint_desc") + XMain.instance.usrMgr.teamVO.RewardPoint.ToString() + "\n";
		str += Localization.Get("home_window_reputation_desc") + XMain.instance.usrMgr.teamVO.Reputation.ToString() + "\n";
		str += Localization.Get("home_window_honorpoint_desc") + XMain.instance.usrMgr.teamVO.Honor.ToString() + "\n\n";
		str += Localization.Get("home_window_version_desc") + SysUtils.BundleVersion();
		
		return str;
	}
	
	string MySignatureString()
	{
		return Localization.Get("home_window_signature_titledesc") + XMain.instance.usrMgr.teamVO.Signature;
	}
	
	/// <summary>
	/// Runs changeHeadFunc, when it is set, before opening the head window.
	/// </summary>
	public void OpenSelectHeadWindow()
	{
		if(changeHeadFunc != null)
		{
			changeHeadFunc();
		}
		
		headWindow.Show(SetLogo);
	}
	
	
	
	public void ChangeUserName()
	{
		XMain.instance.m_inputWindow.Show("font_other_014", Localization.Get("home_window_changename_tip"), ChangeUserNameOnSubmit);
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ChangeUserName");
	}
	
	/// <summary>
	/// The submitted text is sent as the new team name; RequestSetteamnameReply handles the answer.
	/// </summary>
	private void ChangeUserNameOnSubmit(string text)
	{
		XMain.instance.usrMgr.RequestSetteamname(text, RequestSetteamnameReply);
	}
	
	/// <summary>
	/// On success it shows a hint and rebuilds the labels and the logo; on failure nothing is shown
	/// or changed.
	/// </summary>
	private void RequestSetteamnameReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)
		{
			XMain.instance.hintMessage.ShowHint(Localization.Get("home_window_changename_success"));
			SetReference();
			SetData();
			SetLogo();
		}
	}
	
	public void ChangeSignature()
	{
		XMain.instance.m_inputWindow.Show("font_other_013", Localization.Get("home_window_changesignature_tip"), ChangeSignatureOnSubmit);
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ChangeSignature");
	}
	
	private void ChangeSignatureOnSubmit(string text)
	{
		XMain.instance.usrMgr.RequestSetsignature(text, RequestSetsignatureReply);
	}
	
	private void RequestSetsignatureReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)
		{
			XMain.instance.hintMessage.ShowHint(Localization.Get("home_window_changesignature_success"));
			SetReference();
			SetData();
			SetLogo();
		}
	}
	
	/// <summary>
	/// The daily counts are cast to int for display.
	/// </summary>
	private int BossChallengeCount()
	{
		return (int)XMain.instance.usrMgr.teamVO.DailyBossLeft;
	}
	
	private int PvpChallengeCount()
	{
		return (int)XMain.instance.usrMgr.teamVO.DailyPvpLeft;
	}
	
	private int StoreRefreshCount()
	{
		return (int)XMain.instance.usrMgr.teamVO.DailyRefreshStoreLeft;
	}
	
	public void VIPExplain()
	{
		XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "VIP_Explain");
	}
}
