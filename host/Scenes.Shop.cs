// Shop and trade: the shop page with its item tab and product rows, the trade page with its
// trade tab.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static partial void ShopLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        pages.Add(Page<XShopPage>("ShopPage", ShopPagePrefab));
        pages.Add(Page<XTransactionPage>("TransactionPage", TransactionPagePrefab));
    }

    /// <summary>The parts of a store row, found by path in StoreItem.SetReference, and its buy button.</summary>
    public static void StoreItemRow(GameObject row)
    {
        Add<UISprite>(row, "Discount");
        Add<UI2DSprite>(row, "Background/Icon");
        Add<UISprite>(row, "Background/Mask");
        Add<UILabel>(row, "Name");
        Add<UILabel>(row, "Price/Number");
        Add<UISprite>(row, "Price/Icon");
        Add<UILabel>(row, "Count");
        Button(Add<StoreItem>(row, ""), "Buy", "BuyItem");
    }

    static void ShopPagePrefab(XShopPage page)
    {
        Tabs(page, page.m_ItemToggle, "OnShopItemActive", page.m_PrepaidToggle, "OnPrepaidPageActive", page.m_SilverToggle, "OnSilverPageActive");
        page.m_ItemToggle.startsActive = true;
        Add<XPageManager>(page.gameObject, "Tags").m_pagePrefabList = new[] { Page<XShopItemPage>("ShopItemPage", ShopItemPagePrefab) };
    }

    static void ShopItemPagePrefab(XShopItemPage page)
    {
        StoreItem[] rows = new StoreItem[6];
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject row = Child(page.gameObject, "Items/Item" + (i + 1));
            StoreItemRow(row);
            rows[i] = row.GetComponent<StoreItem>();
        }
        Set(page, "storeItemList", rows);
        Button(page, "Refresh", "RefreshStoreItem");
        Button(page, "BuyAll", "BuyAllStoreItem");
    }

    static void TransactionPagePrefab(XTransactionPage page)
    {
        Tabs(page, page.m_TransToggle, "OnTransationTagActive", page.m_ExchangeToggle, "OnTransactionExchangeTagActive",
            page.m_BlackMarketToggle, "OnBlackMarketTagActive");
        page.m_TransToggle.startsActive = true;
        Button(page, "Help", "ExplainWindow");
        Add<XPageManager>(page.gameObject, "Tags").m_pagePrefabList = new[] { Page<XTransactionTagPage>("TransactionTagPage", TransactionTagPagePrefab) };
    }

    static void TransactionTagPagePrefab(XTransactionTagPage page)
    {
        GameObject go = page.gameObject;
        // The trade table: six slots with their animation end points, the trade info and buttons.
        GameObject trade = Child(go, "cardTransactionTable");
        Transform[] slots = new Transform[6];
        GameObject[] ends = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            slots[i] = Child(trade, "Slot" + (i + 1)).transform;
            ends[i] = Child(trade, "End" + (i + 1));
        }
        Set(page, "selectItemList", slots);
        Set(page, "aniEndTarget", ends);
        ShopMoveUnder(page, trade, "transBtn", "cardTransactionTableInfo");
        UIButton transBtn = trade.transform.Find("transBtn").GetComponent<UIButton>();
        transBtn.gameObject.AddComponent<BoxCollider>();
        Wire(transBtn, page, "TransactionCard");
        Button(page, "cardTransactionTable/SelectButton", "SwitchToSelectClick");
        Button(page, "cardTransactionTable/AutoButton", "AutoSelectItem");

        // The selection table: the bench cards' grid, its scroll bar, paging and confirm.
        GameObject select = Child(go, "cardSelectTable");
        ShopMoveUnder(page, select, "pageGrid", "scrollBar", "cardSelectTableInfo", "nextButton", "previousButton");
        select.transform.Find("pageGrid").gameObject.AddComponent<UIScrollView>();
        Wire(select.transform.Find("nextButton").GetComponent<UIButton>(), page, "OnNextPageButtonClick");
        Wire(select.transform.Find("previousButton").GetComponent<UIButton>(), page, "OnPreviousPageButtonClick");
        Button(page, "cardSelectTable/CheckButton", "OnCheckSelectClick");

        Animation loop = Child(go, "loopBackgroundAni").GetComponent<Animation>();
        loop.clip = new AnimationClip { name = "trade_bg", wrapMode = WrapMode.Loop };
        // The trade effect, hidden until a trade: its clip ends with an event that calls
        // ResetTradeFlag on the page.
        Animation fx = Child(go, "tradeAni").GetComponent<Animation>();
        fx.gameObject.SetActive(false);
        fx.clip = new AnimationClip { name = "trade_fx", length = 2f };
        AnimationReviever_tradeFX receiver = fx.gameObject.AddComponent<AnimationReviever_tradeFX>();
        receiver.Target = go;
        receiver.methodName = "ResetTradeFlag";
        Set(page, "clip", new AudioClip { name = "trade" });
    }

    /// <summary>Moves the children made for the named fields of a page under parent.</summary>
    static void ShopMoveUnder(MonoBehaviour page, GameObject parent, params string[] names)
    {
        foreach (string n in names)
            page.transform.Find(n).parent = parent.transform;
    }
}
