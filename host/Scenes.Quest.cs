// The quest page: the live game replay (field scene, scoreboard, play-by-play and chat boards,
// statistics panel) and the quest list, as their prefabs would hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    static partial void QuestPrefabs()
    {
        // Both prefabs are registered lazily: QuestPagePrefab and QuestRollPrefab run only when
        // their factories are invoked.
        Engine.RegisterPrefab("Prefabs/UI/QuestPagePrefab", () => Prefab("QuestPagePrefab", QuestPagePrefab));
        Engine.RegisterPrefab("Prefabs/UI/QuestRoll", () => Prefab("QuestRoll", QuestRollPrefab));
    }

    static partial void QuestLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        // The replay page is added with no build method. Its parts come from the QuestPagePrefab
        // prefab instead.
        pages.Add(Page<XQuestPage>("QuestPage", null));
        pages.Add(Page<XQuestListPage>("QuestListPage", QuestListPagePrefab));
        // The quest tab shows the replay page while it is on.
        UIToggle tab = menu.m_questToggle;
        // The lambda reads tab.value at every change, so turning the tab off closes the message
        // page. XQuestPagePrefab.Instance is looked up then too, so it only needs to exist by the
        // time the tab changes, not when this runs.
        EventDelegate.Add(tab.onChange, new EventDelegate(() =>
        {
            if (tab.value)
                XQuestPagePrefab.Instance.ShowQuestMessagePage();
            else
                XQuestPagePrefab.Instance.CloseQuestMessagePage();
        }));
    }

    static void QuestListPagePrefab(XQuestListPage page)
    {
        QuestScrollList list = Get<QuestScrollList>(page, "QuestList");
        // The list's scroll view object gets its own UIPanel.
        list.m_ScrollView.gameObject.AddComponent<UIPanel>();
        UIToggle normal = Add<UIToggle>(page.gameObject, "normalListBtn");
        Tabs(page, normal, "NormalType", Add<UIToggle>(page.gameObject, "specialListBtn"), "SpecialType");
        // The normal list toggle is the one activated, after both toggles have been given to Tabs.
        normal.SetActive(true);
        Add<UILabel>(page.gameObject, "BottomBar/Info/challengeTimesLabel");
        Add<UILabel>(page.gameObject, "BottomBar/Info/InfoLabel");
        Button(page, "BottomBar/BuyBtn", "BuyBossChallengeTimes");
        Button(page, "BottomBar/HelpBtn", "ExplainWindow");
    }

    static void QuestRollPrefab(GameObject go)
    {
        QuestRoll roll = go.AddComponent<QuestRoll>();
        go.AddComponent<UIWidget>();
        // Each button path gets a drag scroll view and a handler chosen by name: "BossBtn" maps to
        // PlayBoss, and any other name maps to PlayQuest.
        foreach (string btn in new[] { "BossBtn", "QuestBtn" })
        {
            Add<UIDragScrollView>(go, btn);
            Button(roll, btn, btn == "BossBtn" ? "PlayBoss" : "PlayQuest");
        }
        // The icon and label parts are added under the two button paths that were wired above.
        Add<UITexture>(go, "BossBtn/Icon");
        Add<UISprite>(go, "BossBtn/Label");
        Add<UISprite>(go, "QuestBtn/Background");
        Add<UILabel>(go, "QuestBtn/Name");
        Add<UISprite>(go, "QuestBtn/Icon");
        Add<UILabel>(go, "QuestBtn/State");
        Add<UISprite>(go, "QuestBtn/Ribbon");
        Add<UISprite>(go, "QuestBtn/Title");
    }

    // The clips the field scene plays by name (SceneController's constants and enums).
    static readonly string[] SceneClips =
    {
        "game_star", "game_end", "win", "fail", "safe_wait", "safe_run", "safe_sfx", "safe_out", "safe_number_give",
        "event_font_01", "door_in", "door_out", "ithemshow_fade_r", "ithemshow_fade_l", "ithemshow_fade_in",
        "ithemshow_fade_out", "stolen_bases_out", "stolen_bases_safe", "skill_start", "event_homerun_font",
        "map_animations_b", "map_sun", "animation_t_man_wait", "animation_t_man_ok", "animation_t_man_homerun",
        "animation_t_man_ball_contact_l", "animation_t_man_ball_contact_r", "animation_t_man_ball_no",
        "animation_t_man_ball_ok", "animation_fight_a_l", "animation_fight_b_l", "animation_wait",
        "animation_r_man_fight_ok", "animation_r_man_fight_no", "animation_r_man_fight_fail",
        "animation_r_man_fight_contact", "animation_r_man_fight_homerun",
    };

    static Animation Animated(GameObject go)
    {
        // An Animation already on the object is reused. Every name in SceneClips is added as an
        // empty clip under that name, so any object passed here can be asked for any scene clip.
        Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
        foreach (string clip in SceneClips)
            a.AddClip(new AnimationClip { name = clip }, clip);
        return a;
    }

    static void QuestPagePrefab(GameObject go)
    {
        go.AddComponent<UIPanel>();
        XQuestPagePrefab q = go.AddComponent<XQuestPagePrefab>();
        q.sData = Child(go, "sData").AddComponent<StatisticsData>();
        q.sData.gameInfo = Child(q.sData.gameObject, "GameInfo");
        q.sData.gameData = Child(q.sData.gameObject, "GameData");
        // The field qusetInfo is used with its spelling as it stands.
        q.qusetInfo = QuestInfoParts(Child(go, "qusetInfo"));
        q.logBoard = Add<UIWidget>(go, "logBoard").gameObject;
        q.gameScrollView = Add<UIScrollView>(q.logBoard, "gameScrollView");
        q.gameScrollGrid = Add<UIGrid>(q.logBoard, "gameScrollView/gameScrollGrid");
        q.talkBoard = Child(go, "talkBoard");
        ChatParts(q.talkBoard.AddComponent<XChatPage>());
        // The talk board is built by ChatParts first, then deactivated so it starts hidden.
        q.talkBoard.SetActive(false);
        // The board rows are prefabs of their own, instantiated into the grids.
        q.messageRollPrefab = Prefab("MessageRoll", roll =>
        {
            roll.AddComponent<UIWidget>();
            roll.AddComponent<UIDragScrollView>();
            Add<UISprite>(roll, "icon");
            Add<UILabel>(roll, "label");
            roll.AddComponent<MessageRoll>();
        });
        Engine.FillReferences(q);
        q.sData.gameObject.AddComponent<UIPanel>();
        Set(q, "hidingLabel", Hiding(q.gameObject));
        // The log button is wired but its object is switched off right away. The talk button stays
        // visible.
        Button(q, "logBtn", "LogBtn").gameObject.SetActive(false);
        Button(q, "talkBtn", "TalkBtn");
        Button(q, "FastGame", "FastGame");
        Button(q, "SkipGame", "SkipGame");
        Button(q, "QuestList", "SwitchToQuestListPage");
        Button(q, "Statistics", "GetStatisticsData");
        Button(q, "Help", "ExplainWindow");
        Button(q.sData, "Close", "CloseData");
        // Both toggles sit on the statistics panel and call the InfoToggle and DataToggle handlers
        // of sData.
        Wire(Add<UIToggle>(q.sData.gameObject, "InfoToggle"), q.sData, "InfoToggle");
        Wire(Add<UIToggle>(q.sData.gameObject, "DataToggle"), q.sData, "DataToggle");
        // These seven labels go under GameInfo, with names kept as they stand, including
        // sirverball_label_avg.
        foreach (string cell in new[] { "games_label_avg", "winrate_label_avg", "exp_label_avg", "time_label_avg", "card_label_avg", "sirverball_label_avg", "previewData_label" })
            Add<UILabel>(q.sData.gameInfo, cell);
        SceneController scene = q.sceneController;
        scene.gameObject.AddComponent<XAudio>();
        // Only single GameObject and AnimationClip fields match. Array fields such as runner are
        // skipped and filled later. Each GameObject field must already hold an object, since
        // Animated calls GetComponent on it.
        foreach (FieldInfo f in typeof(SceneController).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.FieldType == typeof(GameObject))
                Animated((GameObject)f.GetValue(scene));
            else if (f.FieldType == typeof(AnimationClip))
                f.SetValue(scene, new AnimationClip { name = f.Name });
        }
        // The door, skill, board and stolen objects each get a UIPanel.
        foreach (GameObject g in new[] { scene.door, scene.skill, scene.board, scene.stolen })
            g.AddComponent<UIPanel>();
        scene.eventFont.AddComponent<UnitySpineImporter.SkinController>();
        scene.counter.text = "-1";
        // The statistics panel's labels, found by path in StatisticsData.SetDataReference.
        foreach (string row in new[] { "Run", "Hit", "Error" })
            foreach (string side in new[] { "away", "home" })
                Add<UILabel>(q.sData.gameObject, "GameData/data/" + row + "/" + side);
        // The loop adds ten innings with three cells each, 30 labels in all. For example, i = 1
        // gives GameData/data/Inning1/away, /home and /Inning.
        for (int i = 1; i <= 10; i++)
            foreach (string cell in new[] { "away", "home", "Inning" })
                Add<UILabel>(q.sData.gameObject, "GameData/data/Inning" + i + "/" + cell);
        Add<UILabel>(q.sData.gameObject, "GameData/Title/awayName");
        Add<UILabel>(q.sData.gameObject, "GameData/Title/homeName");
        // These four objects get pose recorders here. The runners get theirs inside the loop
        // below.
        foreach (GameObject g in new[] { scene.Actor_r, scene.board, scene.game_staremd, scene.door })
            g.AddComponent<DressPoseRecorder>();
        // The runner arrays hold four entries and Run_anchor holds five. They are assigned after
        // the reflection loop, which would have skipped them anyway.
        scene.runner = new GameObject[4];
        scene.Run_anchor = new Transform[5];
        scene.runnerSprite = new UI2DSprite[4];
        scene.runnerID = new string[4];
        scene.runnerKey = new string[4];
        for (int i = 0; i < 4; i++)
        {
            // Runner0 to Runner3 each get the full clip set through Animated, plus an Icon sprite
            // that fills the matching runnerSprite slot.
            scene.runner[i] = Animated(Child(scene.gameObject, "Runner" + i)).gameObject;
            scene.runnerSprite[i] = Add<UI2DSprite>(scene.runner[i], "Icon");
            scene.runner[i].AddComponent<DressPoseRecorder>();
        }
        for (int i = 0; i < 5; i++)
            scene.Run_anchor[i] = Child(scene.gameObject, "RunAnchor" + i).transform;
        Animated(Child(scene.skill, "skill_start"));
        // The three suns are taken in this order: Left, Middle, Right.
        scene.Suns = new[] { Child(scene.Sun, "Left"), Child(scene.Sun, "Middle"), Child(scene.Sun, "Right") };
        scene.skillSprite = new[] { Add<UI2DSprite>(scene.skill, "Sprite") };
    }

    // A label that measures a board line: one line of text is 30 high.
    static UILabel Hiding(GameObject parent)
    {
        // With width fixed at 600 and ResizeHeight set, the label's height grows with its text. It
        // stays disabled, so it is never drawn. The replay page and the chat page each get their
        // own instance.
        UILabel l = Add<UILabel>(parent, "hidingLabel");
        l.fontSize = 30;
        l.width = 600;
        l.overflowMethod = UILabel.Overflow.ResizeHeight;
        l.enabled = false;
        return l;
    }

    // The scoreboard: names, icons and batting orders in a flipping panel for each side, the out
    // and base markers.
    static QuestInfo QuestInfoParts(GameObject go)
    {
        QuestInfo info = go.AddComponent<QuestInfo>();
        foreach (string side in new[] { "L", "R" })
        {
            // Names are built from the side. For example, "L" gives the panel Player_L and the
            // fields teamPlayerName_L, teamPlayerIcon_L and teamPlayerPosition_L, each on a child
            // of the same name.
            GameObject panel = Child(go, "Player_" + side);
            panel.AddComponent<FlipEffect>();
            Set(info, "teamPlayerName_" + side, Add<UILabel>(panel, "teamPlayerName_" + side));
            Set(info, "teamPlayerIcon_" + side, Add<UITexture>(panel, "teamPlayerIcon_" + side));
            Set(info, "teamPlayerPosition_" + side, Add<UILabel>(panel, "teamPlayerPosition_" + side));
        }
        GameObject[] outs = new GameObject[3], bases = new GameObject[3];
        // There are three out markers and three base markers. For example, i = 0 gives Outs/Out1
        // and Bases/Base1.
        for (int i = 0; i < 3; i++)
        {
            outs[i] = Add<UISprite>(go, "Outs/Out" + (i + 1)).gameObject;
            bases[i] = Add<UISprite>(go, "Bases/Base" + (i + 1)).gameObject;
        }
        Set(info, "outsList", outs);
        Set(info, "baseList", bases);
        // This runs after outsList and baseList are set by name.
        Engine.FillReferences(info);
        return info;
    }

    // The talk board: the chat lines, the text field and its send button.
    static void ChatParts(XChatPage chat)
    {
        // The chat row is a prefab of its own, passed into the field chatRollPrefab by name rather
        // than built as a child.
        Set(chat, "chatRollPrefab", Prefab("ChatRoll", roll =>
        {
            roll.AddComponent<UIWidget>();
            roll.AddComponent<UIDragScrollView>();
            Add<UILabel>(roll, "label");
            roll.AddComponent<ChatRoll>();
        }));
        Set(chat, "hidingLabel", Hiding(chat.gameObject));
        Engine.FillReferences(chat);
        // The text field is looked up after FillReferences. Its onChange calls the chat page's
        // TextFieldOnChange.
        UIInput field = Get<UIInput>(chat, "my_TextField");
        EventDelegate.Add(field.onChange, new EventDelegate(chat, "TextFieldOnChange"));
        // The send button and the world and league channel buttons each call the handler of the
        // same name on the chat page.
        Button(chat, "SendBtn", "SendTextToServer");
        Button(chat, "WorldChannel", "WorldChannel");
        Button(chat, "LeagueChannel", "LeagueChannel");
    }
}
