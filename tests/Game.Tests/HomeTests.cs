/*
 * Drives the lobby from a guest login and checks the home page: header values, marquee motion, tab
 * switching and the back and forward history as the page manager logs them, construction hints,
 * help windows, the team level-up animation, the bulletin's web links and the profile window.
 * Three helpers set up or observe the runs. Edit rewrites a data file as a JSON tree, and
 * OfflineGains uses it to put a grown team into the offline-game reply; two tests pass
 * OfflineGains to the Play constructor. Captured collects console text, which several tests search
 * for page-manager messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The lobby's home page — header bar, marquee, tabs and page history, help, team
// level-up, bulletin and profile — driven from the start.
public class HomeTests
{
    /// <summary>
    /// Every path below starts from this menu manager, so a change to the hierarchy above it is
    /// made here once.
    /// </summary>
    const string Menu = "Lobby/UI Root/Camera/MenuManager";
    const string Home = Menu + "/HomePage(Clone)";
    const string Info = Home + "/infoWindow";

    // Changes one data file as a JSON tree.
    static void Edit(string data, string file, Action<JsonNode> change)
    {
        string path = Path.Combine(data, file);
        // The whole file is parsed, so the change can reach any nested field, and the file is then
        // overwritten in place.
        JsonNode json = JsonNode.Parse(File.ReadAllText(path));
        change(json);
        File.WriteAllText(path, json.ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    }

    // The offline games' reply brings the team they grew: 3600 silver and a level more.
    static void OfflineGains(string data)
    {
        // The team is copied from the register reply, so every field not set below stays as it was
        // registered.
        JsonNode team = JsonNode.Parse(File.ReadAllText(Path.Combine(data, "registerfast.json")))["TeamVO"];
        // Level 5 becomes 6, and silver goes from 52000 to 55600, which is the 3600 the header
        // hint reports.
        team["Level"] = 6;
        team["Experience"] = 60;
        team["GameMoney"] = 55600;
        // DeepClone is needed because the node still belongs to the parsed register tree, and
        // System.Text.Json refuses to attach a node that already has a parent.
        Edit(data, "api/offlinegame2.json", json => json["TeamVO"] = team.DeepClone());
    }

    // Runs the steps with the engine's log (standard error) and standard output captured.
    static string Captured(Action steps)
    {
        // The current writers are kept so they can be put back afterwards.
        TextWriter err = System.Console.Error, outWriter = System.Console.Out;
        StringWriter log = new StringWriter();
        // Both streams go to one writer, so a message written to either of them shows up in the
        // returned text.
        System.Console.SetError(log);
        System.Console.SetOut(log);
        // The steps run inside try so the original writers are restored even when a step throws,
        // and later tests do not write into this log.
        try { steps(); }
        finally { System.Console.SetError(err); System.Console.SetOut(outWriter); }
        // The text is read after restoring, so it holds only what the steps wrote.
        return log.ToString();
    }

    [Fact]
    public void HeaderBarShowsTheTeamAndFollowsALaterReply()
    {
        using (Play play = new Play(OfflineGains))
        {
            // The start is played out step by step: the logo finishes, the login follows, then the
            // guest button is tapped.
            play.Do("send Main OnCocosPlayLogoFadeOutFinishedCallback", "wait 2", "send Main OnLogin", "wait 1",
                "click Main/m_loginWindow/m_ui/Guest", "wait 1");

            Assert.Equal("洛陽赤兔", play.Label(Home + "/m_playerInfo/TeamID/TeamID"));
            Assert.Equal("1", play.Label(Home + "/m_playerInfo/TeamVip/TeamVip"));
            Assert.Equal("150", play.Label(Home + "/m_playerInfo/Gold/GoldBall"));
            Assert.Equal("11346", play.Label(Home + "/m_playerInfo/TeamPower/TeamPower"));
            Assert.Equal("55600", play.Label(Home + "/m_playerInfo/Silver/SilverBall"));
            // Level 6 and 55600 silver are the values OfflineGains wrote, so the header follows
            // the later offline-game reply.
            Assert.Equal("6", play.Label(Home + "/m_playerInfo/TeamLevel/TeamLevel"));
            // The hint line ends with the silver gained: 55600 − 52000 = 3600.
            Assert.Contains(play.Screen(Home + "/m_playerInfo/HintMessagePrefab"), l => l.EndsWith(": 3600 銀球"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void MarqueeScrollsTheServersMessages()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            // The page woke before the reply, with no messages yet; its retry found them.
            Assert.Equal("歡迎加入球隊！", play.Label(Home + "/scrollingText/Label"));
            // The label's x is taken now, and after two seconds it must be smaller, meaning the
            // text has moved left.
            float x = Session.Find(Home + "/scrollingText/Label").transform.localPosition.x;
            play.Do("wait 2");
            Assert.True(Session.Find(Home + "/scrollingText/Label").transform.localPosition.x < x);
        }
    }

    [Fact]
    public void TabsSwitchThroughThePageManagerAndHomeComesBack()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            // The linker brings the home page back from a page without a page manager of its own.
            play.Do("click " + Menu + "/m_questToggle", "wait 2");
            // HomeLink is tapped from the quest page, and the captured log must show the page
            // manager starting the home page.
            Assert.Contains("Start Page:HomePage(Clone)", Captured(() => play.Do("click " + Menu + "/HomeLink", "wait 2")));
            play.Do("click " + Menu + "/m_homeToggle", "wait 2"); // the tab bar still had the quest tab on
            // Each pair is a menu toggle and the page name that the page manager logs for it.
            string[,] tabs =
            {
                { "m_questToggle", "QuestPage" }, { "m_transactionToggle", "TransactionPage" },
                { "m_managementToggle", "ManagementPage" }, { "m_backpackToggle", "BackpackPage" },
                { "m_shopToggle", "ShopPage" }, { "GachaToggle", "GachaPage" }, { "OthersToggle", "OthersPage" },
            };
            for (int i = 0; i < tabs.GetLength(0); i++)
            {
                string log = Captured(() => play.Do("click " + Menu + "/" + tabs[i, 0], "wait 2"));
                // The page manager shows the page, or says it has no such page in its list.
                Assert.True(log.Contains("Start Page:" + tabs[i, 1]) || log.Contains("Page,\"" + tabs[i, 1] + "\", doesn't exist"), tabs[i, 0]);

                // Going home after every tab checks that the home page starts again from each of
                // the other pages.
                log = Captured(() => play.Do("click " + Menu + "/m_homeToggle", "wait 2"));
                Assert.Contains("Start Page:HomePage(Clone)", log);
                Assert.True(play.IsOpen(Home));
            }

            // Back and forth through the history.
            string back = Captured(() => play.Do("click " + Menu + "/PreviousPage", "wait 2", "click " + Menu + "/NextPage", "wait 2"));
            // The loop ended with OthersToggle and then home, so Previous goes back to the others
            // page and Next returns home.
            Assert.Contains("Start Page:HomePage(Clone)", back);
            Assert.True(play.IsOpen(Home));
            Assert.Empty(Engine.Errors);
        }
    }

    // A tab tapped while a page holds the switching (the buff page's pause) opens when switching
    // resumes, and the history holds each page once.
    [Fact]
    public void ATabTappedWhileSwitchingIsHeldOpensOnResumeAndBackGoesThroughEachPageOnce()
    {
        using (Play play = new Play())
        {
            // SetBuffConfirm true holds switching on the quest page, so the shop toggle tapped
            // afterwards does not open the shop.
            play.GuestLogin().Do("click " + Menu + "/m_questToggle", "wait 2", "send Lobby SetBuffConfirm true", "click " + Menu + "/m_shopToggle", "wait 2");
            Assert.False(play.IsOpen(Menu + "/ShopPage(Clone)"));
            // Resuming is called straight on the page manager, and the held shop page opens after
            // the wait.
            XLobby.instance.m_menuManager.pageMgr.OnResumeSwithPage();
            play.Do("wait 2");
            Assert.True(play.IsOpen(Menu + "/ShopPage(Clone)"));

            // Two backs from the shop reach home through the quest page; a second quest entry in
            // the history would need a third back.
            play.Do("click " + Menu + "/PreviousPage", "wait 2", "click " + Menu + "/PreviousPage", "wait 2");
            Assert.True(play.IsOpen(Home));
        }
    }

    [Fact]
    public void EntriesNotBuiltShowTheConstructionHint()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            foreach (string entry in new[] { "leagueButton", "competitionsButton", "recuritButton", "PrepaidButton" })
            {
                // Each entry raises the same construction hint.
                play.Do("click " + Home + "/" + entry);
                Assert.True(play.Hint("功能建置中，敬請期待"));
                // The three-second wait separates the hints, so each Hint check follows its own
                // tap.
                play.Do("wait 3");
            }
        }
    }

    [Fact]
    public void HomeHelpOpensTheTeachWindowWithTheWholeHelp()
    {
        using (Play play = new Play())
        {
            // With the intro help closed, no teach window is open before the help button is
            // tapped.
            play.GuestLogin().CloseIntro();
            Assert.False(play.IsOpen("Main/m_teachWindow"));

            play.Do("click " + Home + "/HelpButton", "wait 1");
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal("遊戲說明", play.Label("Main/m_teachWindow/m_title"));
            // The large label must hold the settings' HelpAll text unchanged.
            Assert.Equal(XMain.instance.usrMgr.settingVO.HelpAll, play.Label("Main/m_teachWindow/largeLabel"));
        }
    }

    [Fact]
    public void IntroHelpOpensOnlyOnTheTeamsFirstVisitAcrossARestart()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            // The first login opens the intro help.
            Assert.True(play.IsOpen("Main/m_teachWindow"));

            // The path is read before quitting so the restart uses the same persistent folder.
            string persistent = Engine.PersistentDataPath;
            play.Do("quit");
            // Quitting leaves StatusObjects.bin in that folder; the restarted session starts from
            // it, and the second login shows no intro help.
            Assert.True(File.Exists(Path.Combine(persistent, "StatusObjects.bin")));
            play.Session.Start(persistent);
            play.GuestLogin();
            Assert.NotNull(Session.Find(Home));
            Assert.False(play.IsOpen("Main/m_teachWindow"));
        }
    }

    [Fact]
    public void TeamLevelUpPlaysFromTheOldToTheNewLevel()
    {
        using (Play play = new Play(OfflineGains))
        {
            play.GuestLogin();
            // The level-up window opens because OfflineGains raised the level from 5 to 6.
            Assert.True(play.IsOpen("Main/m_teamLevelUp"));

            // The levelup_number animation event fills the labels with 5 before and 6 now.
            play.Do("send Main/m_teamLevelUp/AnimObject levelup_number", "wait 1");
            Assert.Contains("Main/m_teamLevelUp/BeforeLevel: 5", play.Screen());
            Assert.Contains("Main/m_teamLevelUp/CurrentLevel: 6", play.Screen());

            // The levelup_end event closes the window.
            play.Do("send Main/m_teamLevelUp/AnimObject levelup_end");
            Assert.False(play.IsOpen("Main/m_teamLevelUp"));
        }
    }

    [Fact]
    public void BulletinLoadsAndFollowsItsLinks()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();
            Assert.True(play.IsOpen("Main/BulletinWindow"));

            play.Do("web uniwebview://close");
            Assert.False(play.IsOpen("Main/BulletinWindow"));

            play.Do("click " + Home + "/BulletinButton", "wait 1");
            Assert.True(play.IsOpen("Main/BulletinWindow"));

            // The http URL is opened, the javascript: URL is not, and go?scene=Lobby leaves the
            // window open.
            string log = Captured(() => play.Do("web uniwebview://open?url=http://127.0.0.1/",
                "web uniwebview://open?url=javascript:close()", "web uniwebview://go?scene=Lobby"));
            Assert.Contains("OpenURL: http://127.0.0.1/", log);
            Assert.DoesNotContain("OpenURL: javascript", log);
            Assert.True(play.IsOpen("Main/BulletinWindow"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void ProfileRenamesSignsAndChangesTheLogo()
    {
        using (Play play = new Play())
        {
            play.GuestLogin().Do("click " + Home + "/m_playerInfo/TeamIcon", "wait 1");
            Assert.True(play.IsOpen(Info));
            // The description line starts with the team name.
            Assert.Contains("球隊：洛陽赤兔\n", play.Label(Info + "/UI/Desc"));

            // Rename; an emptied text leaves OK disabled, so that tap sends nothing.
            play.Do("click " + Info + "/UI/ChangeName", "wait 1",
                "type Main/m_inputWindow/m_inputField 長安白馬", "type Main/m_inputWindow/m_inputField",
                "click Main/m_inputWindow/m_okImgBut");
            Assert.DoesNotContain("api/setteamname", play.Sent());
            Assert.True(play.IsOpen("Main/m_inputWindow"));
            // Typing the name again enables OK, and the request carries it as teamname.
            play.Do("type Main/m_inputWindow/m_inputField 長安白馬", "click Main/m_inputWindow/m_okImgBut", "wait 1");
            Assert.Equal("長安白馬", play.LastForm("api/setteamname")["teamname"]);
            Assert.True(play.Hint("球隊名稱已更改"));
            // The description follows the new name.
            Assert.Contains("球隊：長安白馬\n", play.Label(Info + "/UI/Desc"));

            play.Do("wait 1", "click " + Info + "/UI/ChangeSignature", "wait 1",
                "type Main/m_inputWindow/m_inputField 赤兔馬上，天下無敵！", "click Main/m_inputWindow/m_okImgBut", "wait 1");
            // The signature is sent as the signature field, and the label shows it after its
            // prefix.
            Assert.Equal("赤兔馬上，天下無敵！", play.LastForm("api/setsignature")["signature"]);
            Assert.Equal("簽名：赤兔馬上，天下無敵！", play.Label(Info + "/UI/Signature"));

            // The logo: tap the first head (the first player code) and confirm.
            play.Do("click " + Info + "/UI/Head", "wait 1");
            // HeadItem components come in hierarchy order, and the first one is the head tapped
            // here.
            HeadItem first = Session.Find(Info + "/headWindow").GetComponentsInChildren<HeadItem>().First();
            play.Click(first).Do("click " + Info + "/headWindow/UI/OK", "wait 1");
            // F2014 goes into the request and the team VO, and the head sprite is named by the
            // lower-case code plus _icon: f2014_icon.
            Assert.Equal("F2014", play.LastForm("api/setteamlogo")["teamlogo"]);
            Assert.Equal("F2014", XMain.instance.usrMgr.teamVO.TeamLogo);
            Assert.True(play.Hint("頭像已更換"));
            Assert.Equal("f2014_icon", Session.Find(Info).GetComponent<XUserInfoWindow>().myHead.sprite2D.name);

            // A head tapped and then closed away is not sent by the next OK.
            play.Do("wait 3", "click " + Info + "/UI/Head", "wait 1");
            // The last head is tapped and then Close; after reopening, OK must not send it, so
            // setteamlogo stays at one request.
            play.Click(Session.Find(Info + "/headWindow").GetComponentsInChildren<HeadItem>().Last())
                .Do("click " + Info + "/headWindow/UI/Close", "wait 1", "click " + Info + "/UI/Head", "wait 1", "click " + Info + "/headWindow/UI/OK", "wait 1");
            Assert.Single(play.Sent(), "api/setteamlogo");

            // The VIP entry gives the same construction hint as the home entries.
            play.Do("wait 3", "click " + Info + "/UI/VIP");
            Assert.True(play.Hint("功能建置中，敬請期待"));
            // The header draws the logo when the home page wakes again.
            play.Do("click " + Menu + "/m_questToggle", "wait 1", "click " + Menu + "/m_homeToggle", "wait 1");
            // Leaving for the quest page and coming back home makes the header draw f2014_icon on
            // its texture.
            Assert.Equal("f2014_icon", Session.Find(Home + "/m_playerInfo").GetComponent<PlayerInfo>().GetComponentInChildren<UITexture>().mainTexture.name);
            Assert.Empty(Engine.Errors);
        }
    }
}
