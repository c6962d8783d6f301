// Player growth: the player detail window, the level-up, evolve and buff pages, and their
// protocol receivers on the lobby object (where XLobby sends the pages' life-cycle messages).
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    static partial void GrowthPrefabs()
    {
        Engine.RegisterPrefab("Prefabs/SkillItem", () => Prefab("SkillItem", go => Add<SkillItem>(go, "")));
    }

    static partial void GrowthMain(GameObject main, XMain xmain)
    {
        XPlayerDetailWindow detail = xmain.m_playerDetailWindow;
        detail.PlayerSkillTag.gameObject.AddComponent<UITable>();
        detail.PlayerFriendshipTag.gameObject.AddComponent<UITable>();
        Button(detail, "LevelUpButton", "OnLevelUpButtonClick");
        Button(detail, "EvolveButton", "OnEvolveButtonClick");
        Button(detail, "BuffButton", "OnBuffButtonClick");
        Button(detail, "EquipmentButton", "OnEquipmentButtonClick");
        Button(detail, "CloseButton", "Close");
    }

    static partial void GrowthLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        Add<XLevelUpProtocol>(lobby, "");
        Add<XEvolveProtocol>(lobby, "");
        lobby.AddComponent<XBuffProtocol>().PageManager = menu.GetComponent<XPageManager>();
        pages.Add(Page<XLevelUpPage>("LevelUpPage", LevelUpPagePrefab));
        pages.Add(Page<XEvolvePage>("EvolvePage", EvolvePagePrefab));
        pages.Add(Page<XBuffPage>("BuffPage", BuffPagePrefab));
    }

    /// <summary>An Animation holding the named clips (the effects play them by name).</summary>
    static Animation Clips(Animation anim, params string[] clips)
    {
        foreach (string clip in clips)
            anim.AddClip(new AnimationClip { name = clip }, clip);
        return anim;
    }

    static void LevelUpPagePrefab(XLevelUpPage p)
    {
        Wire(p.OneTimeButton, p, "LevelUpOneTimeButtonOnClick");
        Wire(p.FiveTimesButton, p, "LevelUpFiveTimesButtonOnClick");
        Button(p, "BackButton", "BackToOriginPage");
        Clips(p.AddExpEffect.AnimObject, "add_exp", "add_expup");
        Add<UISprite>(p.AddExpEffect.gameObject, "Light");
    }

    static void EvolvePagePrefab(XEvolvePage p)
    {
        p.StartButton.gameObject.AddComponent<BoxCollider>();
        Wire(p.StartButton, p, "StartEvolveButtonOnClick");
        Button(p, "BackButton", "BackToOriginPage");
        // The cost rows the page hides at the talent limit hold their labels.
        p.NeedsChipCountLabel.transform.parent = p.Needs.transform;
        p.OwnChipCountLabel.transform.parent = p.Needs.transform;
        p.SilverBallLabel.transform.parent = p.Silvers.transform;
        // The evolve effect holds the page's card, which stays shown while the effect is hidden.
        Object.DestroyImmediate(p.EPlayerCard.PlayerCard.gameObject);
        p.CurrentCard.transform.parent = p.EPlayerCard.transform;
        p.EPlayerCard.PlayerCard = p.CurrentCard;
        Clips(p.EPlayerCard.AnimObject, "levelupp_a");
        Add<UISprite>(p.EPlayerCard.gameObject, "Light");
    }

    static void BuffPagePrefab(XBuffPage p)
    {
        // The lock toggles carry the names the page looks the locks up by.
        foreach (KeyValuePair<string, UIToggle> t in new Dictionary<string, UIToggle> {
            { "Power", p.PowerToggle }, { "Agile", p.AgileToggle }, { "Spirit", p.SpiritToggle }, { "Skill", p.SkillToggle } })
        {
            t.Value.gameObject.name = t.Key;
            t.Value.gameObject.AddComponent<BoxCollider>();
            Wire(t.Value, p, "ToggleTrigger");
        }
        foreach (PlayerProperties prop in new[] { p.SkillProperty, p.PowerProperty, p.AgileProperty, p.SpiritProperty })
        {
            Object.DestroyImmediate(prop.SecondBar.foregroundWidget.gameObject);
            prop.SecondBar.foregroundWidget = Add<UISprite>(prop.SecondBar.gameObject, "Foreground");
        }
        Button(p, "ChoiceState/StartButton", "StartBuffButton");
        Button(p, "DecideState/ConfirmButton", "ConfirmButtonOnClick");
        Button(p, "DecideState/CancelButton", "CancelButtonOnClick");
        Button(p, "BackButton", "BackToOriginPage");
    }
}
