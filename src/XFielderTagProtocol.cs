/*
 * Keeps the fielder tag page from the awake handler so the destroy handler can call LockUp on it;
 * start and end only log.
 */
using UnityEngine;
using System.Collections.Generic;

public class XFielderTagProtocol : MonoBehaviour 
{
	private XFielderTagPage _m_page;

	public void OnFielderTagPageAwake(KeyValuePair<XPage,object> val)
	{
		Debug.Log("Protocol for FielderTagPage Awake!!");
		_m_page = (XFielderTagPage)val.Key;
	}

	public void OnFielderTagPageStart(KeyValuePair<XPage,object> val)
	{
		Debug.Log("Protocol for FielderTagPage Start!!");
	}

	public void OnFielderTagPageEnd(KeyValuePair<XPage,object> val)
	{
		Debug.Log("Protocol for FielderTagPage End!!");
	}

	public void OnFielderTagPageDestroy(KeyValuePair<XPage,object> val)
	{
		// Throws if destroy arrives without an earlier awake, since _m_page is set only there.
		_m_page.LockUp();
		Debug.Log("Protocol for FielderTagPage Destory!!");
	}
}
