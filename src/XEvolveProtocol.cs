/*
 * Keeps the evolve page passed to the awake handler and shows it the player data and tags taken
 * from the awake argument; the other handlers only log.
 */
using System.Collections.Generic;
using UnityEngine;

public class XEvolveProtocol : MonoBehaviour
{
	private XEvolvePage _m_page;
	
	public void OnEvolvePageAwake (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for EvolvePage Awake!!");
		
		_m_page = (XEvolvePage)val.Key;
		
		// Value must be a dictionary with a PlayerVOExt under "vo" and a ManagementTags under
		// "tags"; a missing key or a wrong type throws.
		Dictionary<string, object> vo = (Dictionary<string, object>)val.Value;
		
		SetPlayerData((PlayerVOExt)vo["vo"], (XManagementPage.ManagementTags)vo["tags"]);
	}
	
	public void OnEvolvePageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for EvolvePage Start!!");
	}
	
	public void OnEvolvePageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for EvolvePage End!!");
	}
	
	public void OnEvolvePageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for EvolvePage Destory!!");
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
