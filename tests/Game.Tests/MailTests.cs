/*
 * Drives the mail box, task list and month sign-in windows with a fresh Play per test. Each test
 * logs in as a guest, runs console lines or sends messages, then reads window state, labels, row
 * components and the requests the test server recorded. Rows are gathered in hierarchy order
 * through Rows, so each expectation lists them top to bottom. Tests that need a failing or
 * different reply edit the copied data folder. They do this either through the Play constructor's
 * callback before the server starts, or with Play.Replace between steps.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// New-mail dot, mail box, read/delete/claim mail, task list and rewards, month sign-in.
public class MailTests
{
    const string Home = "Lobby/UI Root/Camera/MenuManager/HomePage(Clone)";
    const string Box = "Main/m_mailBoxWindow";
    /// <summary>
    /// A plain Row path reaches the first mail row, and a trailing "[n]", as in Row + "[3]", picks
    /// the nth sibling of that name.
    /// </summary>
    const string Row = Box + "/ListGrid/MailItem(Clone)";
    const string Tasks = "Main/m_taskListWindow";
    const string Month = "Main/m_monthcheckWindow";

    /// <summary>
    /// Collects every T under path in hierarchy order, which the Equal checks below take as the
    /// rows' display order.
    /// </summary>
    static T[] Rows<T>(string path) where T : Component
    {
        return Session.Find(path).GetComponentsInChildren<T>();
    }

    /// <summary>
    /// True while the home page's red point sprite is drawn, the marker that new mail waits.
    /// </summary>
    static bool Dot()
    {
        return Session.Find(Home + "/MailBoxRedPoint").GetComponent<UI2DSprite>().enabled;
    }

    [Fact]
    public void MailBoxListsTheValidMailsNewestFirstAndClosingItPutsOutTheNewMailDot()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            // Login itself fetches the mailbox, so the dot can be lit before the box is ever
            // opened.
            Assert.Contains("api/mailbox", play.Sent());
            Assert.True(Dot());

            play.Do("click " + Home + "/MailButton", "wait 1");
            Assert.True(play.IsOpen(Box));
            // Screen lines read "path: text", plus "open: path" lines for open windows. Dropping
            // the latter and cutting after the first ": " leaves each row's title, then its
            // message, for three mails, newest first.
            Assert.Equal(new[] { "新手禮包", "送你新手禮物", "維護公告", "明日上午維護兩小時", "歡迎加入", "歡迎來到洛陽赤兔！" },
                play.Screen(Box).Where(l => !l.StartsWith("open:")).Select(l => l.Substring(l.IndexOf(": ") + 2)));
            MailItem[] rows = Rows<MailItem>(Box);
            // Only the newest mail, the gift, shows its gift part; the other two show a plain
            // message part.
            Assert.Equal(new[] { true, false, false }, rows.Select(r => r.GiftState.activeSelf));
            Assert.Equal(new[] { false, true, true }, rows.Select(r => r.MessageState.activeSelf));

            play.Do("click " + Box + "/CloseButton", "wait 1");
            Assert.False(play.IsOpen(Box));
            // Three mailbox requests in all: the one from login plus those made while opening and
            // closing the box.
            Assert.Equal(3, play.Sent().Count(p => p == "api/mailbox"));
            // Closing the box puts the dot out even though the gift has not been claimed.
            Assert.False(Dot());
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ReadingAGiftMailListsItsRewards()
    {
        using (Play play = new Play())
        {
            // Row with no index is the first row, the gift mail.
            play.GuestLogin().Do("click " + Home + "/MailButton", "wait 1", "click " + Row + "/ReadButton", "wait 1");

            Assert.True(play.IsOpen("Main/m_mailMessageWindow"));
            Assert.Equal("新手禮包", play.Label("Main/m_mailMessageWindow/MailTitle"));
            // Each reward takes one line of "kind, name * count" closed by a newline, so the text
            // ends with "\n".
            Assert.Equal("球員卡, 孫權(3星) * 1\n道具, 經驗卡 * 2\n碎片, 呂蒙(4星) * 5\n", play.Label("Main/m_mailMessageWindow/MailMessage"));
            Assert.True(Session.Find("Main/m_mailMessageWindow/GiftState").activeSelf);
        }
    }

    [Fact]
    public void DeletedMailsLeaveTheList()
    {
        using (Play play = new Play())
        {
            // The reply lists no mail: the others stay as they were.
            play.GuestLogin().Do("click " + Home + "/MailButton", "wait 1", "click " + Row + "[3]/DeleteButton", "wait 1");
            // The third row is the oldest mail, m001, and the delete form carries its id.
            Assert.Equal("m001", play.LastForm("api/deletemail")["mailid"]);
            Assert.Equal(new[] { "新手禮包", "維護公告" }, Rows<MailItem>(Box).Select(r => r.TitleLabel.text));

            // After the first delete only two rows remain, so [2] is now the notice mail; deleting
            // it from its message window also closes that window.
            play.Do("click " + Row + "[2]/ReadButton", "wait 1", "click Main/m_mailMessageWindow/DeleteButton", "wait 1");
            Assert.Equal("m003", play.LastForm("api/deletemail")["mailid"]);
            Assert.False(play.IsOpen("Main/m_mailMessageWindow"));
            Assert.Equal(new[] { "新手禮包" }, Rows<MailItem>(Box).Select(r => r.TitleLabel.text));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void FailedDeleteShowsTheErrorPopup()
    {
        // The callback runs before the server starts, so no delete reply exists and the server
        // answers with its "not served" error.
        using (Play play = new Play(data => File.Delete(Path.Combine(data, "api", "deletemail.json"))))
        {
            play.GuestLogin().Do("click " + Home + "/MailButton", "wait 1", "click " + Row + "/DeleteButton", "wait 1");

            Assert.True(play.IsOpen("Main/m_checkWindow"));
            Assert.Equal("api/deletemail is not served", play.Label("Main/m_checkWindow/m_des"));
            // Unlike the other tests, this one checks only that no logged error mentions an
            // exception.
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }

    [Fact]
    public void ClaimingAGiftFillsTheBackpackAndRefreshesTheBox()
    {
        using (Play play = new Play())
        {
            // Receive on the first row claims the gift mail, m002.
            play.GuestLogin().Do("click " + Home + "/MailButton", "wait 1", "click " + Row + "/GiftState/ReceiveButton", "wait 1");

            Assert.Equal("m002", play.LastForm("api/recievegift")["mailid"]);
            // The hint repeats the reward lines shown in the gift's message window.
            Assert.True(play.Hint("球員卡, 孫權(3星) * 1\n道具, 經驗卡 * 2\n碎片, 呂蒙(4星) * 5\n"));
            // Counts are read back from the user manager after the claim reply, so they check the
            // backpack itself, not the screen.
            Assert.Equal(7, XMain.instance.usrMgr.GetItemByID("it003").Count);
            Assert.Equal(17, XMain.instance.usrMgr.GetPlayerDebris("pd001").Count);
            // The claimed mail leaves the list, and the other two keep newest-first order.
            Assert.Equal(new[] { "維護公告", "歡迎加入" }, Rows<MailItem>(Box).Select(r => r.TitleLabel.text));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TaskListTabsShowTheirTasks()
    {
        using (Play play = new Play())
        {
            play.GuestLogin().Do("click " + Home + "/TaskButton", "wait 1");
            Assert.True(play.IsOpen(Tasks));
            TaskItem[] rows = Rows<TaskItem>(Tasks);
            Assert.Equal(new[] { "球隊等級5", "球隊等級10", "球隊等級3" }, rows.Select(r => r.TitleLabel.text));
            Assert.Equal(new[] { "球隊等級達到5級", "球隊等級達到10級", "球隊等級達到3級" }, rows.Select(r => r.DescLabel.text));
            // Each row shows exactly one of its three buttons. ReachButton is the one that claims,
            // and RewardButton is what a claimed row shows, as the claim test below confirms.
            Assert.Equal(new[] { true, false, false }, rows.Select(r => r.ReachButton.activeSelf));
            Assert.Equal(new[] { false, true, false }, rows.Select(r => r.NoButton.activeSelf));
            Assert.Equal(new[] { false, false, true }, rows.Select(r => r.RewardButton.activeSelf));

            // Switching tabs refills the same grid with no wait in between.
            play.Do("click " + Tasks + "/DailyToggle");
            Assert.Equal(new[] { "每日比賽", "每日登入" }, Rows<TaskItem>(Tasks).Select(r => r.TitleLabel.text));
            // Screen paths index a sibling only from the second on: this is the second row's
            // reward tag, while the achievement tab's single row below carries no index.
            Assert.Contains(Tasks + "/ListGrid/TaskItem(Clone)[2]/ItemArea/Reward1/ItemNameTag: 4星 姜維 碎片", play.Screen(Tasks));

            play.Do("click " + Tasks + "/AchievementToggle");
            Assert.Equal(new[] { "首次勝利" }, Rows<TaskItem>(Tasks).Select(r => r.TitleLabel.text));
            Assert.Contains(Tasks + "/ListGrid/TaskItem(Clone)/ItemArea/Reward1/ItemNameTag: 3星 孫權 卡片", play.Screen(Tasks));
        }
    }

    [Fact]
    public void ReopenedTaskListShowsTheNewReply()
    {
        using (Play play = new Play())
        {
            play.GuestLogin().Do("click " + Home + "/TaskButton", "wait 1", "click " + Tasks + "/CloseButton", "wait 1");
            // The quotes in the search text limit the match to that exact JSON string. The test
            // expects the server to read the edited file on the next request.
            Play.Replace(play.Data, "api/task.json", "\"球隊等級10\"", "\"球隊等級20\"");
            // The new task is put first in TaskList, yet the expected list ends with it, so rows
            // do not follow the reply's array order.
            Play.Replace(play.Data, "api/task.json", "\"TaskList\": [", "\"TaskList\": [{\"TaskCode\": \"T009\", \"TaskCategory\": \"00\", \"TaskName\": \"球隊等級8\", \"State\": \"00\"},");
            play.Do("click " + Home + "/TaskButton", "wait 1");
            // The renamed task keeps its place as the second row.
            Assert.Equal(new[] { "球隊等級5", "球隊等級20", "球隊等級3", "球隊等級8" }, Rows<TaskItem>(Tasks).Select(r => r.TitleLabel.text));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ClaimingATaskRewardShowsTheRewardsAndRefreshesTheList()
    {
        using (Play play = new Play())
        {
            play.GuestLogin().Do("click " + Home + "/TaskButton", "wait 1",
                "click " + Tasks + "/ListGrid/TaskItem(Clone)/ReachButton", "wait 1");

            // The first row's ReachButton claims task T001.
            Assert.Equal("T001", play.LastForm("api/taskreward")["taskcode"]);
            string hints = Home + "/m_playerInfo/HintMessagePrefab/Grid/";
            // Reward hints appear on the home page's player info grid, one roll per reward,
            // numbered from 0.
            Assert.Contains(hints + "hintMessageRoll0/label: 500 銀球", play.Screen(Home));
            Assert.Contains(hints + "hintMessageRoll1/label: 50 經驗", play.Screen(Home));
            Assert.Equal(6, XMain.instance.usrMgr.GetItemByID("it003").Count);
            // The claimed row stays first, now showing RewardButton in place of ReachButton.
            TaskItem first = Rows<TaskItem>(Tasks)[0];
            Assert.True(first.RewardButton.activeSelf);
            Assert.False(first.ReachButton.activeSelf);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void MonthSignInOpensAfterLoginAndClaimsToday()
    {
        using (Play play = new Play())
        {
            // The month window comes up once the offline data window shown after login is
            // dismissed.
            play.GuestLogin().Do("click Main/m_offlineDataWindow/m_okImgBut", "wait 1");

            Assert.True(play.IsOpen(Month));
            Assert.Equal("3", play.Label(Month + "/timeslabel"));
            // Opening after login makes exactly one sign-in request.
            Assert.Equal(1, play.Sent().Count(p => p == "api/signreward"));
            MonthCheckItem[] rows = Rows<MonthCheckItem>(Month);
            Assert.Equal(7, rows.Length);
            // The first two days are checked; the third, rows[2], is not yet checked but plays its
            // sign-up animation.
            Assert.Equal(new[] { true, true, false, false, false, false, false },
                rows.Select(r => r.transform.Find("checkIcon").GetComponent<UISprite>().enabled));
            Assert.True(rows[2].transform.Find("signUpAni").gameObject.activeSelf);

            // The sign-up clip's event (console: send <day 3 row> ShowGetItemLog).
            rows[2].SendMessage("ShowGetItemLog");
            // One wait lets the claim be handled before the hint and the check mark are read.
            play.Do("wait 1");
            Assert.True(play.Hint("獲得：經驗卡 x2"));
            Assert.True(rows[2].transform.Find("checkIcon").GetComponent<UISprite>().enabled);
            Assert.Equal(7, XMain.instance.usrMgr.GetItemByID("it003").Count);

            play.Do("click " + Month + "/CloseButton", "click " + Home + "/MonthCheckButton");
            Assert.True(play.IsOpen(Month));
            // Reopening from the home page's button sends no further sign-in request, so the count
            // stays at one.
            Assert.Equal(1, play.Sent().Count(p => p == "api/signreward"));
            Assert.Empty(Engine.Errors);
        }
    }

    // Each row's day label is the localized text with the row's day filled in.
    [Fact]
    public void MonthSignInRowsShowTheirDays()
    {
        using (Play play = new Play())
        {
            play.GuestLogin().Do("click Main/m_offlineDataWindow/m_okImgBut", "wait 1");
            // Labels keeps screen order, so the days run 1 to 7 top to bottom.
            Assert.Equal(new[] { "第1天", "第2天", "第3天", "第4天", "第5天", "第6天", "第7天" }, play.Labels(Month, "day"));
        }
    }

    // A sign-in reply with another count of days rebuilds the rows; a later Show reuses them.
    [Fact]
    public void MonthSignInReusesRebuiltRows()
    {
        // The extra day 0 entry is put first in SignList before the server starts, which makes
        // eight sign-in entries.
        using (Play play = new Play(data => Play.Replace(data, "api/signreward.json", "\"SignList\": [",
            "\"SignList\": [{\"SignID\": \"sg000\", \"RewardType\": \"02\", \"RewardCount\": 1, \"RewardId\": \"it001\", \"Day\": 0, \"State\": \"02\", \"Month\": 1},")))
        {
            play.GuestLogin().Do("click Main/m_offlineDataWindow/m_okImgBut", "wait 1");
            // Claiming the third day triggers the rebuild.
            Rows<MonthCheckItem>(Month)[2].SendMessage("ShowGetItemLog");
            play.Do("wait 1");
            MonthCheckItem[] rebuilt = Rows<MonthCheckItem>(Month);
            // Eight rows: the seven days plus the inserted entry.
            Assert.Equal(8, rebuilt.Length);

            play.Do("click " + Month + "/CloseButton", "click " + Home + "/MonthCheckButton", "wait 1");
            // Equal compares the arrays element by element, so the reopened window must hold the
            // same row objects, not new ones.
            Assert.Equal(rebuilt, Rows<MonthCheckItem>(Month));
            Assert.Empty(Engine.Errors);
        }
    }
}
