/*
 * Plays the game through a Play session as a person would: each test logs in as a guest, taps its
 * way to a player's detail window, and checks label text at scene paths, the form fields posted to
 * api endpoints, the hints shown and, in most facts, that Engine.Errors stayed empty. OpenDetail
 * and OpenPage do the navigation, and Card finds a card by player ID under the menu pages.
 * TeamValue rewrites the team's registerfast.json in the data folder handed over by Play's
 * constructor, so a theory can start short of growth points or silver. Steps in one session build
 * on each other, so later openings reuse the login made earlier.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Level up, evolve, buff, back, and the player detail window, from the start.
public class GrowthTests
{
    /// <summary>
    /// Scene paths of the detail window and of the menu that hosts the pages; assertions append
    /// child paths to them with '/'.
    /// </summary>
    const string Detail = "Main/m_playerDetailWindow";
    const string Pages = "Lobby/UI Root/Camera/MenuManager";

    // The detail window as a person opens it: a tap on a lineup card of the management tab,
    // then the card panel's detail button; or a long press on a backpack card.
    static Play OpenDetail(Play play, string playerID, XManagementPage.ManagementTags tag = XManagementPage.ManagementTags.Fielder)
    {
        // A backpack card opens the window on a long press: OnPress true, a wait, then OnPress
        // false, each sent straight to the card's GameObject.
        if (tag == XManagementPage.ManagementTags.Backpack)
        {
            play.Do("click " + Pages + "/m_backpackToggle", "wait 1");
            GameObject card = Card(playerID).gameObject;
            card.SendMessage("OnPress", true);
            play.Do("wait 1");
            card.SendMessage("OnPress", false);
        }
        else
        {
            // The tab toggle's name is the enum name in lower case, so Pitcher clicks
            // ManagementPage(Clone)/m_pitcherToggle and the default Fielder clicks
            // m_fielderToggle.
            play.Do("click " + Pages + "/m_managementToggle", "wait 1", "click " + Pages + "/ManagementPage(Clone)/m_" + tag.ToString().ToLower() + "Toggle", "wait 1");
            play.Click(Card(playerID)).Do("wait 1");
            // The card tap shows a PlayerCardPanel somewhere under the menu pages, and its
            // DetailButton child opens the window.
            play.Click(Session.Find(Pages).GetComponentInChildren<PlayerCardPanel>().transform.Find("DetailButton"));
        }
        // Returns the same Play so callers can chain Do and further clicks.
        return play.Do("wait 1");
    }

    // Guest login, the player's detail window, then the page behind one of its buttons.
    static Play OpenPage(Play play, string playerID, string button, XManagementPage.ManagementTags tag = XManagementPage.ManagementTags.Fielder)
    {
        // GuestLogin runs first every time, so this helper begins a session's navigation; later
        // openings in the same session call OpenDetail directly.
        return OpenDetail(play.GuestLogin(), playerID, tag).Do("click " + Detail + "/" + button, "wait 1");
    }

    static PlayerCardLite Card(string playerID)
    {
        // First throws InvalidOperationException when no PlayerCardLite under the menu pages has
        // that player ID.
        return Session.Find(Pages).GetComponentsInChildren<PlayerCardLite>().First(c => c.GetPlayerVO.PlayerID == playerID);
    }

    static void TeamValue(string data, string key, int value)
    {
        string file = Path.Combine(data, "registerfast.json");
        string text = File.ReadAllText(file);
        // Matches the quoted key, a colon and exactly one space, then replaces everything up to
        // the next comma, so a comma must follow the value: with key GameMoney and value 2000,
        // "GameMoney": 123, becomes "GameMoney": 2000,. Only the first match changes; a missing
        // key leaves at at -1, and IndexOf(',', -1) throws.
        int at = text.IndexOf("\"" + key + "\": ");
        int end = text.IndexOf(',', at);
        File.WriteAllText(file, text.Substring(0, at) + "\"" + key + "\": " + value + text.Substring(end));
    }

    [Fact]
    public void PlayerDetailShowsCardDataSkillsFriendshipAndTheSeasonRecord()
    {
        using (Play play = new Play())
        {
            OpenDetail(play.GuestLogin(), "pl001");
            // Opening the window posts the card's player ID to api/playerstats.
            Assert.Equal("pl001", play.LastForm("api/playerstats")["playerid"]);
            Assert.Equal("張飛", play.Label(Detail + "/PlayerCard/NameLabel"));
            Assert.Equal("LV12", play.Label(Detail + "/PlayerDataArea/LevelLabel"));
            Assert.Equal("574", play.Label(Detail + "/PlayerDataArea/SkillPropety/TotalValueLabel"));
            Assert.Equal("強打", play.Label(Detail + "/PlayerSkillTag/Grid/SkillItem(Clone)/SkillName"));
            Assert.Equal("尚未擁有友情技能", play.Label(Detail + "/PlayerFriendshipTag/Grid/SkillItem(Clone)/SkillDesc"));
            Assert.Equal(".250", play.Label(Detail + "/PlayerRecordTag/F_AVG"));
            Assert.Equal("2", play.Label(Detail + "/PlayerRecordTag/F_HR"));

            play.Do("click " + Detail + "/CloseButton", "wait 1");
            Assert.False(play.IsOpen(Detail));

            // The second opening reuses the logged-in session, so it calls OpenDetail and not
            // OpenPage.
            OpenDetail(play, "pl010", XManagementPage.ManagementTags.Pitcher);
            Assert.Equal("40.0", play.Label(Detail + "/PlayerRecordTag/P_IP"));
            Assert.Equal("2.70", play.Label(Detail + "/PlayerRecordTag/P_ERA"));
            Assert.Equal("4", play.Label(Detail + "/PlayerRecordTag/P_W"));
            // The pitcher record area is fully shown, alpha 1, for a player opened from the
            // pitcher tab.
            Assert.Equal(1f, XMain.instance.m_playerDetailWindow.PlayerRecordTag.PitcherArea.GetComponent<UIWidget>().alpha);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void LevelUpOnceRaisesThePlayerAndAtTheTeamLevelIsRefused()
    {
        using (Play play = new Play())
        {
            OpenPage(play, "pl019", "LevelUpButton", XManagementPage.ManagementTags.Pitcher);
            const string page = Pages + "/LevelUpPage(Clone)";
            // Before the click the page shows level 4 rising to 5, a cost of 3000 silver, and 28
            // growth points needed against 400 owned.
            Assert.Equal("4", play.Label(page + "/LevelLabel"));
            Assert.Equal("5", play.Label(page + "/LevelUpLabel"));
            Assert.Equal("472", play.Label(page + "/SkillUpLabel"));
            Assert.Equal("3000", play.Label(page + "/SilverBallLabel"));
            Assert.Equal("28", play.Label(page + "/NeedGrowthPointLabel"));
            Assert.Equal("400", play.Label(page + "/OwnGrowthPointLabel"));

            play.Do("click " + page + "/OneTimeButton", "wait 1");
            Assert.Equal(new Dictionary<string, string> { { "playerid", "pl019" }, { "times", "1" } }, play.LastForm("api/levelup"));
            Assert.Equal("5", play.Label(page + "/LevelLabel"));
            Assert.Equal("472", play.Label(page + "/SkillLabel"));
            Assert.True(play.Hint("升到5級！"));
            PlayerAddExp effect = Session.Find(page + "/AddExpEffect").GetComponent<PlayerAddExp>();
            Assert.True(effect.AnimObject.IsPlaying("add_expup"));
            Assert.Equal("49000", play.Label(page + "/TeamInfoBar/SilverBall"));
            // The team bar drops by the cost: 400 - 28 = 372 growth points.
            Assert.Equal("372", play.Label(page + "/TeamInfoBar/GrowthPoint"));

            // The send step calls animationOnFinished with 0.5 on the effect's GameObject; after
            // it runs, the effect's Light sprite is disabled.
            play.Do("send " + page + "/AddExpEffect animationOnFinished 0.5", "wait 1");
            Assert.False(Session.Find(page + "/AddExpEffect/Light").GetComponent<UISprite>().enabled);

            // Now at the team's level 5: the cap refuses with its hint and sends nothing.
            play.Do("click " + page + "/FiveTimesButton", "wait 1");
            Assert.True(play.Hint("球員等級不能超過球隊等級"));
            // Assert.Single with an expected value counts matching entries, so exactly one
            // api/levelup, the OneTimeButton's, must be in the session's sent list.
            Assert.Single(play.Sent(), "api/levelup");
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void LevelUpFiveTimesStoppedEarlyTellsWhy()
    {
        using (Play play = new Play())
        {
            // One request asks for five levels, times=5, yet the level only goes from 4 to the
            // team's cap of 5, and the hint tells why.
            OpenPage(play, "pl019", "LevelUpButton", XManagementPage.ManagementTags.Pitcher).Do("click " + Pages + "/LevelUpPage(Clone)/FiveTimesButton", "wait 1");
            Assert.Equal("5", play.LastForm("api/levelup")["times"]);
            Assert.Equal("5", play.Label(Pages + "/LevelUpPage(Clone)/LevelLabel"));
            Assert.True(play.Hint("已達球隊等級上限：5"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Theory]
    [InlineData("GrowthPoint", 20, "成長點數不足")]
    [InlineData("GameMoney", 2000, "銀球不足")]
    public void LevelUpWithoutEnoughGrowthPointsOrSilverSendsNothing(string key, int value, string hint)
    {
        // Each case lowers one team value before play: 20 growth points against the 28 needed, or
        // 2000 silver against the 3000 this level-up costs.
        using (Play play = new Play(data => TeamValue(data, key, value)))
        {
            OpenPage(play, "pl019", "LevelUpButton", XManagementPage.ManagementTags.Pitcher).Do("click " + Pages + "/LevelUpPage(Clone)/OneTimeButton", "wait 1");
            Assert.True(play.Hint(hint));
            Assert.DoesNotContain("api/levelup", play.Sent());
        }
    }

    [Fact]
    public void EvolveRaisesTheTalentWithFragmentsAndSilver()
    {
        using (Play play = new Play())
        {
            OpenPage(play, "pl002", "EvolveButton");
            const string page = Pages + "/EvolvePage(Clone)";
            // Talent +0 is to rise to +1, needing 10 of the 12 owned fragments and 10000 silver.
            Assert.Equal("+0", play.Label(page + "/TalentLabel"));
            Assert.Equal("+1", play.Label(page + "/TalentUpLabel"));
            Assert.Equal("488", play.Label(page + "/SkillUpLabel"));
            Assert.Equal("12", play.Label(page + "/Needs/OwnChipCountLabel"));
            Assert.Equal("10", play.Label(page + "/Needs/NeedsChipCountLabel"));
            Assert.Equal("10000", play.Label(page + "/Silvers/SilverBallLabel"));

            play.Do("click " + page + "/StartButton", "wait 1");
            Assert.Equal("pl002", play.LastForm("api/evolve")["playerid"]);
            Assert.True(Session.Find(page + "/EPlayerCard").GetComponent<EvolvePlayerCard>().AnimObject.IsPlaying("levelupp_a"));
            // After the request every label moves one step, talent +1 and next +2, while the skill
            // total stays 488.
            Assert.Equal("+1", play.Label(page + "/TalentLabel"));
            Assert.Equal("+2", play.Label(page + "/TalentUpLabel"));
            Assert.Equal("488", play.Label(page + "/SkillLabel"));
            Assert.Equal("42000", play.Label(page + "/TeamInfoBar/SilverBall"));
            Assert.True(play.Hint("資質成長到 +1 了！"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Theory]
    [InlineData("pl001", 52000)] // no fragments of 張飛's card
    [InlineData("pl002", 5000)]  // 12 of 10 fragments, but 5000 of 10000 silver
    public void EvolveStaysOffWithTooFewFragmentsOrTooLittleSilver(string playerID, int silver)
    {
        // GameMoney 52000 leaves pl001 blocked only by its missing fragments, while pl002 has its
        // fragments but only 5000 silver.
        using (Play play = new Play(data => TeamValue(data, "GameMoney", silver)))
        {
            OpenPage(play, playerID, "EvolveButton");
            UIButton start = Session.Find(Pages + "/EvolvePage(Clone)/StartButton").GetComponent<UIButton>();
            Assert.False(start.GetComponent<BoxCollider>().enabled);
            // The collider is off in both cases, but the Disabled look appears only when silver is
            // short: 5000 < 10000 holds for pl002, and 52000 < 10000 fails for pl001.
            Assert.Equal(silver < 10000, start.state == UIButtonColor.State.Disabled);
            play.Do("click " + Pages + "/EvolvePage(Clone)/StartButton", "wait 1");
            Assert.DoesNotContain("api/evolve", play.Sent());
        }
    }

    [Fact]
    public void BuffRollsWithLocksThenConfirmsOrCancels()
    {
        using (Play play = new Play())
        {
            OpenPage(play, "pl002", "BuffButton");
            const string page = Pages + "/BuffPage(Clone)";
            Assert.Equal("pl002", play.LastForm("api/buffinfo")["playerid"]);
            Assert.Equal("4 / 5", play.Label(page + "/SkillProperty/PropertyValue"));
            Assert.Equal("0 / 5", play.Label(page + "/PowerProperty/PropertyValue"));
            Assert.Equal("1000", play.Label(page + "/SilverBallLabel"));

            // Three locks are set; the hint confirms the first, and the gold cost reads 15 with
            // three locks.
            play.Do("click " + page + "/Power", "click " + page + "/Agile", "click " + page + "/Spirit");
            Assert.True(play.Hint("[力量] 已上鎖"));
            Assert.Equal("15", play.Label(page + "/GoldBallLabel"));
            // A fourth lock is refused: the hint shows, the Skill toggle stays off and the cost
            // stays 15.
            play.Do("click " + page + "/Skill");
            Assert.True(play.Hint("只能上鎖三項能力值"));
            Assert.False(Session.Find(page + "/Skill").GetComponent<UIToggle>().value);
            Assert.Equal("15", play.Label(page + "/GoldBallLabel"));

            play.Do("click " + page + "/ChoiceState/StartButton", "wait 1");
            Dictionary<string, string> form = play.LastForm("api/buff");
            // The roll form carries the three locks as true, Skill as false, the rolled change
            // skill=-1 and a code.
            Assert.Equal(new[] { "true", "true", "true", "false", "-1", "bf0021" },
                new[] { form["powerlock"], form["agilelock"], form["spiritlock"], form["skilllock"], form["skill"], form["code"] });
            // Before deciding, the Skill value shows 4 - 1 = 3, with the pending -1 in red colour
            // markup, and the DecideState group is active.
            Assert.Equal("3 ([ff0000]-1[-]) / 5", play.Label(page + "/SkillProperty/PropertyValue"));
            Assert.Equal("0 / 5", play.Label(page + "/PowerProperty/PropertyValue"));
            Assert.True(play.IsOpen(page) && Session.Find(page + "/DecideState").activeSelf);

            play.Do("click " + page + "/DecideState/ConfirmButton", "wait 1");
            // Confirming posts exactly the fields of the roll, makes the 3 permanent and returns
            // to ChoiceState.
            Assert.Equal(form, play.LastForm("api/buffconfirm"));
            Assert.Equal("3 / 5", play.Label(page + "/SkillProperty/PropertyValue"));
            Assert.True(Session.Find(page + "/ChoiceState").activeSelf);

            // A second roll is dropped by Cancel without a request.
            play.Do("click " + page + "/ChoiceState/StartButton", "wait 1");
            // The second roll would take the confirmed 3 to 2; after Cancel the label is back at
            // 3, and api/buffconfirm still appears only once.
            Assert.Equal("2 ([ff0000]-1[-]) / 5", play.Label(page + "/SkillProperty/PropertyValue"));
            play.Do("click " + page + "/DecideState/CancelButton", "wait 1");
            Assert.Equal("3 / 5", play.Label(page + "/SkillProperty/PropertyValue"));
            Assert.Single(play.Sent(), "api/buffconfirm");

            // The confirmed buffs are the player's.
            play.Do("click " + page + "/BackButton", "wait 1");
            OpenDetail(play, "pl002");
            Assert.Equal("3", play.Label(Detail + "/PlayerDataArea/SkillPropety/BonusValueLabel"));
            Assert.Equal("2", play.Label(Detail + "/PlayerDataArea/PowerPropety/BonusValueLabel"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void BackReturnsToTheTabThePageCameFrom()
    {
        using (Play play = new Play())
        {
            // One login serves the whole test; each round opens the detail window from a different
            // tab, enters a page and presses its Back.
            play.GuestLogin();
            const string tags = Pages + "/ManagementPage(Clone)/TagManager";
            OpenDetail(play, "pl003", XManagementPage.ManagementTags.Order);
            play.Do("click " + Detail + "/LevelUpButton", "wait 1", "click " + Pages + "/LevelUpPage(Clone)/BackButton", "wait 1");
            // From the Order tab, Back ends on OrderTagPage under the management TagManager; from
            // the backpack it ends on BackpackPage; from the pitcher tab, on PitcherTagPage.
            Assert.True(play.IsOpen(tags + "/OrderTagPage(Clone)"));

            OpenDetail(play, "pl021", XManagementPage.ManagementTags.Backpack);
            play.Do("click " + Detail + "/EvolveButton", "wait 1", "click " + Pages + "/EvolvePage(Clone)/BackButton", "wait 1");
            Assert.True(play.IsOpen(Pages + "/BackpackPage(Clone)"));

            OpenDetail(play, "pl010", XManagementPage.ManagementTags.Pitcher);
            play.Do("click " + Detail + "/BuffButton", "wait 1", "click " + Pages + "/BuffPage(Clone)/BackButton", "wait 1");
            Assert.True(play.IsOpen(tags + "/PitcherTagPage(Clone)"));
            Assert.Empty(Engine.Errors);
        }
    }
}
