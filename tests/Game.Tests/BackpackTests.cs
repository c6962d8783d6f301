/*
 * Drives the lobby's backpack from a guest login through clicks and waits on a Play session, then
 * checks the labels shown, the requests sent with their form fields, and Engine.Errors. The path
 * constants build on one another, so each tab page's path starts from the menu manager.
 * OpenBackpack and Row are the shared steps: the first brings a test to the card tab, and the
 * second turns a visible label into the grid row that Play.Click needs. The default data gives
 * three bench cards, a cap of 40, five item kinds and four fragment kinds. Two tests change a data
 * file through a callback given to the Play constructor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The backpack's card, fragment and item tabs, from the start.
public class BackpackTests
{
    /// <summary>
    /// Every path below starts from this menu manager, so a change to the hierarchy above it is
    /// made here once.
    /// </summary>
    const string Menu = "Lobby/UI Root/Camera/MenuManager";
    const string Page = Menu + "/BackpackPage(Clone)";
    const string Cards = Page + "/TagManager/CardTagPage(Clone)";
    const string Debris = Page + "/TagManager/PlayerDebirsTagPage(Clone)";
    const string Items = Page + "/TagManager/ItemTagPage(Clone)";

    // Guest login, then the backpack tab.
    static Play OpenBackpack(Play play)
    {
        // The one-second wait after the toggle comes before the tests read the card grid and the
        // list of sent requests.
        return play.GuestLogin().Do("click " + Menu + "/m_backpackToggle", "wait 1");
    }

    // The rows of a grid share one name, so the row showing TEXT is tapped with Play.Click.
    static Transform Row(string grid, string text)
    {
        GameObject g = Session.Find(grid);
        // First throws InvalidOperationException when no label in the grid shows TEXT, so a
        // missing name fails the test here instead of tapping some other row.
        Transform row = g.GetComponentsInChildren<UILabel>().First(l => l.text == text).transform;
        // Climbs from the label to the grid's direct child, because the row object is what
        // Play.Click is given, not the label inside it; a NameLabel two levels deep is lifted
        // twice.
        while (row.parent != g.transform)
            row = row.parent;
        return row;
    }

    [Fact]
    public void OpeningTheBackpackShowsTheBenchCardsOnOnePage()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play);

            // Opening the tab sends the backpack request, and the card tab is the one shown first.
            Assert.Contains("api/getbackpack", play.Sent());
            Assert.True(play.IsOpen(Cards));
            Assert.Equal(new[] { "魏延", "夏侯惇", "孫權" }, play.Labels(Cards + "/PageGrid", "NameLabel"));
            Assert.Equal("3 / 40", play.Label(Cards + "/BackpackCapacity"));
            // No iTween on the capacity label means it is not flashing, because 3 of 40 is below
            // the cap; the full case is checked further down.
            Assert.Null(Session.Find(Cards + "/BackpackCapacity").GetComponent<iTween>());
            // Once the backpack has been opened, pl021 no longer counts as a new player and the
            // menu's backpack red point is off.
            Assert.False(XMain.instance.stobjMgr.IsPlayerNew("pl021"));
            Assert.False(Session.Find(Menu + "/backpackRedPoint").GetComponent<UI2DSprite>().enabled);

            // Paging keeps the one page that holds the whole bench.
            play.Do("click " + Cards + "/NextPageButton", "click " + Cards + "/PreviousPageButton", "click " + Cards + "/NextPageButton");
            // All three cards fit on one page, so next, previous, next leave the same names and
            // the same count.
            Assert.Equal(new[] { "魏延", "夏侯惇", "孫權" }, play.Labels(Cards + "/PageGrid", "NameLabel"));
            Assert.Equal("3 / 40", play.Label(Cards + "/BackpackCapacity"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void TabsSwitchAndTheHelpOpensOnTheFirstVisitAndFromItsButton()
    {
        using (Play play = new Play())
        {
            // CloseIntro runs before the tab, so the teach window checked here is the backpack
            // help opened on the first visit.
            play.GuestLogin().CloseIntro().Do("click " + Menu + "/m_backpackToggle", "wait 1");
            Assert.True(play.IsOpen("Main/m_teachWindow"));
            Assert.Equal("背包說明", play.Label("Main/m_teachWindow/m_title"));

            // The help is closed, then the fragment tab is picked; the buttons under OtherButtons
            // hide there and come back on the card tab.
            play.Do("click Main/m_teachWindow/m_okImgBut", "click " + Page + "/PlayerDebirsToggle", "wait 1");
            Assert.True(play.IsOpen(Debris));
            Assert.False(Session.Find(Page + "/OtherButtons").activeSelf);
            play.Do("click " + Page + "/ItemToggle", "wait 1");
            Assert.True(play.IsOpen(Items));
            // Picking a tab closes the previous one, so the fragment page is no longer open once
            // the item page is.
            Assert.False(play.IsOpen(Debris));
            play.Do("click " + Page + "/CardToggle", "wait 1");
            Assert.True(play.IsOpen(Cards));
            Assert.True(Session.Find(Page + "/OtherButtons").activeSelf);

            // The sent count taken before sorting shows that sorting the cards sends no request.
            int sent = play.Sent().Count;
            play.Do("click " + Page + "/OtherButtons/SortButton", "wait 1");
            Assert.Equal(sent, play.Sent().Count);
            play.Do("click " + Page + "/HelpButton", "wait 1");
            Assert.True(play.IsOpen("Main/m_teachWindow"));

            // Going home and back again is the second visit, so the card tab opens without the
            // help window.
            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1", "click " + Menu + "/m_homeToggle", "wait 1",
                "click " + Menu + "/m_backpackToggle", "wait 1");
            Assert.True(play.IsOpen(Cards));
            Assert.False(play.IsOpen("Main/m_teachWindow"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void SellingCardsGivesTheirSilver()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play);
            // SwitchButton puts the tab into sell mode, which starts with a total of 0.
            play.Do("click " + Cards + "/NormalStateBar/SwitchButton");
            Assert.Equal("0", play.Label(Cards + "/TotalPrice"));

            // Two rows are selected and their prices add up to the 650 shown as the total.
            play.Click(Row(Cards + "/PageGrid", "魏延")).Click(Row(Cards + "/PageGrid", "夏侯惇"));
            Assert.Equal("650", play.Label(Cards + "/TotalPrice"));

            play.Do("click " + Cards + "/SellStateBar/SellButton", "wait 1");
            // The sell request carries the ids joined by commas in the order they were picked,
            // pl021 then pl022.
            Assert.Equal("pl021,pl022", play.LastForm("api/sellbenchplayer")["playerid"]);
            Assert.True(play.Hint("獲得 650 元！"));
            Assert.Equal(new[] { "孫權" }, play.Labels(Cards + "/PageGrid", "NameLabel"));
            // The two sold cards leave the grid, so the count drops from 3 to 1 of 40.
            Assert.Equal("1 / 40", play.Label(Cards + "/BackpackCapacity"));
            Assert.Empty(Engine.Errors);

            play.Do("click " + Menu + "/m_homeToggle", "wait 1");
            // The home header shows the silver after the sale: 52650, that is 52000 plus the 650
            // received.
            Assert.Equal("52650", play.Label(Menu + "/HomePage(Clone)/m_playerInfo/Silver/SilverBall"));
        }
    }

    [Fact]
    public void CancelLeavesSellModeAndNothingSelectedSellsNothing()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play);
            // A row is selected and then Cancel is tapped; that selection must not survive into
            // the next sell mode.
            play.Do("click " + Cards + "/NormalStateBar/SwitchButton").Click(Row(Cards + "/PageGrid", "魏延"))
                .Do("click " + Cards + "/SellStateBar/CancelButton");
            // Cancel swaps the sell bar back for the normal bar.
            Assert.True(Session.Find(Cards + "/NormalStateBar").activeSelf);
            Assert.False(Session.Find(Cards + "/SellStateBar").activeSelf);

            // Selling with nothing selected sends no sellbenchplayer request, keeps the total at 0
            // and leaves all 3 cards.
            play.Do("click " + Cards + "/NormalStateBar/SwitchButton", "click " + Cards + "/SellStateBar/SellButton", "wait 1");
            Assert.Equal("0", play.Label(Cards + "/TotalPrice"));
            Assert.DoesNotContain("api/sellbenchplayer", play.Sent());
            Assert.Equal(3, play.Labels(Cards + "/PageGrid", "NameLabel").Count);
        }
    }

    [Fact]
    public void CapacityFlashesWhenFullAndStopsWhenCardsAreSold()
    {
        // Lowering BackpackMax from 40 to 3 in the backpack reply makes the three bench cards fill
        // the backpack.
        using (Play play = new Play(data => Play.Replace(data, "api/getbackpack.json", "\"BackpackMax\": 40", "\"BackpackMax\": 3")))
        {
            OpenBackpack(play);
            Assert.Equal("3 / 3", play.Label(Cards + "/BackpackCapacity"));
            // At 3 of 3 the capacity label carries an iTween, which is the flash.
            Assert.NotNull(Session.Find(Cards + "/BackpackCapacity").GetComponent<iTween>());

            play.Do("click " + Cards + "/NormalStateBar/SwitchButton").Click(Row(Cards + "/PageGrid", "孫權"))
                .Do("click " + Cards + "/SellStateBar/SellButton", "wait 1");
            // Selling one card leaves 2 of 3, and the iTween is gone.
            Assert.Null(Session.Find(Cards + "/BackpackCapacity").GetComponent<iTween>());
        }
    }

    [Fact]
    public void ExpandingTheBackpackShowsTheNewCapacity()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play);
            // The expand button first asks for confirmation in the pop-up window, and nothing is
            // sent before OK.
            play.Do("click " + Page + "/OtherButtons/ExpandButton");
            Assert.True(play.IsOpen("Main/m_popUpWindow"));
            Assert.Equal("背包", play.Label("Main/m_popUpWindow/m_title"));

            play.Do("click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Contains("api/backpackextend", play.Sent());
            // The confirmed expansion raises the cap from 40 to 50, and the three cards stay.
            Assert.Equal("3 / 50", play.Label(Cards + "/BackpackCapacity"));
            Assert.Empty(Engine.Errors);
        }
    }

    // A non-usable item offers no use, before or after the list is refreshed by a use.
    [Fact]
    public void UsingAnItemSendsItAndShowsTheNewCount()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play).Do("click " + Page + "/ItemToggle", "wait 1");
            // Names and counts are read in grid order, so index 0 is the BOSS挑戰券 row with x2.
            Assert.Equal(new[] { "BOSS挑戰券", "商店刷新券", "經驗卡", "銀鑰匙", "千里尋才券" }, play.Labels(Items + "/PageGrid", "ItemNameTag"));
            Assert.Equal(new[] { "x2", "x3", "x5", "x1", "x2" }, play.Labels(Items + "/PageGrid", "ItemCount"));
            // The 5 in 5 / 50 counts item kinds, not the 13 units (2+3+5+1+2).
            Assert.Equal("5 / 50", play.Label(Items + "/BackpackCapacity"));
            play.Click(Row(Items + "/PageGrid", "商店刷新券"));
            Assert.False(play.IsOpen("Main/m_popUpWindow"));

            // The first row is usable, so tapping it opens the pop-up, and OK sends its id it001.
            play.Click(Row(Items + "/PageGrid", "BOSS挑戰券"));
            Assert.True(play.IsOpen("Main/m_popUpWindow"));
            play.Do("click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Equal("it001", play.LastForm("api/useitem")["itemid"]);
            Assert.True(play.Hint("使用完畢！！！"));
            // After the use, the list is drawn again with the first item down from x2 to x1, and
            // the pop-up is closed.
            Assert.Equal("x1", play.Labels(Items + "/PageGrid", "ItemCount")[0]);
            Assert.False(play.IsOpen("Main/m_popUpWindow"));

            play.Click(Row(Items + "/PageGrid", "商店刷新券"));
            Assert.False(play.IsOpen("Main/m_popUpWindow"));
            // Exactly one useitem request went out in the whole test, the one confirmed above.
            Assert.Single(play.Sent(), p => p == "api/useitem");
            Assert.Empty(Engine.Errors);
        }
    }

    // Too few fragments give the notice, also after a star filter has redrawn the list.
    [Fact]
    public void FragmentsShowByKindAndTheStarFiltersNarrowThem()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play).Do("click " + Page + "/PlayerDebirsToggle", "wait 1");
            Assert.Equal(new[] { "許褚", "呂蒙", "姜維", "孫尚香" }, play.Labels(Debris + "/PageGrid", "NameLabel"));
            // Progress labels are the fragments held for each kind: 12, 12, 30 and 8.
            Assert.Equal(new[] { "12", "12", "30", "8" }, play.Labels(Debris + "/PageGrid", "ProgressLabel"));
            // 呂蒙 holds 12 of the 30 needed, so the check window states the shortfall and no
            // combine pop-up opens.
            play.Click(Row(Debris + "/PageGrid", "呂蒙"));
            Assert.True(play.IsOpen("Main/m_checkWindow"));
            Assert.Equal("碎片不足，合成需要30個碎片", play.Label("Main/m_checkWindow/m_des"));
            Assert.False(play.IsOpen("Main/m_popUpWindow"));

            // The four-star filter keeps 呂蒙 and 姜維, and the short kind still gets the notice in
            // the redrawn list.
            play.Do("click Main/m_checkWindow/m_okImgBut", "wait 1", "click " + Debris + "/FourStarToggle");
            Assert.Equal(new[] { "呂蒙", "姜維" }, play.Labels(Debris + "/PageGrid", "NameLabel"));
            play.Click(Row(Debris + "/PageGrid", "呂蒙"));
            Assert.True(play.IsOpen("Main/m_checkWindow"));
            Assert.False(play.IsOpen("Main/m_popUpWindow"));

            // Unticking four-star and ticking five-star leaves only 孫尚香.
            play.Do("click Main/m_checkWindow/m_okImgBut", "wait 1", "click " + Debris + "/FourStarToggle", "click " + Debris + "/FiveStarToggle");
            Assert.Equal(new[] { "孫尚香" }, play.Labels(Debris + "/PageGrid", "NameLabel"));
            // No tap in this test led to a combine request.
            Assert.DoesNotContain("api/combinedebris", play.Sent());
            Assert.Empty(Engine.Errors);
        }
    }

    // 孫尚香 made three-star: the five-star filter finds no fragment.
    [Fact]
    public void AnEmptyStarFilterShowsNoFragmentAndUntickingItShowsThemAll()
    {
        using (Play play = new Play(data => Play.Replace(data, "registerfast.json", "\"Star\": 5, \"Count\": 8", "\"Star\": 3, \"Count\": 8")))
        {
            // With the five-star filter on and no five-star kind in the data, the grid has no
            // rows.
            OpenBackpack(play).Do("click " + Page + "/PlayerDebirsToggle", "wait 1", "click " + Debris + "/FiveStarToggle", "wait 1");
            Assert.Empty(play.Labels(Debris + "/PageGrid", "NameLabel"));
            play.Do("click " + Debris + "/FiveStarToggle", "wait 1");
            // Unticking the filter brings back all four kinds.
            Assert.Equal(4, play.Labels(Debris + "/PageGrid", "NameLabel").Count);
        }
    }

    [Fact]
    public void CombiningFragmentsGivesTheCard()
    {
        using (Play play = new Play())
        {
            OpenBackpack(play).Do("click " + Page + "/PlayerDebirsToggle", "wait 1");
            // 姜維 holds 30, which is enough, so the confirm pop-up opens instead of the check
            // window.
            play.Click(Row(Debris + "/PageGrid", "姜維"));
            Assert.True(play.IsOpen("Main/m_popUpWindow"));

            play.Do("click Main/m_popUpWindow/m_okImgBut", "wait 1");
            // OK sends the fragment id pd003, and that kind then leaves the fragment list.
            Assert.Equal("pd003", play.LastForm("api/combinedebris")["playerdebrisid"]);
            Assert.Equal(new[] { "許褚", "呂蒙", "孫尚香" }, play.Labels(Debris + "/PageGrid", "NameLabel"));

            play.Do("click " + Page + "/CardToggle", "wait 1");
            Assert.Contains("姜維", play.Labels(Cards + "/PageGrid", "NameLabel"));
            // The combined card shows on the card tab and raises the count from 3 to 4 of 40.
            Assert.Equal("4 / 40", play.Label(Cards + "/BackpackCapacity"));
            Assert.Empty(Engine.Errors);
        }
    }
}
