// The backpack: its page with the card, fragment and item tabs, and the rows those tabs
// instantiate (player cards, fragment rows, item rows).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Each path is registered with a lambda, so Prefab and the build method it names run only when
    /// that factory is invoked, not while registering.
    /// </summary>
    static partial void BackpackPrefabs()
    {
        Engine.RegisterPrefab("Prefabs/PlayerCardLite", () => Prefab("PlayerCardLite", PlayerCardLitePrefab));
        Engine.RegisterPrefab("Prefabs/CommonItem", () => Prefab("CommonItem", CommonItemPrefab));
        Engine.RegisterPrefab("Prefabs/PlayerDebirsItem", () => Prefab("PlayerDebirsItem", PlayerDebirsItemPrefab));
    }

    static partial void BackpackLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        // Only the page list is touched here. Everything the backpack page holds is built by
        // BackpackPagePrefab, which is passed to Page.
        pages.Add(Page<XBackpackPage>("BackpackPage", BackpackPagePrefab));
    }

    static void BackpackPagePrefab(XBackpackPage page)
    {
        page.gameObject.AddComponent<XCardTagProtocol>();
        XPageManager tags = Add<XPageManager>(page.gameObject, "TagManager");
        // The three tab pages are listed in the same order as the toggles handed to Tabs below:
        // cards, fragments, items.
        tags.m_pagePrefabList = new[]
        {
            Page<XCardTagPage>("CardTagPage", CardTagPagePrefab),
            Page<XPlayerDebirsTagPage>("PlayerDebirsTagPage", PlayerDebirsTagPagePrefab),
            Page<XItemTagPage>("ItemTagPage", ItemTagPagePrefab),
        };
        // Each toggle is followed by the name of its handler on the page. A fourth toggle would
        // need both a pair here and a page in the list above.
        Tabs(page, page.CardToggle, "OnCardActive", page.PlayerDebirsToggle, "OnPlayerDebirsActive", page.ItemToggle, "OnItemActive");
        // Only the card toggle is marked to start active, so the backpack opens on the card tab.
        page.CardToggle.startsActive = true;
        Button(page, "OtherButtons/SortButton", "OnSortButtonClick");
        Button(page, "OtherButtons/ExpandButton", "OnExpandButtonClick");
        Button(page, "HelpButton", "ExplainWindow");
    }

    static void CardTagPagePrefab(XCardTagPage page)
    {
        // The capacity label gets a colour tween that does not play by itself. EffectColor makes
        // it flash red once something starts it.
        LabelColorTween flash = page.BackpackCapacity.gameObject.AddComponent<LabelColorTween>();
        flash.LabelObject = page.BackpackCapacity;
        flash.AutoPlay = false;
        flash.EffectColor = Color.red;
        Button(page, "PreviousPageButton", "OnPreviousPageButtonClick");
        Button(page, "NextPageButton", "OnNextPageButtonClick");
        Button(page, "NormalStateBar/SwitchButton", "OnSwitchButtonClick");
        Button(page, "SellStateBar/SellButton", "OnSellButtonClick");
        Button(page, "SellStateBar/CancelButton", "OnCancellButtonClick");
    }

    static void PlayerDebirsTagPagePrefab(XPlayerDebirsTagPage page)
    {
        // The four-star and five-star filters are separate toggles, each with its own handler.
        Wire(page.FourStarToggle, page, "OnFourFilterActive");
        Wire(page.FiveStarToggle, page, "OnFiveFilterActive");
    }

    static void ItemTagPagePrefab(XItemTagPage page)
    {
        // The scroll view goes on the object of PageGrid itself.
        page.PageGrid.gameObject.AddComponent<UIScrollView>();
    }

    static void PlayerCardLitePrefab(GameObject go)
    {
        go.AddComponent<UIWidget>();
        UIToggle toggle = go.AddComponent<UIToggle>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<Rigidbody>();
        DragAndDropItem drag = go.AddComponent<DragAndDropItem>();
        drag.ObjectCollider = go.GetComponent<BoxCollider>();
        // The drag collider covers 80 by 80 in x and y, with a depth of 1.
        drag.ObjectCollider.size = new Vector3(80f, 80f, 1f);
        PlayerCardLite card = go.AddComponent<PlayerCardLite>();
        card.ToggleObject = toggle;
        // This runs last, once ToggleObject has been set by hand.
        Engine.FillReferences(card);
    }

    /// <summary>
    /// The two row prefabs are built alike: a widget and a collider on the object, then their row
    /// component through Add. Only the component type differs.
    /// </summary>
    static void CommonItemPrefab(GameObject go)
    {
        go.AddComponent<UIWidget>();
        go.AddComponent<BoxCollider>();
        Add<CommonItem>(go, "");
    }

    static void PlayerDebirsItemPrefab(GameObject go)
    {
        go.AddComponent<UIWidget>();
        go.AddComponent<BoxCollider>();
        Add<PlayerDebirsItem>(go, "");
    }
}
