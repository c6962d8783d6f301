/*
 * Runs the backpack screen: three tab toggles choose which child tag page an XPageManager shows,
 * and the manager reports each tag page's awake, start, end and destroy back here, where they are
 * relayed as messages named after the page type. The screen also shows the help once per team,
 * updates the capacity label, and runs the expand flow: a popup, then a server request, then a
 * label refresh on success.
 */
using UnityEngine;
using System.Collections.Generic;

public class XBackpackPage : XPage {

	public enum BackPackTags
	{
		Card=0,
		PlayerDebirs,
		Item
	}




	public UIToggle CardToggle;
	public UIToggle PlayerDebirsToggle;
	public UIToggle ItemToggle;
	public GameObject OtherButtons;	// sort, expand buttons


	/// <summary>
	/// Used only to enable or disable all three toggles together.
	/// </summary>
	List<UIToggle> toggleList;

	private XPageManager _m_tagManager;
	/// <summary>
	/// When non-empty, the next activated toggle opens this page instead of its default one, and
	/// only once.
	/// </summary>
	private string _m_tagName = string.Empty;

	void Awake(){

		_m_tagManager = gameObject.GetComponentInChildren<XPageManager>();
		_m_tagManager.m_onPageAwakeDel = OnPageAwakeCallback;
		_m_tagManager.m_onPageStartDel = OnPageStartCallback;
		_m_tagManager.m_onPageEndDel = OnPageEndCallback;
		_m_tagManager.m_onPageDestroyDel = OnPageDestroyCallback;

		toggleList = new List<UIToggle>();
		toggleList.Add(CardToggle);
		toggleList.Add(PlayerDebirsToggle);
		toggleList.Add(ItemToggle);

		// Keyed by team identity plus a fixed suffix, so the help shows once per team; marking it
		// OLD keeps later loads from showing it again.
		if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_BackpackPage"))
		{
			//  first time to enter Backpack
			ExplainWindow();
			XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_BackpackPage" , StatusObjectManager.ObjectMisc.State.OLD);
		}
	}

	private void enableToggles(bool isEnable){
		for (int i = 0; i < toggleList.Count; i++) {
			toggleList[i].enabled = isEnable;
		}
		
	}
	
	
	public void RefreshBackpackCapacity(){
		XCardTagPage cardPage = _m_tagManager.GetComponentInChildren<XCardTagPage>();
		// Nothing changes without an XCardTagPage child; the text puts the count of players kept
		// by BenchFilter with false over the team maximum, so 37 and 50 give "37 / 50".
		if(cardPage != null){
			cardPage.BackpackCapacity.text = XMain.instance.usrMgr.BenchFilter(XMain.instance.usrMgr.GetMyPlayerList(), false).Count + 
											" / " + 
											XMain.instance.usrMgr.teamVO.BackpackMax;
		}
	}

	public void SwitchPage(BackPackTags tags){
		// Only turns a toggle on; the page change itself happens in OnCardActive,
		// OnPlayerDebirsActive or OnItemActive when they handle that toggle's change.
		switch (tags)
		{
			case BackPackTags.Card:
				CardToggle.value=true;
				break;
			case BackPackTags.PlayerDebirs:
				PlayerDebirsToggle.value=true;
				break;
			case BackPackTags.Item:
				ItemToggle.value=true;
				break;
		}

	}


	
	#region public
	public void OnSortButtonClick()
	{

		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BackpackPage_SortButton");

	}
	
	public void OnExpandButtonClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BackpackPage_ExpandButton");
		
