/*
 * Keeps the level up page passed to the awake handler and shows the player data and tags from the
 * awake argument on it; start, end and destroy only log.
 */
using System.Collections.Generic;
using UnityEngine;

public class XLevelUpProtocol : MonoBehaviour
{
	private XLevelUpPage _m_page;
	
	public void OnLevelUpPageAwake (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for LevelUpPage Awake!!");
		
		_m_page = (XLevelUpPage)val.Key;
		
		// Value must map "vo" to a PlayerVOExt and "tags" to a ManagementTags, or the cast or
		// lookup throws before anything is shown.
		Dictionary<string, object> vo = (Dictionary<string, object>)val.Value;
		
		SetPlayerData((PlayerVOExt)vo["vo"], (XManagementPage.ManagementTags)vo["tags"]);
	}
	
	public void OnLevelUpPageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for LevelUpPage Start!!");
	}
	
	public void OnLevelUpPageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for LevelUpPage End!!");
	}
	
	public void OnLevelUpPageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for LevelUpPage Destory!!");
	}
	
	/// <summary>
	/// Set the player data to the page.
	/// </summary>
	/// <param name="vo">Vo.</param>
	private void SetPlayerData(PlayerVOExt vo, XManagementPage.ManagementTags tags)
	{
		_m_page.SetDisplayPage(vo, tags);
	}
}
