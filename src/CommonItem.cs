/*
 * Shows one reward entry (an item, a player card or a player fragment) as an icon, a name label
 * and an "x" count label, and reports the release of a press to an optional callback. Item icons
 * come from the OfflineData/ItemIcon resource and player icons from OfflineData/CharIcon. A name
 * not found in the pack falls back to whatever the pack's RandomSpriteName returns.
 */
using UnityEngine;

public class CommonItem : MonoBehaviour {

	public enum Type{
		Silver = 0,
		Gold = 1,
		TicketBoss = 2,
		TicketPvp = 3,
		RefreshTicketStoreTrade = 4,
		RefreshTicketStorePvp = 5,
		RefreshTicketStore = 6,
		Exp = 7,
		PointReward = 8,
		PointGrowth = 9,
		Honor = 10,
		Reputation = 11,
		KeyGold = 12,
		KeySilver = 13,
		KeyCopper = 14,
		SeekTicket = 15
	}

	public UI2DSprite ItemIcon;
	public UIDragScrollView DragScrollView;
	public UILabel ItemNameTag;
	public UILabel ItemCount;


	public string ItemIconName;

	public delegate void OnCommonItemClickDelegate(ItemVOExt vo);
	private OnCommonItemClickDelegate onCommonItemClickDelegate;

	private ItemVOExt dataObject;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		
	}

	/// <summary>
	/// Fires on release rather than on press down. Only the two-argument SetItemData installs the
	/// callback, and the callback receives the item set last, which is null if only the player
	/// setters were used.
	/// </summary>
	void OnPress(bool pressed)
	{
		if (pressed == false)
		{
			if (onCommonItemClickDelegate != null)
			{
				onCommonItemClickDelegate(dataObject);
			}
		}
	}

	/// <summary>
	/// A null Icon falls back to the "item_0001" sprite, but ItemIconName still records null.
	/// </summary>
	public void SetItemData(ItemVOExt vo)//顯示遊戲內的道具用的函式.負責圖像及文字的輸入.
	{
		dataObject = vo;

		ItemNameTag.text = vo.ItemName;
		ItemCount.text = "x" + vo.Count.ToString();
		ItemIconName = vo.Icon;

		if (vo.Icon == null)
		{
			setItemIcon("item_0001");
		}
		else
		{
			setItemIcon(vo.Icon);
		}
	}

	public void SetPlayerData(PlayerVOExt vo)
	{
		ItemNameTag.text = vo.Star.ToString() + "星 " + vo.PlayerName + " 卡片";
		// A char plus a string concatenates, giving "x1"; a card always counts as one.
		ItemCount.text   = 'x' + 1.ToString();
		ItemIconName  = vo.GetPlayerIcon();

		setPlayerPohto(ItemIconName);
	}
	

	public void SetPlayerDebrisData(PlayerDebrisVOExt vo)
	{
		ItemNameTag.text = vo.Star.ToString() + "星 " + vo.PlayerName + " 碎片";
		ItemCount.text   = 'x' + vo.Count.ToString();
		ItemIconName  = vo.GetPlayerIcon();

		setPlayerPohto(ItemIconName);
	}

	public void SetItemData(ItemVOExt vo, OnCommonItemClickDelegate dele) //這個是顯示遊戲內的道具用的函式.負責圖像及文字的輸入.
	{
		dataObject = vo;
		ItemNameTag.text = vo.ItemName;
		ItemCount.text = "x" + vo.Count.ToString();
		ItemIconName = vo.Icon;

		if (vo.Icon == null)
		{
			setItemIcon("item_0001");
		}
		else
		{
			setItemIcon(vo.Icon);
		}

		onCommonItemClickDelegate = (dele != null) ? dele : null;//這個是針對遊戲內的道具設定點擊事件
	}

	private void setItemIcon(string iconName) //切換圖示用的
	{
		// Loads the resource and fetches its component on every call; a missing resource or
		// component throws here.
		SpritePack pack = ((GameObject)Resources.Load("OfflineData/ItemIcon")).GetComponent<SpritePack>();
		Sprite sprite = (pack.GetSprite(iconName)!=null)?pack.GetSprite(iconName) : null;

		if (sprite != null)
		{
			ItemIcon.nextSprite = sprite;
		}
		else
		{
			ItemIcon.nextSprite = pack.RandomSpriteName();
		}
	}

	private void setPlayerPohto(string iconName) //切換圖示用的
	{
		SpritePack pack = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
		Sprite sprite = (pack.GetSprite(iconName)!=null)?pack.GetSprite(iconName) : null;

		if (sprite != null)
		{
			ItemIcon.nextSprite = sprite;
		}
		else
		{
			ItemIcon.nextSprite = pack.RandomSpriteName();
		}
	}


}
