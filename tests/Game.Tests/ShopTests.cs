/*
 * Drives the shop and trade pages, each test starting from a guest login on a fresh Play and
 * opening its page through OpenShop or OpenTrade. Some tests edit the stub's JSON before the
 * server starts, through the Play constructor's callback, or move a reply file aside so that one
 * request fails. System.Text.Json nodes are used where a reply or the login data needs players
 * copied, added or removed. Actions go through console lines and Play.Click; checks read labels,
 * sprites, toggles and colliders on screen, the forms the server recorded, and the user manager's
 * state under XMain.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// The shop (list, buy one, buy all, refresh) and the trade page (help, tabs, trading
// bench players), from the start.
public class ShopTests
{
    const string Shop = "Lobby/UI Root/Camera/MenuManager/ShopPage(Clone)";
    const string Items = Shop + "/Tags/ShopItemPage(Clone)";
    const string Trade = "Lobby/UI Root/Camera/MenuManager/TransactionPage(Clone)";
    const string Tag = Trade + "/Tags/TransactionTagPage(Clone)";

    /// <summary>
    /// Opens the shop right after the guest login, without CloseIntro.
    /// </summary>
    static Play OpenShop(Play play)
    {
        play.GuestLogin().Do("click Lobby/UI Root/Camera/MenuManager/m_shopToggle", "wait 1");
        return play;
    }

    [Fact]
    public void ShopListsTheStoreAndItsOtherTabsFallBackToTheItemTab()
    {
        using (Play play = OpenShop(new Play()))
        {
            Assert.Contains("api/store", play.Sent());
            Assert.True(play.IsOpen(Items));
            // Item1 shows the first product: its name, its count after an x, and its price.
            Assert.Equal("商店刷新券", play.Label(Items + "/Items/Item1/Name"));
            Assert.Equal("x1", play.Label(Items + "/Items/Item1/Count"));
            Assert.Equal("10", play.Label(Items + "/Items/Item1/Price/Number"));
            // The price icon's sprite names the currency: Item1 is priced in gold balls, Item3 in
            // silver.
            Assert.Equal("goldball", Session.Find(Items + "/Items/Item1/Price/Icon").GetComponent<UISprite>().spriteName);
            Assert.Equal("silverball", Session.Find(Items + "/Items/Item3/Price/Icon").GetComponent<UISprite>().spriteName);
            // A set nextSprite shows that the item's picture reached the icon.
            Assert.NotNull(Session.Find(Items + "/Items/Item1/Background/Icon").GetComponent<UI2DSprite>().nextSprite);
            Assert.True(Session.Find(Items + "/Items/Item3/Background/Mask").GetComponent<UISprite>().enabled);
            // Only five products are listed (BuyAll sends five ids), so the sixth slot stays
            // hidden.
            Assert.False(Session.Find(Items + "/Items/Item6").activeSelf);

            // Neither tab opens: each click leaves its own toggle off and the item toggle on, and
            // a hint is shown instead.
            foreach (string tab in new[] { "m_PrepaidToggle", "m_SilverToggle" })
            {
                play.Do("click " + Shop + "/" + tab);
                Assert.False(Session.Find(Shop + "/" + tab).GetComponent<UIToggle>().value);
                Assert.True(Session.Find(Shop + "/m_ItemToggle").GetComponent<UIToggle>().value);
            }
            Assert.True(play.Hint("功能建置中，敬請期待"));
            Assert.True(play.IsOpen(Items));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void BuyingOneProductRedrawsTheListAndMoneyFromTheReply()
    {
        using (Play play = OpenShop(new Play()))
        {
            // The wait window is open right after the click, before the wait lets the reply in.
            play.Do("click " + Items + "/Items/Item1/Buy");
            Assert.True(play.IsOpen("Main/m_waitForServerWindow"));
            play.Do("wait 1");

            // The reply redraws the list and the money: Item1 now holds another product, Item5 is
            // hidden, gold reads 140, and it002's count in the user manager is 4.
            Assert.Equal("pr001", play.LastForm("api/purchase")["productid"]);
            Assert.True(play.Hint("購買成功"));
            Assert.Equal("經驗卡", play.Label(Items + "/Items/Item1/Name"));
            Assert.False(Session.Find(Items + "/Items/Item5").activeSelf);
            Assert.Equal("140", play.Label(Shop + "/m_moneyState/GoldBall"));
            Assert.Equal(4, XMain.instance.usrMgr.GetItemByID("it002").Count);
        }
    }

    [Fact]
    public void RefusedPurchaseShowsTheServersMessage()
    {
        // Without purchase.json the server refuses the request, and its message comes back as a
        // hint; the list keeps the old product, and no check window opens.
        using (Play play = OpenShop(new Play(data => File.Delete(Path.Combine(data, "api", "purchase.json")))))
        {
            play.Do("click " + Items + "/Items/Item1/Buy", "wait 1");

            Assert.True(play.Hint("api/purchase is not served"));
            Assert.Equal("商店刷新券", play.Label(Items + "/Items/Item1/Name"));
            Assert.False(play.IsOpen("Main/m_checkWindow"));
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void BuyAllSendsEveryListedProductAndRefreshShowsTheNewList()
    {
        using (Play play = OpenShop(new Play()))
        {
            // BuyAll's confirmation sends one purchase whose productid joins every listed
            // product's id with commas, in list order.
            play.Do("click " + Items + "/BuyAll", "click Main/m_popUpWindow/m_okImgBut", "wait 1");
            Assert.Equal("pr001,pr002,pr003,pr004,pr005", play.LastForm("api/purchase")["productid"]);
            Assert.Equal("經驗卡", play.Label(Items + "/Items/Item1/Name"));

            // Free refreshes are left, so the count line follows the cost line.
            play.Do("click " + Items + "/Refresh");
            Assert.Equal("花費20金球刷新商品？（今日還可刷新5次）", play.Label("Main/m_popUpWindow/m_des"));
            // After OK, refreshstore's reply redraws the list, and the daily refresh count drops
            // from the 5 the popup showed to 4.
            play.Do("click Main/m_popUpWindow/m_okImgBut", "wait 1");

            Assert.Contains("api/refreshstore", play.Sent());
            Assert.True(play.Hint("商品已刷新"));
            Assert.Equal("千里尋才券", play.Label(Items + "/Items/Item1/Name"));
            Assert.Equal("4500", play.Label(Items + "/Items/Item5/Price/Number"));
            Assert.Equal(4, XMain.instance.usrMgr.teamVO.DailyRefreshStoreLeft);
        }
    }

    /// <summary>
    /// CloseIntro runs before the trade toggle, so the teach window open afterwards is the trade
    /// page's own help.
    /// </summary>
    static Play OpenTrade(Play play)
    {
        play.GuestLogin().CloseIntro().Do("click Lobby/UI Root/Camera/MenuManager/m_transactionToggle", "wait 1");
        return play;
    }

    [Fact]
    public void TradePageShowsItsHelpOnTheFirstVisitAndFromItsButton()
    {
        using (Play play = OpenTrade(new Play()))
        {
            Assert.True(play.IsOpen(Tag));
            Assert.Equal("交易說明", play.Label("Main/m_teachWindow/m_title"));
            play.Do("click Main/m_teachWindow/m_okImgBut", "wait 1");
            Assert.False(play.IsOpen("Main/m_teachWindow"));

            // The exchange and black-market tabs fall back to the trading tab, with a hint.
            foreach (string tab in new[] { "m_ExchangeToggle", "m_BlackMarketToggle" })
            {
                play.Do("click " + Trade + "/" + tab);
                Assert.True(Session.Find(Trade + "/m_TransToggle").GetComponent<UIToggle>().value);
            }
            Assert.True(play.Hint("功能建置中，敬請期待"));
            Assert.True(play.IsOpen(Tag));

            // The Help button opens the help again, and its small label holds the trade text.
            play.Do("click " + Trade + "/Help", "wait 1");
            Assert.Equal("使用紅利點數在交易所換取球員。每日可刷新交易清單。", play.Label("Main/m_teachWindow/smallLabel"));
        }
    }

    // The bench cards share one name, so they are tapped with Play.Click.
    static PlayerCardLite[] Cards()
    {
        // The grid is read again on each call, so the array follows the list after a trade changes
        // the bench.
        return Session.Find(Tag + "/cardSelectTable/pageGrid").GetComponentsInChildren<PlayerCardLite>();
    }

    [Fact]
    public void TradingTheSelectedBenchPlayersShowsWhatTheTradeGave()
    {
        using (Play play = OpenTrade(new Play()))
        {
            play.Do("click Main/m_teachWindow/m_okImgBut", "click " + Tag + "/cardTransactionTable/SelectButton");
            // Three bench players appear in card order; the first and third are picked, and the
            // info label counts the picks against the limit of six.
            Assert.Equal(new[] { "魏延", "夏侯惇", "孫權" }, Cards().Select(c => c.NameLabel.text));
            play.Click(Cards()[0]);
            play.Click(Cards()[2]);
            Assert.Equal("2/6", play.Label(Tag + "/cardSelectTable/cardSelectTableInfo"));

            // CheckButton moves the picks into the trade slots, with the second pick in Slot2.
            play.Do("click " + Tag + "/cardSelectTable/CheckButton");
            Assert.Equal("孫權", play.Label(Tag + "/cardTransactionTable/Slot2/PlayerCardLite(Clone)/NameLabel"));
            // transBtn sends the picked ids joined by commas, in pick order, and starts tradeAni;
            // the rewards are not shown yet.
            play.Do("click " + Tag + "/cardTransactionTable/transBtn", "wait 1");
            Assert.Equal("pl021,pl023", play.LastForm("api/tradeplayer")["playerid"]);
            Assert.True(Session.Find(Tag + "/tradeAni").GetComponent<Animation>().isPlaying);

            // Sign_a_end, sent as the animation's end, brings one hint per reward and the new
            // reward-point total, and removes the traded players from the user manager's list.
            play.Do("send " + Tag + "/tradeAni Sign_a_end", "wait 1");
            Assert.True(play.Hint("5星 黃忠"));
            Assert.True(play.Hint("5星 孫尚香 碎片 *10"));
            Assert.True(play.Hint("7 經驗卡"));
            Assert.Equal("45", play.Label(Trade + "/m_moneyState/RewardPoint"));
            string[] left = XMain.instance.usrMgr.GetMyPlayerList().Select(p => p.PlayerID).ToArray();
            Assert.DoesNotContain("pl021", left);
            Assert.DoesNotContain("pl023", left);
            Assert.Empty(Engine.Errors);
        }
    }

    // A refused trade leaves trading open; a trade that gives two players for one still lists
    // every bench player.
    [Fact]
    public void AfterARefusedTradeTheNextGoesAndAGrownBenchIsListed()
    {
        // Path of the trade reply, kept so the test can move the file back after the first
        // attempt.
        string reply = null;
        using (Play play = OpenTrade(new Play(data => {
            reply = Path.Combine(data, "api", "tradeplayer.json");
            // The reply gains a second reward player, a copy of the first under a new id and name,
            // and loses PlayerVoList entries 2 and 1; they are removed from the end first so index
            // 1 still names the intended entry.
            var json = JsonNode.Parse(File.ReadAllText(reply)).AsObject();
            JsonNode second = json["RewardPlayerList"][0].DeepClone();
            second["PlayerID"] = "pl025";
            second["PlayerName"] = "黃蓋";
            json["RewardPlayerList"].AsArray().Add(second);
            json["PlayerVoList"].AsArray().RemoveAt(2);
            json["PlayerVoList"].AsArray().RemoveAt(1);
            // The edited reply is kept aside as .off and the original is deleted, so the first
            // trade is refused.
            File.WriteAllText(reply + ".off", json.ToJsonString());
            File.Delete(reply);
        })))
        {
            play.Do("click Main/m_teachWindow/m_okImgBut");
            // Each pass picks the first card and trades it; the first pass gets the refusal,
            // closes the check window and puts the reply back, so the second pass goes through.
            for (int i = 0; i < 2; i++)
            {
                play.Do("click " + Tag + "/cardTransactionTable/SelectButton");
                play.Click(Cards()[0]);
                play.Do("click " + Tag + "/cardSelectTable/CheckButton", "click " + Tag + "/cardTransactionTable/transBtn", "wait 1");
                if (i == 0)
                {
                    Assert.True(play.IsOpen("Main/m_checkWindow"));
                    play.Do("click Main/m_checkWindow/m_okImgBut");
                    File.Move(reply + ".off", reply);
                }
            }
            Assert.Equal(2, play.Sent().Count(p => p == "api/tradeplayer"));

            // Once the animation ends, the selection list holds both reward players followed by
            // the two bench players left.
            play.Do("send " + Tag + "/tradeAni Sign_a_end", "wait 1", "click " + Tag + "/cardTransactionTable/SelectButton");
            Assert.Equal(new[] { "黃忠", "黃蓋", "夏侯惇", "孫權" }, Cards().Select(c => c.NameLabel.text));
            // Only exceptions fail the test here; the refused reply may still log an error.
            Assert.DoesNotContain(Engine.Errors, e => e.Contains("Exception"));
        }
    }

    // Four more bench players (copies of pl021), seven in all.
    static void SevenOnTheBench(string data)
    {
        // registerfast.json holds the login's player list; four copies of pl021 are added as pl024
        // to pl027, with PowerValue 124 to 127.
        string file = Path.Combine(data, "registerfast.json");
        var json = JsonNode.Parse(File.ReadAllText(file)).AsObject();
        var players = json["PlayerVoList"].AsArray();
        JsonNode bench = players.First(p => (string)p["PlayerID"] == "pl021");
        for (int i = 24; i <= 27; i++)
        {
            JsonNode copy = bench.DeepClone();
            copy["PlayerID"] = "pl0" + i;
            copy["PowerValue"] = 100 + i;
            players.Add(copy);
        }
        File.WriteAllText(file, json.ToJsonString());
    }

    [Fact]
    public void SelectionStopsAtSixAndAutoSelectFillsWithPlayersNotYetChosen()
    {
        using (Play play = OpenTrade(new Play(SevenOnTheBench)))
        {
            play.Do("click Main/m_teachWindow/m_okImgBut", "click " + Tag + "/cardTransactionTable/SelectButton");
            PlayerCardLite[] cards = Cards();
            // The seventh tap is refused once six are picked: that card's collider turns off,
            // while the six picked cards keep theirs.
            foreach (PlayerCardLite card in cards)
                play.Click(card);
            Assert.Equal("6/6", play.Label(Tag + "/cardSelectTable/cardSelectTableInfo"));
            Assert.False(cards[6].collider.enabled);
            Assert.True(cards.Take(6).All(c => c.collider.enabled));

            // Back to one manual pick, the third strongest; auto-select adds the strongest others.
            foreach (int i in new[] { 0, 1, 3, 4, 5 })
                play.Click(cards[i]);
            // After CheckButton, AutoButton fills the five free slots; the trade lists the manual
            // pick first, then cards 0, 1, 3, 4 and 5 in card order, leaving cards[6] out.
            play.Do("click " + Tag + "/cardSelectTable/CheckButton", "click " + Tag + "/cardTransactionTable/AutoButton",
                "click " + Tag + "/cardTransactionTable/transBtn", "wait 1");
            Assert.Equal(new[] { 2, 0, 1, 3, 4, 5 }.Select(i => cards[i].GetPlayerVO.PlayerID),
                play.LastForm("api/tradeplayer")["playerid"].Split(','));
        }
    }
}
