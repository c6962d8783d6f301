/*
 * Runs the batting-order page: one draggable player card per ID in the team's bat-order list,
 * placed at the Order1–Order9 anchors, plus a detail panel for the selected player. Picking up a
 * card spawns a translucent copy. A collision with another card swaps the two players in
 * orderPlayerVOList, submits the new order through the user manager and flips both cards, and the
 * flip's completion redraws them. positionList, playerCardList and orderPlayerVOList share
 * BatOrder keys, so initialTeamData must run before preparePlayerCardData. A failed submit reloads
 * the order from the team data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class XOrderTagPage : XPage
{

    /// <summary>
    /// PopUpSound plays when a card is picked up and FlipSound when a swap starts; if either is
    /// left unset, that sound is skipped.
    /// </summary>
    public AudioClip PopUpSound;
    public AudioClip FlipSound;

    /// <summary>
    /// Slot anchors; only their localPosition is read, and it is copied onto cards parented to
    /// Container, so the anchors are expected to share Container's space.
    /// </summary>
    public Transform Order1;
    public Transform Order2;
    public Transform Order3;
    public Transform Order4;
    public Transform Order5;
    public Transform Order6;
    public Transform Order7;
    public Transform Order8;
    public Transform Order9;
    public GameObject Container;

    /// <summary>
    /// All three maps are keyed by slot. Cards never change slot; a swap changes only
    /// orderPlayerVOList, and the cards are redrawn from it.
    /// </summary>
    Dictionary<BatOrder, Transform> positionList;
    Dictionary<BatOrder, PlayerCardLite> playerCardList;
    Dictionary<BatOrder, PlayerVOExt> orderPlayerVOList;

    /// <summary>
    /// The slot that received the dragged player; the flip completion reselects it.
    /// </summary>
    BatOrder lastSelectedOrder = BatOrder.None;
    bool isMoveState = false;
    bool isCollisions = false;
    /// <summary>
    /// Slot of the card being dragged, set in itemOnDragUp and read by itemOnCollision and
    /// itemOnDropDown.
    /// </summary>
    BatOrder onSelectedNumber;
    BatOrder onSwitchNumber;


    PlayerCardPanel PlayerInfo;
    /// <summary>
    /// Player IDs in slot order; ConfirmOrderListData replaces it with a new list on every submit.
    /// </summary>
    List<string> batOrders = new List<string>();

    /// <summary>
    /// The drag copy; it stays null until the first pickup, and itemOnDropDown returns early while
    /// it is null.
    /// </summary>
    GameObject OnHoldPlayerCard;

    /// <summary>
    /// Only one card blinks at a time; setCardFlick stops this one's tween before switching.
    /// </summary>
    private GameObject flickEffectObject;

    void Start()
    {

        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "OrderPage");

        onSelectedNumber = BatOrder.None;
        onSwitchNumber = BatOrder.None;

        // initialTeamData fills positionList and batOrders, which preparePlayerCardData reads, so
        // this order is required.
        initialTeamData();
        preparePlayerCardData();

        // Selecting the first player shows them in the panel and starts their blink; the team's
        // bat-order list must not be empty.
        PlayerVOExt firstPlayerVO = XMain.instance.usrMgr.GetPlayerVOByPlayerID(XMain.instance.usrMgr.teamVO.BatOrders[0]);
        selectedPlayerCard(firstPlayerVO);

        playerCardList[BatOrder.Order1].GetComponent<UIToggle>().value = true;
    }

    void Update()
    {
        // Each frame copies the drag component's IsCollisioned flag onto the card's shown
        // collision state.
        for (int i = 0; i < playerCardList.Count; i++)
        {
            if (playerCardList.ContainsKey((BatOrder)i))
            {
                BatOrder order = (BatOrder)i;
                playerCardList[order].SetCollisionState(playerCardList[order].gameObject.GetComponent<DragAndDropItem>().IsCollisioned);
            }
        }
    }

    /// <summary>
    /// Turns off every card's BoxCollider, using the same index-to-BatOrder loop as Update.
    /// </summary>
    public void LockUp()
    {
        for (int i = 0; i < playerCardList.Count; i++)
        {
            if (playerCardList.ContainsKey((BatOrder)i))
            {
                BatOrder order = (BatOrder)i;
                playerCardList[order].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    private void initialTeamData()
    {
        positionList = new Dictionary<BatOrder, Transform>();
        // Insertion order Order1..Order9 matters: preparePlayerCardData pairs list index i with
        // the i-th key found here.
        positionList.Add(BatOrder.Order1, Order1);
        positionList.Add(BatOrder.Order2, Order2);
        positionList.Add(BatOrder.Order3, Order3);
        positionList.Add(BatOrder.Order4, Order4);
        positionList.Add(BatOrder.Order5, Order5);
        positionList.Add(BatOrder.Order6, Order6);
        positionList.Add(BatOrder.Order7, Order7);
        positionList.Add(BatOrder.Order8, Order8);
        positionList.Add(BatOrder.Order9, Order9);

        playerCardList = new Dictionary<BatOrder, PlayerCardLite>();
        orderPlayerVOList = new Dictionary<BatOrder, PlayerVOExt>();
        // Until the first submit this is the team's own list, not a copy.
        batOrders = XMain.instance.usrMgr.teamVO.BatOrders;

        prepareInfoPanel();
    }

    private void prepareInfoPanel()
    {
        // The detail panel comes from Resources and sits under the page at y = -308.
        PlayerInfo = (Instantiate(Resources.Load("Prefabs/PlayerCardPanel")) as GameObject).GetComponent<PlayerCardPanel>();
        PlayerInfo.transform.parent = this.transform;
        PlayerInfo.transform.localScale = Vector3.one;
        PlayerInfo.transform.localPosition = new Vector3(0f, -308f, 0f);
    }

    private void preparePlayerCardData()
    {
        List<BatOrder> posList = new List<BatOrder>();
        foreach (KeyValuePair<BatOrder, Transform> entry in positionList)
        {
            if (entry.Key != BatOrder.None)
            {
                posList.Add(entry.Key);
            }
        }

        // posList holds nine slots, so batOrders must hold at most nine IDs; ID i goes to slot
        // posList[i].
        for (int i = 0; i < batOrders.Count; i++)
        {
            //create PlayerCard
            GameObject newCardObj;
            newCardObj = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
            newCardObj.transform.parent = Container.transform;
            newCardObj.transform.localScale = Vector3.one;
            newCardObj.transform.localPosition = positionList[posList[i]].localPosition;
            newCardObj.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);
            newCardObj.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPlayerID(batOrders[i]), selectedPlayerCard);
            newCardObj.GetComponent<PlayerCardLite>().OriginalPosition = positionList[posList[i]].localPosition;

            // Pickup, drop and collision events from every card come back to this page.
            newCardObj.GetComponent<DragAndDropItem>().SetDelegate(itemOnDragUp, itemOnDropDown, itemOnCollision);

            orderPlayerVOList.Add(posList[i], XMain.instance.usrMgr.GetPlayerVOByPlayerID(batOrders[i]));
            playerCardList.Add(posList[i], newCardObj.GetComponent<PlayerCardLite>());

        }
    }

    /// <summary>
    /// Shows the player in the panel, then finds the slot whose player equals it by == and turns on
    /// that card's toggle and blink. If the clicked card shows the player in Order3, toggleOrder
    /// becomes Order3.
    /// </summary>
    void selectedPlayerCard(PlayerVOExt selectedPlayer)
    {
        PlayerInfo.SetPlayerData(selectedPlayer, onPlayerInfoDetailClick);

        BatOrder toggleOrder = BatOrder.None;
        for (int i = 0; i < orderPlayerVOList.Count; i++)
        {
            if (selectedPlayer == orderPlayerVOList[(BatOrder)i])
            {
                toggleOrder = (BatOrder)i;
            }
        }

        playerCardList[toggleOrder].GetComponent<UIToggle>().value = true;
        setCardFlick(playerCardList[toggleOrder]);
    }

    void setCardFlick(PlayerCardLite card)
    {
        // Stopping the old tween first keeps two ValueTo tweens from writing alpha at once.
        if (flickEffectObject != null) {
            iTween.Stop(flickEffectObject);
        }

        flickEffectObject = card.gameObject;

        // Alpha runs from 1 to 0 over 0.25 s after a 0.25 s delay and ping-pongs with no end; each
        // step calls OnCardFlickEffectUpdate on this page.
        Hashtable args = new Hashtable();
        args.Add("name", "CardFlicker");
        args.Add("from", 1.0f);
        args.Add("to", 0.0f);
        args.Add("time", 0.25f);
        args.Add("delay", 0.25f);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("looptype", iTween.LoopType.pingPong);
        args.Add("onupdatetarget", gameObject);
        args.Add("onupdate", "OnCardFlickEffectUpdate");

        iTween.ValueTo(flickEffectObject, args);
    }

    void OnCardFlickEffectUpdate(float alpha) {
        flickEffectObject.GetComponent<PlayerCardLite>().ToggleSprite.alpha = alpha;
    }

    void onPlayerInfoDetailClick(PlayerVOExt playerVO)
    {
        XMain.instance.m_playerDetailWindow.Show(playerVO, XManagementPage.ManagementTags.Order);
    }

    void itemOnDragUp(bool isDragUp)
    {
        // Finds the card with IsDragUp set, records its slot, clears the flag and builds a copy
        // showing batOrders[i] at the same slot, with dragging on and alpha 0.7.
        if (isDragUp)
        {
            for (int i = 0; i < playerCardList.Count; i++)
            {
                if (playerCardList[(BatOrder)i].gameObject.GetComponent<DragAndDropItem>().IsDragUp)
                {
                    onSelectedNumber = (BatOrder)i;
                    playerCardList[onSelectedNumber].gameObject.GetComponent<DragAndDropItem>().IsDragUp = false;

                    OnHoldPlayerCard = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
                    OnHoldPlayerCard.transform.parent = Container.transform;
                    OnHoldPlayerCard.transform.localScale = Vector3.one;
                    OnHoldPlayerCard.transform.localPosition = positionList[onSelectedNumber].localPosition;

                    OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);
                    OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPlayerID(batOrders[i]), selectedPlayerCard);
                    OnHoldPlayerCard.GetComponent<PlayerCardLite>().OriginalPosition = positionList[onSelectedNumber].localPosition;

                    OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDelegate(itemOnDragUp, itemOnDropDown, itemOnCollision);
                    OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDrag(true);

                    OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 0.7f;
                }
            }
            // The original's collider stays off until itemOnDropDown turns it back on.
            playerCardList[onSelectedNumber].gameObject.GetComponent<BoxCollider>().enabled = false;

            UIWidget[] widgets = OnHoldPlayerCard.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget objWidget in widgets)
            {
                // Raising every widget depth by 30 draws the copy over the other cards;
                // itemOnDropDown takes the same 30 back.
                objWidget.depth += 30;
            }

            if (PopUpSound != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(PopUpSound);
            }
        }
    }

    void itemOnDropDown(bool isReleased)
    {
        if (OnHoldPlayerCard == null)
        {
            return;
        }

        // Only the not-released case tears the copy down: it restores depth and alpha, turns the
        // original's collider back on and destroys the copy.
        if (!isReleased)
        {

            UIWidget[] widgets = OnHoldPlayerCard.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget objWidget in widgets)
            {
                objWidget.depth -= 30;
            }
            OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 1f;


            playerCardList[onSelectedNumber].gameObject.GetComponent<BoxCollider>().enabled = true;
            Destroy(OnHoldPlayerCard.gameObject);
        }
    }

    void itemOnCollision(bool isCollision)
    {
        // Swaps the dragged card's player with the first card that reports IsCollisioned.
        for (int i = 0; i < playerCardList.Count; i++)
        {
            if (playerCardList.ContainsKey((BatOrder)i))
            {
                if (playerCardList[(BatOrder)i].gameObject.GetComponent<DragAndDropItem>().IsCollisioned)
                {
                    // onSelectedNumber must already hold the dragged card's slot, set by
                    // itemOnDragUp.
                    switchOrders(onSelectedNumber, (BatOrder)i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// With Order2 holding A and Order5 holding B, switchOrders(Order2, Order5) leaves Order5 with
    /// A and Order2 with B and sets lastSelectedOrder to Order5. The order is submitted at once;
    /// the cards are redrawn only when the flip completes.
    /// </summary>
    void switchOrders(BatOrder p1, BatOrder p2)
    {
        // p2's player is kept before p2 is overwritten.
        PlayerVOExt p2PlayerVO = orderPlayerVOList[p2];

        orderPlayerVOList.Remove(p2);
        orderPlayerVOList[p2] = orderPlayerVOList[p1];

        orderPlayerVOList.Remove(p1);
        orderPlayerVOList[p1] = p2PlayerVO;

        lastSelectedOrder = p2;

        ConfirmOrderListData();

        List<GameObject> flicklist = new List<GameObject>();
        flicklist.Add(playerCardList[p1].gameObject);
        flicklist.Add(playerCardList[p2].gameObject);
        flipCardEffect(flicklist);
    }

    /// <summary>
    /// Clears each card's collision state and flag, then redraws it from orderPlayerVOList, so it
    /// must run after that map is updated.
    /// </summary>
    void refreshOrderRowData()
    {
        foreach (KeyValuePair<BatOrder, PlayerCardLite> i in playerCardList)
        {
            i.Value.SetCollisionState(false);
            i.Value.gameObject.GetComponent<DragAndDropItem>().IsCollisioned = false;
            i.Value.SetPlayerData(orderPlayerVOList[i.Key], selectedPlayerCard);
        }
    }

    /// <summary>
    /// The ID list follows orderPlayerVOList's enumeration order, and batOrders takes it before the
    /// server replies.
    /// </summary>
    public void ConfirmOrderListData()
    {
        List<string> orderString = new List<string>();
        foreach (KeyValuePair<BatOrder, PlayerVOExt> i in orderPlayerVOList)
        {
            orderString.Add(i.Value.PlayerID);
        }

        batOrders = orderString;
        
        XMain.instance.usrMgr.SubmitTeamConfigurations(orderString, changePlayerOrders);
    }

    void changePlayerOrders(bool isSuccess, string respText, string error)
    {
        // On success nothing changes locally. After a failed submit the team's order has been put
        // back, and the cards follow it again.
        if (isSuccess)
        {

        }
        else
        {
            Debug.LogError("ERROR : " + error);
            batOrders = XMain.instance.usrMgr.teamVO.BatOrders;
            // Slot i gets the player for ID i of the team's list, putting each slot back in step
            // with the team data.
            for (int i = 0; i < batOrders.Count; i++)
            {
                orderPlayerVOList[(BatOrder)i] = XMain.instance.usrMgr.GetPlayerVOByPlayerID(batOrders[i]);
            }
            refreshOrderRowData();
        }
    }

    void flipCardEffect(List<GameObject> lst)
    {

        // Redraws every card and reselects the slot that received the dragged player.
        System.Action completeCallback = delegate () {
            refreshOrderRowData();
            selectedPlayerCard(orderPlayerVOList[lastSelectedOrder]);
            playerCardList[lastSelectedOrder].GetComponent<UIToggle>().value = true;
        };

        // Removes the FlipEffect components added below from both cards.
        System.Action completeEffectCallback = delegate () {
            for (int i = 0; i < lst.Count; i++)
            {
                Destroy(lst[i].gameObject.GetComponent<FlipEffect>());
            }
        };

        for (int i = 0; i < lst.Count; i++)
        {
            // Both cards get their own FlipEffect with the same two callbacks.
            lst[i].AddComponent<FlipEffect>();

            lst[i].GetComponent<FlipEffect>().SetAction(null, completeCallback, completeEffectCallback);
            lst[i].GetComponent<FlipEffect>().StartFlip();
        }


        if (FlipSound != null)
        {
            XMain.instance.audioPlayer.PlayWithClip(FlipSound);
        }
    }

    /// <summary>
    /// Logs the help click, then opens the small help window with the team help title and text.
    /// </summary>
    public void ExplainWindow()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpTeam");
        XMain.instance.m_teachWindow.Show(
            XMain.instance.usrMgr.settingVO.HelpTitleTeam,
            XMain.instance.usrMgr.settingVO.HelpTeam,
            null, TeachWindow.TeachMode.Small
        );
    }
}
