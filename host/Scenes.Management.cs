// Management: the management page with its five tabs (team record, tactics, fielders, pitchers,
// batting order), the player cards they lay out, the info panel and the switch-player window.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static partial void ManagementPrefabs()
    {
        // The three prefabs are registered lazily. SwitchPlayerWindow's path sits under
        // Prefabs/UI, unlike the other two.
        Engine.RegisterPrefab("Prefabs/PlayerCardPanel", () => Prefab("PlayerCardPanel", PlayerCardPanelPrefab));
        Engine.RegisterPrefab("Prefabs/UI/SwitchPlayerWindow", () => Prefab("SwitchPlayerWindow", SwitchPlayerWindowPrefab));
        Engine.RegisterPrefab("Prefabs/StrategyItem", () => Prefab("StrategyItem", StrategyItemPrefab));
    }

    static partial void ManagementLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        // The page's protocol receives the lobby's page messages; the camera is the one touches
        // come through.
        lobby.AddComponent<XManagementProtocol>();
        // A Camera is added only when the child has none, so a lobby that already carries one
        // keeps it and never gets a second.
        GameObject camera = Child(lobby, "UI Root/Camera");
        if (camera.GetComponent<Camera>() == null)
            camera.AddComponent<Camera>();
        // The management page is added after the protocol and camera are set up on the lobby.
        pages.Add(Page<XManagementPage>("ManagementPage", ManagementPagePrefab));
    }

    static void ManagementPagePrefab(XManagementPage page)
    {
        // XFielderTagProtocol goes on the page object itself, not on the lobby.
        page.gameObject.AddComponent<XFielderTagProtocol>();
        Tabs(page, page.m_teamRecordToggle, "OnTeamRecordActive", page.m_strategyToggle, "OnStrategyActive", page.m_fielderToggle, "OnFielderActive",
            page.m_pitcherToggle, "OnPitcherActive", page.m_orderToggle, "OnOrderActive");
        Button(page, "HelpButton", "ExplainWindow");
        XPageManager tags = Add<XPageManager>(page.gameObject, "TagManager");
        // The five tab pages follow the order of the toggles given to Tabs above. The team record
        // and strategy pages pass no build method; the other three get their slots and buttons
        // below.
        tags.m_pagePrefabList = new XPage[]
        {
            Page<XTeamRecordTagPage>("TeamRecordTagPage", null),
            Page<XStrategyTagPage>("StrategyTagPage", null),
            Page<XFielderTagPage>("FielderTagPage", FielderTagPagePrefab),
            Page<XPitcherTagPage>("PitcherTagPage", PitcherTagPagePrefab),
            Page<XOrderTagPage>("OrderTagPage", OrderTagPagePrefab),
        };
    }

    // The slots stand one under another, 100 apart, so each card lies at its own place.
    static void Slots(params Transform[] slots)
    {
        // Each slot's x and z are set to 0, and y steps down by 100 per index. For example, i = 0
        // gives y = 0 and i = 3 gives y = -300.
        for (int i = 0; i < slots.Length; i++)
            slots[i].localPosition = new Vector3(0f, -100f * i, 0f);
    }

    static void FielderTagPagePrefab(XFielderTagPage p)
    {
        // There are nine fielder slots in this order, so PositionC (index 3) lands at y = -300 and
        // PositionDH at -800.
        Slots(p.Position1B, p.Position2B, p.Position3B, p.PositionC, p.PositionSS, p.PositionLF, p.PositionRF, p.PositionCF, p.PositionDH);
        // The fielder and pitcher pages wire the same three buttons to handlers of the same names.
        Button(p, "SwitchPlayerButton", "OnSwitchPlayerButtonClick");
        Button(p, "AutoFormatingButton", "OnAutoFormatingButtonClick");
        Button(p, "HelpButton", "ExplainWindow");
    }

    static void PitcherTagPagePrefab(XPitcherTagPage p)
    {
        // There are eleven pitcher slots: SP1 to SP5 at 0 to -400, RP1 to RP5 at -500 to -900, and
        // PositionCP last at -1000.
        Slots(p.PositionSP1, p.PositionSP2, p.PositionSP3, p.PositionSP4, p.PositionSP5,
            p.PositionRP1, p.PositionRP2, p.PositionRP3, p.PositionRP4, p.PositionRP5, p.PositionCP);
        Button(p, "SwitchPlayerButton", "OnSwitchPlayerButtonClick");
        Button(p, "AutoFormatingButton", "OnAutoFormatingButtonClick");
        Button(p, "HelpButton", "ExplainWindow");
    }

    static void OrderTagPagePrefab(XOrderTagPage p)
    {
        // The nine batting order slots run from Order1 at y = 0 down to Order9 at -800.
        Slots(p.Order1, p.Order2, p.Order3, p.Order4, p.Order5, p.Order6, p.Order7, p.Order8, p.Order9);
        Button(p, "HelpButton", "ExplainWindow");
    }

    static void PlayerCardPanelPrefab(GameObject go)
    {
        PlayerCardPanel panel = Add<PlayerCardPanel>(go, "");
        // The panel's only button opens the detail view through OnDetailButtonClick.
        Button(panel, "DetailButton", "OnDetailButtonClick");
    }

    static void SwitchPlayerWindowPrefab(GameObject go)
    {
        // The window's panel is added before the SwitchPlayerWindow component.
        go.AddComponent<UIPanel>();
        SwitchPlayerWindow w = Add<SwitchPlayerWindow>(go, "");
        // The submit button is wired directly from the window's SubmitButton field, while the
        // close button is found by path.
        Wire(w.SubmitButton, w, "SubmitChangeResult");
        Button(w, "CloseButton", "CloseButtonOnClick");
    }

    static void StrategyItemPrefab(GameObject go)
    {
        StrategyItem item = Add<StrategyItem>(go, "");
        // A UIButton is added onto the object of StrategyButton and wired to the item's
        // OnButtonClick.
        UIButton b = Add<UIButton>(item.StrategyButton.gameObject, "");
        Wire(b, item, "OnButtonClick");
    }
}