		string content = string.Format(Localization.Get("backpack_tag_popup_desc"), " 10金球 ");
		XMain.instance.m_popUpWindow.Show(Localization.Get("backpack_tag_popup_title"), content, false, AskWindowDelegate);
	}
	#endregion


	//monitoring the event of toggles
	public void OnCardActive(UIToggle toggle){
		if(toggle.value){
			Debug.Log ("CardTag Active");
			// A pending _m_tagName wins over the default page and leaves OtherButtons as it is;
			// otherwise the sort and expand buttons show for Card and Item and hide for
			// PlayerDebirs.
			if(_m_tagName == string.Empty){
				_m_tagManager.OnSwitchPage("CardTagPage");
				OtherButtons.SetActive(true);
			}else{
				_m_tagManager.OnSwitchPage(_m_tagName);
			}
			_m_tagName = string.Empty;
		}else{
			Debug.Log ("Card Non-Active");
		}
	}
	
	public void OnPlayerDebirsActive(UIToggle toggle){
		if(toggle.value){
			Debug.Log ("PlayerDebirs Active");
			if(_m_tagName == string.Empty){
				_m_tagManager.OnSwitchPage("PlayerDebirsTagPage");
				OtherButtons.SetActive(false);
			}else{
				_m_tagManager.OnSwitchPage(_m_tagName);
			}
			_m_tagName = string.Empty;
		}else{
			Debug.Log ("PlayerDebirs Non-Active");
		}
	}
	
	public void OnItemActive(UIToggle toggle){
		if(toggle.value){
			Debug.Log ("Item Active");
			if(_m_tagName == string.Empty){
				_m_tagManager.OnSwitchPage("ItemTagPage");
				OtherButtons.SetActive(true);
			}else{
				_m_tagManager.OnSwitchPage(_m_tagName);
			}
			_m_tagName = string.Empty;
		}else{
			Debug.Log ("Item Non-Active");
		}
	}
	
	#region private

	private void OnPageAwakeCallback(XPage page, object arg){
		Debug.Log("Awake Page:"+page.name);
		// Drops the first character of the type name, so XCardTagPage becomes OnCardTagPageAwake;
		// DontRequireReceiver lets pages with no handler on this GameObject pass, and handlers get
		// page and arg as one KeyValuePair.
		string callback = "On"+page.GetType().ToString().Substring(1)+"Awake";
		SendMessage(callback, new KeyValuePair<XPage, object>(page, arg) ,SendMessageOptions.DontRequireReceiver);
	}
	
	private void OnPageStartCallback(XPage page, object arg){
		Debug.Log("Start Page:"+page.name);
		string callback = "On"+page.GetType().ToString().Substring(1)+"Start";
		SendMessage(callback, new KeyValuePair<XPage, object>(page, arg) ,SendMessageOptions.DontRequireReceiver);
		// Toggles are off from a page's end until the next page's start, which blocks tab changes
		// in between.
		enableToggles (true);
	}
	
	private void OnPageEndCallback(XPage page, object arg){
		Debug.Log("End Page:"+page.name);
		string callback = "On"+page.GetType().ToString().Substring(1)+"End";
		SendMessage(callback, new KeyValuePair<XPage, object>(page, arg) ,SendMessageOptions.DontRequireReceiver);
		enableToggles(false);
	}
	
	private void OnPageDestroyCallback(XPage page, object arg){
		Debug.Log("Destroy Page:"+page.name);
		
		string callback = "On"+page.GetType().ToString().Substring(1)+"Destroy";
		SendMessage(callback, new KeyValuePair<XPage, object>(page, arg) ,SendMessageOptions.DontRequireReceiver);
		
	}
	
	private void AskWindowDelegate(bool isYes, object args)
	{
		if (isYes)
		{
			ExpandBackpack();
		}
	}
	
	// New Backpack Page relative
	private void ExpandBackpack()
	{
		XMain.instance.usrMgr.RequestExtendBackpack(expandBackpackCallback);
	}
	
	/// <summary>
	/// A failed request leaves the label unchanged.
	/// </summary>
	private void expandBackpackCallback(bool isSuccess, string responseText, string errorText)
	{
		if (isSuccess)
		{
			Debug.Log("expandBackpackCallback....");
			RefreshBackpackCapacity();
		}
	}

	public void ExplainWindow()
	{
		// Counted as a help click even when Awake opens it on a first visit.
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpBackpack");
		XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleBackpack, XMain.instance.usrMgr.settingVO.HelpBackpack);
	}
	#endregion
	
	
}
