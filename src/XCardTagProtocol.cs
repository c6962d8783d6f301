/*
 * Keeps the card tag page handed to the awake handler, requests the backpack and gives the page a
 * sold callback; the start, end and destroy handlers only log.
 */
using UnityEngine;
using System.Collections.Generic;

public class XCardTagProtocol : MonoBehaviour 
{
	private XCardTagPage m_page;

	public void OnCardTagPageAwake(KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for XCardTagPage Awake!!");

		m_page = (XCardTagPage)val.Key;
		XMain.instance.usrMgr.GetBackpack(null);

		if (m_page != null)
		{
			// The callback looks up XBackpackPage on this GameObject when it runs, not now, so
			// that component must exist by then.
			System.Action Callback = () =>
			{
				gameObject.GetComponent<XBackpackPage>().RefreshBackpackCapacity();
			};
			m_page.SoldCallback = Callback;
		}
	}
	
	public void OnCardTagPageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for XCardTagPage Start!!");
	}
	
	public void OnCardTagPageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for XCardTagPage End!!");
	}
	
	public void OnCardTagPageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for XCardTagPage Destory!!");
	}
}
