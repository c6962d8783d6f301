using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Galtevio.Utils;

/// <summary>
/// X投手陣形頁籤.
/// </summary>
public class XPitcherTagPage : XPage
{
    public AudioClip PopUpSound;
    public AudioClip FlipSound;
    /// <summary>
    /// 先發設定鎖上的座標.
    /// </summary>
    public Transform PositionSP1;
    public Transform PositionSP2;
    public Transform PositionSP3;
    public Transform PositionSP4;
    public Transform PositionSP5;
    /// <summary>
    /// 後補設定鎖上的座標.
    /// </summary>
    public Transform PositionRP1;
    public Transform PositionRP2;
    public Transform PositionRP3;
    public Transform PositionRP4;
    public Transform PositionRP5;
    /// <summary>
    /// 捕手設定鎖上的座標.
    /// </summary>
    public Transform PositionCP;
	/// <summary>
	/// UI的物件容器(主要是顯示拖拉player card時，受UIPanel的影響截取位置之前，先將card的層級拉到最上層).
	/// </summary>
	public GameObject Container;
    /// <summary>
    /// 球員資訊視窗(基本能力值+技能顯示).
    /// </summary>
    PlayerCardPanel PlayerInfo;
    /// <summary>
    /// 位置清單
    /// [position => container]
    /// </summary>
    Dictionary<PlayerPosition, Transform> positionList;
	/// <summary>
	/// 球員清單顯示用的cardLite實體列表.
	/// 
	/// [position => playerCardLite]
	/// </summary>
	Dictionary<PlayerPosition, PlayerCardLite> playerCardList;
    /// <summary>
    /// 球員清單數據資料.
    /// 
    /// [playerData.position => playerData]
    /// </summary>
    Dictionary<PlayerPosition, PlayerVOExt> playerDataList;
    /// <summary>
    /// 目前被選到的球員.
    /// </summary>
    PlayerVOExt selectedPlayerVO;
    /// <summary>
    /// 目前被選取到的球員位置.
    /// </summary>
	PlayerPosition selectedPosition = PlayerPosition.PositionSP1;
    /// <summary>
    /// 換位用的彈出window.
    /// </summary>
    SwitchPlayerWindow switchWindow;
    /// <summary>
    /// 是否進入換位模式中.
    /// </summary>
    bool isMoveState;
    /// <summary>
	/// 是否已經碰撞到格子.
	/// </summary>
	bool isCollisions;
    /// <summary>
	/// 被點起來的球員的位置.
	/// </summary>
	PlayerPosition onSelectedPosition;
	/// <summary>
	/// 放置的球員的位置.
	/// </summary>
	PlayerPosition onSwitchPosition;
	/// <summary>
	/// 被點起來拖拉中的player card.
	/// </summary>
	GameObject OnHoldPlayerCard;
    /// <summary>
    /// 最後被選取的球員位置.
    /// </summary>
    PlayerPosition lastSelectedPosition;
    /// <summary>
    /// 閃爍投手card.
    /// </summary>
    GameObject flickEffectObject;

