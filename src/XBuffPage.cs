/*
 * Runs the player buff page. SetDisplayPage loads a player's four stats (skill, power, agile,
 * spirit) into the property bars and fetches buff info. The player locks up to three stats with
 * toggles, and StartBuffButton asks the server for a roll. Confirm folds that roll into the stored
 * values; Cancel restores the bars. In the choice state the toggles can be clicked, while in the
 * decide state their colliders are off, so the locks sent with a roll stay fixed until confirm or
 * cancel. currentBuffInfo holds the latest roll and is shared by the request, display and confirm
 * steps, and SetDisplayPage must run before any button handler because it fills playerData and
 * playerProperty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Galtevio.Utils;

/// <summary>
/// 球員狀態 總面板 - 這是 大腦，控制ＵＩ及邏輯
/// </summary>
public class XBuffPage : XPage 
{
	#region UI Object
	/// <summary>
	/// 球員數值 - 技巧
	/// </summary>
	public PlayerProperties SkillProperty;
	/// <summary>
	/// 球員數值 - 力量
	/// </summary>
	public PlayerProperties PowerProperty;
	/// <summary>
	/// 球員數值 - 敏捷
	/// </summary>
	public PlayerProperties AgileProperty;
	/// <summary>
	/// 球員數值 - 精神
	/// </summary>
	public PlayerProperties SpiritProperty;
	/// <summary>
	/// 球員數值 - 技巧 Toggle
	/// </summary>
	public UIToggle SkillToggle;
	/// <summary>
	/// 球員數值 - 力量 Toggle
	/// </summary>
	public UIToggle PowerToggle;
	/// <summary>
	/// 球員數值 - 敏捷 Toggle
	/// </summary>
	public UIToggle AgileToggle;
	/// <summary>
	/// 球員數值 - 精神 Toggle
	/// </summary>
	public UIToggle SpiritToggle;
	/// <summary>
	/// 技巧 需求標籤
	/// </summary>
	public UILabel SkillDescLabel;
	/// <summary>
	/// 力量 需求標籤
	/// </summary>
	public UILabel PowerDescLabel;
	/// <summary>
	/// 敏捷 需求標籤
	/// </summary>
	public UILabel AgileDescLabel;
	/// <summary>
	/// 精神 需求
	/// </summary>
	public UILabel SpiritDescLabel;
	/// <summary>
	/// 黃金
	/// </summary>
	public UILabel GoldBallLabel;
	/// <summary>
	/// 白銀
	/// </summary>
	public UILabel SilverBallLabel;
	/// <summary>
	/// 選項狀態
	/// </summary>
	public GameObject ChoiceState;
	/// <summary>
	/// 決定狀態
	/// </summary>
	public GameObject DecideState;
	/// <summary>
	/// 提醒訊息
	/// </summary>
	public UILabel BottomMessage;
	/// <summary>
	/// 球隊資訊 
	/// </summary>
	public MiniTeamInfoBar TeamInfoBar;
	#endregion
	#region Variables
	/// <summary>
	/// 球員資料
	/// </summary>
	private PlayerVOExt playerData;
	/// <summary>
	/// 球員ＩＤ
	/// </summary>
	private string playerID;
	/// <summary>
	/// 標籤文宇 - 用來判斷 離開按鍵要回去哪個頁面
	/// </summary>
	private XManagementPage.ManagementTags backToTag;
	/// <summary>
	/// 狀態列表
	/// </summary>
	private enum BuffPageState
	{
		/// <summary>
		/// ChoiceState shows the choice bar and enables the toggles; DecideState shows the decide
		/// bar and freezes them.
		/// </summary>
		ChoiceState = 0,// 選項
		DecideState = 1,// 決定
	}
	/// <summary>
	/// 球員能力
	/// </summary>
	private enum PlayerProperty
	{
		/// <summary>
		/// Keys shared by toggleDict and playerProperty, so a stat's lock toggle and its stored
		/// value are found with the same key.
		/// </summary>
		Skill 	= 0,
		Power	= 1,
		Agile	= 2,
		Spirit 	= 3,
	}
	/// <summary>
	/// 能力值對應字典 - 快速比對用
	/// </summary>
	Dictionary<PlayerProperty, UIToggle> toggleDict;
	/// <summary>
	/// 儲存需求
	/// </summary>
	List<string> submitList;
	/// <summary>
	/// XProtocol Instance
	/// </summary>
	public XBuffProtocol ProtocolObject;
	/// <summary>
	/// Buff 結果顯示
	/// </summary>
	private PlayerVOExt.buffInfo currentBuffInfo;
	/// <summary>
	/// 確認後執行的動作
	/// </summary>
	private System.Action protocolAction;
	/// <summary>
	/// 字典對應
	/// </summary>
	private Dictionary<PlayerProperty, int> playerProperty;
	#endregion
	#region SetUp
	// Use this for initialization
	void Start () 
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "BuffPage");

		// Maps each stat to its lock toggle; ToggleTrigger iterates it and updatePlayerValue and
		// resetPlayerValue index it by all four keys, so every key must be present.
		toggleDict = new Dictionary<PlayerProperty, UIToggle>();
		toggleDict.Add(PlayerProperty.Skill, SkillToggle);
		toggleDict.Add(PlayerProperty.Power, PowerToggle);
		toggleDict.Add(PlayerProperty.Agile, AgileToggle);
		toggleDict.Add(PlayerProperty.Spirit, SpiritToggle);

		submitList = new List<string>();

		// Starting in the choice state enables the toggle colliders and hides the decide bar
		// before any roll exists.
		switchState(BuffPageState.ChoiceState);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Pressing A logs the name of each locked toggle; it changes no state.
		if(Input.GetKeyUp(KeyCode.A))
		{
			foreach(var toggle in toggleDict)
			{
				if(toggle.Value.value)
				{
					Debug.Log("Checked : " + toggle.Value.gameObject.name);
				}
			}
		}
	}
	#endregion

	#region interface
	/// <summary>
	/// 切換狀態
	/// </summary>
	private void switchState(BuffPageState pageState)
	{
		// The default label shares the ChoiceState branch, so any other value falls back to the
		// choice layout.
		switch(pageState)
		{
		default:
		case BuffPageState.ChoiceState:
			ChoiceState.SetActive(true);
			DecideState.SetActive(false);

			foreach(var toggle in toggleDict)
			{
				// Colliders are on only in the choice state; in the decide state they are off so
				// locks cannot change between the roll and confirm. Each toggle needs a
				// BoxCollider or this line throws.
				toggle.Value.GetComponent<BoxCollider>().enabled = true;
			}
			break;

		case BuffPageState.DecideState:
			ChoiceState.SetActive(false);
			DecideState.SetActive(true);

			foreach(var toggle in toggleDict)
			{
				toggle.Value.GetComponent<BoxCollider>().enabled = false;
			}
			break;
		}
	}

	/// <summary>
	/// 設定球員數值狀況
	/// </summary>
	public void SetDisplayPage(PlayerVOExt vo, XManagementPage.ManagementTags tags)
	{
		// 取得球員相關數值
		playerData = vo;
		// playerID is the key for every buff request and confirm that follows.
		playerID = vo.PlayerID;
		backToTag = tags;
		// 與字典結合
		playerProperty = new Dictionary<PlayerProperty, int>();
		// Stats are stored as ints in this dictionary, so confirm adds roll deltas here while vo
		// is left as it was; later changes to vo are not picked up.
		playerProperty.Add(PlayerProperty.Skill, (int)vo.SkillBuff);
		playerProperty.Add(PlayerProperty.Power, (int)vo.PowerBuff);
		playerProperty.Add(PlayerProperty.Agile, (int)vo.AgileBuff);
		playerProperty.Add(PlayerProperty.Spirit, (int)vo.SpiritBuff);
		// 顯示相關標籤
		SilverBallLabel.text = vo.BuffSilver.ToString();
		// The per-lock gold cost from settings is formatted into the localized text; ToggleTrigger
		// multiplies the same BuffLockGold by the lock count.
		BottomMessage.text = string.Format(Localization.Get("buff_bottom_message"),
		                                   XMain.instance.usrMgr.settingVO.BuffLockGold);
		// Pitchers and fielders get different localized descriptions for the same four stats.
		if(vo.IsPositionTypePitcher() == true)
		{
			SkillDescLabel.text = Localization.Get("buff_desc_skill_pitcher");
			PowerDescLabel.text = Localization.Get("buff_desc_power_pitcher");
			AgileDescLabel.text = Localization.Get("buff_desc_agile_pitcher");
			SpiritDescLabel.text = Localization.Get("buff_desc_spirit_pitcher");
		}
		else
		{
			SkillDescLabel.text = Localization.Get("buff_desc_skill_fielder");
			PowerDescLabel.text = Localization.Get("buff_desc_power_fielder");
			AgileDescLabel.text = Localization.Get("buff_desc_agile_fielder");
			SpiritDescLabel.text = Localization.Get("buff_desc_spirit_fielder");
		}
		// 設定球員數值
		SkillProperty.SetPropertyData(playerProperty[PlayerProperty.Skill],
		                              0, (int)vo.SkillBuffMax, 
		                              PlayerProperties.BuffType.None);
		// Every bar starts at its stored value with a zero delta and BuffType.None, the same form
		// resetPlayerValue uses.
		PowerProperty.SetPropertyData(playerProperty[PlayerProperty.Power],
		                              0, (int)vo.PowerBuffMax,
		                              PlayerProperties.BuffType.None);
		AgileProperty.SetPropertyData(playerProperty[PlayerProperty.Agile], 
		                              0, (int)vo.AgileBuffMax,
		                              PlayerProperties.BuffType.None);
		SpiritProperty.SetPropertyData(playerProperty[PlayerProperty.Spirit],
		                               0, (int)vo.SpiritBuffMax,
		                               PlayerProperties.BuffType.None);
		// 更新球隊資訊
		TeamInfoBar.RefreshData();

		// A non-null result is stored as currentBuffInfo. When it is null, currentBuffInfo keeps
		// its previous value until requestBuffInfoCallback succeeds. buffRandom and
		// ConfirmBuffResult read its fields, so it must be set before the start button is used.
		if(XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback) != null)
		{
			currentBuffInfo = XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback);
			Debug.Log("Unlock Button.... 1");
		}
		else
		{
			Debug.Log("Lock Button....");
		}
	}

	/// <summary>
	/// 更新數值
	/// </summary>
	private void updatePlayerValue()
	{
		// 設定球員數值
		if(!toggleDict[PlayerProperty.Skill].value)
		{
			// Only unlocked stats are redrawn with the rolled delta; a locked bar keeps its
			// display. For example, stored skill 50, rolled +3 and max 80 calls
			// SetPropertyData(50, 3, 80).
			SkillProperty.SetPropertyData(playerProperty[PlayerProperty.Skill],
			                              currentBuffInfo.skill, (int)playerData.SkillBuffMax);
		}
		if(!toggleDict[PlayerProperty.Power].value)
		{
			PowerProperty.SetPropertyData(playerProperty[PlayerProperty.Power],
			                              currentBuffInfo.power, (int)playerData.PowerBuffMax);
		}
		if(!toggleDict[PlayerProperty.Agile].value)
		{
			AgileProperty.SetPropertyData(playerProperty[PlayerProperty.Agile], 
			                              currentBuffInfo.agile, (int)playerData.AgileBuffMax);
		}
		if(!toggleDict[PlayerProperty.Spirit].value)
		{
			SpiritProperty.SetPropertyData(playerProperty[PlayerProperty.Spirit],
			                               currentBuffInfo.spirit, (int)playerData.SpiritBuffMax);
		}
	}

	/// <summary>
	/// 恢復球員數值
	/// </summary>
	private void resetPlayerValue()
	{
		// 設定球員數值
		if(!toggleDict[PlayerProperty.Skill].value)
		{
			// Redraws unlocked bars at the stored value with a zero delta and BuffType.None,
			// matching SetDisplayPage; locked bars are left as they are.
			SkillProperty.SetPropertyData(playerProperty[PlayerProperty.Skill],
			                              0, (int)playerData.SkillBuffMax, 
			                              PlayerProperties.BuffType.None);
		}
		if(!toggleDict[PlayerProperty.Power].value)
		{
			PowerProperty.SetPropertyData(playerProperty[PlayerProperty.Power],
			                              0, (int)playerData.PowerBuffMax,
			                              PlayerProperties.BuffType.None);
		}
		if(!toggleDict[PlayerProperty.Agile].value)
		{
			AgileProperty.SetPropertyData(playerProperty[PlayerProperty.Agile], 
			                              0, (int)playerData.AgileBuffMax,
			                              PlayerProperties.BuffType.None);
		}
		if(!toggleDict[PlayerProperty.Spirit].value)
		{
			SpiritProperty.SetPropertyData(playerProperty[PlayerProperty.Spirit],
			                               0, (int)playerData.SpiritBuffMax,
			                               PlayerProperties.BuffType.None);
		}
	}
	#endregion	
	#region onClick
	/// <summary>
	/// Start Btn On Click
	/// </summary>
	public void StartBuffButton()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuffPage_BuffButton");
		Debug.Log("StartBuffButton...");
		// The roll request is sent and the page switches to DecideState at once without waiting;
		// the bars change later in requestPlayerBuffCallback.
		buffRandom();
		switchState(BuffPageState.DecideState);
	}

	private void buffRandom()
	{
		// Lock states are keyed by toggle GameObject names, so the lookups below throw unless the
		// toggles are named exactly Power, Agile, Spirit and Skill, and two toggles with the same
		// name make Add throw.
		Dictionary<string, bool> stateDict = new Dictionary<string, bool>();

		foreach(var toggle in toggleDict)
		{
			stateDict.Add(toggle.Value.gameObject.name, toggle.Value.value);
			Debug.Log(toggle.Value.gameObject.name + " = " + toggle.Value.value);
		}

		// Locks and the previous roll go in power, agile, spirit, skill order, with the roll's
		// code last, unlike the Skill-first order used elsewhere in this class.
		XMain.instance.usrMgr.RequestPlayerBuff(playerID,
		                                        stateDict["Power"], stateDict["Agile"], 
		                                        stateDict["Spirit"], stateDict["Skill"],
		                                        currentBuffInfo.power, currentBuffInfo.agile,
		                                        currentBuffInfo.spirit, currentBuffInfo.skill,
		                                        currentBuffInfo.code,
		                                        requestPlayerBuffCallback);
	}

	/// <summary>
	/// 確定按鍵
	/// </summary>
	public void ConfirmButtonOnClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuffPage_ConfirmButton");
		// This delegate runs only after the server accepts the confirm, from
		// requestConfirmBuffResultCallback. It folds the roll into the stored stats, refetches
		// buff info, redraws the bars and returns to the choice state.
		System.Action act = delegate {
			TeamInfoBar.RefreshData();
			// Each stored stat becomes stored value plus delta, floored at 0. For example, 5 with
			// +3 gives 8, and 5 with -8 gives -3, which is clamped to 0. All four stats are
			// updated, whether locked or not.
			playerProperty[PlayerProperty.Skill] = (playerProperty[PlayerProperty.Skill] + currentBuffInfo.skill) >= 0 ? playerProperty[PlayerProperty.Skill] + currentBuffInfo.skill : 0;
			playerProperty[PlayerProperty.Power] = (playerProperty[PlayerProperty.Power] + currentBuffInfo.power) >= 0 ? playerProperty[PlayerProperty.Power] + currentBuffInfo.power : 0;
			playerProperty[PlayerProperty.Agile] = (playerProperty[PlayerProperty.Agile] + currentBuffInfo.agile) >= 0 ? playerProperty[PlayerProperty.Agile] + currentBuffInfo.agile : 0;
			playerProperty[PlayerProperty.Spirit] = (playerProperty[PlayerProperty.Spirit] + currentBuffInfo.spirit) >= 0 ? playerProperty[PlayerProperty.Spirit] + currentBuffInfo.spirit : 0;
			if(XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback) != null)
			{
				currentBuffInfo = XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback);
			}
			// resetPlayerValue then redraws unlocked bars from the new stored values with a zero
			// delta.
			resetPlayerValue();
			switchState(BuffPageState.ChoiceState);
		};
		// The action is kept in protocolAction and the confirm request is sent with the current
		// locks and roll.
		ConfirmBuffResult(act);
	}

	/// <summary>
	/// 取消按鍵
	/// </summary>
	public void CancelButtonOnClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuffPage_CancelButton");
		// Cancel sends nothing to the server; it unfreezes the toggles and redraws unlocked bars
		// from the unchanged stored values.
		switchState(BuffPageState.ChoiceState);
		resetPlayerValue();
	}

	/// <summary>
	/// 返回
	/// </summary>
	public void BackToOriginPage()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuffPage_BackButton");
		// Goes back to the management tab that SetDisplayPage recorded; any other tag value does
		// nothing.
		switch(backToTag)
		{
		case XManagementPage.ManagementTags.Fielder:	XLobby.instance.m_menuManager.GoToFielderPage(); 	break;
		case XManagementPage.ManagementTags.Order:		XLobby.instance.m_menuManager.GoToOrderPage();		break;
		case XManagementPage.ManagementTags.Pitcher:	XLobby.instance.m_menuManager.GoToPitcherPage();	break;
		case XManagementPage.ManagementTags.Backpack:	XLobby.instance.m_menuManager.GoToBackpackPage();	break;
		}
	}

	/// <summary>
	/// 觸發後的效果
	/// </summary>
	public void ToggleTrigger(UIToggle toggle)
	{
		// The count includes the toggle passed in, read with its new value.
		int curTrue = 0;
		foreach(var tg in toggleDict)
		{
			if(tg.Value.value == true)
			{
				curTrue ++;
			}
		}

		// Up to three locks are allowed. A fourth lock is undone by setting that toggle back to
		// false, and the count is capped at 3. Only a newly locked toggle shows the locked hint;
		// unlocking shows nothing.
		if(curTrue <= 3)
		{
			if(toggle.value == true)
			{
				XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.Other, "BuffPage_" + toggle.gameObject.name + "_Locked");
				XMain.instance.hintMessage.ShowHint("[" + 
				                                    Localization.Get("player_card_" + toggle.gameObject.name.ToLower()) + 
				                                    "] 已上鎖");
			}
		}
		else
		{
			curTrue = 3;
			XMain.instance.hintMessage.ShowHint("只能上鎖三項能力值");
			toggle.value = false;
		}
		// The gold cost is the per-lock price times the lock count. For example, with BuffLockGold
		// 10 and two locks the label shows 20, and after a rejected fourth lock it shows 30.
		GoldBallLabel.text = ((int)XMain.instance.usrMgr.settingVO.BuffLockGold * curTrue).ToString();
	}
	#endregion
	#region Protocol
	/// <summary>
	/// 設定球員潛力數據
	/// </summary>
	private void requestBuffInfoCallback(bool isSuccess, string responseText, string errorText)
	{
		// The result is read back through RequestBuffInfo, not from responseText; on failure
		// currentBuffInfo is left unchanged.
		if(isSuccess)
		{
			currentBuffInfo = XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback);
		}
	}

	/// <summary>
	/// Player Buff 回應
	/// </summary>
	private void requestPlayerBuffCallback(bool isSuccess, string responseText, string errorText)
	{
		// After a successful roll, the new buff info replaces currentBuffInfo before
		// updatePlayerValue draws it. On failure the page stays in DecideState showing the old
		// bars.
		if(isSuccess)
		{
			currentBuffInfo = XMain.instance.usrMgr.RequestBuffInfo(playerID, requestBuffInfoCallback);
			TeamInfoBar.RefreshData();
			updatePlayerValue();
		}
	}

	/// <summary>
	/// 送出確認 Buff 結果
	/// </summary>
	public void ConfirmBuffResult(System.Action act)
	{
		Debug.Log("ConfirmBuffResult....");

		// A null act keeps the earlier protocolAction, which then runs again on the next
		// successful confirm.
		if(act != null)
		{
			protocolAction = act;
		}

		Dictionary<string, bool> stateDict = new Dictionary<string, bool>();
		
		foreach(var toggle in toggleDict)
		{
			stateDict.Add(toggle.Value.gameObject.name, toggle.Value.value);
			Debug.Log(toggle.Value.gameObject.name + " = " + toggle.Value.value);
		}
		
		// Uses the same argument order as RequestPlayerBuff, sending back the rolled deltas and
		// their code for the server to confirm.
		XMain.instance.usrMgr.RequestPlayerBuffConfirm(playerID,
		                                               stateDict["Power"], stateDict["Agile"], 
		                                               stateDict["Spirit"], stateDict["Skill"],
		                                               currentBuffInfo.power, currentBuffInfo.agile,
		                                               currentBuffInfo.spirit, currentBuffInfo.skill,
		                                               currentBuffInfo.code,
		                                               requestConfirmBuffResultCallback);
	}

	private void requestConfirmBuffResultCallback(bool isSuccess, string responseText, string errorText)
	{
		Debug.Log("requestConfirmBuffResultCallback.....");

		if(isSuccess)
		{
			// The stored action runs only on success; on failure nothing is committed and the page
			// stays in DecideState.
			if(protocolAction != null)
			{
				protocolAction();
			}
		}
	}
	#endregion
}
