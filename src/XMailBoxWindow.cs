/*
 * Lists the mail manager's mails as prefab items in a scrolling grid and keeps that list matched
 * to the manager. Show activates the window and builds one item per mail. Item button clicks
 * arrive at mailItemDelegate, which may mark a mail OLD and then calls RefreshMailBox.
 * RefreshMailBox rebinds items by index and adds or destroys items to match the count. Close marks
 * all mails dirty, runs the close callback and fades out, and OnFinished then destroys the grid
 * children.
 */
using System.Collections.Generic;
using UnityEngine;
using Galtevio.Utils;

public class XMailBoxWindow : MonoBehaviour
{
	public UIGrid ListGrid;
	private List<MailItem> itemList;

	private XScalePopUpAnimator _m_scalePopUpAnimator;

	private System.Action closeFunc;

	void Awake()
	{
		_m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
		gameObject.SetActive(false);
	}

	void Start () {
	}

	void Update () {
	
	}

	public void Show(System.Action callback)
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailBoxWindow_Show");
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			// A null callback keeps the previous one.
			if (callback != null)
			{
				closeFunc = callback;
			}
			createData();
		}
	}

	public void Close()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailBoxWindow_CloseButton");
		//告知MailManager，其Mail的狀態為 OLD
		XMain.instance.mailMgr.SetAllMailDirty();
		// closeFunc runs before the fade-out starts.
		if (closeFunc != null)
		{
			closeFunc();
		}
		_m_scalePopUpAnimator.FadeOut(OnFinished);
	}

	void OnFinished()
	{
		// Only the grid children are destroyed here; itemList is replaced on the next Show.
		List<Transform> list = ListGrid.GetChildList();
		for (int i = 0; i < list.Count; i++)
		{
			Destroy(list[i].gameObject);
		}
		gameObject.SetActive(false);
	}

	private void createData()
	{
		List<MailVOExt> voList = XMain.instance.mailMgr.GetMails();
		// itemList is rebuilt on each Show. It holds one MailItem per mail in GetMails order, and
		// RefreshMailBox relies on that order.
		itemList = new List<MailItem>();
		for (int i = 0; i < voList.Count; i++) {
			GameObject sItem = Instantiate(Resources.Load("Prefabs/MailItem")) as GameObject;
			ListGrid.AddChild(sItem.transform);
			sItem.transform.localScale = Vector3.one;
			sItem.transform.localPosition = Vector3.zero;
			sItem.GetComponent<UIDragScrollView>().scrollView = ListGrid.GetComponent<UIScrollView>();
			sItem.GetComponent<MailItem>().SetItemData(voList[i], mailItemDelegate);
			itemList.Add(sItem.GetComponent<MailItem>());
		}
		ListGrid.Reposition();
		// The first and last items get the top and bottom flags. With a single mail, the same item
		// gets true and then false.
		if (itemList.Count != 0)
		{
			itemList[0].SetTopOrBottomItem(true);
			itemList[itemList.Count-1].SetTopOrBottomItem(false);
		}
		_m_scalePopUpAnimator.FadeIn();
	}

	private void mailItemDelegate(string mailKey, MailItem.ItemButtonType itemType)
	{
		// A Read click sets ReadState to OLD on each returned mail whose MailID matches. Every
		// button type then refreshes the list.
		if (itemType.Equals(MailItem.ItemButtonType.Read))
		{
			List<MailVOExt> voList = XMain.instance.mailMgr.GetMails();
			for (int i =0; i < voList.Count; i++)
			{
				if (voList[i].MailID.Equals(mailKey))
				{
					voList[i].ReadState = XMailManager.MailState.OLD;
				}
			}
		}
		RefreshMailBox();
	}

	//client端依當前(再次)讀取到的(新/舊)信箱內容,刷新"信箱內"信件
	public void RefreshMailBox()
	{
		// Items are matched to mails by position, not by ID. With 5 items and 3 mails, items 0 to
		// 2 are rebound and items 4 and 3 are destroyed. With 3 items and 5 mails, two new items
		// are appended.
		List<MailVOExt> voList = XMain.instance.mailMgr.GetMails();
		//刷新信箱內的信件
		for (int i = 0; i < voList.Count && i < itemList.Count; i++)
		{
			itemList[i].SetItemData(voList[i], mailItemDelegate);
		}
		//檢查信箱是否需要新增
		if (voList.Count != 0 && itemList.Count < voList.Count)
		{
			for (int i = itemList.Count; i < voList.Count; i++)
			{
				GameObject sItem = Instantiate(Resources.Load("Prefabs/MailItem")) as GameObject;
				ListGrid.AddChild(sItem.transform);
				sItem.transform.localScale = Vector3.one;
				sItem.transform.localPosition = Vector3.zero;
				sItem.GetComponent<UIDragScrollView>().scrollView = ListGrid.GetComponent<UIScrollView>();
				sItem.GetComponent<MailItem>().SetItemData(voList[i], mailItemDelegate);
				itemList.Add(sItem.GetComponent<MailItem>());
			}
		}
		//檢查信箱是否需要刪除
		//目前信箱內的物件，比取得的信件還要多時：將差額個物件刪除
		if (voList.Count != 0 && itemList.Count > voList.Count)
		{
			for (int i = itemList.Count-1; i >= voList.Count; i--)
			{
				// DestroyImmediate removes the object within this call rather than at the end of
				// the frame.
				DestroyImmediate(itemList[i].gameObject);
				itemList.RemoveAt(i);
			}
		}
		// 最後一封信"刪除"時，將剩餘的item都刪除掉
		if (voList.Count == 0 && itemList.Count != 0)
		{
			foreach (MailItem item in itemList)
			{
				DestroyImmediate(item.gameObject);
			}
			itemList.Clear();
		}
		if (itemList.Count != 0)
		{
			itemList[0].SetTopOrBottomItem(true);
			itemList[itemList.Count-1].SetTopOrBottomItem(false);
		}
	}

	private void testSort()
	{
		List<int> list = new List<int>();
		for (int i = 0; i < 10; i++)
		{
			list.Add(i);
		}

		list.Sort(
			delegate(int x, int y)
			{
				return x.CompareTo(y);
			}
		);

		foreach (int a in list)
		{
			Debug.Log("a = "+a);
		}
	}
}
