/*
 * Every test builds a fresh Play, logs in as a guest and opens the quest tab through QuestTab, so
 * each one begins on the quest page with the stub's game replaying. Some tests first edit the
 * stub's data through the Play constructor's callback, or change files in play.Data while the test
 * runs, which changes what the server sends on later requests. Time moves only through console
 * wait lines, and each check sits before or after a point in the stub's game: the steal at 25
 * seconds, the end at 55, then the countdown to the next game. Assertions read labels and screen
 * lines, the forms the server recorded, state held under XMain, and Engine.Errors.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The quest page (live replay, statistics, boards and chat, fast game, skip, resume) and
// the quest list with its plays, from the start.
public class QuestTests
{
    const string Menu = "Lobby/UI Root/Camera/MenuManager";
    /// <summary>
    /// The quest page and the quest list are clones placed under the menu manager, and these paths
    /// name those clones.
    /// </summary>
    const string Page = Menu + "/QuestPagePrefab(Clone)";
    const string List = Menu + "/QuestListPage(Clone)";

    /// <summary>
    /// Returns the same Play it was given, so a test can chain its own lines after the login and
    /// the tab switch.
    /// </summary>
    static Play QuestTab(Play play)
    {
        return play.GuestLogin().Do("click " + Menu + "/m_questToggle", "wait 1");
    }

    /// <summary>
    /// A line counts only when it ends with ": " followed by TEXT, so in effect TEXT must be a
    /// label's whole text, not a piece of it.
    /// </summary>
    static bool Board(Play play, string text)
    {
        return play.Screen(Page + "/logBoard").Any(l => l.EndsWith(": " + text));
    }

    // The quest list's rows share one name, so a row is found by its quest name.
    static Transform Row(string name)
    {
        // Session.Find is static, so this reads whichever list page is open now. First throws when
        // no row carries NAME, which fails the test at the lookup.
        return Session.Find(List).GetComponentsInChildren<QuestRoll>()
            .First(r => Text(r.transform, "QuestBtn/Name") == name).transform;
    }

    /// <summary>
    /// Looks PATH up below T rather than from the scene root, so one path reads the matching label
    /// in each row; a missing child makes GetComponent fail on null.
    /// </summary>
    static string Text(Transform t, string path)
    {
        return t.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Follows the stub's single game through its log: header names at the start, the steal and
    /// score at 25 seconds, the pitcher change, skill and final line by 55 seconds, then the
    /// countdown that asks for the next game.
    /// </summary>
    [Fact]
    public void LiveReplayFollowsTheLogThenSetsTheGameAndAsksTheNext()
    {
        using (Play play = QuestTab(new Play()))
        {
            Assert.Equal("洛陽赤兔", play.Label(Page + "/qusetInfo/teamName_L"));
            Assert.Equal("官渡守軍", play.Label(Page + "/qusetInfo/teamName_R"));
            Assert.Equal("官渡之戰", play.Label(Page + "/questMessageTitle"));

            // By 25 seconds the steal and the run it scores are on the board, and the left score
            // label reads 2.
            play.Do("wait 25");
            Assert.True(Board(play, "洛陽赤兔 下達作戰：盜壘"));
            Assert.True(Board(play, "趙雲 盜上二壘成功！"));
            Assert.True(Board(play, "洛陽赤兔 (2) : (0) 官渡守軍"));
            Assert.Equal("2", play.Label(Page + "/qusetInfo/teamScore_L"));

            // 30 more seconds puts the clock at 55, past the game's end: the end line is shown,
            // gameset has been sent, and the reward and countdown lines follow.
            play.Do("wait 30");
            Assert.True(Board(play, "官渡守軍 更換投手：袁紹 退場，審配 上場"));
            Assert.True(Board(play, "諸葛亮 發動技能「三振王」！"));
            Assert.True(Board(play, "比賽結束 洛陽赤兔 (2) : (0) 官渡守軍，洛陽赤兔 獲勝！"));
            Assert.Equal("gm001", play.LastForm("api/gameset")["gameid"]);
            Assert.Equal("2", play.Label(Page + "/sceneController/Team1score"));
            Assert.Contains(play.Screen(Page + "/logBoard"), l => l.Contains("獲得經驗值 20、銀球 300"));
            Assert.Contains(play.Screen(Page + "/logBoard"), l => l.Contains(": 下一場比賽倒數"));

            // One api/quest request came with the tab, so a count of two means the countdown asked
            // for the next game.
            play.Do("wait 12");
            Assert.Equal(2, play.Sent().Count(p => p == "api/quest"));
            Assert.Empty(Engine.Errors);
        }
    }

    // A steal of third moves the runner from second alone (the log gets one after the steal of
    // second, and the next batter sees him on third).
    [Fact]
    public void AStealOfThirdMovesOnlyTheRunnerFromSecond()
    {
        // The quest reply holds its log as a JSON string inside the JSON, so its quotes appear
        // escaped; log turns single quotes into that escaped form so these pieces match the file
        // text.
        System.Func<string, string> log = text => text.Replace("'", "\\\"");
        // The end of the steal-of-second entry, with its trailing comma, is the anchor after which
        // a steal-of-third entry is inserted.
        string stealOfSecond = log("'Desc':'趙雲 盜上二壘成功！'},");
        using (Play play = QuestTab(new Play(data => {
            Play.Replace(data, "api/quest.json", stealOfSecond, stealOfSecond + log("{'Type':'Steal','Duration':2.0,'Stolen':'Stolen23'," +
                "'Success':true,'Run':'R23','RunnerKey':['','','','pl003'],'StrategyType':'Steal','StrategyState':true," +
                "'BaseStats':'Base010','Out':'Out0','Desc':'趙雲 盜上三壘成功！'},"));
            // string.Replace changes every occurrence, so every runner array written this way now
            // has pl003 in the fourth slot instead of the third.
            Play.Replace(data, "api/quest.json", log("['pl004','','pl003','']"), log("['pl004','','','pl003']"));
        })))
        {
            // Waits in 0.1-second steps, at most 600 of them (60 seconds), until the inserted line
            // appears; if it never does, the loop just ends and the assertion below fails.
            for (int i = 0; i < 600 && !Board(play, "趙雲 盜上三壘成功！"); i++)
                play.Do("wait 0.1");
            // 4 more seconds so the runners on screen come from the entry that follows the steal.
            play.Do("wait 4");
            // A runner counts as shown when any widget under it, inactive ones included, is
            // enabled; only the third of the four may be shown.
            Assert.Equal(new[] { false, false, true, false },
                XQuestPagePrefab.Instance.sceneController.runner.Select(r => r.GetComponentsInChildren<UIWidget>(true).Any(w => w.enabled)));
        }
    }

    [Fact]
    public void StatisticsPanelShowsTheGameDataAndTheInnings()
    {
        using (Play play = QuestTab(new Play()))
        {
            // At 55 seconds the game is over; the first panel shows the per-hour and win-rate
            // averages.
            play.Do("wait 55", "click " + Page + "/Statistics", "wait 1");
            Assert.Equal("12/hr", play.Label(Page + "/sData/GameInfo/games_label_avg"));
            Assert.Equal("75%", play.Label(Page + "/sData/GameInfo/winrate_label_avg"));
            Assert.Equal("3600/hr", play.Label(Page + "/sData/GameInfo/sirverball_label_avg"));

            // DataToggle switches to the inning table, where the away side's 2 runs in the first
            // inning match its run total.
            play.Do("click " + Page + "/sData/DataToggle", "wait 1");
            Assert.Equal("2", play.Label(Page + "/sData/GameData/data/Inning1/away"));
            Assert.Equal("0", play.Label(Page + "/sData/GameData/data/Inning1/home"));
            Assert.Equal("2", play.Label(Page + "/sData/GameData/data/Run/away"));
            Assert.Equal("2", play.Label(Page + "/sData/GameData/data/Hit/away"));
            Assert.Equal("0", play.Label(Page + "/sData/GameData/data/Hit/home"));
            Assert.Equal("官渡守軍", play.Label(Page + "/sData/GameData/Title/homeName"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TalkBoardPollsTheChatAndSendsALine()
    {
        using (Play play = QuestTab(new Play()))
        {
            // Opening the board shows the stub's chat with its last line in ChatRoll3, and brings
            // up logBtn.
            play.Do("click " + Page + "/talkBtn", "wait 1");
            Assert.Equal("官渡守軍 : 下一場再來！", play.Label(Page + "/talkBoard/chatScrollGrid/ChatRoll3/label"));
            Assert.True(Session.Find(Page + "/logBtn").activeSelf);

            // The server serves the file as it is on disk when asked, so an entry inserted at the
            // head of ChatList shows up in the next poll's reply.
            Play.Replace(play.Data, "api/chatroompublic.json", "\"ChatList\": [",
                "\"ChatList\": [{\"ChatID\": \"ch009\", \"TeamName\": \"虎牢鐵騎\", \"Message\": \"再一場\", \"BuildTime\": 1735732950000},");
            // 11 seconds covers one poll: the new line lands in ChatRoll4, and the poll's chatid
            // form field carries ch003.
            play.Do("wait 11");
            Assert.Equal("虎牢鐵騎 : 再一場", play.Label(Page + "/talkBoard/chatScrollGrid/ChatRoll4/label"));
            Assert.Equal("ch003", play.LastForm("api/chatroompublic")["chatid"]);

            // type fills the text field; sending posts msg to chatpublic and adds the player's own
            // line, under the team name from the quest header, as ChatRoll5.
            play.Do("type " + Page + "/talkBoard/my_TextField 加油！", "click " + Page + "/talkBoard/SendBtn", "wait 1");
            Assert.Equal("加油！", play.LastForm("api/chatpublic")["msg"]);
            Assert.Equal("洛陽赤兔 : 加油！", play.Label(Page + "/talkBoard/chatScrollGrid/ChatRoll5/label"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TalkBoardKeepsPollingAfterAnEmptyAndAFailedReply()
    {
        // Holds the stub's chat text so it can be written back once the failed reply has been
        // served.
        string chat = null;
        using (Play play = QuestTab(new Play(data =>
        {
            chat = File.ReadAllText(Path.Combine(data, "api", "chatroompublic.json"));
            // The board opens on an empty ChatList.
            File.WriteAllText(Path.Combine(data, "api", "chatroompublic.json"), "{\"ChatList\": []}");
        })))
        {
            play.Do("click " + Page + "/talkBtn", "wait 1");
            // With the file gone, the poll within the next 11 seconds gets a failed reply.
            File.Delete(Path.Combine(play.Data, "api", "chatroompublic.json"));
            play.Do("wait 11");
            // Restoring the file lets a later poll fill the board, which shows that polling
            // survived both the empty and the failed reply.
            File.WriteAllText(Path.Combine(play.Data, "api", "chatroompublic.json"), chat);
            play.Do("wait 11");
            Assert.Equal("官渡守軍 : 下一場再來！", play.Label(Page + "/talkBoard/chatScrollGrid/ChatRoll3/label"));
            // Only errors that mention an exception fail the test; the failed reply may still log
            // an error.
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }

    [Fact]
    public void FastGameShowsTheResult()
    {
        using (Play play = QuestTab(new Play()))
        {
            // After the confirmation popup's OK, fastquestgame is sent and the offline-data window
            // shows the text the game manager stored as fastgameresult.
            play.Do("click " + Page + "/FastGame", "wait 1", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Contains("api/fastquestgame", play.Sent());
            Assert.Equal(XMain.instance.gameMgr.fastgameresult, play.Label("Main/m_offlineDataWindow/m_des"));
            Assert.StartsWith("快速比賽", play.Label("Main/m_offlineDataWindow/m_des"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void SkipGameSendsTheGameAndEndsTheReplay()
    {
        using (Play play = QuestTab(new Play()))
        {
            // At 5 seconds the game is still running, so SkipGame asks for confirmation; OK sends
            // gameskip with the game id and shows a hint.
            play.Do("wait 5", "click " + Page + "/SkipGame", "wait 1", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Equal("gm001", play.LastForm("api/gameskip")["gameid"]);
            Assert.True(play.Hint("比賽已加速完成"));

            // Within 10 more seconds the skipped game is closed with gameset.
            play.Do("wait 10");
            Assert.Contains("api/gameset", play.Sent());
            Assert.Empty(Engine.Errors);
        }
    }

    // The limits: no fast game left gives the code's hint and sends nothing; skipping while only
    // the countdown runs gives its hint.
    [Fact]
    public void FastGameAndSkipKeepTheirLimits()
    {
        // registerfast.json feeds the login, so with DailyFastGameLeft at 0 the client already
        // knows no fast game is left before it asks.
        using (Play play = QuestTab(new Play(data => Play.Replace(data, "registerfast.json", "\"DailyFastGameLeft\": 3", "\"DailyFastGameLeft\": 0"))))
        {
            // Even after OK the request is held back, and only the hint appears.
            play.Do("click " + Page + "/FastGame", "wait 1", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.DoesNotContain("api/fastquestgame", play.Sent());
            Assert.True(play.Hint("今日快速比賽次數已用完"));

            // At 56 seconds the game ended a second earlier and only the countdown runs; SkipGame
            // shows its hint with no confirmation popup, and nothing is sent.
            play.Do("wait 56", "click " + Page + "/SkipGame", "wait 1");
            Assert.True(play.Hint("目前沒有進行中的比賽"));
            Assert.DoesNotContain("api/gameskip", play.Sent());
        }
    }

    [Fact]
    public void ResumeAsksTheGameAgainAndShowsTheOfflineResult()
    {
        using (Play play = QuestTab(new Play()))
        {
            // OnApplicationPause false is the return from the background: it asks for api/quest
            // and api/offlinegame2 again, so each is counted twice, and opens the offline-data
            // window with gameMgr.offlinegamelog.
            play.Do("wait 5", "send " + Page + " OnApplicationPause false", "wait 1");
            Assert.Equal(2, play.Sent().Count(p => p == "api/quest"));
            Assert.Equal(2, play.Sent().Count(p => p == "api/offlinegame2"));
            Assert.True(play.IsOpen("Main/m_offlineDataWindow"));
            Assert.Equal(XMain.instance.gameMgr.offlinegamelog, play.Label("Main/m_offlineDataWindow/m_des"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void QuestListShowsNormalAndEliteQuestsAndItsHelp()
    {
        using (Play play = QuestTab(new Play()))
        {
            // CloseIntro runs first, so the teach window checked next is the list's own help,
            // which opens on the first visit.
            play.CloseIntro().Do("click " + Page + "/QuestList", "wait 2");
            Assert.True(play.IsOpen(List));
            // The list asks for questlist and then elitelist, in that order, as its last two
            // requests.
            Assert.Equal(new[] { "api/questlist", "api/elitelist" }, play.Sent().Skip(play.Sent().Count - 2));
            Assert.Equal("比賽中", Text(Row("官渡之戰"), "QuestBtn/State"));
            Assert.Equal("可挑戰", Text(Row("虎牢關"), "QuestBtn/State"));
            Assert.Equal("未解鎖", Text(Row("赤壁之戰"), "QuestBtn/State"));
            Assert.Equal("2", play.Label(List + "/BottomBar/Info/challengeTimesLabel"));
            Assert.Equal(XMain.instance.usrMgr.settingVO.HelpTitleQuest, play.Label("Main/m_teachWindow/m_title"));

            // Closing the help and then pressing HelpBtn brings the same help back.
            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click " + List + "/BottomBar/HelpBtn", "wait 1");
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal(XMain.instance.usrMgr.settingVO.HelpTitleQuest, play.Label("Main/m_teachWindow/m_title"));

            // specialListBtn swaps in the elite list, which replaces the normal rows, so only its
            // two rows remain under the list.
            play.Do("click " + List + "/specialListBtn", "wait 1");
            Assert.NotNull(Row("精英・長坂坡"));
            Assert.Equal(2, Session.Find(List).GetComponentsInChildren<QuestRoll>().Length);

            // BuyBtn's confirmation leads only to a hint.
            play.Do("click " + List + "/BottomBar/BuyBtn", "wait 1", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.True(play.Hint("功能建置中，敬請期待"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void PlayingAQuestABossAndAnEliteKeepsTheirCodes()
    {
        using (Play play = QuestTab(new Play()))
        {
            play.Do("click " + Page + "/QuestList", "wait 2");
            // Playing a quest from its QuestBtn sends the quest's code with playquest, stores it
            // as PlayQuestCode, and leaves the quest tab selected.
            play.Click(Row("虎牢關").Find("QuestBtn")).Do("wait 1");
            Assert.Equal("Q0102", play.LastForm("api/playquest")["questcode"]);
            Assert.Equal("Q0102", XMain.instance.QuestMgr.PlayQuestCode);
            Assert.True(XLobby.instance.m_menuManager.m_questToggle.value);

            play.Do("click " + Page + "/QuestList", "wait 2");
            // The boss button uses playboss with that row's quest code and sets the next-game
            // line.
            play.Click(Row("官渡之戰").Find("BossBtn")).Do("wait 1");
            Assert.Equal("Q0103", play.LastForm("api/playboss")["questcode"]);
            Assert.Equal("下一場：官渡之戰的Boss", play.Label(Page + "/nextGameInfo"));

            play.Do("click " + Page + "/QuestList", "wait 2", "click " + List + "/specialListBtn", "wait 1");
            // An elite boss goes through playelite and its own PlayEliteQuestCode, leaving
            // PlayQuestCode at the last normal quest.
            play.Click(Row("精英・長坂坡").Find("BossBtn")).Do("wait 1");
            Assert.Equal("E0101", play.LastForm("api/playelite")["questcode"]);
            Assert.Equal("E0101", XMain.instance.QuestMgr.PlayEliteQuestCode);
            Assert.Equal("Q0103", XMain.instance.QuestMgr.PlayQuestCode);

            // The list still opens after all three plays, and the page title still names the quest
            // from the start.
            play.Do("click " + Page + "/QuestList", "wait 2");
            Assert.True(play.IsOpen(List));
            Assert.Equal("官渡之戰", play.Label(Page + "/questMessageTitle"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void AfterABossPlayTheHomeHeaderShowsTheWholeTeam()
    {
        using (Play play = QuestTab(new Play()))
        {
            play.Do("click " + Page + "/QuestList", "wait 2");
            // After the boss play the home page is opened, and its header then reads team name,
            // level, silver and power.
            play.Click(Row("官渡之戰").Find("BossBtn")).Do("wait 1", "click " + Menu + "/m_homeToggle", "wait 2");
            string info = Menu + "/HomePage(Clone)/m_playerInfo/";
            Assert.Equal("洛陽赤兔", play.Label(info + "TeamID/TeamID"));
            Assert.Equal("5", play.Label(info + "TeamLevel/TeamLevel"));
            Assert.Equal("52000", play.Label(info + "Silver/SilverBall"));
            Assert.Equal("11346", play.Label(info + "TeamPower/TeamPower"));
            Assert.Empty(Engine.Errors);
        }
    }
}
