/*
 * Runs the card-trade page, where the player gathers up to six players from the bench-filtered
 * roster and trades them to the server. SelectCard shows a scrolling grid of toggleable cards in
 * cardList, and TransactionCard shows six slots filled with display-only copies of the chosen
 * cards. selectCardList is the state they share: the grid toggles, the slot cards, the "n/6"
 * labels and the trade request are all built from it. Start loads the roster into page 1 and then
 * creates the cards from it. TransactionCard sends the chosen IDs and sets tradeFlag. After a
 * successful reply, trading stays blocked until ResetTradeFlag clears the flag, the slots and
 * shows the rewards.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Galtevio.Utils;

public class XTransactionTagPage : XPage
{
    public enum TransactionTagPageState : int
    {
        TransactionCard,
        SelectCard
    }

    /// <summary>
    /// Which of the two tables is showing; only SwitchPage sets it apart from Start.
    /// </summary>
    public TransactionTagPageState m_Ttps;

    /// <summary>
    /// Slot parents in the trade table, indexed by position in selectCardList, so there must be at
    /// least as many slots as selected cards (up to six).
    /// </summary>
    [SerializeField]
    private Transform[] selectItemList;
    /// <summary>
    /// Fly-to targets for each slot's TransactionCardAnimation, indexed like selectItemList.
    /// </summary>
    [SerializeField]
    private GameObject[] aniEndTarget;

    [SerializeField]
    private GameObject cardTransactionTable;
    [SerializeField]
    private GameObject cardSelectTable;

    [SerializeField]
    private UIButton nextButton;
    [SerializeField]
    private UIButton previousButton;
    [SerializeField]
    private UITable pageGrid;
    [SerializeField]
    private UIScrollBar scrollBar;
    [SerializeField]
    private UIButton transBtn;
    [SerializeField]
    private UILabel cardTransactionTableInfo;
    [SerializeField]
    private UILabel cardSelectTableInfo;
    [SerializeField]
    private Animation loopBackgroundAni;
    [SerializeField]
    private Animation tradeAni;
    [SerializeField]
    private AudioClip clip;

    /// <summary>
    /// Key into pageList, starting at 1. prepareData only ever stores key 1, so the page buttons
    /// never move away from page 1.
    /// </summary>
    private int currentPage;
    private int itemsOfPage;
    /// <summary>
    /// True from sending a trade until ResetTradeFlag, or until a failed reply; TransactionCard
    /// ignores taps while set.
    /// </summary>
    private bool tradeFlag;

    private List<string> onSelectedList = new List<string>();
    /// <summary>
    /// Grid cards in roster order: cardList[i] shows pageList[currentPage][i], kept in step by
    /// createData and refreshData.
    /// </summary>
    private List<GameObject> cardList = new List<GameObject>();
    private Dictionary<int, List<PlayerVOExt>> pageList =
        new Dictionary<int, List<PlayerVOExt>>();

    // 暂存玩家选择的卡
    List<PlayerVOExt> selectCardList = new List<PlayerVOExt>();

    /// <summary>
    /// Reward hint lines built by a successful TradePlayersReply and shown by ResetTradeFlag.
    /// </summary>
    List<string> rewardStr = new List<string>();

    void Start()
    {
        m_Ttps = TransactionTagPageState.TransactionCard;
        // currentPage must be 1 before createData, which reads pageList[currentPage] after
        // prepareData has filled key 1.
        currentPage = 1;
        tradeFlag = false;

        cardTransactionTableInfo.text = cardSelectTableInfo.text =
            selectCardList.Count.ToString() + "/6";

        if (loopBackgroundAni.isPlaying == false)
        {
            loopBackgroundAni.Play();
        }
        tradeAni.gameObject.SetActive(false);

        prepareData();
        createData();

        SwitchPage(TransactionTagPageState.TransactionCard);
    }

    public void SwitchPage(TransactionTagPageState pageState)
    {
        List<PlayerVOExt> tmpPlayerList =
            XMain.instance.usrMgr.GetMyPlayerList();
        tmpPlayerList = XMain.instance.usrMgr.BenchFilter(tmpPlayerList, false
            );
        switch (pageState)
        {
            case TransactionTagPageState.TransactionCard:
            default:
                // An empty selection disables the trade button's script and collider and shows it
                // as disabled, so it can be neither clicked nor shown as active.
                if (selectCardList.Count == 0)
                {
                    transBtn.enabled = false;
                    transBtn.collider.enabled = false;
                    transBtn.SetState(UIButtonColor.State.Disabled, true);
                }
                else
                {
                    transBtn.enabled = true;
                    transBtn.collider.enabled = true;
                    transBtn.SetState(UIButtonColor.State.Normal, true);
                }
                m_Ttps = TransactionTagPageState.TransactionCard;
                cardTransactionTable.gameObject.SetActive(true);
                cardSelectTable.gameObject.SetActive(false);

                cardSelectTableInfo.text = cardTransactionTableInfo.text =
                    selectCardList.Count.ToString() + "/6";
                break;

            case TransactionTagPageState.SelectCard:
                m_Ttps = TransactionTagPageState.SelectCard;
                cardTransactionTable.gameObject.SetActive(false);
                cardSelectTable.gameObject.SetActive(true);

                cardTransactionTableInfo.text = cardSelectTableInfo.text =
                    selectCardList.Count.ToString() + "/6";

                // Rebuilds the grid from the current roster, then sets each toggle from
                // selectCardList so earlier picks show as selected.
                refreshData();
                resetCardState();

                // The scroll bar is reset at the end of the frame instead of right away.
                StartCoroutine("DelayReposition");

                // At six picks only cards already selected keep their colliders, so the player can
                // still unpick them but cannot pick a seventh.
                if (selectCardList.Count == 6)
                {
                    for (int i = 0; i < cardList.Count; ++i)
                    {
                        // 判断该卡在已选卡列表是否存在
                        cardList[i].GetComponent<PlayerCardLite>().collider.enabled
                            = this.IsSelectPlayerInTheCardList(
                                cardList[i].GetComponent<PlayerCardLite>());
                    }
                }
                else
                {
                    for (int i = 0; i < cardList.Count; ++i)
                    {
                        cardList[i].GetComponent<PlayerCardLite>().collider.enabled
                            = true;
                    }
                }
                break;
        }
    }

    private void ResetPosition()
    {
        scrollBar.value = 0f;
    }

    public void SwitchToSelectClick()
    {
        SwitchPage(TransactionTagPageState.SelectCard);
    }

    public void SwitchToTransactionClick()
    {
        SwitchPage(TransactionTagPageState.TransactionCard);
    }

    public void OnCheckSelectClick()
    {
        if (selectCardList.Count == 0)
        {
            XMain.instance.hintMessage.ShowHint(
                Localization.Get("transaction_trade_not_select_card"));
            return;
        }
        if (selectCardList.Count != 0)
        {
            SwitchPage(TransactionTagPageState.TransactionCard);

            // Unity destroys objects at the end of the frame, so childCount and GetChild(j) stay
            // valid while this loop runs.
            for (int i = 0; i < selectItemList.Length; ++i)
            {
                if (selectItemList[i].childCount != 0)
                {
                    for (int j = 0; j < selectItemList[i].childCount; ++j)
                    {
                        Destroy(selectItemList[i].GetChild(j).gameObject);
                    }
                }
            }

            // Card i goes into slot i. Its animation flies to aniEndTarget[i] when
            // TradePlayersReply plays it.
            for (int i = 0; i < selectCardList.Count; ++i)
            {
                GameObject tmp = Instantiate(
                    Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
                tmp.transform.parent = selectItemList[i];
                tmp.transform.localScale = Vector3.one;
                tmp.transform.localPosition = Vector3.zero;
                // Removing the drag and physics parts and turning off the collider and toggle
                // makes slot cards display-only.
                Destroy(tmp.GetComponent<Rigidbody>());
                tmp.GetComponent<PlayerCardLite>().SetPlayerCardData(
                    selectCardList[i], null);
                tmp.GetComponent<PlayerCardLite>().ToggleObject.enabled = false;
                tmp.GetComponent<PlayerCardLite>().collider.enabled = false;
                tmp.GetComponent<PlayerCardLite>().SetClickType(
                    PlayerCardLite.ClickType.Other);
                tmp.GetComponent<PlayerCardLite>().SetToggleActive(false);
                Destroy(tmp.GetComponent<DragAndDropItem>());
                // Group 0 leaves the NGUI toggle out of any radio group, so it does not switch
                // other cards off.
                tmp.GetComponent<UIToggle>().group = 0;
                tmp.AddComponent<TransactionCardAnimation>().
                    SetEndTarget(aniEndTarget[i]);
            }
        }
    }

    public void AutoSelectItem()
    {
        // Ignored while the trade animation plays, so slots are not rebuilt under it.
        if (tradeAni.isPlaying)
        {
            return;
        }

        if (XMain.instance.usrMgr.BenchFilter(
            XMain.instance.usrMgr.GetMyPlayerList(),
            false).Count == 0)
        {
            XMain.instance.hintMessage.ShowHint(
                Localization.Get("transaction_trade_not_enough_card"));
            return;
        }

        // Keeps the player's own picks and tops them up from the strongest players. Example: two
        // chosen by hand and ten eligible gives the first four strongest not already chosen, six
        // in all. With six already chosen nothing changes except the label.
        if (selectCardList.Count < 6)
        {
            for (int i = 0; i < selectItemList.Length; ++i)
            {
                if (selectItemList[i].childCount != 0)
                {
                    for (int j = 0; j < selectItemList[i].childCount; ++j)
                    {
                        Destroy(selectItemList[i].GetChild(j).gameObject);
                    }
                }
            }

            List<PlayerVOExt> tmpPlayerList =
                XMain.instance.usrMgr.GetMyPlayerList();
            tmpPlayerList = XMain.instance.usrMgr.SortByStrengthValue(
                 XMain.instance.usrMgr.BenchFilter(tmpPlayerList, false));
            // Adds the sorted players not yet selected, in order, until six are selected.
            for (int i = 0; i < tmpPlayerList.Count && selectCardList.Count < 6; i++)
            {
                if (!selectCardList.Contains(tmpPlayerList[i]))
                {
                    selectCardList.Add(tmpPlayerList[i]);
                }
            }

            if (selectCardList.Count != 0)
            {
                SwitchPage(TransactionTagPageState.TransactionCard);
                for (int i = 0; i < selectItemList.Length; ++i)
                {
                    if (selectItemList[i].childCount != 0)
                    {
                        for (int j = 0; j < selectItemList[i].childCount; ++j)
                        {
                            Destroy(selectItemList[i].GetChild(j).gameObject);
                        }
                    }
                }

                for (int i = 0; i < selectCardList.Count; ++i)
                {
                    GameObject tmp = Instantiate(
                        Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
                    tmp.transform.parent = selectItemList[i];
                    tmp.transform.localScale = Vector3.one;
                    tmp.transform.localPosition = Vector3.zero;
                    Destroy(tmp.GetComponent<Rigidbody>());
                    Destroy(tmp.GetComponent<DragAndDropItem>());
                    tmp.GetComponent<PlayerCardLite>().SetPlayerCardData(
                        selectCardList[i], null);
                    tmp.GetComponent<PlayerCardLite>().collider.enabled = false;
                    tmp.GetComponent<PlayerCardLite>().SetClickType(
                        PlayerCardLite.ClickType.Other);
                    tmp.GetComponent<PlayerCardLite>().SetToggleActive(false);
                    tmp.GetComponent<PlayerCardLite>().ToggleObject.enabled = false;
                    tmp.AddComponent<TransactionCardAnimation>().
                        SetEndTarget(aniEndTarget[i]);
                    // Also turns off the BoxCollider so the slot card takes no clicks.
                    tmp.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
        // Runs even when nothing was added, keeping both labels on the current count.
        cardSelectTableInfo.text = cardTransactionTableInfo.text =
            selectCardList.Count.ToString() + "/6";
    }

    public void TransactionCard()
    {
        if (tradeFlag)
        {
            return;
        }
        List<string> playerIdList = new List<string>();
        foreach (PlayerVOExt player in selectCardList)
        {
            playerIdList.Add(player.PlayerID);
        }
        // The selection is emptied before the request is sent, so the labels updated in the reply
        // read 0/6 whether the trade succeeds or not.
        selectCardList.Clear();
        // With nothing selected, no request goes out and tradeFlag stays false.
        if (playerIdList.Count == 0)
        {
            return;
        }
        tradeFlag = true;
        XMain.instance.m_waitForServerWindow.Show();
        XMain.instance.usrMgr.TradePlayers(playerIdList, TradePlayersReply);
    }

    private void TradePlayersReply(bool isSuccess, string responseText, string errorText)
    {
        // The wait window is closed at once, with no fade, so the trade animation starts straight
        // away.
        XMain.instance.m_waitForServerWindow.CloseImmediate();
        if (isSuccess)
        {
            for (int i = 0; i < selectItemList.Length; i++)
            {
                // Slot cards are found by the name Unity gives an instantiated clone, and only
                // those carrying a TransactionCardAnimation are played.
                if (selectItemList[i].FindChild("PlayerCardLite(Clone)") != null &&
                    selectItemList[i].FindChild("PlayerCardLite(Clone)").
                    GetComponent<TransactionCardAnimation>() != null)
                {
                    selectItemList[i].FindChild("PlayerCardLite(Clone)").
                        GetComponent<TransactionCardAnimation>().Play();
                }
            }

            tradeAni.gameObject.SetActive(true);
            tradeAni.Play();
            XMain.instance.audioPlayer.PlayWithClip(clip);

            rewardStr.Clear();

            // Reward lines are the title, a description holding the number of players in the
            // reply, a second description, then one line per item from VoTransToString.
            TradePlayerRespVO tradeResp = new TradePlayerRespVO();
            tradeResp.FromJSON(responseText);

            rewardStr.Add(Localization.Get("transaction_window_title"));
            rewardStr.Add(
                string.Format(
                    Localization.Get("transaction_window_desc"),
                    tradeResp.PlayerVoList.Count));
            rewardStr.Add(Localization.Get("transaction_window_desc2"));

            foreach (string s in VoTransToString.TradeRespItemList(
                tradeResp))
            {
                rewardStr.Add(s);
            }

            // 刷新美分
        }
        else
        {
            // No animation plays, so ResetTradeFlag will not run: trading opens again here.
            tradeFlag = false;
        }
        // The money display and count labels refresh after both success and failure.
        XTransactionPage.Instance.m_moneyState.RefreshData();
        cardSelectTableInfo.text = cardTransactionTableInfo.text =
            selectCardList.Count.ToString() + "/6";
    }

    /// <summary>
    /// Public so it can be called once the trade animation has run; clears the busy flag, hides the
    /// animation and empties the slots. It then shows rewardStr, which holds the lines from the
    /// last successful reply.
    /// </summary>
    public void ResetTradeFlag()
    {
        tradeFlag = false;
        tradeAni.gameObject.SetActive(false);
        for (int i = 0; i < selectItemList.Length; ++i)
        {
            if (selectItemList[i].childCount != 0)
            {
                for (int j = 0; j < selectItemList[i].childCount; ++j)
                {
                    Destroy(selectItemList[i].GetChild(j).gameObject);
                }
            }
        }
        XMain.instance.hintMessage.ShowHint(rewardStr);
    }

    public void OnCardSelected(PlayerCardLite card)
    {
        // Tapping a picked card removes it. An unpicked card is added only below six, so the list
        // never exceeds six.
        if (selectCardList.Contains(card.GetPlayerVO))
        {
            selectCardList.Remove(card.GetPlayerVO);
        }
        else
        {
            if (selectCardList.Count < 6)
            {
                selectCardList.Add(card.GetPlayerVO);
            }
        }
        // Reaching six locks every unpicked card and dropping below six unlocks all, matching
        // SwitchPage's rule.
        if (selectCardList.Count == 6)
        {
            for (int i = 0; i < cardList.Count; ++i)
            {
                // 判断该卡在已选卡列表是否存在
                cardList[i].GetComponent<PlayerCardLite>().collider.enabled
                    = this.IsSelectPlayerInTheCardList(
                        cardList[i].GetComponent<PlayerCardLite>());
            }
        }
        else
        {
            for (int i = 0; i < cardList.Count; ++i)
            {
                cardList[i].GetComponent<PlayerCardLite>().collider.enabled
                    = true;
            }
        }

        cardTransactionTableInfo.text = cardSelectTableInfo.text =
            selectCardList.Count.ToString() + "/6";
    }

    /// <summary>
    /// Replaces page 1 with the whole bench-filtered roster sorted by strength; there is no split
    /// into several pages.
    /// </summary>
    private void prepareData()
    {
        List<PlayerVOExt> tmpPlayerList =
            XMain.instance.usrMgr.GetMyPlayerList();

        tmpPlayerList = XMain.instance.usrMgr.SortByStrengthValue(
            XMain.instance.usrMgr.BenchFilter(tmpPlayerList, false));

        pageList.Clear();
        pageList.Add(1, tmpPlayerList);
    }

    private void createData()
    {
        // Cards are created here for the players who have none yet; refreshData reuses them.
        List<PlayerVOExt> pageData = pageList[currentPage];
        // Starts at the current card count, so only missing cards are made. Example: 10 cards and
        // 12 players creates cards for indices 10 and 11.
        for (int i = cardList.Count; i < pageData.Count; i++)
        {
            GameObject obj = Instantiate(
                Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
            obj.transform.parent = pageGrid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            Destroy(obj.GetComponent<Rigidbody>());
            obj.GetComponent<PlayerCardLite>().SetPlayerCardData(
                pageData[i], OnCardSelected);
            obj.GetComponent<PlayerCardLite>().SetClickType(
                PlayerCardLite.ClickType.Other);
            Destroy(obj.GetComponent<DragAndDropItem>());
            obj.GetComponent<UIToggle>().group = 0;
            // Lets drags on a card scroll the grid's scroll view.
            obj.AddComponent<UIDragScrollView>().scrollView =
                pageGrid.GetComponent<UIScrollView>();

            cardList.Add(obj);
        }

        pageGrid.Reposition();
    }

    IEnumerator DelayReposition()
    {
        // Waits until the end of the frame before resetting the scroll bar.
        yield return new WaitForEndOfFrame();
        scrollBar.value = 0;
    }

    private void resetCardState()
    {
        // Sets each card's toggle from whether its player is in selectCardList, so the grid
        // matches the selection after rebinding.
        for (int i = 0; i < cardList.Count; i++)
        {
            // 判断该卡在已选卡列表是否存在
            cardList[i].GetComponent<PlayerCardLite>().SetToggleValue(
                this.IsSelectPlayerInTheCardList(
                    cardList[i].GetComponent<PlayerCardLite>()));
        }
    }

    public void OnNextPageButtonClick()
    {
        // Moves on only when not at the last stored page, then rebinds and re-toggles in either
        // case.
        if (currentPage != pageList.Count)
        {
            currentPage++;
            scrollBar.value = 0;
        }

        refreshData();
        resetCardState();
    }

    public void OnPreviousPageButtonClick()
    {
        // Steps back only when above page 1; the grid is refreshed either way.
        if (currentPage != 1)
        {
            currentPage--;
            scrollBar.value = 0;
        }
        refreshData();
        resetCardState();
    }

    private void refreshData()
    {
        // Reloads the roster and creates any cards it now needs, so cardList holds at least as
        // many cards as pageData before rebinding.
        prepareData();
        createData();
        List<PlayerVOExt> pageData = pageList[currentPage];
        for (int i = 0; i < pageData.Count; i++)
        {
            cardList[i].gameObject.SetActive(true);
            cardList[i].GetComponent<PlayerCardLite>().SetPlayerCardData(
                pageData[i], OnCardSelected);
        }
        // Removes extra cards from the end. Example: 12 cards and 9 players destroys indices 11,
        // 10 and 9, leaving one card per player.
        for (int i = cardList.Count - 1; i > pageData.Count - 1; i--)
        {
            Destroy(cardList[i]);
            cardList.RemoveAt(i);
        }
    }

    private bool IsSelectPlayerInTheCardList(PlayerCardLite pcl)
    {
        // Matches with PlayerVOExt.Equals, the same test List.Contains uses in OnCardSelected, so
        // both agree on what counts as selected.
        foreach (PlayerVOExt player in selectCardList)
        {
            if (pcl.GetPlayerVO.Equals(player))
            {
                return true;
            }
        }
        return false;
    }
}
