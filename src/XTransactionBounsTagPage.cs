/*
 * Drives the reward-point trade page, which offers one store item, always the first entry of the
 * user manager's trade store, for reward points. Each server request (query, purchase, refresh)
 * sets timeoutFlag, and its reply handler refreshes the labels and item display and clears it
 * again. TransactionBouns does nothing while that flag is set. SetReference, run from Awake,
 * caches the labels and card widgets and builds the debris item. SetUserInfo and SetItemInfo then
 * fill them from the team data and the first store product.
 */
using UnityEngine;
using Galtevio.Utils;
using System.Collections.Generic;

public class XTransactionBounsTagPage : XPage
{
    [SerializeField]
    private GameObject tradeItem;
    [SerializeField]
    private GameObject tradePlayer;
    [SerializeField]
    private GameObject tradePlayerDebris;

    // Reference
    private UILabel refreshTimeLabel;
    private UILabel myBounsLabel;
    private PlayerCardPanel cardPanel;
    private PlayerCardLarge cardInfo;
    private UILabel otherItemLabel;
    private PlayerDebirsItem debrisItem;

    /// <summary>
    /// True while a query, purchase or refresh request is waiting for its reply; set before each
    /// request and cleared in every reply handler.
    /// </summary>
    private bool timeoutFlag;

    private void Awake()
    {
        SetReference();
    }

    //
    // 先查询交易的道具
    //
    public void QueryTransactionBouns()
    {
        // Marks the page busy before querying, so a purchase tap cannot go out until the store
        // data has arrived.
        timeoutFlag = true;
        XMain.instance.usrMgr.QueryTradeStore(QueryTransactionBounsReply);
    }

    private void QueryTransactionBounsReply(bool isSuccess, string resp, string errorCode)
    {
        // Refreshes the display whatever isSuccess says.
        SetUserInfo();
        SetItemInfo();
        timeoutFlag = false;
    }


    public void TransactionBouns()
    {
        // Only the first store entry is ever bought. The tap is ignored if the store is empty, if
        // that entry is not priced in reward points, or if a request is still pending.
        if (XMain.instance.usrMgr.TradeStore().Count == 0 ||
            XMain.instance.usrMgr.TradeStore()[0].IsCurrencyRewardPoint() == false||
            timeoutFlag)
        {
            return;
        }
        // Example: price 50 with 40 reward points shows the not-enough hint and sends nothing; at
        // exactly 50 the purchase goes ahead.
        if (XMain.instance.usrMgr.TradeStore()[0].Price >
            XMain.instance.usrMgr.teamVO.RewardPoint)
        {
            XMain.instance.hintMessage.ShowHint(
                Localization.Get("transaction_trade_not_enough_trade"));
            return;
        }

        List<string> shopItemIDList = new List<string>();
        shopItemIDList.Add(
            XMain.instance.usrMgr.TradeStore()[0].ProductID);

        timeoutFlag = true;
        XMain.instance.usrMgr.TradePurchase(
            shopItemIDList, TransactionBounsReply);
    }

    /// <summary>
    /// The success hint is shown only when isSuccess is true.
    /// </summary>
    private void TransactionBounsReply(bool isSuccess, string resp, string errorCode)
    {
        if (isSuccess)
            XMain.instance.hintMessage.ShowHint(
                Localization.Get("transaction_trade_success"));
        SetUserInfo();
        SetItemInfo();
        timeoutFlag = false;
    }


    public void RefreshTransactionBouns()
    {
        // With free refreshes left the refresh is sent straight away. With none left, a paid
        // refresh needs cost ≤ reward points and a confirmation popup. Example: 0 left, cost 20,
        // 30 points shows the popup with 20 in its text. A cost of 40 shows the not-enough hint
        // instead.
        if (XMain.instance.usrMgr.teamVO.DailyRefreshTradeStoreLeft <= 0)
        {
            if (XMain.instance.usrMgr.teamVO.DailyRefreshTradeStoreCost >
                XMain.instance.usrMgr.teamVO.RewardPoint)
            {
                XMain.instance.hintMessage.ShowHint(
                    Localization.Get("transaction_trade_not_enough_refresh"));
                return;
            }

            string msg = string.Format(
                Localization.Get("transaction_trade_refreshitem_desc"),
                XMain.instance.usrMgr.teamVO.DailyRefreshTradeStoreCost);
            // The popup answers through CheckWindowOnClick; a "no" answer sends nothing and leaves
            // timeoutFlag as it was.
            XMain.instance.m_popUpWindow.Show(
                "transaction_trade_refreshitem_title", msg, false,
                CheckWindowOnClick, null);
        }
        else
            CheckWindowOnClick(true, null);
    }

