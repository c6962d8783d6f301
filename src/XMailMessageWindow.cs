/*
 * Shows one mail. SetData stores it, picks the gift or message layout depending on whether it has
 * reward types, and builds the body text. Close fades out. DeleteMailItem asks the mail manager to
 * delete this mail, refreshes the mailbox window's list, then fades out. OnFinished only
 * deactivates, so mailData stays until the next Show.
 */
using System.Collections.Generic;
using UnityEngine;
using Galtevio.Utils;

public class XMailMessageWindow : MonoBehaviour
{
	public UILabel MailTitle;
	public UILabel MailMessage;
	public GameObject MessageState;
	public GameObject GiftState;

	private XScalePopUpAnimator _m_scalePopUpAnimator;
	private MailVOExt mailData;
	
	void Awake()
	{
		_m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
		gameObject.SetActive(false);
	}

	void Start () {
	
	}

	void Update () {
	
	}

	public void Show (MailVOExt vo)
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailMessageWindow_Show");
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			SetData(vo);
			_m_scalePopUpAnimator.FadeIn();
		}
	}

	private void SetData(MailVOExt vo)
	{
		mailData = vo;
		int count = 0;
		// count stays 0 when RewardTypes is null or empty, so the loop is skipped and the message
		// layout is used.
		if (vo.RewardTypes != null && vo.RewardTypes.Count != 0)
		{
			count = vo.RewardTypes.Count;
			MessageState.SetActive(false);
			GiftState.SetActive(true);
		}
		else
		{
			MessageState.SetActive(true);
			GiftState.SetActive(false);
		}

		string info = string.Empty;

		//costomType, rewardId,rewardCount
		//01 : ??卡, playerId
		//02 : aItem, itemId
		//03 : debrisId 碎片

		for (int i = 0; i < count; i++)
		{
			// RewardIds and RewardCounts are read at the same index as RewardTypes, so they must
			// be at least as long. A player reward with count 2 adds one line ending in its star
			// count and " * 2". Unrecognized types add nothing.
			if( vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_PLAYER) ){
                info += "球員卡, " + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardIds[i]).PlayerName + "(" + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardIds[i]).Star.ToString() + "星) * " + vo.RewardCounts[i] + "\n";
			}else if( vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_ITEM) ){
                info += "道具, " + XMain.instance.usrMgr.GetItemByID(vo.RewardIds[i]).ItemName + " * " + vo.RewardCounts[i] + "\n";
			}else if( vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_PLAYERDEBRIS) ){
                info += "碎片, " + XMain.instance.usrMgr.GetPlayerDebris(vo.RewardIds[i]).PlayerName + "(" + XMain.instance.usrMgr.GetPlayerDebris(vo.RewardIds[i]).Star.ToString() + "星) * " + vo.RewardCounts[i] + "\n";
			}
		}

		// Message is used when there are no rewards or none of a known type.
		if (info.Length == 0)
		{
			info = vo.Message;
		}
		MailTitle.text = vo.Title;
		MailMessage.text = info;
	}

	public void Close()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailMessageWindow_CloseButton");
		_m_scalePopUpAnimator.FadeOut(OnFinished);
	}

	void OnFinished()
	{
		gameObject.SetActive(false);
	}

	// close and deelte the mail
	public void DeleteMailItem()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailMessageWindow_DeleteButton");
		List<string> deleteList = new List<string>();
		//Add "MailID"
		deleteList.Add(mailData.MailID);
		// No completion callback is passed, and RefreshMailBox runs right after, so the mailbox
		// shows whatever GetMails returns at that moment.
		XMain.instance.mailMgr.DeleteMails(deleteList, null);
		XMain.instance.m_mailBoxWindow.RefreshMailBox();
		_m_scalePopUpAnimator.FadeOut(OnFinished);
	}
}
