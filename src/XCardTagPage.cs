/*
 * Shows the player's backpack of player cards and lets the player sell them. prepareData loads the
 * filtered card list into pageList under key 1. createData and refreshData build or reuse one
 * PlayerCardLite object per entry in PageGrid, passing OnCardSelected to each card as its
 * selection callback. switchBackpackType flips between browsing and sell mode, clearing the
 * selection each time. OnCardSelected keeps the selected IDs and their summed price,
 * OnSellButtonClick sends those IDs, and the sell callback reloads the cards. Start must run first
 * because it sets currentPage and creates the cards that later refreshes reuse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Galtevio.Utils;

/// <summary>
/// 球員卡背包
/// </summary>
public class XCardTagPage : XPage 
{
	#region State
	/// <summary>
	/// 球員卡背包的運作
	/// </summary>
	public enum CardBackpackType
	{
		Normal 	= 0,	// 一般
		Sell	= 1,	// 販賣
	}
	#endregion
	#region UI Object
	/// <summary>
	/// 一般狀態
	/// </summary>
	public GameObject NormalStateBar;
	/// <summary>
	/// 販賣狀態
	/// </summary>
	public GameObject SellStateBar;
	/// <summary>
	/// 卡片欄位
	/// </summary>
	public UITable PageGrid;
	/// <summary>
	/// 下列卷軸
	/// </summary>
	public UIScrollView ScrollView;
	/// <summary>
	/// 卷軸
	/// </summary>
	public UIScrollBar ScrollBar;
	/// <summary>
	/// 持有量
	/// </summary>
	public UILabel BackpackCapacity;
	/// <summary>
	/// 總價
	/// </summary>
	public UILabel TotalPrice;
	/// <summary>
	/// 販賣完的呼叫
	/// </summary>
	public Action SoldCallback;
	#endregion
	#region Variables
	/// <summary>
	/// 已選取列表
	/// </summary>
	private List<string> onSelectedList = new List<string>();
	/// <summary>
	/// 當頁球員卡片列表
	/// </summary>
	private List<GameObject> cardList = new List<GameObject>();
	/// <summary>
	/// 球員卡列表
	/// </summary>
	private Dictionary<int, List<PlayerVOExt>> pageList = new Dictionary<int, List<PlayerVOExt>>();
	/// <summary>
	/// 目前第幾頁
	/// </summary>
	private int currentPage = 0;
	/// <summary>
	/// 總價值
	/// </summary>
	private int totalPrice;

	/// <summary>
	/// 賣球音效
	/// </summary>
	public AudioClip SellSounds;
	#endregion

	// Use this for initialization
	void Start () 
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "CardPage");
		
		// Pages are numbered from 1, matching the single key prepareData adds.
		currentPage = 1;
		// 資料前置動作
		prepareData();
		// 初始化 當前球員卡列表
		createData();
		// 一開始設定的是 單純背包模式
		switchBackpackType(CardBackpackType.Normal);
	}
	#region SetUp
	private void prepareData()
	{
		// The list is reloaded from the user manager on every call, so a refresh reflects sold or
		// added cards.
		List<PlayerVOExt> backpackList = XMain.instance.usrMgr.GetMyPlayerList();
		// 過濾
		backpackList = XMain.instance.usrMgr.BenchFilter(backpackList, false);

		// Clear followed by Add(1) leaves pageList with exactly one entry every time this runs.
		pageList.Clear();
		pageList.Add(1, backpackList);
	}

	/// <summary>
	/// 產生球員卡
	/// </summary>
	private void createData()
	{
		// 初始化
		List<PlayerVOExt> backpackList = pageList[currentPage];

		for(var index = 0; index < backpackList.Count; index++)
		{
			// Each entry gets a fresh prefab instance. The Rigidbody and DragAndDropItem are
			// removed, and the added UIDragScrollView makes a drag on a card scroll the list.
			var teamCard = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
			teamCard.transform.parent = PageGrid.transform;
			teamCard.transform.localScale = Vector3.one;
			teamCard.transform.localPosition = Vector3.zero;
			Destroy(teamCard.GetComponent<Rigidbody>());
			teamCard.GetComponent<PlayerCardLite>().SetPlayerData(backpackList[index], OnCardSelected);
			teamCard.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.LongPress);

			teamCard.GetComponent<PlayerCardLite>().SetToggleActive(false);

			Destroy(teamCard.GetComponent<DragAndDropItem>());
			// Group 0 puts each card's toggle in no group, so several cards can be selected at
			// once.
			teamCard.GetComponent<UIToggle>().group = 0;
			teamCard.GetComponent<UIToggle>().value = false;
			// Colliders start off; Start calls switchBackpackType right after this, which turns
			// them on.
			teamCard.GetComponent<BoxCollider>().enabled = false;

			teamCard.AddComponent<UIDragScrollView>().scrollView = ScrollView;
			cardList.Add(teamCard);
		}

		// Lays out the newly added children in the table.
		PageGrid.Reposition();

		// Capacity compares all filtered cards with BackpackMax. At or above the max the label's
		// colour effect plays, and refreshData stops it once the count drops below.
		BackpackCapacity.text = XMain.instance.usrMgr.BenchFilter(XMain.instance.usrMgr.GetMyPlayerList(), false).Count + 
								" / " + 
								XMain.instance.usrMgr.teamVO.BackpackMax;

		if(XMain.instance.usrMgr.BenchFilter(XMain.instance.usrMgr.GetMyPlayerList(), false).Count >= XMain.instance.usrMgr.teamVO.BackpackMax)
		{
			BackpackCapacity.gameObject.GetComponent<LabelColorTween>().PlayEffect();
		}
	}
	#endregion
	#region Interface
	/// <summary>
	/// 下一頁按鍵
	/// </summary>
	public void OnNextPageButtonClick()
	{
		// With one page, currentPage equals pageList.Count, so the page does not change;
		// refreshData reloads the cards in either case.
		if(currentPage != pageList.Count)
		{
			currentPage += 1;
			// The scrollbar is reset only when the page actually changes.
			ScrollBar.value = 0;
		}

		refreshData();
	}

	/// <summary>
	/// 上一頁按鍵
	/// </summary>
	public void OnPreviousPageButtonClick()
	{
		if(currentPage != 1)
		{
			currentPage -= 1;
			ScrollBar.value = 0;
		}

		refreshData();
	}

	/// <summary>
	/// 重整資料
	/// </summary>
	private void refreshData()
	{
		prepareData();
		// Clamps currentPage if the number of pages shrank since the last load.
		if(pageList.Count < currentPage)
		{
			currentPage = pageList.Count;
		}

		List<PlayerVOExt> backpackList = pageList[currentPage];

		for(int index = 0; index < backpackList.Count; index++)
		{
			if(index >= cardList.Count)
			{
				// Entries beyond the existing cards get a new card set up for the current mode.
				var teamCard = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
				teamCard.transform.parent = PageGrid.transform;
				teamCard.transform.localScale = Vector3.one;
				teamCard.transform.localPosition = Vector3.zero;
				Destroy(teamCard.GetComponent<Rigidbody>());
				teamCard.GetComponent<PlayerCardLite>().SetClickType(SellStateBar.activeSelf ? PlayerCardLite.ClickType.Other : PlayerCardLite.ClickType.LongPress);
				teamCard.GetComponent<PlayerCardLite>().SetToggleActive(false);
				Destroy(teamCard.GetComponent<DragAndDropItem>());
				teamCard.GetComponent<UIToggle>().group = 0;
				teamCard.GetComponent<UIToggle>().value = false;
				// A card created while in sell mode gets a live toggle and the Other click type,
				// matching what switchBackpackType gave the existing cards.
				teamCard.GetComponent<UIToggle>().enabled = SellStateBar.activeSelf;
				teamCard.GetComponent<BoxCollider>().enabled = true;
				teamCard.AddComponent<UIDragScrollView>().scrollView = ScrollView;
				cardList.Add(teamCard);
			}
			cardList[index].gameObject.SetActive(true);
			// Existing cards are rebound in order, so card i always shows entry i.
			cardList[index].GetComponent<PlayerCardLite>().SetPlayerData(backpackList[index], OnCardSelected);
		}
		PageGrid.Reposition();

		// Removes the cards past the list length, walking back from the end so earlier indexes
		// stay valid. For example, 10 cards and 7 entries destroys indexes 9, 8 and 7.
		for(int index = cardList.Count - 1; index > backpackList.Count - 1; index--)
		{
			Destroy(cardList[index]);
			cardList.RemoveAt(index);
		}

		BackpackCapacity.text = XMain.instance.usrMgr.BenchFilter(XMain.instance.usrMgr.GetMyPlayerList(), false).Count + 
								" / " + 
								XMain.instance.usrMgr.teamVO.BackpackMax;

		if(XMain.instance.usrMgr.BenchFilter(XMain.instance.usrMgr.GetMyPlayerList(), false).Count < XMain.instance.usrMgr.teamVO.BackpackMax)
		{
			BackpackCapacity.gameObject.GetComponent<LabelColorTween>().StopEffect();
		}
	}
	#endregion
	#region ButtonOnClick
	/// <summary>
	/// 切換顯示
	/// </summary>
	private void switchBackpackType(CardBackpackType cbType)
	{
		// The default label shares the Normal branch, so any other value shows the browsing
		// layout.
		switch(cbType)
		{
		default:
		case CardBackpackType.Normal:
			NormalStateBar.SetActive(true);
			SellStateBar.SetActive(false);
			// 將狀態清空
			foreach(var team in cardList)
			{
				// In normal mode toggles are cleared and disabled, but colliders stay on so each
				// card still receives its LongPress clicks.
				team.GetComponent<UIToggle>().value = false;
				team.GetComponent<UIToggle>().enabled = false;
				team.GetComponent<BoxCollider>().enabled = true;
				team.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.LongPress);
			}
			onSelectedList = new List<string>();
			totalPrice = 0;
			break;

		case CardBackpackType.Sell:
			NormalStateBar.SetActive(false);
			SellStateBar.SetActive(true);
			// 將狀態清空
			foreach(var team in cardList)
			{
				team.GetComponent<UIToggle>().value = false;
				team.GetComponent<UIToggle>().enabled = true;
				team.GetComponent<BoxCollider>().enabled = true;
				team.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Other);
			}
			onSelectedList = new List<string>();
			totalPrice = 0;
			TotalPrice.text = "0";
			break;
		}
	}

	/// <summary>
	/// 切換顯示按鍵
	/// </summary>
	public void OnSwitchButtonClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "CardPage_SwitchToSellModeButton");
		switchBackpackType(CardBackpackType.Sell);
	}

	/// <summary>
	/// 販賣按鍵
	/// </summary>
	public void OnSellButtonClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "CardPage_SellButton");
		// 呼叫販賣程序相關
		if(onSelectedList.Count > 0)
		{
			// With nothing selected this does nothing. The wait window is shown before the request
			// and closed in both branches of sellPlayerCardsCallback.
			XMain.instance.m_waitForServerWindow.Show();

			XMain.instance.usrMgr.SellPlayerCards(onSelectedList, sellPlayerCardsCallback);
			XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.Other, 
			                                  "CardPage_SoldCards_" + onSelectedList.Count);
		}
	}

	/// <summary>
	/// sold callback
	/// </summary>
	private void sellPlayerCardsCallback(bool isSuccess, string respText, string error)
	{
		if(isSuccess == true)
		{
			// 播出音樂
			if(SellSounds != null)
			{
				XMain.instance.audioPlayer.PlayWithClip(SellSounds);
			}
			// 成功販賣球員
			XMain.instance.hintMessage.ShowHint(string.Format("獲得 {0} 元！", totalPrice));

			// Switching to Sell clears the selection and total before refreshData rebuilds the
			// cards from the updated list. The hint above read totalPrice before this reset.
			switchBackpackType(CardBackpackType.Sell);
			refreshData();
			XMain.instance.m_waitForServerWindow.Close();

			totalPrice = 0;
			TotalPrice.text = totalPrice.ToString();
		}
		else
		{
			Debug.LogError("ERROR : " + error);
			XMain.instance.m_waitForServerWindow.Close();
		}

		// SoldCallback runs after both success and failure.
		if(SoldCallback != null)
		{
			SoldCallback();
		}
	}

	/// <summary>
	/// 取消按鍵
	/// </summary>
	public void OnCancellButtonClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "CardPage_CancelButton");
		switchBackpackType(CardBackpackType.Normal);
	}
	#endregion

	#region Interface-2
	/// <summary>
	/// 球員卡被挑選
	/// </summary>
	public void OnCardSelected(PlayerVOExt selectedVO)
	{
		// Selection toggles on PlayerID: a second call for the same card removes it and subtracts
		// its price. For example, prices 100 and 250 give 350, and deselecting the first leaves
		// 250.
		if(onSelectedList.Contains(selectedVO.PlayerID))
		{
			onSelectedList.Remove(selectedVO.PlayerID);
			totalPrice -= (int)selectedVO.SellPrice;
		}
		else
		{
			onSelectedList.Add(selectedVO.PlayerID);
			totalPrice += (int)selectedVO.SellPrice;
		}

		TotalPrice.text = totalPrice.ToString();
	}
	#endregion
}