    private void CheckWindowOnClick(bool isYes, object o)
    {
        if (isYes)
        {
            timeoutFlag = true;
            XMain.instance.usrMgr.RefreshTradeStore(
                RefreshTransactionBounsReply);
        }
    }

    private void RefreshTransactionBounsReply(
        bool isSuccess, string resp, string errorCode)
    {
        SetUserInfo();
        SetItemInfo();
        timeoutFlag = false;
    }

    private void SetReference()
    {
        // Each reference is looked up only while still null, so repeated calls fill just the
        // missing ones.
        if (refreshTimeLabel == null)
        {
            refreshTimeLabel = transform.FindChild("BottomBar/Info/refreshTimesLabel")
              .GetComponent<UILabel>();
        }

        if (myBounsLabel == null)
        {
            myBounsLabel = transform.FindChild("BottomBar/Info/bounsLabel")
              .GetComponent<UILabel>();
        }

        if (cardPanel == null)
        {
            cardPanel = transform.FindChild("TradeItem/CardItem")
              .GetComponent<PlayerCardPanel>();
        }

        if (cardInfo == null)
        {
            cardInfo = transform.FindChild("TradeItem/CardItem/PlayerCardLarge")
                .GetComponent<PlayerCardLarge>();
        }

        if (otherItemLabel == null)
        {
            otherItemLabel = transform.FindChild("TradeItem/OtherItem/Name")
                .GetComponent<UILabel>();
        }

        if (debrisItem == null)
        {
            // The debris item is created from a prefab under tradePlayerDebris and given a fixed
            // name. It is then fetched by path, which finds it only when tradePlayerDebris sits at
            // TradeItem/DebrisItem under this page.
            GameObject tmp = Instantiate(Resources.Load("Prefabs/PlayerDebirsItem"))
              as GameObject;
            tmp.transform.parent = tradePlayerDebris.transform;
            tmp.transform.localScale = Vector3.one;
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.name = "PlayerDebirsItem";
            debrisItem = transform.FindChild("TradeItem/DebrisItem/PlayerDebirsItem")
                .GetComponent<PlayerDebirsItem>();
        }
    }

    private void SetUserInfo()
    {
        refreshTimeLabel.text = XMain.instance.usrMgr.teamVO.DailyRefreshTradeStoreLeft
            .ToString();
        myBounsLabel.text = XMain.instance.usrMgr.teamVO.RewardPoint.ToString();
    }

    private void SetItemInfo()
    {
        // An empty store returns early, leaving the panels showing whatever was there before.
        if (XMain.instance.usrMgr.TradeStore().Count == 0)
            return;
        ProductVOExt productVO = XMain.instance.usrMgr.TradeStore()[0];

        // Each of the three panels is shown or hidden by its own type test, so exactly one is
        // visible when the product matches exactly one type.
        tradeItem.SetActive(productVO.IsProductTypeItem());
        tradePlayer.SetActive(productVO.IsProductTypePlayer());
        tradePlayerDebris.SetActive(productVO.IsProductTypePlayerDebris());

        if (productVO.IsProductTypeItem())
        {
            otherItemLabel.text = productVO.ProductName;
        }
        else if (productVO.IsProductTypePlayer())
        {
            // Both the large card and the card panel show the same player, looked up by the
            // product's ThingID.
            cardInfo.SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPlayerID(
                XMain.instance.usrMgr.TradeStore()[0].ThingID));
            cardPanel.SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPlayerID(
                XMain.instance.usrMgr.TradeStore()[0].ThingID), null);
        }
        else if(productVO.IsProductTypePlayerDebris())
        {
            debrisItem.SetDebirsData(XMain.instance.usrMgr.GetPlayerDebriseByID(
                XMain.instance.usrMgr.TradeStore()[0].ThingID), null);
        }
    }

}
