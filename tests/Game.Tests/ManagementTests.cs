using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Step 9: the management page, its tabs, the lineup pages (drag and drop, auto-arrange, switch
// player), tactics and the player detail, from the start.
public class ManagementTests
{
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
        if (tab != null)
            play.Do("click " + Page + "/" + tab, "wait 1");
        return play;
    }

    // The player names of the cards on a lineup page, in the order of its slots.
    static List<string> Cards(Play play, string page)
    {
        return play.Screen(page + "/Container").Where(l => l.Contains("/PlayerCardLite(Clone)/NameLabel: "))
            .Select(l => l.Substring(l.IndexOf(": ") + 2)).ToList();
    }

    // A team with no sign-in reward waiting: closing the intro help opens no sign-in window.
    static void NothingToSign(string data)
    {
        string file = Path.Combine(data, "registerfast.json");
        var json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(file));
        json.Remove("SignList");
        File.WriteAllText(file, MiniJSON.Json.Serialize(json));
    }

    [Fact]
    public void ManagementOpensOnThePitcherTabWithItsHelpAndSwitchesTabs()
    {
        using (Play play = new Play(NothingToSign))
        {
            // The intro help is closed first: the management help opens over no other window.
            play.GuestLogin().Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click " + Menu + "/m_managementToggle", "wait 1");
            Assert.Contains("api/teamstats", play.Sent());
            Assert.True(play.IsOpen(Pitcher));
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal("佈陣說明", play.Label("Main/m_teachWindow/m_title"));

            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click " + Page + "/HelpButton");
            Assert.Equal("佈陣說明", play.Label("Main/m_teachWindow/m_title"));

            foreach (string tab in new[] { "TeamRecord", "Strategy", "Fielder", "Order", "Pitcher" })
            {
                play.Do("click " + Page + "/m_" + char.ToLower(tab[0]) + tab.Substring(1) + "Toggle", "wait 1");
                Assert.True(play.IsOpen(Tags + "/" + tab + "TagPage(Clone)"), tab);
                Assert.Single(play.Screen(Tags), l => l.StartsWith("open: "));
            }
            Assert.DoesNotContain(Engine.Errors, e => !e.Contains("QuestInfo"));
        }
    }
}
