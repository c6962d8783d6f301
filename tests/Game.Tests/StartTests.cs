/*
 * Xunit tests drive the game from boot into the lobby through a Play harness: Do runs command
 * strings such as send, wait, click and type, Sent lists the request paths so far, and IsOpen and
 * Label read the screen. Some tests pass Play a callback that takes the served data folder and
 * rewrites or deletes reply files. That is how a team-less account and failing requests are
 * staged. Each test holds Play in a using block, so it is disposed when the test ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Boot, guest login, new team, Facebook login and failed requests, from the start.
public class StartTests
{
    [Fact]
    public void BootLoadsTheBundlesThenShowsTheTitle()
    {
        using (Play play = new Play())
        {
            play.Do("send Main OnCocosPlayLogoFadeOutFinishedCallback");
            // The loading window must already be open straight after the logo callback, before any
            // wait.
            Assert.True(play.IsOpen("Main/m_loadingWindow"));

            play.Do("wait 2");
            Assert.Contains("assetbundle/bundles.txt", play.Sent());

            // By this point loading has finished, so the progress label reads 100% and the start
            // window has replaced the loading window.
            Assert.Equal("100%", play.Label("Main/m_loadingWindow/progressLabel"));
            Assert.NotNull(XMain.instance.font.replacement);
            Assert.True(play.IsOpen("Main/m_startWindow"));
            Assert.False(play.IsOpen("Main/m_loadingWindow"));
            Assert.EndsWith("a", play.Label("Main/m_startWindow/Version"));
        }
    }

    [Fact]
    public void GuestLoginOpensTheLobby()
    {
        using (Play play = new Play())
        {
            play.GuestLogin();

            Assert.Contains("registerfast", play.Sent());
            Assert.NotNull(Session.Find("Lobby/UI Root/Camera/MenuManager/HomePage(Clone)"));
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal(XMain.instance.usrMgr.settingVO.HelpTitleIntro, play.Label("Main/m_teachWindow/m_title"));
            // The filter keeps only these three paths and Assert.Equal compares them as a
            // sequence, so they must be sent in exactly this order. Other requests are ignored.
            Assert.Equal(new[] { "api/offlinegame2", "api/questlist", "api/marquee" },
                play.Sent().Where(p => p == "api/offlinegame2" || p == "api/questlist" || p == "api/marquee"));
            Assert.True(play.IsOpen("Main/m_offlineDataWindow"));
            Assert.Equal(XMain.instance.gameMgr.offlinegamelog, play.Label("Main/m_offlineDataWindow/m_des"));
            Assert.Contains("api/quest", play.Sent());
        }
    }

    // A registerfast reply with no team: the starter candidates of the new-account window.
    static void NoTeam(string data)
    {
        // Only UserVO and Setting are kept from the stored reply. Two fielder candidates (F001,
        // F002) and two pitcher candidates (P001, P002) are added in place of any team.
        string reply = File.ReadAllText(Path.Combine(data, "registerfast.json"));
        JsonObject json = new JsonObject(reply);
        File.WriteAllText(Path.Combine(data, "registerfast.json"),
            "{\"UserVO\":" + json.OptJsonObject("UserVO") + ",\"Setting\":" + json.OptJsonObject("Setting") +
            ",\"NewbieFielderList\":[{\"PlayerID\":\"nf1\",\"PlayerCode\":\"F001\",\"PlayerName\":\"Fielder One\",\"Star\":3}," +
            "{\"PlayerID\":\"nf2\",\"PlayerCode\":\"F002\",\"PlayerName\":\"Fielder Two\",\"Star\":3}]," +
            "\"NewbiePitcherList\":[{\"PlayerID\":\"np1\",\"PlayerCode\":\"P001\",\"PlayerName\":\"Pitcher One\",\"Star\":3}," +
            "{\"PlayerID\":\"np2\",\"PlayerCode\":\"P002\",\"PlayerName\":\"Pitcher Two\",\"Star\":3}]}");
    }

    [Fact]
    public void NewTeamIsCreatedFromTheStarterCandidates()
    {
        using (Play play = new Play(NoTeam))
        {
            play.GuestLogin();
            const string window = "Main/UI Root/Camera/NewAccountWindow";
            Assert.True(play.IsOpen(window));
            Assert.Equal("Fielder One", play.Label(window + "/fielderSelector/m_card/NameLabel"));

            // Next moves the fielder card from Fielder One to Fielder Two. Previous on the first
            // pitcher wraps round to the last one, Pitcher Two, as the next assert shows.
            play.Do("click " + window + "/fielderSelector/Next", "click " + window + "/pitcherSelector/Previous");
            Assert.Equal("Fielder Two", play.Label(window + "/fielderSelector/m_card/NameLabel"));
            Assert.Equal("Pitcher Two", play.Label(window + "/pitcherSelector/m_card/NameLabel"));

            // The first type command has no text, and TooLongName is eleven characters. The client
            // must reject both without sending api/createteam.
            play.Do("type " + window + "/m_inputField", "click " + window + "/m_okImgBut",
                "type " + window + "/m_inputField TooLongName", "click " + window + "/m_okImgBut");
            Assert.DoesNotContain("api/createteam", play.Sent());
            // The hint message says a team name may have at most six characters.
            Assert.Contains(play.Screen("Main/hintMessage"), l => l.EndsWith(": 球隊名稱最多六個字"));

            play.Do("type " + window + "/m_inputField Tigers", "click " + window + "/m_okImgBut", "wait 3");
            // The form carries the cards left selected above, so the codes are F002 and P002
            // rather than the first candidates.
            var form = play.LastForm("api/createteam");
            Assert.Equal("Tigers", form["teamname"]);
            Assert.Equal("F002", form["fieldercode"]);
            Assert.Equal("P002", form["pitchercode"]);
            Assert.NotNull(Session.Find("Lobby/UI Root/Camera/MenuManager/HomePage(Clone)"));
        }
    }

    [Fact]
    public void FacebookLoginSignsInThroughTheSignInStandIn()
    {
        using (Play play = new Play())
        {
            // The stored auth type is set before OnLogin, so login goes through loginfacebook and
            // never calls registerfast.
            PlayerPrefs.SetInt("LastAuthType", (int)LoginManager.authType.FB);
            play.Do("send Main OnCocosPlayLogoFadeOutFinishedCallback", "wait 2", "send Main OnLogin", "wait 3");

            Assert.Contains("loginfacebook", play.Sent());
            Assert.DoesNotContain("registerfast", play.Sent());
            Assert.NotNull(Session.Find("Lobby/UI Root/Camera/MenuManager/HomePage(Clone)"));
        }
    }

    [Fact]
    public void FailedLoginStaysOnTheLoginWindow()
    {
        // With registerfast.json deleted, the guest request fails. The eleven-second wait lets the
        // failure play out, and then the wait window must be closed with no exception logged.
        using (Play play = new Play(data => File.Delete(Path.Combine(data, "registerfast.json"))))
        {
            play.GuestLogin().Do("wait 11");

            Assert.Null(Session.Find("Lobby"));
            Assert.True(play.IsOpen("Main/m_loginWindow"));
            Assert.False(play.IsOpen("Main/m_waitForServerWindow"));
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }

    [Fact]
    public void FailedLobbyRequestShowsTheServersMessage()
    {
        // Only the marquee reply is removed, so login succeeds, and the check window shows the
        // server's text for that one failed request.
        using (Play play = new Play(data => File.Delete(Path.Combine(data, "api", "marquee.json"))))
        {
            play.GuestLogin();

            Assert.True(play.IsOpen("Main/m_checkWindow"));
            Assert.Equal("api/marquee is not served", play.Label("Main/m_checkWindow/m_des"));
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }
}
