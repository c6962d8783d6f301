/*
 * Shows the quest list. Start fills the scroll list with normal quests, sets two labels from team
 * and settings data, and opens a help window the first time a team views the list. Two toggles
 * swap between the normal and elite lists, and a button asks the player to confirm buying boss
 * attempts.
 */
using UnityEngine;
using System.Collections.Generic;

public class XQuestListPage : XPage {
	public enum QuestType {
		Normal,
		Special,
		/// <summary>
		/// Challenge is an alias with the same value as Normal, so the two cannot be told apart
		/// once stored.
		/// </summary>
		Challenge = Normal
	}
	
	[SerializeField]
	QuestScrollList QuestList;
	[SerializeField]
	UIButton normalListBtn;
	[SerializeField]
	UIButton specialListBtn;
	
	UILabel dailyChallengeTimes;
	UILabel questListInfo;
	
	QuestType m_QuestType;
	
	void Start() {
		XMain.instance.m_waitForServerWindow.Close();
		m_QuestType = QuestType.Normal;	
		
		// Runs before SetReference, and ShowQuestList touches none of the labels that SetReference
		// looks up.
		ShowQuestList(XMain.instance.QuestMgr.GetCurrentQuestList());
		SetReference();
		
		dailyChallengeTimes.text = XMain.instance.usrMgr.teamVO.DailyBossLeft.ToString();
		// Both counts use the list size less one; with 5 quests listed and QuestCount 10, the
		// format receives 4 and 6.
		questListInfo.text = string.Format(Localization.Get("questlist_desc"),(XMain.instance.QuestMgr.GetCurrentQuestList().Count-1),(XMain.instance.usrMgr.settingVO.QuestCount - (XMain.instance.QuestMgr.GetCurrentQuestList().Count -1)));
		
		// The key joins the team identity with a suffix, so the help window is tracked per team
		// and marked OLD after it is first shown.
		if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify+"_QuestList")) {
			ExplainWindow();
			XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify+"_QuestList", StatusObjectManager.ObjectMisc.State.OLD);
		}
	}
	
	#region Request and Reply From Server
	void ShowQuestList(List<QuestVOExt> voList) {
		XMain.instance.m_waitForServerWindow.Close();
		// Reads m_QuestType, so callers set the type before passing the matching list.
		QuestList.SetData(voList, m_QuestType);
		
		XQuestPagePrefab.Instance.questMessageTitle.text = XMain.instance.QuestMgr.GetQuest(XMain.instance.QuestMgr.PlayQuestCode).QuestName;
	}
	
	
	#endregion
	
	
	#region Message to Controls
	public void NormalType(UIToggle toggle) {
		if (toggle.value) {
			m_QuestType = QuestType.Normal;
			ShowQuestList(XMain.instance.QuestMgr.GetCurrentQuestList());
		}
	}
	
	public void SpecialType(UIToggle toggle) {
		if (toggle.value) {
			m_QuestType = QuestType.Special;
			ShowQuestList(XMain.instance.QuestMgr.GetCurrentEliteQuestList());	
		}
	}
	
	void SetReference() {
		if (dailyChallengeTimes == null) {
			// Looked up by child path only while still unset; the path must match the prefab
			// hierarchy.
			dailyChallengeTimes = transform.FindChild("BottomBar/Info/challengeTimesLabel").GetComponent<UILabel>();
		}
		
		if (questListInfo == null) {
			questListInfo = transform.FindChild("BottomBar/Info/InfoLabel").GetComponent<UILabel>();
		}
	}
	
	public void BuyBossChallengeTimes() {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuyBossChallengeTimes");
		
		string popUpTitle = string.Format(Localization.Get("questlist_buy_window_desc"), XMain.instance.usrMgr.teamVO.DailyBossCost);
		XMain.instance.m_popUpWindow.Show(Localization.Get("questlist_buy_window_title"),popUpTitle,true,BuyBossChallengeTimesOK);
	}
	
	void BuyBossChallengeTimesOK(bool isChcek, object item) {
		// Confirming only shows a hint and logs an event; no purchase request is sent here.
		if (isChcek) {
			XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuyBossChallengeTimesCheck");
		}
	}
	
	public void ExplainWindow() {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpQuest");
		XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleQuest, XMain.instance.usrMgr.settingVO.HelpQuest);
	}
	#endregion
}
