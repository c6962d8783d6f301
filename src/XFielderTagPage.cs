/*
 * Manages the fielding lineup page: one PlayerCardLite per defensive position, placed at scene
 * markers, plus an info panel for the selected player. Start builds the position map, then the
 * panel and cards, then selects the catcher. Selecting a card fills the panel, checks its toggle
 * and makes its toggle sprite blink. Dragging a card spawns a see-through copy. A collision swaps
 * the two positions in playerDataList, sends the full lineup to the server and flips both cards.
 * The flip, the switch window and auto formatting all end in RefreshPlayerCardData, which rebinds
 * every card from the user manager and reselects a card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class XFielderTagPage : XPage 
{

    /// <summary>
    /// Both clips are optional; a null clip skips the sound.
    /// </summary>
    public AudioClip PopUpSound;
    public AudioClip FlipSound;
    /// <summary>
    /// Only each marker's localPosition is used, copied onto cards parented under Container.
    /// </summary>
    public Transform Position1B;
    public Transform Position2B;
    public Transform Position3B;
    public Transform PositionC;
    public Transform PositionSS;
    public Transform PositionLF;
    public Transform PositionRF;
    public Transform PositionCF;
    public Transform PositionDH;

    public GameObject Container;

    private PlayerCardPanel PlayerInfo = null;
    /// <summary>
    /// Starts as PositionC, so Start selects the catcher's card first.
    /// </summary>
    PlayerPosition selectedPosition = PlayerPosition.PositionC;

    /// <summary>
    /// All three maps are keyed by position; playerDataList comes from the user manager, while the
    /// other two are filled by initialTeamData and SetDefencePosition.
    /// </summary>
    private Dictionary<PlayerPosition, Transform> positionList = null;
    private Dictionary<PlayerPosition, PlayerCardLite> playerCardList = null;
    private Dictionary<PlayerPosition, PlayerVOExt> playerDataList = null;
    PlayerVOExt selectedPlayerVO;

    SwitchPlayerWindow switchWindow = null;

    bool isMoveState = false;
    bool isCollisions = false;
    /// <summary>
    /// The position of the card being dragged, set in itemOnDragUp and read when the copy is
    /// dropped or collides.
    /// </summary>
    PlayerPosition onSelectedPosition;
    PlayerPosition onSwitchPosition;

    /// <summary>
    /// The floating copy shown while a card is held; null until the first drag.
    /// </summary>
    GameObject OnHoldPlayerCard = null;

    /// <summary>
    /// The drop target of the last swap, reselected once the flip reaches its action.
    /// </summary>
    PlayerPosition lastSelectedPosition;

	void Start () 
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "FielderPage_Enter");

        // The order matters: the cards need positionList and the info panel from initialTeamData
        // before preparePlayerCardData binds them.
        playerDataList = XMain.instance.usrMgr.GetDefencePositionDictionary();

        initialTeamData();

        preparePlayerCardData();

        SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(selectedPosition));
        playerCardList[selectedPosition].GetComponent<UIToggle>().value = true;
	}

    void Update()
    {
        // The loop casts each integer to a PlayerPosition and skips values that have no card.
        // With nine cards it checks the values 0 to 9.
        for (int i = 0; i < playerCardList.Count + 1; i++)
        {
            if (playerCardList.ContainsKey((PlayerPosition)i))
            {
                PlayerPosition pp = (PlayerPosition)i;
                playerCardList[pp].SetCollisionState(playerCardList[pp].GetComponent<DragAndDropItem>().IsCollisioned);
            }
        }

    }

    /// <summary>
    /// Turns off every card's collider, so no card can be clicked or dragged; in this class only a
    /// cancelled drag turns one back on.
    /// </summary>
    public void LockUp()
    {
        for (int i = 0; i < playerCardList.Count + 1; i++)
        {
            if (playerCardList.ContainsKey((PlayerPosition)i))
            {
                PlayerPosition pp = (PlayerPosition)i;
                playerCardList[pp].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    private void initialTeamData()
    {
        positionList = new Dictionary<PlayerPosition, Transform>();
        playerCardList = new Dictionary<PlayerPosition, PlayerCardLite>();

        positionList.Add(PlayerPosition.Position1B, Position1B);
        positionList.Add(PlayerPosition.Position2B, Position2B);
        positionList.Add(PlayerPosition.Position3B, Position3B);
        positionList.Add(PlayerPosition.PositionC, PositionC);
        positionList.Add(PlayerPosition.PositionSS, PositionSS);
        positionList.Add(PlayerPosition.PositionLF, PositionLF);
        positionList.Add(PlayerPosition.PositionRF, PositionRF);
        positionList.Add(PlayerPosition.PositionCF, PositionCF);
        positionList.Add(PlayerPosition.PositionDH, PositionDH);

        prepareInfoPanel();
    }

    private void prepareInfoPanel()
    {

        // The panel is parented to this page and placed 308 units below its centre.
        GameObject infoCardGo = Instantiate(Resources.Load("Prefabs/PlayerCardPanel")) as GameObject;
        PlayerInfo = infoCardGo.GetComponent<PlayerCardPanel>();

        PlayerInfo.transform.parent = this.transform;
        PlayerInfo.transform.localScale = Vector3.one;
        PlayerInfo.transform.localPosition = new Vector3(0f, -308f, 0f);
    }

    private void preparePlayerCardData()
    {
        // One card per positionList entry, so nine cards are made.
        foreach (KeyValuePair<PlayerPosition, Transform> kp in positionList)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;

            SetDefencePosition(kp.Key, go);
        }
    }

    /// <summary>
    /// Binds a new card to its position. A click calls SelectedPlayerCard, and the drag callbacks
    /// go to this page. Dictionary.Add throws if the position already has a card.
    /// </summary>
    private void SetDefencePosition(PlayerPosition pp, GameObject go)
    {
        go.transform.parent = Container.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = positionList[pp].localPosition;

        go.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);

        go.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(pp), SelectedPlayerCard);

        go.GetComponent<PlayerCardLite>().OriginalPosition = positionList[pp].localPosition;

        go.GetComponent<DragAndDropItem>().SetDelegate(itemOnDragUp, itemOnDropDown, itemOnCollision);

        playerCardList.Add(pp, go.GetComponent<PlayerCardLite>());
    }

    /// <summary>
    /// The position comes from the user manager's lookup of the player, not from the card clicked.
    /// It can be PlayerNotFound, which RefreshPlayerCardData checks before reselecting.
    /// </summary>
    private void SelectedPlayerCard(PlayerVOExt selectedPlayer)
    {
        selectedPlayerVO = selectedPlayer;
        selectedPosition = XMain.instance.usrMgr.GetPlayerPositionByPlayerVO(selectedPlayerVO);
        PlayerInfo.SetPlayerData(selectedPlayer, OnPlayerInfoDetailClick);
        playerCardList[selectedPosition].GetComponent<UIToggle>().value = true;
        setCardFlick(playerCardList[selectedPosition]);
    }

    GameObject flickEffectObject = null;
    private void setCardFlick(PlayerCardLite card)
    {
        // Stops the tween on the card that blinked before, so only one card blinks at a time.
        if (flickEffectObject != null)
        {
            iTween.Stop(flickEffectObject);
        }

        flickEffectObject = card.gameObject;

        // iTween runs a value from 1 to 0 over 0.25 s after a 0.25 s delay and ping-pongs forever.
        // Each step passes the value to OnCardFlickEffectUpdate on this page's object.
        Hashtable hashtable = new Hashtable();

        hashtable.Add("name", "CardFlicker");
        hashtable.Add("from", 1.0f);
        hashtable.Add("to", 0.0f);
        hashtable.Add("time", 0.25f);
        hashtable.Add("delay", 0.25f);
        hashtable.Add("easetype", iTween.EaseType.linear);
        hashtable.Add("looptype", iTween.LoopType.pingPong);
        hashtable.Add("onupdatetarget", base.gameObject);
        hashtable.Add("onupdate", "OnCardFlickEffectUpdate");

        iTween.ValueTo(flickEffectObject, hashtable);
    }

    private void OnCardFlickEffectUpdate(float alpha)
    {
        // The value goes to the card's toggle sprite, so it fades 1 → 0 → 1 every half second.
        flickEffectObject.GetComponent<PlayerCardLite>().ToggleSprite.alpha = alpha;
    }

    private void OnPlayerInfoDetailClick(PlayerVOExt playVO)
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "FielderPage_PlayerInfoDetailButton");

        XMain.instance.m_playerDetailWindow.Show(playVO, XManagementPage.ManagementTags.Fielder);
    }

    public void OnSwitchPlayerButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "FielderPage_SwitchPlayerButton");

        GameObject go = Instantiate(Resources.Load("Prefabs/UI/SwitchPlayerWindow")) as GameObject;
        go.transform.parent = Container.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        switchWindow = go.GetComponent<SwitchPlayerWindow>();
        // The window sits under Container. On completion it calls OnSwitchPlayerComplete, and
        // RefreshPlayerCardData then destroys it.
        switchWindow.Show(selectedPlayerVO, false, OnSwitchPlayerComplete);
    }

    void OnSwitchPlayerComplete()
    {
        RefreshPlayerCardData();
    }

    private void RefreshPlayerCardData()
    {
        // Clears any collision flags left from dragging and rebinds each card to the player the
        // user manager now holds for its position.
        foreach (KeyValuePair<PlayerPosition, PlayerCardLite> kp in playerCardList)
        {
            kp.Value.SetCollisionState(false);
            kp.Value.GetComponent<DragAndDropItem>().IsCollisioned = false;
            kp.Value.SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(kp.Key), SelectedPlayerCard);
        }

        if (selectedPosition != PlayerPosition.PlayerNotFound)
        {
            SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(selectedPosition));
            playerCardList[selectedPosition].GetComponent<UIToggle>().value = true;
        }

        // Destroys the switch window only if one was made and is still active.
        if (switchWindow != null && switchWindow.gameObject.activeInHierarchy)
        {
            Destroy(switchWindow.gameObject);
        }
    }

    public void OnAutoFormatingButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "FielderPage_AutoFormatingButton");

        // Formatting runs on the server. Success refreshes the cards; failure only logs.
        XMain.instance.usrMgr.AutoFormatingFielders(autoFormatingCallback);
    }

    void autoFormatingCallback(bool isSuccess, string respText, string error)
    {
        if (isSuccess)
        {
            RefreshPlayerCardData();
        }
        else
        {
            Debug.LogError("ERROR : " + error);
        }
    }

    private void itemOnDragUp(bool isDragUp)
    {
        if (isDragUp)
        {
            // Finds the card that reported the drag. It clears its flag and spawns a copy at the
            // same spot, bound to the same player. The copy is put into drag mode at 0.7 alpha.
            for (int i = 0; i < playerCardList.Count + 1; i++)
            {
                if (playerCardList.ContainsKey((PlayerPosition)i))
                {
                    if (playerCardList[(PlayerPosition)i].GetComponent<DragAndDropItem>().IsDragUp)
                    {
                        onSelectedPosition = (PlayerPosition)i;
                        playerCardList[(PlayerPosition)i].GetComponent<DragAndDropItem>().IsDragUp = false;

                        OnHoldPlayerCard = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
                        OnHoldPlayerCard.transform.parent = Container.transform;
                        OnHoldPlayerCard.transform.localScale = Vector3.one;
                        OnHoldPlayerCard.transform.localPosition = positionList[onSelectedPosition].localPosition;

                        OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);

                        OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(onSelectedPosition), SelectedPlayerCard);

                        OnHoldPlayerCard.GetComponent<PlayerCardLite>().OriginalPosition = positionList[onSelectedPosition].localPosition;

                        OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDelegate(itemOnDragUp, itemOnDropDown, itemOnCollision);

                        OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDrag(true);

                        OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 0.7f;
                    }
                }
            }
            // The original card stops taking input while its copy is held.
            playerCardList[onSelectedPosition].GetComponent<BoxCollider>().enabled = false;

            // Raising every child widget's depth by 30 draws the copy above the other cards; a
            // cancelled drop subtracts the same 30.
            UIWidget[] widgets = OnHoldPlayerCard.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget widget in widgets)
            {
                widget.depth += 30;
            }

            if (PopUpSound != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(PopUpSound);
            }
        }
    }

    private void itemOnDropDown(bool isReleased)
    {
        if (OnHoldPlayerCard == null)
        {
            return;
        }

        // A drop that is not a release undoes the drag: it restores the depths and alpha, turns
        // the original card back on and destroys the copy. A release does nothing here.
        if (!isReleased)
        {
            UIWidget[] widgets = OnHoldPlayerCard.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget widget in widgets)
            {
                widget.depth -= 30;
            }
            OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 1f;
            playerCardList[onSelectedPosition].GetComponent<BoxCollider>().enabled = true;
            Destroy(OnHoldPlayerCard.gameObject);
        }
    }

    private void itemOnCollision(bool isCollision)
    {
        // Only the first card that reports a collision is swapped with the dragged position.
        for (int i = 0; i < playerCardList.Count + 1; i++)
        {
            if (playerCardList.ContainsKey((PlayerPosition)i))
            {
                if (playerCardList[(PlayerPosition)i].GetComponent<DragAndDropItem>().IsCollisioned)
                {
                    switchPlayers(onSelectedPosition, (PlayerPosition)i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Dropping a card on its own position changes nothing.
    /// </summary>
    private void switchPlayers(PlayerPosition p1, PlayerPosition p2)
    {
        if (p1 == p2)
        {
            return;
        }

        // Swaps the two players, e.g. p1 = C and p2 = SS: temp takes SS's player, SS gets C's
        // player, and C gets temp.
        PlayerVOExt temp = playerDataList[p2];
        playerDataList.Remove(p2);
        playerDataList[p2] = playerDataList[p1];
        playerDataList.Remove(p1);
        playerDataList[p1] = temp;

        lastSelectedPosition = p2;

        // Builds the lineup in the integer order of PlayerPosition from 1 to the card count, i.e.
        // values 1 to 9 with nine cards. Each value must be a key in playerDataList.
        List<string> getFielderArrayList = new List<string>();
        for (int i = 1; i < playerCardList.Count + 1; i++)
        {
            getFielderArrayList.Add(playerDataList[(PlayerPosition)i].PlayerID);
        }
        // The lineup is sent before the flip starts, so the callback does not wait for the
        // animation.
        XMain.instance.usrMgr.SetAllFielder(getFielderArrayList, submitFielderListCallback);

        List<GameObject> flipList = new List<GameObject>();
        flipList.Add(playerCardList[p1].gameObject);
        flipList.Add(playerCardList[p2].gameObject);

        flipCardEffect(flipList);
    }

    void submitFielderListCallback(bool isSuccess, string respText, string error)
    {
        if (isSuccess)
        {

        }
        else
        {
            Debug.LogError("ERROR : " + error);
            // The lineup has been put back; the cards show it even if the flip has already ended.
            RefreshPlayerCardData();
        }
    }

    void flipCardEffect(List<GameObject> lst)
    {
        // Rebinds all cards from the user manager and reselects the drop target's player.
        System.Action action = () =>
        {
            RefreshPlayerCardData();
            SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(lastSelectedPosition));
            playerCardList[lastSelectedPosition].GetComponent<UIToggle>().value = true;
        };
        // Removes the FlipEffect from every card in the list.
        System.Action endAction = () =>
        {
            for (int i = 0; i < lst.Count; i++)
            {
                Destroy(lst[i].gameObject.GetComponent<FlipEffect>());
            }
        };

        // Both cards' FlipEffect components get the same pair of delegates.
        for (int i = 0; i < lst.Count; i++)
        {
            lst[i].AddComponent<FlipEffect>();
            lst[i].GetComponent<FlipEffect>().SetAction(null, action, endAction);
            lst[i].GetComponent<FlipEffect>().StartFlip();
        }

        if (FlipSound != null)
        {
            XMain.instance.audioPlayer.PlayWithClip(FlipSound);
        }
    }

    public void ExplainWindow()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpTeam");

        // Opens the team help text in the small teach window.
        XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleTeam, XMain.instance.usrMgr.settingVO.HelpTeam, null, TeachWindow.TeachMode.Small);
    }

}
