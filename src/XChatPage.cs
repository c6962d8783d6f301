/*
 * Polls the chat manager and appends new messages to a scrolling NGUI grid. Start sends the first
 * request and starts updateTimer at 100, so Update polls at once when the refresh time is 100
 * seconds or less. After that, Update sends a request every ChatRefreshTime seconds while no
 * request is pending. Both reply handlers append only messages newer than lastBuildTime, then set
 * lastBuildTime to the build time of msgs[0]. SetLog measures each message with a hidden label and
 * adds one row for it plus empty rows for its extra wrapped lines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Galtevio.Utils;
using System;

public class XChatPage : MonoBehaviour
{
	#region UI Component
	[SerializeField]
	private UIScrollView chatScrollView;

	[SerializeField]
	private UIGrid chatScrollGrid;
	
	[SerializeField]
	private UIInput my_TextField;
	
	[SerializeField]
	private UILabel my_TextLabel;
	
	[SerializeField]
	private GameObject chatRollPrefab;

	[SerializeField]
	private UILabel hidingLabel;
	#endregion

	private List<string> chatList = new List<string>();

	private bool isQueryServer;
	private float updateTimer;
	private DateTime lastBuildTime = new DateTime();

	private void Start ()
	{
		XMain.instance.chatMgr.RequestGetMsg(RequestGetMsgReply);

		isQueryServer = false;
		updateTimer = 100f;
	}
	
	private void Update ()
	{
		// Polling pauses while the quest page is hidden, and the timer does not advance during
		// that time.
		if(!XQuestPagePrefab.Instance.IsShow)
		{
			return;
		}

		updateTimer += Time.deltaTime;

		// isQueryServer keeps requests from overlapping. Any reply clears it.
		if(updateTimer >= XMain.instance.usrMgr.settingVO.ChatRefreshTime && !isQueryServer)
		{
			XMain.instance.chatMgr.RequestGetMsg(RequestGetMsgReply);
			isQueryServer = true;
			updateTimer = 0.0f;
		}
	}
	
	public void SendTextToServer()
	{
		if(string.IsNullOrEmpty(my_TextField.value))
		{
			return;
		}

		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SendTextToServer");

		XMain.instance.chatMgr.RequestSendMsg(my_TextField.value, SendTextToServerReply);
	}

	public void TextFieldOnChange()
	{
		my_TextLabel.text = my_TextField.value;
	}

	/// <summary>
	/// Adds one log line every 0.2 seconds when run as a coroutine.
	/// </summary>
	private IEnumerator PlayGameLog(List<string> fullData)
	{
		int logCnt = 0;
		while(logCnt < fullData.Count)
		{
			SetLog(fullData[logCnt]);
			yield return new WaitForSeconds(0.2f);
			logCnt ++;
		}
		logCnt = 0;
	}

	private void SetLog(string gameLog)
	{
		hidingLabel.text = gameLog;

		// The row count is the hidden label's height divided by 30, rounded down. For example, a
		// height of 95 gives 3 rows: the message plus two empty rows. A height below 30 adds
		// nothing.
		int rollAmount = (int)hidingLabel.localSize.y / 30;
		
		if(rollAmount >= 1)
		{
			SetMessage(gameLog, rollAmount - 1);
			for(int rollItor = 0; rollItor < rollAmount - 1; rollItor++)
			{
				SetMessage(string.Empty, 0);
			}
		}
	}

	#region Callback
	private void RequestGetMsgReply(bool isSuccess, string resp, string error)
	{
		isQueryServer = false;

		if(isSuccess)
		{
			foreach(var msg in XMain.instance.chatMgr.GetChatMsg())
			{
				if(IsNewLine(msg))
				{
					SetLog(msg.TeamName + " : " + msg.Message);
				}
			}
			if(XMain.instance.chatMgr.msgs.Count > 0)
				lastBuildTime = XMain.instance.chatMgr.msgs[0].BuildTime;
		}
	}
	
	private void SendTextToServerReply(bool isSuccess, string resp, string error)
	{
		if(isSuccess)
		{
			// The input and its mirror label are cleared only after the server accepts the
			// message.
			my_TextField.value = my_TextLabel.text = string.Empty;

			foreach(var msg in XMain.instance.chatMgr.GetChatMsg())
			{
				if(IsNewLine(msg))
				{
					SetLog(msg.TeamName + " : " + msg.Message);
				}
			}
			if(XMain.instance.chatMgr.msgs.Count > 0)
				lastBuildTime = XMain.instance.chatMgr.msgs[0].BuildTime;
		}
	}
	#endregion

	private bool IsNewLine(ChatVOExt vo)
	{
		// Only strictly later build times count as new; equal or earlier ones are skipped.
		int compare = lastBuildTime.CompareTo(vo.BuildTime);
		if(compare == 0)
		{
			return false;
		}
		else if(compare > 0)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	private void SetMessage(string message, int roll)
	{
		chatList.Add(message);
		
		GameObject chatRoll = NGUITools.AddChild(chatScrollGrid.gameObject, chatRollPrefab);
		chatRoll.GetComponent<ChatRoll>().SetLable(chatList[chatList.Count - 1], true, chatScrollView);
		chatRoll.name = "ChatRoll" + chatList.Count;
		
		chatScrollGrid.AddChild(chatRoll.transform);
		
		// iTween moves the scrollbar to 1 over 0.1 seconds, calling OnTweenUpdateCallback on each
		// step and ResetScrollView at the end, both by method name.
		iTween.ValueTo(this.gameObject, iTween.Hash
		               ("from", chatScrollView.verticalScrollBar.value,
		 "to", 1.0f,
		 "time", .1f,
		 "easetype", iTween.EaseType.linear,
		 "onupdate", "OnTweenUpdateCallback",
		 "oncomplete", "ResetScrollView"));
	}
	
	private void OnTweenUpdateCallback(float scrollValue)
	{
		chatScrollView.verticalScrollBar.value = scrollValue;
	}
	
	private void ResetScrollView()
	{
		chatScrollView.verticalScrollBar.value = 1;
	}

	public void WorldChannel()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "WorldChannel");
		XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
	}

	public void LeagueChannel()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "LeagueChannel");
		XMain.instance.hintMessage.ShowHint(Localization.Get("game_construction"));
	}
}
