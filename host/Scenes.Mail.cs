// Mail box, task list and month sign-in: their windows' parts in scene "Main", their row prefabs
// and the home page buttons that open them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static partial void MailPrefabs()
    {
        // The three row prefabs are registered lazily: each builder runs only when its path's
        // factory is invoked.
        Engine.RegisterPrefab("Prefabs/MailItem", () => Prefab("MailItem", MailItemPrefab));
        Engine.RegisterPrefab("Prefabs/TaskItem", () => Prefab("TaskItem", TaskItemPrefab));
        Engine.RegisterPrefab("Prefabs/MonthCheckItem", () => Prefab("MonthCheckItem", MonthCheckItemPrefab));
    }

    static partial void MailMain(GameObject main, XMain xmain)
    {
        Button(xmain.m_mailBoxWindow, "CloseButton", "Close");

        XMailMessageWindow message = xmain.m_mailMessageWindow;
        Button(message, "CloseButton", "Close");
        // The message window has a DeleteButton besides its close button. Its handler is
        // DeleteMailItem on the window.
        Button(message, "DeleteButton", "DeleteMailItem");

        XTaskListWindow tasks = xmain.m_taskListWindow;
        Button(tasks, "CloseButton", "Close");
        Tabs(tasks, tasks.DailyToggle, "OnDailyActive", tasks.LevelToggle, "OnLevelActive", tasks.AchievementToggle, "OnAchievementActive");
        // The level tab, the second of the three toggles, is the one marked to start active. The
        // daily tab, listed first, is not.
        tasks.LevelToggle.startsActive = true;

        // The month sign-in window never fades in: it has no pop-up animator to hide its panel.
        Object.DestroyImmediate(xmain.m_monthcheckWindow.GetComponent<XScalePopUpAnimator>());
        Button(xmain.m_monthcheckWindow, "CloseButton", "Close");
    }

    static partial void MailLobby(GameObject lobby, XMenuManager menu, List<XPage> pages)
    {
        // First() throws when pages holds no XHomePage. MailLobby therefore has to run after the
        // home page has been added to the list.
        XHomePage home = pages.OfType<XHomePage>().First();
        Engine.BuildPrefab(() =>
        {
            Button(home, "MailButton", "OpenMailBoxWindows");
            Button(home, "TaskButton", "OpenTaskListWindows");
            Button(home, "MonthCheckButton", "OpenMonthCheckWindow");
            // The mail red point starts disabled.
            home.MailBoxRedPoint.enabled = false;
            return home;
        });
    }

    static void MailItemPrefab(GameObject go)
    {
        go.AddComponent<UIDragScrollView>();
        // The drag scroll view is added before the MailItem component. The three buttons include
        // the receive button nested under GiftState.
        MailItem item = Add<MailItem>(go, "");
        Button(item, "ReadButton", "OnReadButtonClick");
        Button(item, "DeleteButton", "OnDeleteButtonClick");
        Button(item, "GiftState/ReceiveButton", "OnReceiveGiftButtonClick");
    }

    static void TaskItemPrefab(GameObject go)
    {
        go.AddComponent<UIDragScrollView>();
        TaskItem item = Add<TaskItem>(go, "");
        // The button path is each button object's own name. The three buttons share one handler,
        // so renaming one of those objects changes the path looked up here.
        foreach (GameObject b in new[] { item.NoButton, item.ReachButton, item.RewardButton })
            Button(item, b.name, "OnTaskItemButtonClick");
        // RewardList starts empty and gets three CommonItems under ItemArea. For example, i = 0
        // gives the child "Reward1" and i = 2 gives "Reward3".
        item.RewardList = new List<CommonItem>();
        for (int i = 0; i < 3; i++)
            item.RewardList.Add(Add<CommonItem>(item.ItemArea.gameObject, "Reward" + (i + 1)));
    }

    static void MonthCheckItemPrefab(GameObject go)
    {
        MonthCheckItem item = Add<MonthCheckItem>(go, "");
        Button(item, "", "RequestSignReward");
        // The four border sprites sit under a Border child: BorderL, BorderR, FrameL and FrameR.
        foreach (string part in new[] { "BorderL", "BorderR", "FrameL", "FrameR" })
            Add<UISprite>(go, "Border/" + part);
        // The sign-up animation gets a single named clip, sign_up. Its object is then deactivated,
        // so it starts hidden.
        Animation sign = Child(go, "signUpAni").GetComponent<Animation>();
        sign.clip = new AnimationClip { name = "sign_up" };
        sign.gameObject.SetActive(false);
    }
}
