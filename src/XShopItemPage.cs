/*
 * Store page that fills a fixed set of StoreItem slots from the user manager's product list and
 * handles refresh and buy-all requests. Both actions first show a localized confirmation popup. On
 * confirmation they send the request and show the wait window. Their reply handlers close the wait
 * window, show a hint, and rebuild the slots and money display. Single-item purchases are wired up
 * by handing PurchaseReply to each slot in SetStoreItemData.
 */
using System.Collections.Generic;
using UnityEngine;

public class XShopItemPage : XPage
{
	[SerializeField]
	private StoreItem[] storeItemList;

	[SerializeField]
	private UILabel myLuckyPoint;

	private void Start()
	{
		XMain.instance.m_waitForServerWindow.Close();
		this.SetStoreItemData();
	}

	public void SetStoreItemData()
	{
		this.ShowMyLuckyPoint();
		List<ProductVOExt> list = XMain.instance.usrMgr.Store();
		int count = list.Count;
		// Slots beyond the product count are hidden, and products beyond the slot count are not
		// shown. With 6 slots and 4 products, slots 0–3 are filled and slots 4–5 are hidden.
		for (int i = 0; i < this.storeItemList.Length; i++)
		{
			if (i < count)
			{
				this.storeItemList[i].gameObject.SetActive(true);
				this.storeItemList[i].SetData(list[i], new Galtevio.Utils.HttpStringDelegate(this.PurchaseReply));
			}
			else
			{
				this.storeItemList[i].gameObject.SetActive(false);
			}
		}
	}

	private void ShowMyLuckyPoint()
	{
		this.myLuckyPoint.text = "100%";
	}

	public void RefreshStoreItem()
	{
		string desc = string.Format(Localization.Get("shop_purchase_refreshitem_desc"), XMain.instance.usrMgr.teamVO.DailyRefreshStoreCost);
		// The count of remaining daily refreshes is appended only when it is non-zero.
		if (XMain.instance.usrMgr.teamVO.DailyRefreshStoreLeft != 0L)
		{
			desc += string.Format(Localization.Get("shop_purchase_refreshitem_count"), XMain.instance.usrMgr.teamVO.DailyRefreshStoreLeft);
		}
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RefreshStore");
		XMain.instance.m_popUpWindow.Show("shop_purchase_refreshitem_title", desc, false, new XPopUpWindow.OnAns(this.RefreshStoreCheck), null);
	}

	public void BuyAllStoreItem()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuyAllStoreItem");
		XMain.instance.m_popUpWindow.Show("shop_purchase_allitem_title", "shop_purchase_allitem_desc", false, new XPopUpWindow.OnAns(this.CheckBuyAllStoreItem), null);
	}

	/// <summary>
	/// Whether the purchase succeeds or fails, it closes the wait window and rebuilds the page. On
	/// failure, the error text is parsed into an ErrorVO for the hint message.
	/// </summary>
	private void PurchaseReply(bool isSuccess, string responseText, string errorText)
	{
		XMain.instance.m_waitForServerWindow.Close();
		if (isSuccess)
		{
			XMain.instance.hintMessage.ShowHint(Localization.Get("shop_purchase_sucess_title"));
		}
		else
		{
			ErrorVO errorVO = new ErrorVO(errorText);
			XMain.instance.hintMessage.ShowHint(errorVO.ErrorMsg);
		}
		this.SetStoreItemData();
		XShopPage.Instance.m_moneyState.RefreshData();
	}

	private void RefreshStoreReply(bool isSuccess, string responseText, string errorText)
	{
		// Acts only on success: it refreshes the money display, then the slots.
		if (isSuccess)
		{
			XShopPage.Instance.m_moneyState.RefreshData();
			XMain.instance.m_waitForServerWindow.Close();
			XMain.instance.hintMessage.ShowHint(Localization.Get("shop_purchase_refreshitem_success"));
			this.SetStoreItemData();
		}
	}

	private void PurchaseReplyOK(object ob)
	{
		this.SetStoreItemData();
		XShopPage.Instance.m_moneyState.RefreshData();
	}

	private void RefreshStoreCheck(bool isChcek, object item)
	{
		if (isChcek)
		{
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RefreshStoreCheck");
			XMain.instance.usrMgr.RefreshStore(new Galtevio.Utils.HttpStringDelegate(this.RefreshStoreReply));
			XMain.instance.m_waitForServerWindow.Show();
		}
	}

	private void CheckBuyAllStoreItem(bool isChcek, object item)
	{
		if (isChcek)
		{
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "BuyAllStoreItemCheck");
			// Collects the ID of every product currently in the store, not only those in visible
			// slots, and buys them all in one request.
			List<string> productIDs = new List<string>();
			List<ProductVOExt> products = XMain.instance.usrMgr.Store();
			foreach (ProductVOExt current in products)
			{
				productIDs.Add(current.ProductID);
			}
			XMain.instance.usrMgr.Purchase(productIDs, new Galtevio.Utils.HttpStringDelegate(this.PurchaseReply));
			XMain.instance.m_waitForServerWindow.Show();
		}
	}
}
