using System.Collections.Generic;
using ServerUtils.VO;
using UnityEngine;
using Galtevio.Utils;


/// <summary>
/// Store tab of the PVP screen: lays out exchangeable items in a fixed set of slots and shows the
/// team's honor points.
/// </summary>
public class XExchangeTagPage : XPage
{
	[SerializeField]
	private StoreItem[] storeItemList;
	[SerializeField]
	private UILabel myHonorPoint;
	
	private void Start()
	{
		// The server wait window is closed here in case it was left open by the request that
		// loaded this page's data.
		XMain.instance.m_waitForServerWindow.Close();
		SetStoreExchangeItemData();
	}

	/// <summary>
	/// Sets the store exchange item data.
	/// </summary>
	public void SetStoreExchangeItemData()
	{
		ShowMyHonorPoint();
		
		// Only the first storeItemList.Length products are shown; any extra products from the
		// store list get no slot.
		List<ProductVOExt> storeItem = XMain.instance.usrMgr.PVPStore();
		
		int listCnt = storeItem.Count;
		// Slots past the product count are hidden, so an empty store list hides every slot.
		for (int i = 0; i < storeItemList.Length; i++) {
			if (i < listCnt) {
				storeItemList[i].gameObject.SetActive(true);
				// Every slot shares PVPPurchaseReply, so any single purchase refreshes the whole
				// page and the money bar.
				storeItemList[i].SetData(storeItem[i], PVPPurchaseReply);
			} else {
				storeItemList[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Shows my honor point.
	/// </summary>
	private void ShowMyHonorPoint()
	{
		myHonorPoint.text = XMain.instance.usrMgr.teamVO.Honor.ToString();
	}
	
	/// <summary>
	/// Refreshs the PVP store item.
	/// </summary>
	public void RefreshPVPStoreItem()
	{
		string waitCheckString = string.Format(Localization.Get("pvp_purchase_refreshitem_desc"), XMain.instance.usrMgr.teamVO.DailyRefreshPvpStoreCost);
		
		// The remaining-count line is only added while refreshes are left; at zero the prompt
		// shows just the cost.
		if (XMain.instance.usrMgr.teamVO.DailyRefreshPvpStoreLeft != 0)
			waitCheckString += string.Format(Localization.Get("pvp_purchase_refreshitem_count"), XMain.instance.usrMgr.teamVO.DailyRefreshPvpStoreLeft);
		
		//參數說明：標題、訊息、檢查訊息、YES或NO有作用的事件、選擇項類型
		XMain.instance.m_popUpWindow.Show("pvp_purchase_refreshitem_title", waitCheckString, false, CheckRefreshPVPStore, null);
	}

	/// <summary>
	/// Buies all PVP store item.
	/// </summary>
	public void BuyAllPVPStoreItem()
	{
		XMain.instance.m_popUpWindow.Show("pvp_purchase_allitem_title", "pvp_purchase_allitem_desc", false, CheckBuyAllPVPStoreItem, null);
	}
	
	/// <summary>
	/// PV the purchase reply.
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	/// <param name="responseText">Response text.</param>
	/// <param name="errorText">Error text.</param>
	private void PVPPurchaseReply(bool isSuccess, string responseText, string errorText)
	{
		// Closed on both outcomes, because the wait window was opened before the purchase request.
		XMain.instance.m_waitForServerWindow.Close();
		
		if (isSuccess) {
			XMain.instance.hintMessage.ShowHint(Localization.Get("pvp_purchase_sucess_title"));
			SetStoreExchangeItemData();
		} else {
			string pvpError = Localization.Get("pvp_purchase_fail_title") + "\n" + errorText;
			// On failure the list is rebuilt only after the player presses OK, through
			// PVPPurchaseReplyOK.
			XMain.instance.m_checkWindow.Show("pvp_purchase_fail_title", pvpError, "ok", PVPPurchaseReplyOK, null, XCheckWindow.Mode.OKThenClose);
		}
		
		// Runs on success and failure, so the money bar always reflects the server's balance.
		XPvpPage.Instance.m_moneyState.RefreshData();
	}

	/// <summary>
	/// Refreshs the PVP store reply.
	/// </summary>
	/// <param name="isSuccess">If set to <c>true</c> is success.</param>
	/// <param name="responseText">Response text.</param>
	/// <param name="errorText">Error text.</param>
	private void RefreshPVPStoreReply(bool isSuccess, string responseText, string errorText)
	{
		// On failure the wait window is left open, because there is no else branch here.
		if (isSuccess) {
			XMain.instance.m_waitForServerWindow.Close();
			
			XMain.instance.hintMessage.ShowHint(Localization.Get("pvp_purchase_refreshitem_success"));
			SetStoreExchangeItemData();
		}
		
		XPvpPage.Instance.m_moneyState.RefreshData();
	}
	
	/// <summary>
	/// PV the purchase reply OK.
	/// </summary>
	/// <param name="ob">Ob.</param>
	private void PVPPurchaseReplyOK(object ob)
	{
		SetStoreExchangeItemData();
	}
	
	/// <summary>
	/// Checks the refresh PVP store.
	/// </summary>
	/// <param name="isChcek">If set to <c>true</c> is chcek.</param>
	/// <param name="item">Item.</param>
	private void CheckRefreshPVPStore(bool isChcek, object item)
	{
		if (isChcek) {
			// The request is sent before the wait window is shown; the reply closes it only on
			// success.
			XMain.instance.usrMgr.RefreshPVPStore(RefreshPVPStoreReply);
			XMain.instance.m_waitForServerWindow.Show();
		}
	}
	
	/// <summary>
	/// Checks the buy all PVP store item.
	/// </summary>
	/// <param name="isChcek">If set to <c>true</c> is chcek.</param>
	/// <param name="item">Item.</param>
	private void CheckBuyAllPVPStoreItem(bool isChcek, object item)
	{
		if (isChcek) {
			// Every listed product ID is sent in one purchase request, and all of them share one
			// reply.
			List<string> wantBuyItem = new List<string>();
			
			List<ProductVOExt> storeItem = XMain.instance.usrMgr.PVPStore();
			foreach (var i in storeItem) {
				wantBuyItem.Add(i.ProductID);
			}
			
			XMain.instance.usrMgr.PVPPurchase(wantBuyItem, PVPPurchaseReply);
			
			XMain.instance.m_waitForServerWindow.Show();	
		}
	}
}
