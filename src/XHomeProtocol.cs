/*
 * Each of the four home page handlers only writes a log line naming its stage; none reads the page
 * or the argument it is given.
 */
using System.Collections.Generic;
using UnityEngine;

public class XHomeProtocol : MonoBehaviour
{
	private XHomePage _m_page;

	public void OnHomePageAwake (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for HomePage Awake!!");
	}

	public void OnHomePageStart (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for HomePage Start!!");
	}

	public void OnHomePageEnd (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for HomePage End!!");
	}

	public void OnHomePageDestroy (KeyValuePair<XPage, object> val)
	{
		Debug.Log("Protocol for HomePage Destory!!");
	}
}
