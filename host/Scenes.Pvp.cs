// The PvP page as the lobby scene would hold it: the tab toggles, the tab manager with the
// challenge, ranking, history and honor-store tab pages, their rows and their buttons.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    static partial void PvpLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        pages.Add(Page<XPvpPage>("PvpPage", PvpPagePrefab));
    }

    static void PvpPagePrefab(XPvpPage pvp)
    {
        // The team header bar, as on the home page: gold and the rest follow the team's changes.
        PlayerInfoParts(Add<PlayerInfo>(pvp.gameObject, "PlayerInfo").gameObject);
        XPageManager tags = Add<XPageManager>(pvp.gameObject, "TagManager");
        tags.m_pagePrefabList = new XPage[]
        {
            Page<XPvpTagPage>("PvpTagPage", PvpTagPagePrefab),
            Page<XRankTagPage>("RankTagPage", page => RowPrefab(page, "pvpRankRollPrefab", "PvpRankRoll", PvpRankRollPrefab)),
            Page<XRecordTagPage>("RecordTagPage", page => RowPrefab(page, "pvpRecordRollPrefab", "PvpRecordRoll", PvpRecordRollPrefab)),
            Page<XExchangeTagPage>("ExchangeTagPage", ExchangeTagPagePrefab),
        };
        Tabs(pvp, pvp.m_PvpToggle, "OnPvpActive", pvp.m_RankToggle, "OnRankActive", pvp.m_RecordToggle, "OnRecordActive",
            pvp.m_ExchangeToggle, "OnExchangeActive");
        pvp.m_PvpToggle.startsActive = true;
    }

    static void PvpTagPagePrefab(XPvpTagPage tag)
    {
        foreach (string roll in new[] { "m_UserRoll", "m_HighEnemyRoll", "m_MidEnemyRoll", "m_LowEnemyRoll" })
            PvpPlayerRollParts(Child(tag.gameObject, roll));
        Button(tag, "m_HighEnemyRoll/Challenge", "ChallengeHighLevel");
        Button(tag, "m_MidEnemyRoll/Challenge", "ChallengeMidLevel");
        Button(tag, "m_LowEnemyRoll/Challenge", "ChallengeLowLevel");
        Button(tag, "Change", "ChangeChallengeList");
        Button(tag, "BuyTimes", "BuyChallengeTimes");
    }

    /// <summary>The parts PvpPlayerRoll and PvpRankRoll find by path.</summary>
    static void PvpPlayerRollParts(GameObject roll)
    {
        Add<UISprite>(roll, "TeamIcon/TeamIcon");
        foreach (string label in new[] { "TeamID", "TeamLevel", "TeamPower", "RankLevel", "RankBonus" })
            Add<UILabel>(roll, label);
    }

    static void PvpRankRollPrefab(GameObject row)
    {
        PvpPlayerRollParts(row);
        row.AddComponent<PvpRankRoll>();
    }

    static void PvpRecordRollPrefab(GameObject row)
    {
        Add<UITexture>(row, "TeamIcon");
        foreach (string label in new[] { "TeamID", "TeamLevel", "TeamPower", "WinLoseIcon", "RankPlace", "Time" })
            Add<UILabel>(row, label);
        row.AddComponent<PvpRecordRoll>();
    }

    /// <summary>A row prefab field: a prefab of its own, not a child of the page.</summary>
    static void RowPrefab(Component page, string field, string name, Action<GameObject> build)
    {
        Object.DestroyImmediate(Child(page.gameObject, field));
        Set(page, field, Prefab(name, build));
    }

    static void ExchangeTagPagePrefab(XExchangeTagPage page)
    {
        StoreItem[] items = new StoreItem[6];
        for (int i = 0; i < items.Length; i++)
        {
            GameObject row = Child(page.gameObject, "StoreItem" + (i + 1));
            StoreItemRow(row);
            items[i] = Add<StoreItem>(row, "");
        }
        Set(page, "storeItemList", items);
        Button(page, "Refresh", "RefreshPVPStoreItem");
        Button(page, "BuyAll", "BuyAllPVPStoreItem");
    }
}
