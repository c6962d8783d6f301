/*
 * Checks the PvP page reached from the home page's pvp button. Each test logs in as a guest
 * through OpenPvp, then clicks tabs, rows and popups, and reads labels, the user manager and the
 * requests the test server recorded. The challenge tab shows three opponent rows plus the player's
 * own row, and opening the rank tab removes that challenge page. Refusals are made by deleting
 * reply files from the copied data before the server starts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The PvP page from the home page's PvP entry: opponents, challenge, tries, ranking,
// history and the honor store.
public class PvpTests
{
    const string Menu = "Lobby/UI Root/Camera/MenuManager";
    const string Pvp = Menu + "/PvpPage(Clone)";
    /// <summary>
    /// Tab pages are instantiated under TagManager, hence their "(Clone)" names.
    /// </summary>
    const string Tag = Pvp + "/TagManager/PvpTagPage(Clone)";
    const string Store = Pvp + "/TagManager/ExchangeTagPage(Clone)";

    /// <summary>
    /// Returns the same Play so the caller's using block owns it; opening ends with one wait.
    /// </summary>
    static Play OpenPvp(Play play)
    {
        return play.GuestLogin().Do("click " + Menu + "/HomePage(Clone)/pvpButton", "wait 1");
    }

    /// <summary>
    /// One text per row of type T, in hierarchy order, taken from the row's child label named
    /// label. A row without that child throws.
    /// </summary>
    static string[] RowLabels<T>(string grid, string label) where T : Component
    {
        return Session.Find(grid).GetComponentsInChildren<T>()
            .Select(r => r.transform.Find(label).GetComponent<UILabel>().text).ToArray();
    }

    [Fact]
    public void OpenPvpShowsOpponentsOwnRowAndBattlesLeft()
    {
        using (Play play = OpenPvp(new Play()))
        {
            // Only pvp-prefixed paths are compared, so opening sends the opponent request twice
            // and no other api/pvp request.
            Assert.Equal(new[] { "api/pvpopponent", "api/pvpopponent" }, play.Sent().Where(p => p.StartsWith("api/pvp")));
            Assert.True(play.IsOpen(Tag));
            Assert.Equal("許昌虎豹騎", play.Label(Tag + "/m_HighEnemyRoll/TeamID"));
            // Level, power and rank each show a fixed prefix before the number.
            Assert.Equal("LV 7", play.Label(Tag + "/m_HighEnemyRoll/TeamLevel"));
            Assert.Equal("戰力 13200", play.Label(Tag + "/m_HighEnemyRoll/TeamPower"));
            Assert.Equal("排名 980", play.Label(Tag + "/m_HighEnemyRoll/RankLevel"));
            Assert.Equal("江東水師", play.Label(Tag + "/m_MidEnemyRoll/TeamID"));
            Assert.Equal("西涼鐵騎", play.Label(Tag + "/m_LowEnemyRoll/TeamID"));
            Assert.Equal("洛陽赤兔", play.Label(Tag + "/m_UserRoll/TeamID"));
            Assert.Equal("排名 1200", play.Label(Tag + "/m_UserRoll/RankLevel"));
            // Before any purchase the tries label holds the bare number; after buying it holds a
            // full sentence.
            Assert.Equal("5", play.Label(Tag + "/pvpLessTimes"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ChangeOpponentsShowsTheNewTeams()
    {
        using (Play play = OpenPvp(new Play()))
        {
            // The edits made after the server started show up in the next opponent reply.
            Play.Replace(play.Data, "api/pvpopponent.json", "許昌虎豹騎", "荊州水軍");
            Play.Replace(play.Data, "api/pvpopponent.json", "西涼鐵騎", "南中藤甲兵");
            play.Do("click " + Tag + "/Change", "wait 1");

            // Two requests from opening, plus one from Change.
            Assert.Equal(3, play.Sent().Count(p => p == "api/pvpopponent"));
            Assert.Equal("荊州水軍", play.Label(Tag + "/m_HighEnemyRoll/TeamID"));
            Assert.Equal("南中藤甲兵", play.Label(Tag + "/m_LowEnemyRoll/TeamID"));
        }
    }

    [Fact]
    public void ChallengeBringsUpTheQuestTabWithTheNextGameTip()
    {
        using (Play play = OpenPvp(new Play()))
        {
            play.Do("click " + Tag + "/m_MidEnemyRoll/Challenge", "wait 1");

            // The middle row challenges with its own team id, tm102.
            Assert.Equal("tm102", play.LastForm("api/pvp")["teamid"]);
            Assert.True(XLobby.instance.m_menuManager.m_questToggle.value);
            Assert.Equal("下一場：江東水師",
                play.Label(Menu + "/QuestPagePrefab(Clone)/nextGameInfo"));
            // One fewer than the 5 tries shown on opening.
            Assert.Equal(4, XMain.instance.usrMgr.teamVO.DailyPvpLeft);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void BuyingTriesUpdatesBattlesLeftAndGold()
    {
        using (Play play = OpenPvp(new Play()))
        {
            // The popup opens within the click's own frame, so no wait comes before the check.
            play.Do("click " + Tag + "/BuyTimes");
            Assert.True(play.IsOpen("Main/m_popUpWindow"));

            play.Do("click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Contains("api/pvppurchasetimes", play.Sent());
            // Buying raises the tries to 10, and the label switches to its sentence form.
            Assert.Equal("今日剩餘挑戰次數：10", play.Label(Tag + "/pvpLessTimes"));
            Assert.Equal("130", play.Label(Pvp + "/PlayerInfo/Gold/GoldBall"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void RankingAndHistoryTabsListTheirRows()
    {
        using (Play play = OpenPvp(new Play()))
        {
            play.Do("click " + Pvp + "/m_RankToggle", "wait 1");
            string grid = Pvp + "/TagManager/RankTagPage(Clone)/m_Grid";
            Assert.True(play.IsOpen(Pvp + "/TagManager/RankTagPage(Clone)"));
            // The challenge tab page is gone once the rank tab opens, so Find returns null.
            Assert.Null(Session.Find(Tag));
            Assert.Equal(new[] { "長安禁衛軍", "成都白毦兵", "建業解煩營", "洛陽赤兔" }, RowLabels<PvpRankRoll>(grid, "TeamID"));
            // The player's team closes the list with its own rank, 1200, the same as on the
            // challenge tab.
            Assert.Equal(new[] { "名次 1", "名次 2", "名次 3", "名次 1200" }, RowLabels<PvpRankRoll>(grid, "RankLevel"));

            play.Do("click " + Pvp + "/m_RecordToggle", "wait 1");
            grid = Pvp + "/TagManager/RecordTagPage(Clone)/m_Grid";
            Assert.Equal(new[] { "許昌虎豹騎", "西涼鐵騎" }, RowLabels<PvpRecordRoll>(grid, "TeamID"));
            Assert.Equal(new[] { "勝", "敗" }, RowLabels<PvpRecordRoll>(grid, "WinLoseIcon"));
            // Only the win row shows a rank change; the loss row's label is empty.
            Assert.Equal(new[] { "1250→1200", "" }, RowLabels<PvpRecordRoll>(grid, "RankPlace"));
            // Times are compared with the log's BuildTime strings, so the rows must follow the
            // log's order.
            Assert.Equal(XMain.instance.usrMgr.GetPVPLog().Select(l => l.BuildTime.ToString()), RowLabels<PvpRecordRoll>(grid, "Time"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void HonorStoreListsBuysAndRefreshes()
    {
        using (Play play = OpenPvp(new Play()))
        {
            play.Do("click " + Pvp + "/m_ExchangeToggle", "wait 1");
            Assert.Equal("120", play.Label(Store + "/myHonorPoint"));
            Assert.Equal("BOSS挑戰券", play.Label(Store + "/StoreItem1/Name"));
            Assert.Equal("40", play.Label(Store + "/StoreItem1/Price/Number"));
            // The price icon's sprite shows that prices are paid in honor points.
            Assert.Equal("honorpoint", Session.Find(Store + "/StoreItem1/Price/Icon").GetComponent<UISprite>().spriteName);
            // Three products fill slots 1 to 3, and slot 4 stays hidden.
            Assert.True(Session.Find(Store + "/StoreItem3").activeSelf);
            Assert.False(Session.Find(Store + "/StoreItem4").activeSelf);

            // Buy one: the row's own buy button.
            play.Click(Session.Find(Store + "/StoreItem2").GetComponentInChildren<UIButton>()).Do("wait 1");
            // Honor drops by 40, from 120 to 80, both on the store label and on the page's money
            // bar.
            Assert.Equal("pp002", play.LastForm("api/pvppurchase")["productid"]);
            Assert.Equal("80", play.Label(Store + "/myHonorPoint"));
            Assert.Equal("80", play.Label(Pvp + "/m_moneyState/Honor"));

            // BuyAll asks for confirmation, then sends every shown product id joined by commas.
            play.Do("click " + Store + "/BuyAll", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Equal("pp001,pp002,pp003", play.LastForm("api/pvppurchase")["productid"]);

            // Refresh also asks for confirmation, then reloads the store from the refresh reply;
            // the gold shown afterwards is 100.
            play.Do("click " + Store + "/Refresh", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Contains("api/pvprefreshstore", play.Sent());
            Assert.Equal("孫尚香碎片", play.Label(Store + "/StoreItem1/Name"));
            Assert.Equal("x3", play.Label(Store + "/StoreItem1/Count"));
            Assert.Equal("100", play.Label(Pvp + "/m_moneyState/GoldBall"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void RefusedChallengeAndPurchaseShowTheirErrorWindows()
    {
        // Both replies are removed before the server starts, so the challenge and the purchase
        // both get the "not served" error.
        using (Play play = OpenPvp(new Play(data =>
        {
            File.Delete(Path.Combine(data, "api", "pvp.json"));
            File.Delete(Path.Combine(data, "api", "pvppurchase.json"));
        })))
        {
            play.Do("click " + Tag + "/m_HighEnemyRoll/Challenge", "wait 1");
            Assert.True(play.IsOpen("Main/m_checkWindow"));
            Assert.Equal("api/pvp is not served", play.Label("Main/m_checkWindow/m_des"));
            // A refused challenge leaves the quest tab off.
            Assert.False(XLobby.instance.m_menuManager.m_questToggle.value);

            // The error window is dismissed first, then the store tab is opened.
            play.Do("click Main/m_checkWindow/m_okImgBut", "wait 1", "click " + Pvp + "/m_ExchangeToggle", "wait 1");
            play.Click(Session.Find(Store + "/StoreItem1").GetComponentInChildren<UIButton>()).Do("wait 1");
            Assert.True(play.IsOpen("Main/m_checkWindow"));
            // The purchase failure shows its own heading line ahead of the rest of the message.
            Assert.StartsWith("兌換失敗\n", play.Label("Main/m_checkWindow/m_des"));
            // Honor stays at 120 after the refused purchase.
            Assert.Equal("120", play.Label(Store + "/myHonorPoint"));
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }
}
