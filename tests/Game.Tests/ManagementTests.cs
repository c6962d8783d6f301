/*
 * Drives the management page from a guest login and checks its tabs, help windows, team record
 * values, lineup edits with their requests, tactic slots, the player detail and a failed stats
 * load. Open and Cards are the shared steps. Open logs in, opens the page, which requests
 * teamstats, and can also open a tab. Cards reads a lineup page's names in slot order, so lists
 * can be compared before and after a change. Several tests change or delete data files through the
 * Play constructor, so a reply differs or is missing and the test checks how the page copes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The management page, its tabs, the lineup pages (drag and drop, auto-arrange, switch
// player), tactics and the player detail, from the start.
public class ManagementTests
{
    /// <summary>
    /// Every path below starts from this menu manager, and the tag pages sit under the page's
    /// TagManager.
    /// </summary>
    const string Menu = "Lobby/UI Root/Camera/MenuManager";
    const string Page = Menu + "/ManagementPage(Clone)";
    const string Tags = Page + "/TagManager";
    const string Fielder = Tags + "/FielderTagPage(Clone)";
    const string Pitcher = Tags + "/PitcherTagPage(Clone)";
    const string Order = Tags + "/OrderTagPage(Clone)";

    // Guest login, then the management tab of the menu (and a tab of the page).
    static Play Open(Play play, string tab = null)
    {
        play.GuestLogin().Do("click " + Menu + "/m_managementToggle", "wait 1");
        // tab is the toggle's object name under the page, e.g. m_fielderToggle; with null the page
        // stays on the tab it opens with, the pitcher tab.
        if (tab != null)
            play.Do("click " + Page + "/" + tab, "wait 1");
        return play;
    }

    // The player names of the cards on a lineup page, in the order of its slots.
    static List<string> Cards(Play play, string page)
    {
        // Labels are gathered under Container in slot order, so on the fielder page index 3 is the
        // C slot.
        return play.Labels(page + "/Container", "NameLabel");
    }

    [Fact]
    public void ManagementOpensOnThePitcherTabWithItsHelpAndSwitchesTabs()
    {
        using (Play play = new Play())
        {
            // The intro help is closed first: the management help opens over no other window.
            play.GuestLogin().CloseIntro().Do("click " + Menu + "/m_managementToggle", "wait 1");
            // Opening sends teamstats and shows the pitcher tab, with its help on this first
            // visit.
            Assert.Contains("api/teamstats", play.Sent());
            Assert.True(play.IsOpen(Pitcher));
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal("佈陣說明", play.Label("Main/m_teachWindow/m_title"));

            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1");
            Assert.False(play.IsOpen("Main/m_teachWindow"));
            play.Do("click " + Page + "/HelpButton", "wait 1");
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal("佈陣說明", play.Label("Main/m_teachWindow/m_title"));

            foreach (string tab in new[] { "TeamRecord", "Strategy", "Fielder", "Order", "Pitcher" })
            {
                // Toggle names are built from the tab names, so TeamRecord gives
                // m_teamRecordToggle.
                play.Do("click " + Page + "/m_" + char.ToLower(tab[0]) + tab.Substring(1) + "Toggle", "wait 1");
                Assert.True(play.IsOpen(Tags + "/" + tab + "TagPage(Clone)"), tab);
                // Only one open line sits under TagManager, so switching closes the previous tag
                // page.
                Assert.Single(play.Screen(Tags), l => l.StartsWith("open: "));
            }

            // The second visit: no help by itself.
            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click " + Menu + "/m_homeToggle", "wait 1",
                "click " + Menu + "/m_managementToggle", "wait 1");
            Assert.True(play.IsOpen(Pitcher));
            Assert.False(play.IsOpen("Main/m_teachWindow"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TeamRecordShowsTheSeasonFromTeamStats()
    {
        using (Play play = new Play())
        {
            Open(play, "m_teamRecordToggle");
            string record = Tags + "/TeamRecordTagPage(Clone)/Record_";
            // WPCT is wins over games: 12 / 20 = 0.600.
            Assert.Equal(new[] { "20", "0.600", "12", "8" }, new[] { "G", "WPCT", "W", "L" }.Select(l => play.Label(record + l)));
            // Pitching labels carry the P_ prefix and hitting labels the H_ prefix.
            Assert.Equal(new[] { "5", "178.1", "3.23", "64", "160", "14", "52", "141" },
                new[] { "SV", "IP", "ERA", "ER", "H", "HR", "BB", "SO" }.Select(l => play.Label(record + "P_" + l)));
            Assert.Equal(new[] { "0.287", "690", "98", "92", "61", "120", "198", "21", "0.443", "18", "6", "11" },
                new[] { "AVG", "AB", "R", "RBI", "BB", "SO", "H", "HR", "SLG", "SB", "CS", "E" }.Select(l => play.Label(record + "H_" + l)));
        }
    }

    // Each lineup page sends its own request for a swap; a card dropped on itself goes back.
    [Fact]
    public void DraggingACardOntoAnotherSwapsThemOnEachLineupPage()
    {
        using (Play play = new Play())
        {
            Open(play);
            Assert.Equal(new[] { "諸葛亮", "司馬懿", "周瑜", "陸遜", "郭嘉", "龐統", "荀彧", "魯肅", "賈詡", "徐庶", "曹操" }, Cards(play, Pitcher));
            // Dropping SP1 on CP swaps the first and last pitchers, so pl010 and pl020 trade
            // places in the 11-id list.
            play.Do("drag " + Pitcher + "/PositionSP1 " + Pitcher + "/PositionCP", "wait 1");
            Assert.Equal("pl020,pl011,pl012,pl013,pl014,pl015,pl016,pl017,pl018,pl019,pl010", play.LastForm("api/setallpitcher")["playerid"]);
            Assert.Equal(new[] { "曹操", "司馬懿", "周瑜", "陸遜", "郭嘉", "龐統", "荀彧", "魯肅", "賈詡", "徐庶", "諸葛亮" }, Cards(play, Pitcher));

            // Slots 1B, 2B, 3B, C, SS, LF, RF, CF, DH; the request's positions 1..9: C, 1B, 2B, 3B, SS, RF, CF, LF, DH.
            play.Do("click " + Page + "/m_fielderToggle", "wait 1");
            Assert.Equal(new[] { "許褚", "趙雲", "馬超", "張飛", "黃忠", "關羽", "典韋", "呂布", "張遼" }, Cards(play, Fielder));
            // Dropping 1B on C makes the request's first id (C) pl002 and its second (1B) pl001,
            // while the shown list swaps the names at indices 0 and 3.
            play.Do("drag " + Fielder + "/Position1B " + Fielder + "/PositionC", "wait 1");
            Assert.Equal("pl002,pl001,pl003,pl004,pl005,pl008,pl007,pl006,pl009", play.LastForm("api/setallfielder")["playerid"]);
            Assert.Equal(new[] { "張飛", "趙雲", "馬超", "許褚", "黃忠", "關羽", "典韋", "呂布", "張遼" }, Cards(play, Fielder));

            string[] order = { "趙雲", "馬超", "關羽", "呂布", "張遼", "張飛", "許褚", "黃忠", "典韋" };
            // Order2 dropped on itself sends nothing and leaves the order as it was.
            play.Do("click " + Page + "/m_orderToggle", "wait 1", "drag " + Order + "/Order2 " + Order + "/Order2", "wait 1");
            Assert.DoesNotContain("api/switchbatterorder", play.Sent());
            Assert.Equal(order, Cards(play, Order));
            // Order1 dropped on Order3 swaps the first and third batters, so pl003 moves from
            // first to third.
            play.Do("drag " + Order + "/Order1 " + Order + "/Order3", "wait 1");
            Assert.Equal("pl006,pl004,pl003,pl007,pl009,pl001,pl002,pl005,pl008", play.LastForm("api/switchbatterorder")["batorders"]);
            Assert.Equal(new[] { "關羽", "馬超", "趙雲", "呂布", "張遼", "張飛", "許褚", "黃忠", "典韋" }, Cards(play, Order));
            Assert.Empty(Engine.Errors);
        }
    }

    // A refused lineup change leaves the lineup as the server keeps it.
    [Fact]
    public void RefusedLineupChangesLeaveTheLineupAsItWas()
    {
        // Deleting the three lineup replies makes each of these changes fail.
        using (Play play = new Play(data => { foreach (string api in new[] { "setallpitcher", "setallfielder", "switchbatterorder" }) File.Delete(Path.Combine(data, "api", api + ".json")); }))
        {
            string[] pitchers = { "諸葛亮", "司馬懿", "周瑜", "陸遜", "郭嘉", "龐統", "荀彧", "魯肅", "賈詡", "徐庶", "曹操" };
            Open(play).Do("drag " + Pitcher + "/PositionSP1 " + Pitcher + "/PositionCP", "wait 1");
            // The failure opens the check window titled 連線失敗, and the pitcher list stays as the
            // server sent it.
            Assert.Equal("連線失敗", play.Label("Main/m_checkWindow/m_title"));
            Assert.Equal(pitchers, Cards(play, Pitcher));

            string[] fielders = { "許褚", "趙雲", "馬超", "張飛", "黃忠", "關羽", "典韋", "呂布", "張遼" };
            // The check window is closed before each next step.
            play.Do("click Main/m_checkWindow/m_okImgBut", "click " + Page + "/m_fielderToggle", "wait 1",
                "drag " + Fielder + "/Position1B " + Fielder + "/PositionC", "wait 1");
            Assert.Equal(fielders, Cards(play, Fielder));
            // Auto-arrange is refused as well and also leaves the fielders unchanged.
            play.Do("click Main/m_checkWindow/m_okImgBut", "click " + Fielder + "/AutoFormatingButton", "wait 1");
            Assert.Equal(fielders, Cards(play, Fielder));
            // The team VO keeps the server's positions: pl001 at C and pl010 at SP1.
            Assert.Equal("pl001", XMain.instance.usrMgr.teamVO.PositionC);
            Assert.Equal("pl010", XMain.instance.usrMgr.teamVO.PositionSP1);

            string[] order = { "趙雲", "馬超", "關羽", "呂布", "張遼", "張飛", "許褚", "黃忠", "典韋" };
            play.Do("click Main/m_checkWindow/m_okImgBut", "click " + Page + "/m_orderToggle", "wait 1", "drag " + Order + "/Order1 " + Order + "/Order3", "wait 1");
            Assert.Equal(order, Cards(play, Order));
            // A second refused swap, Order2 onto Order4, also changes nothing, and pl003 stays
            // first.
            play.Do("click Main/m_checkWindow/m_okImgBut", "drag " + Order + "/Order2 " + Order + "/Order4", "wait 1");
            Assert.Equal(order, Cards(play, Order));
            Assert.Equal("pl003", XMain.instance.usrMgr.teamVO.BatOrders[0]);
        }
    }

    // The bench fielder 魏延 (pl021) made stronger than 典韋 (pl008): he takes 典韋's field place and batting slot.
    [Fact]
    public void AutoArrangePutsTheStrongestInTheLineupAndTheNewcomerInTheLeaversBattingSlot()
    {
        using (Play play = new Play(data => Play.Replace(data, "registerfast.json", "\"PowerValue\": 501,", "\"PowerValue\": 601,")))
        {
            // The pitcher request from auto-arrange puts pl020 second and swaps some neighbours,
            // e.g. pl014 and pl015.
            Open(play).Do("click " + Pitcher + "/AutoFormatingButton", "wait 1");
            Assert.Equal("pl010,pl020,pl011,pl012,pl013,pl015,pl014,pl016,pl018,pl017,pl019", play.LastForm("api/setallpitcher")["playerid"]);
            Assert.Equal(new[] { "諸葛亮", "曹操", "司馬懿", "周瑜", "陸遜", "龐統", "郭嘉", "荀彧", "賈詡", "魯肅", "徐庶" }, Cards(play, Pitcher));

            play.Do("click " + Page + "/m_fielderToggle", "wait 1", "click " + Fielder + "/AutoFormatingButton", "wait 1");
            // The last id, position 9 (DH), is pl021, and pl008 is no longer in the list.
            Assert.Equal("pl006,pl007,pl003,pl009,pl001,pl004,pl002,pl005,pl021", play.LastForm("api/setallfielder")["playerid"]);
            // Slots 1B, 2B, 3B, C, SS, LF, RF, CF, DH.
            Assert.Equal(new[] { "呂布", "趙雲", "張遼", "關羽", "張飛", "黃忠", "馬超", "許褚", "魏延" }, Cards(play, Fielder));
            play.Do("click " + Page + "/m_orderToggle", "wait 1");
            // 魏延 takes the ninth batting slot, which 典韋 held, and the other eight batters keep
            // their order.
            Assert.Equal(new[] { "趙雲", "馬超", "關羽", "呂布", "張遼", "張飛", "許褚", "黃忠", "魏延" }, Cards(play, Order));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void SwitchPlayerPutsABenchCardInTheSelectedPosition()
    {
        using (Play play = new Play())
        {
            // The switch window is created under the fielder Container and is gone after Close or
            // Submit.
            const string window = Fielder + "/Container/SwitchPlayerWindow(Clone)";
            Open(play, "m_fielderToggle").Do("click " + Fielder + "/SwitchPlayerButton", "wait 1");
            Assert.True(play.IsOpen(window));
            // The selected card is 張飛 at C, and the table lists 魏延 and 夏侯惇.
            Assert.Equal("張飛", play.Label(window + "/SelectedPlayerCard/NameLabel"));
            Assert.Equal(new[] { "魏延", "夏侯惇" }, play.Labels(window + "/CardTable", "NameLabel"));

            play.Do("click " + window + "/CloseButton", "wait 1");
            Assert.Null(Session.Find(window));
            // Closing the window sends no switchplayer request.
            Assert.DoesNotContain("api/switchplayer", play.Sent());

            // The first card in the table, 魏延, is picked and submitted.
            play.Do("click " + Fielder + "/SwitchPlayerButton", "wait 1",
                "click " + window + "/CardTable/PlayerCardLite(Clone)", "click " + window + "/SubmitButton", "wait 1");
            // playerid is the lineup player pl001, and otherplayerid is the bench card pl021.
            Assert.Equal("pl001", play.LastForm("api/switchplayer")["playerid"]);
            Assert.Equal("pl021", play.LastForm("api/switchplayer")["otherplayerid"]);
            Assert.Null(Session.Find(window));
            // 魏延 now fills index 3, the C slot, and the card panel shows him.
            Assert.Equal("魏延", Cards(play, Fielder)[3]);
            Assert.Equal("魏延", play.Label(Fielder + "/PlayerCardPanel(Clone)/NameLabel"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TacticsTurnOnAndOffWithinTheTeamsSlots()
    {
        using (Play play = new Play())
        {
            const string page = Tags + "/StrategyTagPage(Clone)";
            const string items = page + "/Container/StrategyItem_";
            Open(play, "m_strategyToggle");
            // Two of the three tactic slots are in use.
            Assert.Equal("2 / 3", play.Label(page + "/StrategyCapacity"));
            Assert.Equal("強迫取分", play.Label(items + "1/StrategyName"));
            // Item 4 is locked by team level, and its button is hidden.
            Assert.Equal("*球隊等級 8 開放。", play.Label(items + "4/LockNotice"));
            Assert.False(Session.Find(items + "4/StrategyButton").activeSelf);

            play.Do("click " + items + "1/StrategyButton", "wait 1");
            // Turning item 1 on sends the whole list of active type codes, now three of them.
            Assert.Equal("01,04,02", play.LastForm("api/applystrategy")["strategytypes"]);
            Assert.Equal("3 / 3", play.Label(page + "/StrategyCapacity"));
            // The four buttons' sprite names show each item's state after the change.
            Assert.Equal(new[] { "commonbutton_002", "commonbutton_002", "commonbutton_003", "commonbutton_002" },
                Enumerable.Range(0, 4).Select(i => Session.Find(items + i + "/StrategyButton").GetComponent<UISprite>().spriteName));

            // All slots taken: a tactic that is off stays off and nothing is sent.
            play.Do("click " + items + "2/StrategyButton", "wait 1");
            Assert.Single(play.Sent(), p => p == "api/applystrategy");

            // Turning item 0 off sends the remaining two codes, frees a slot and changes that
            // button's sprite.
            play.Do("click " + items + "0/StrategyButton", "wait 1");
            Assert.Equal("04,02", play.LastForm("api/applystrategy")["strategytypes"]);
            Assert.Equal("2 / 3", play.Label(page + "/StrategyCapacity"));
            Assert.Equal("commonbutton_001", Session.Find(items + "0/StrategyButton").GetComponent<UISprite>().spriteName);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TappingACardThenItsDetailButtonOpensThePlayerDetail()
    {
        using (Play play = new Play())
        {
            // Tapping the first fielder card shows its panel, and the detail button then requests
            // that player's stats by id, pl002.
            Open(play, "m_fielderToggle").Do("click " + Fielder + "/Container/PlayerCardLite(Clone)", "wait 1");
            Assert.Equal("許褚", play.Label(Fielder + "/PlayerCardPanel(Clone)/NameLabel"));

            play.Do("click " + Fielder + "/PlayerCardPanel(Clone)/DetailButton", "wait 1");
            Assert.True(play.IsOpen("Main/m_playerDetailWindow"));
            Assert.Equal("pl002", play.LastForm("api/playerstats")["playerid"]);
        }
    }

    [Fact]
    public void FailedTeamStatsStaysOnTheHomePage()
    {
        using (Play play = new Play(data => File.Delete(Path.Combine(data, "api", "teamstats.json"))))
        {
            // With teamstats missing, after eleven seconds the page has not been created, home
            // stays and the wait window is closed.
            Open(play).Do("wait 11");
            Assert.Null(Session.Find(Page));
            Assert.NotNull(Session.Find(Menu + "/HomePage(Clone)"));
            Assert.False(play.IsOpen("Main/m_waitForServerWindow"));
            // Errors may be logged, but none of them may mention an exception.
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }
}
