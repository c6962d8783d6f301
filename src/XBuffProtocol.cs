using System;
using System.Collections.Generic;
using UnityEngine;

public class XBuffProtocol : MonoBehaviour
{
	XBuffPage _m_page;
	public XPageManager PageManager;

	public void OnBuffPageAwake (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for BuffPage Awake!!");

		_m_page = (XBuffPage)val.Key;

		// The value must be a dictionary holding "vo" (PlayerVOExt) and "tags" (ManagementTags). A
		// missing key or a wrong type throws here.
		Dictionary<string, object> vo = (Dictionary<string, object>)val.Value;

		SetPlayerData((PlayerVOExt)vo["vo"], (XManagementPage.ManagementTags)vo["tags"]);
	}

	public void OnBuffPageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for BuffPage Start!!");
	}

	public void OnBuffPagePaused (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for BuffPage Paused!!");
	}

	public void OnBuffPageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for BuffPage End!!");
	}

	public void OnBuffPageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for BuffPage Destory!!");
	}

	/// <summary>
	/// Set the player data to the page.
	/// </summary>
	/// <param name="vo">Vo.</param>
	private void SetPlayerData(PlayerVOExt vo, XManagementPage.ManagementTags tags)
	{
		_m_page.SetDisplayPage(vo, tags);
		// Set after the display data so the page can reach this protocol once it is filled.
		_m_page.ProtocolObject = this;
	}

	/// <summary>
	/// Set buff confirmed status.
	/// </summary>
	/// <param name="isYes">If set to <c>true</c> status.</param>
	public void SetBuffConfirm(bool isYes)
	{
		PageManager.isPause = isYes;
	}

	/// <summary>
	/// Checks the window on click.
	/// </summary>
	/// <param name="isYes">If set to <c>true</c> is yes.</param>
	void CheckWindowOnClick(bool isYes, object o)
	{
		Debug.Log("CheckWindowOnClick.....");
		// Both answers end by clearing the pause and resuming switching. On yes, that waits until
		// ConfirmBuffResult invokes the callback.
		if(isYes)
		{
			Action _backAction = () => {
				PageManager.isPause = false;
				PageManager.OnResumeSwithPage();
			};

			_m_page.ConfirmBuffResult(_backAction);
		}
		else
		{
			PageManager.isPause = false;
			PageManager.OnResumeSwithPage();
		}
	}
}