    // --MonoBehaviour interface--
    void Start()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "PitcherPage");

        // 取得投手清單資訊.
        playerDataList = XMain.instance.usrMgr.GetDefencePositionDictionary();
        // 建立玩家card容器實體.
        this.initialTeamData();
		// 建立玩家card.
		this.preparePlayerCardData();
		// 選取第一個player card.
		this.SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(this.selectedPosition));
		// Selection highlighting also happens inside SelectedPlayerCard, so this line sets the
		// same toggle a second time.
		playerCardList[this.selectedPosition].GetComponent<UIToggle>().value = true;
    }
	
	void Update()
	{
		// 依拖拉的碰撞狀態更新player card顯示.
		for (int i = 0; i < playerCardList.Count; i++)
		{
			// Cards are looked up by enum value i + 10, so this assumes the pitcher positions take
			// consecutive numeric values starting at 10. ContainsKey skips any value that has no
			// card.
			if (playerCardList.ContainsKey((PlayerPosition)(i + (int)PlayerPosition.PositionSP1)))
			{
				PlayerPosition key = (PlayerPosition)(i + (int)PlayerPosition.PositionSP1);
				// The collision highlight is taken from DragAndDropItem.IsCollisioned again on
				// every frame, so it follows whatever the drag component reports.
				playerCardList[key].SetCollisionState(playerCardList[key].GetComponent<DragAndDropItem>().IsCollisioned);
			}
		}
	}

    /// <summary>
    /// 鎖住19格避免撿到會跑台.
    /// </summary>
    public void LockUp()
    {
        // The card colliders are disabled so no card can be picked up. Nothing in this class turns
        // them back on except the drag-cancel path, and that path only restores the one card that
        // was being dragged.
        for (int i = 0; i< playerCardList.Count; i++)
        {
			if (playerCardList.ContainsKey((PlayerPosition)(i + (int)PlayerPosition.PositionSP1)))
            {				
				PlayerPosition key = (PlayerPosition)(i + (int)PlayerPosition.PositionSP1); 
				playerCardList[key].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// 取得目前的上場球員資料並初始化點顯示位置.
    /// </summary>
    void initialTeamData()
    {
        // 玩家card容器列表.
        positionList = new Dictionary<PlayerPosition, Transform>() {
            { PlayerPosition.PositionSP1, PositionSP1 },
            { PlayerPosition.PositionSP2, PositionSP2 },
            { PlayerPosition.PositionSP3, PositionSP3 },
            { PlayerPosition.PositionSP4, PositionSP4 },
            { PlayerPosition.PositionSP5, PositionSP5 },
			
            { PlayerPosition.PositionRP1, PositionRP1 },
            { PlayerPosition.PositionRP2, PositionRP2 },
			{ PlayerPosition.PositionRP3, PositionRP3 },
			{ PlayerPosition.PositionRP4, PositionRP4 },
			{ PlayerPosition.PositionRP5, PositionRP5 },
			
			{ PlayerPosition.PositionCP, PositionCP }
        };

        // 球員card列表.
        playerCardList = new Dictionary<PlayerPosition, PlayerCardLite>();
        // 生成球員資訊彈出視窗
        this.prepareInfoPanel();
    }

    /// <summary>
    /// 生成球員資訊彈出視窗.
    /// </summary>
    void prepareInfoPanel()
    {
        // The info panel is created once per page and parented under this page. SelectedPlayerCard
        // calls it, so it has to exist before the first card is selected.
        PlayerInfo = (Instantiate(Resources.Load("Prefabs/PlayerCardPanel")) as GameObject).GetComponent<PlayerCardPanel>();
        PlayerInfo.transform.parent = this.transform;
        PlayerInfo.transform.localScale = Vector3.one;
        PlayerInfo.transform.localPosition = new Vector3(0, -308, 0);
    }

    /// <summary>
    /// 建立player card，並對player card能正確顯示球員數據做初始化.
    /// PositionList容器的數量剛好等於player card實體數量.
    /// </summary>
    void preparePlayerCardData()
    {
        // One card is made for each container entry, so the card list ends up with exactly the
        // same keys as positionList, eleven positions.
        foreach (KeyValuePair<PlayerPosition, Transform> item in positionList)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
            this.SetDefencePosition(item.Key, go);
        }
    }

    /// <summary>
    /// 設定player card實體後，顯示card實體在正確的container(positionList)並綁定正確的玩家數據.
    /// </summary>
    /// <param name="dp">DefencePosition.</param>
    /// <param name="go">Go.</param>
    void SetDefencePosition(PlayerPosition dp, GameObject go)
    {
		// 顯示在容器中.
		go.transform.parent = Container.transform;
        go.transform.localScale = Vector3.one;
        // The card is parented to Container but takes the slot's localPosition. This only lines up
        // if the slot transforms are in the same local space as Container.
        go.transform.localPosition = positionList[dp].localPosition;
        // 設定CardLite繪製類型.
        go.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);
        // 設定CardLite要顯示的球員數據.
        go.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(dp), this.SelectedPlayerCard);
        // 紀錄原始位置(跳回使用).
        go.GetComponent<PlayerCardLite>().OriginalPosition = positionList[dp].localPosition;
        // 設定可拖拉控制項.
        go.GetComponent<DragAndDropItem>().SetDelegate(this.itemOnDragUp, this.itemOnDropDown, this.itemOnCollision);
        // 記下繪製出來的player card實體.
        playerCardList.Add(dp, go.GetComponent<PlayerCardLite>());
    }

    /// <summary>
    /// 顯示彈出視窗並設定球員資訊.
    /// </summary>
    /// <param name="selectedPlayer">Selected player.</param>
    void SelectedPlayerCard(PlayerVOExt selectedPlayer)
    {
        selectedPlayerVO = selectedPlayer;
        // selectedPosition is derived back from the VO. If the player has no position, the
        // playerCardList lookup below throws KeyNotFoundException.
        selectedPosition = XMain.instance.usrMgr.GetPlayerPositionByPlayerVO(selectedPlayerVO);

        PlayerInfo.SetPlayerData(selectedPlayer, this.OnPlayerInfoDetailClick);
		playerCardList[selectedPosition].GetComponent<UIToggle>().value = true;
		this.setCardFlick(playerCardList[selectedPosition]);
	}
	/// <summary>
	/// 選取中的投手card閃爍.
	/// </summary>
	/// <param name="card">Card.</param>
	void setCardFlick(PlayerCardLite card)
	{
		// The previous card's tween is stopped before switching, so only one card flickers. Its
		// sprite alpha stays wherever the tween left it.
		if(flickEffectObject != null)
		{
			iTween.Stop(flickEffectObject);
		}
		flickEffectObject = card.gameObject;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("name","CardFlicker");
		// Alpha runs from 1 to 0 in 0.25 s after a 0.25 s delay, then ping-pongs, so one full
		// fade-out-and-in takes 0.5 s.
		hashtable.Add("from",1.0f);
		hashtable.Add("to",0f);
		hashtable.Add("time",0.25f);
		hashtable.Add("delay",0.25f);
		hashtable.Add("easetype",iTween.EaseType.linear);
		hashtable.Add("looptype",iTween.LoopType.pingPong);
		hashtable.Add("onupdatetarget",this.gameObject);
		hashtable.Add("onupdate","OnCardFlickEffectUpdate");
		iTween.ValueTo(flickEffectObject,hashtable);
	}
	void OnCardFlickEffectUpdate(float alpha)
	{
		// The tween targets flickEffectObject but reports to this page, so this update must read
		// the card from the field rather than from the tween.
		flickEffectObject.GetComponent<PlayerCardLite>().ToggleSprite.alpha = alpha;
	}
    
    /// <summary>
    /// 點擊球員資訊面板中的'詳細資訊按鈕'.
    /// </summary>
    /// <param name="playVO">Play vo.</param>
    void OnPlayerInfoDetailClick(PlayerVOExt playVO)
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PitcherPage_PlayerInfoDetailButton");
        // 跳出詳細資訊視窗
        XMain.instance.m_playerDetailWindow.Show(playVO, XManagementPage.ManagementTags.Pitcher);
    }

    /// <summary>
    /// 點擊"換位"按鈕.
    /// </summary>
    public void OnSwitchPlayerButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PitcherPage_SwitchPlayerButton");

        // 跳出'交換球員清單'視窗
        GameObject go = Instantiate(Resources.Load("Prefabs/UI/SwitchPlayerWindow")) as GameObject;
        go.transform.parent = this.Container.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        switchWindow = go.GetComponent<SwitchPlayerWindow>();
        switchWindow.Show(this.selectedPlayerVO, true, this.OnSwitchPlayerComplete);
    }

    /// <summary>
    /// 換位完成後刷新pitcher清單.
    /// </summary>
    void OnSwitchPlayerComplete()
    {
        this.RefreshPlayerCardData();
    }

    /// <summary>
    /// 刷新pitcher清單.
    /// </summary>
    void RefreshPlayerCardData()
    {
        foreach (KeyValuePair<PlayerPosition, PlayerCardLite> item in playerCardList)
        {
            // Collision flags are cleared on both the visual and the drag component so Update does
            // not show a stale highlight.
            item.Value.SetCollisionState(false);
            item.Value.GetComponent<DragAndDropItem>().IsCollisioned = false;
            item.Value.SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(item.Key), this.SelectedPlayerCard);
        }
        // NiLl is treated as "no selection", and the card reselect is skipped in that case.
        if (this.selectedPosition != PlayerPosition.NiLl)
        {
            this.SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(this.selectedPosition));
            playerCardList[this.selectedPosition].GetComponent<UIToggle>().value = true;
        }
        // The switch window is only destroyed if it is still active. The refresh also runs after
        // auto-arrange and after a drag swap, when no window may exist.
        if (this.switchWindow != null && this.switchWindow.gameObject.activeInHierarchy)
        {
            Destroy(switchWindow.gameObject);
        }
    }

    /// <summary>
    /// 自動選取投手.
    /// </summary>
    public void OnAutoFormatingButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PitcherPage_AutoFormatingButton");
        XMain.instance.usrMgr.AutoFormatingPitchers(this.autoFormatingCallback);
    }
    /// <summary>
    /// 自動選取投手後的回呼函式.
    /// </summary>
    /// <param name="isSuccess">If set to <c>true</c> is success.</param>
    /// <param name="respText">Resp text.</param>
    /// <param name="error">Error.</param>
    void autoFormatingCallback(bool isSuccess, string respText, string error)
    {
        if (isSuccess)
        {
            this.RefreshPlayerCardData();
        }
        else
        {
            Debug.LogError("ERROR : " + error);
        }
    }

	/// <summary>
	/// 拖拉功能 - 碰撞到拖拉控制物件時的委派方法.
	/// </summary>
	/// <param name="isDragUp">If set to <c>true</c> is drag up.</param>
	void itemOnDragUp(bool isDragUp)
	{
		// IsDragUp=True 代表玩家拖拉中的位置.
		if(isDragUp)
		{
			// 因為被拖拉的card self position有可能是每個位置，所以以 player card size來逐一判斷(少用評估最後一個格子[捕手])
			// 玩家位置 + 1(少評估剛剛的那一格) + 1(算最後一格)
			for(int i=0;i<this.playerCardList.Count+1 ;i++)
			{
				// 判斷特定位置是否有 player card (有可能剛好是最後一格)
				if (playerCardList.ContainsKey((PlayerPosition)(i + (int)PlayerPosition.PositionSP1) ))
				{
					// 由於最後一格現在並沒有踢除位置時的應有值，先暫時鎖定在最後一格.
					if(playerCardList[(PlayerPosition)(i + (int)PlayerPosition.PositionSP1) ].GetComponent<DragAndDropItem>().IsDragUp )
					{
						// 紀錄那次的球員位置.
						onSelectedPosition = (PlayerPosition)(i + (int)PlayerPosition.PositionSP1);
						
						// 紀錄完成後列表中的位置還原預設值.
						playerCardList[(PlayerPosition)(i + (int)PlayerPosition.PositionSP1) ].GetComponent<DragAndDropItem>().IsDragUp = false;
																																								
						// 生成被拖拉中的球員卡實體.
						OnHoldPlayerCard = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
						// ****** IMPORTTANT ****** 緣由可見UIPanel.ConstrainTargetToBounds Method.
						OnHoldPlayerCard.transform.parent = this.Container.transform;
						OnHoldPlayerCard.transform.localScale = Vector3.one;
						// 顯示在位置清單中的特定位置.
						OnHoldPlayerCard.transform.localPosition = positionList[onSelectedPosition].localPosition;
						// 設定CardLite繪製類型.
						OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Click);
						// 設定CardLite要顯示的球員數據.
						OnHoldPlayerCard.GetComponent<PlayerCardLite>().SetPlayerData(XMain.instance.usrMgr.GetPlayerVOByPositions(onSelectedPosition), this.SelectedPlayerCard);
						// 紀錄原始位置(跳回使用).
						OnHoldPlayerCard.GetComponent<PlayerCardLite>().OriginalPosition = positionList[onSelectedPosition].localPosition;
						// 設定可拖拉控制項.
						OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDelegate(this.itemOnDragUp, this.itemOnDropDown, this.itemOnCollision);
						// 一按下去就要移動，所以得主動告知 drag --> IsDragUp= 在 DragAndDropItem.cs class中.
						OnHoldPlayerCard.GetComponent<DragAndDropItem>().SetDrag(true);
						OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 0.7f;
					}
				}
						
			}

			// 將被拖拉的card的碰撞移除，否則會有重複碰撞的奇妙狀況.
			playerCardList[onSelectedPosition].GetComponent<BoxCollider>().enabled = false;
			
			foreach (UIWidget panel in OnHoldPlayerCard.GetComponentsInChildren<UIWidget>())
			{
				// Raising every widget's depth by 30 draws the held card above the fixed cards.
				// The drop path lowers it by the same 30.
				panel.depth += 30;	
			}
			
			// 拖拉後播放撿起來的音效.
			if(PopUpSound != null)
			{
				XMain.instance.audioPlayer.PlayWithClip(PopUpSound);
			}
		}
	}
	
	/// <summary>
    /// 拖拉功能 - 投放(放掉)控制物件時的委派方法.
	/// </summary>
	/// <param name="isReleased">If set to <c>true</c> is released.</param>
	void itemOnDropDown(bool isReleased)
	{
		// A drop can arrive when no card is held, for example after the copy was already
		// destroyed, so the call is ignored.
		if (OnHoldPlayerCard == null)
		{
			// 只詢問移動過後不會再偵測到null，會跳警示再多一次無意義的取得
			return ;
		}
		// 沒碰撞到其他card時，要把深度恢復原狀，並且把拖拉的card恢復原位
		if (!isReleased)
		{
			foreach (UIWidget panel in OnHoldPlayerCard.GetComponentsInChildren<UIWidget>())
			{
				panel.depth -= 30;	
			}
			
			OnHoldPlayerCard.GetComponent<UIWidget>().alpha = 1f;
			
			// 加回兩點位置的碰撞體
			playerCardList[onSelectedPosition].GetComponent<BoxCollider>().enabled = true;
			Destroy(OnHoldPlayerCard.gameObject);
		}
	}
	
	/// <summary>
	/// 拖拉功能 - 碰撞其他物件時的委派方法.
	/// </summary>
	/// <param name="isCollision">If set to <c>true</c> is collision.</param>
	void itemOnCollision(bool isCollision)
	{
		// Only the first card flagged as colliding is swapped with the picked position.
		for (int i = 0; i < this.playerCardList.Count + 1; i++)
		{
			if (playerCardList.ContainsKey( (PlayerPosition)(i + (int)PlayerPosition.PositionSP1) ))
            {				
				if(playerCardList[(PlayerPosition)(i + (int)PlayerPosition.PositionSP1) ].GetComponent<DragAndDropItem>().IsCollisioned )
				{					
					this.switchPlayers(this.onSelectedPosition, (PlayerPosition)(i + (int)PlayerPosition.PositionSP1));
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 玩家位置對調.
	/// </summary>
	/// <param name="p1">P1.</param>
	/// <param name="p2">P2.</param>
	void switchPlayers(PlayerPosition p1, PlayerPosition p2)
	{
        // Dropping a card back onto its own slot does nothing, and sends nothing to the server.
        if (p1 == p2)
        {
            return;
        }
        // 各自VO位置對調.
        var swap = playerDataList[p2];           
        // Remove followed by an indexer set is the same as a plain assignment. The order matters:
        // p2's value is saved before it is overwritten.
        playerDataList.Remove(p2);
        playerDataList[p2] = playerDataList[p1];
        playerDataList.Remove(p1);
        playerDataList[p1] = swap;

        // 紀錄最後被選取的球員位置.
        this.lastSelectedPosition = p2;

        // 送伺服器更新.
        List<string> newList = new List<string>();
		// The list covers positions PositionSP1 up to Count - 1, in enum order. The server
		// receives IDs ordered by position.
		for (int i = (int)PlayerPosition.PositionSP1; i < (int)PlayerPosition.Count; i++)
        {
            newList.Add(playerDataList[(PlayerPosition)i].PlayerID);
        }
        // The server update is sent without waiting for the reply, and the local swap is already
        // applied. A failure puts the lineup back.
        XMain.instance.usrMgr.SetAllPitcher(newList, this.submitPitcherListCallback);

		// 碰撞到的兩個位置加上翻轉動畫.
		List<GameObject> lstGO = new List<GameObject>();
        // 加入移動後的位置
        lstGO.Add(playerCardList[p1].gameObject);
        // 加入被變動到的位置
        lstGO.Add(playerCardList[p2].gameObject);
        this.flipCardEffect(lstGO);
	}

    /// <summary>
    /// 送出更換投手陣形後的回呼函式.
    /// </summary>
    /// <param name="isSuccess">If set to <c>true</c> is success.</param>
    /// <param name="respText">Resp text.</param>
    /// <param name="error">Error.</param>
    void submitPitcherListCallback(bool isSuccess, string respText, string error)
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

	/// <summary>
	/// 拖拉並交換位置後翻轉卡片特效
	/// </summary>
	void flipCardEffect(List<GameObject> lst)
	{
		// Both flipped cards share this callback, so the refresh and reselect can run once per
		// card that finishes.
		System.Action callback = () => {
            this.RefreshPlayerCardData();
            // 被選到的位置為交換後第二指針
            this.SelectedPlayerCard(XMain.instance.usrMgr.GetPlayerVOByPositions(this.lastSelectedPosition));
            this.playerCardList[this.lastSelectedPosition].GetComponent<UIToggle>().value = true;
        };

        System.Action destroyCallback = () => {
            
            for (int i = 0; i < lst.Count; i++)
			{
				Destroy(lst[i].gameObject.GetComponent<FlipEffect>());
			}
		};
		
		for (int i = 0; i < lst.Count; i++)
		{
			// 先在gameObject上面加上component
			lst[i].AddComponent<FlipEffect>();
			// 設定翻轉時的action，進入以及 完成以後
			lst[i].GetComponent<FlipEffect>().SetAction(null,callback,destroyCallback);
			lst[i].GetComponent<FlipEffect>().StartFlip();
		}
		
		// 播放翻轉的音效.
		if(FlipSound != null)
		{
			XMain.instance.audioPlayer.PlayWithClip(FlipSound);
		}
		
	}

	/// <summary>
	/// 說明視窗.各頁面共用
	/// </summary>
	public void ExplainWindow()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpTeam");
		XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleTeam, XMain.instance.usrMgr.settingVO.HelpTeam, null, TeachWindow.TeachMode.Small);	
	}
}
