/*
 * Shows the user's items as a scrollable grid with one CommonItem prefab per item from
 * usrMgr.GetItems(), and shows the item count against a fixed capacity of 50. Only usable items
 * get a click handler. A click opens a confirmation popup, and confirming sends a use-item
 * request. On success, refreshData rebinds the existing views to the reloaded list. itemList and
 * itemDataList are kept parallel by index, so view i always shows item i.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class XItemTagPage : XPage 
{
	public UITable PageGrid;
	public UILabel BackpackCapacity;

	private List<ItemVOExt> itemDataList = new List<ItemVOExt>();
	private List<CommonItem> itemList = new List<CommonItem>();

    void Start()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "ItemPage");
        createData();
    }

    /// <summary>
    /// Marks every item the user currently holds as OLD in the status object manager.
    /// </summary>
    private void ChangeItemState()
    {
        foreach (ItemVOExt vo in XMain.instance.usrMgr.GetItems()) {
            XMain.instance.stobjMgr.AddItemMisc(vo.ItemID, StatusObjectManager.ObjectMisc.State.OLD);
        }
    }

	private void createData()
	{
        itemDataList = XMain.instance.usrMgr.GetItems();
        for (int i = 0; i < itemDataList.Count; i++)
        {
            GameObject obj = Instantiate(Resources.Load("Prefabs/CommonItem")) as GameObject;
            // Parenting under the grid lets PageGrid.Reposition lay out the new view along with
            // the others.
            obj.transform.parent = PageGrid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            if (itemDataList[i].IsIsUsable()) {
                obj.GetComponent<CommonItem>().SetItemData(itemDataList[i], onItemClickDelegate);
            } else {
                obj.GetComponent<CommonItem>().SetItemData(itemDataList[i], null);
            }

            // Links the item's drag handler to the grid's scroll view, so dragging on an item
            // scrolls the page.
            obj.GetComponent<CommonItem>().DragScrollView.scrollView = PageGrid.GetComponent<UIScrollView>();
			itemList.Add(obj.GetComponent<CommonItem>());
        }

        PageGrid.Reposition();

		BackpackCapacity.text = itemDataList.Count.ToString() + " / 50";
	}
	
	private void refreshData()
	{
        itemDataList = XMain.instance.usrMgr.GetItems();
		// Example: 5 views and 3 items. Views 0 to 2 are rebound. At i = 3 that view is destroyed
		// and removed, and i-- keeps i at 3 so the view that was at 4 is checked next. The loop
		// ends with 3 views.
		for (int i = 0; i < itemList.Count; i++) {
			if (i < itemDataList.Count) {
				// As in createData, only usable items get the click handler.
				itemList[i].SetItemData(itemDataList[i], itemDataList[i].IsIsUsable() ? onItemClickDelegate : null);
				itemList[i].DragScrollView.scrollView = PageGrid.GetComponent<UIScrollView>();
			} else {
				Destroy(itemList[i].gameObject);
				itemList.RemoveAt(i);
				i--;
			}
		}
        PageGrid.Reposition();
	}


    void onItemClickDelegate(ItemVOExt vo)
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ItemPage_Item_" + vo.ItemName);
        string quote = string.Format(Localization.Get("item_use_confirm"), vo.Count, vo.ItemName);
        // vo is passed as the popup argument so confirmButtonOnClick receives the clicked item
        // back.
        XMain.instance.m_popUpWindow.Show(Localization.Get("item_use_confirm_title"),
        quote, false, confirmButtonOnClick, vo);
	}

    void confirmButtonOnClick(bool yesOrNo, object arg)
    {
        if (yesOrNo) {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ItemPage_ConfirmUseButton");
            // This cast holds because onItemClickDelegate is the only caller shown passing an
            // argument, and it passes an ItemVOExt.
            ItemVOExt vo = (ItemVOExt)arg;
            XMain.instance.usrMgr.RequestUseItem(vo.ItemID, requestUseItemCallback);
        } else {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ItemPage_CancelUseButton");
        }
    }

    void requestUseItemCallback(bool isSuccess, string responseText, string errorText)
    {
        // A failed request shows nothing and leaves the grid unchanged.
        if (isSuccess) {
            XMain.instance.hintMessage.ShowHint("使用完畢！！！");
			refreshData();
        }
    }

}
