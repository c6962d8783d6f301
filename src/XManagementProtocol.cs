/*
 * Keeps the management page from the awake handler and switches it to the tag given as the awake
 * argument; the other handlers only log.
 */
using System.Collections.Generic;
using UnityEngine;

public class XManagementProtocol : MonoBehaviour
{
	private XManagementPage _m_page;

	public void OnManagementPageAwake (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for ManagementPage Awake!!");
		_m_page = (XManagementPage)val.Key;
		// Value is unboxed straight to ManagementTags, so a null or a boxed value of an unrelated
		// type throws instead of switching.
		SwitchPageTo((XManagementPage.ManagementTags)val.Value);
	}
	
	public void OnManagementPageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for ManagementPage Start!!");
	}
	
	public void OnManagementPageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for ManagementPage End!!");
	}
	
	public void OnManagementPageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for ManagementPage Destory!!");
	}

	/// <summary>
	/// Switchs the page to.
	/// </summary>
	/// <param name="tags">Tags.</param>
	private void SwitchPageTo(XManagementPage.ManagementTags tags)
	{
		_m_page.SwitchPage(tags);
	}
}
