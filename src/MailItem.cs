/*
 * Shows one mail row. SetItemData picks the icon, the state object and the MailItemType from a
 * MailVOExt. The row's buttons then send requests through XMain's mail manager and report back
 * through the callback given with the data. Read and delete run only when that callback is set.
 * Receive-gift sends its request regardless, and on success shows a hint built by RewardString
 * before notifying the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailItem : MonoBehaviour {
    public enum MailItemType {
        Message,
        Item,
        Player,
        PlayerDebris
    }
    
    public enum ItemButtonType {
        Read,
        Delete,
        ReceiveGift
    }

    public delegate void OnMailItemButtonClick(string mailKey, ItemButtonType buttonType);


    public UIDragScrollView DragScrollView;
    public UILabel TitleLabel;
    public UILabel TimeTag;
    public UISprite ItemIcon;
    public GameObject MessageState;
    public GameObject GiftState;

    public UISprite BorderTop1;
    public UISprite BorderTop2;
    public UISprite BorderBottom1;
    public UISprite BorderBottom2;

    private OnMailItemButtonClick onMailItemButtonClickDelegate;
    private string mailID;
    private MailItemType itemType;
    private MailVOExt mailData;

	private string iconMailName = "item_0002";
	private string iconGiftName = "item_0003";


	void Start() {

	}
	
	void Update() {
	
	}

    public void SetItemData(MailVOExt vo, OnMailItemButtonClick dele) {
        mailData = vo;
        mailID = vo.MailID;
        // Message mails show MessageState; every other mail is handled as a gift and shows
        // GiftState.
        if (vo.IsMailTypeMessage()) {
			ItemIcon.spriteName = iconMailName;
			itemType = MailItemType.Message;
            MessageState.SetActive(true);
            GiftState.SetActive(false);
        }
        else {
			ItemIcon.spriteName = iconGiftName;
			GiftState.SetActive(true);
            MessageState.SetActive(false);
            // When no reward check matches, itemType keeps its previous value, which on first use
            // is Message, the enum's default.
            if (vo.IsRewardTypesItem()) {
                itemType = MailItemType.Item;
            }
            else if (vo.IsRewardTypesPlayer()) {
                itemType = MailItemType.Player;
            }
            else if (vo.IsRewardTypesPlayerDebris()) {
                itemType = MailItemType.PlayerDebris;
            }
        }


        // Both branches store dele as given, so a null callback clears any callback set by an
        // earlier call.
        if (dele != null) {
            onMailItemButtonClickDelegate = dele;
        }
        else {
            onMailItemButtonClickDelegate = null;
        }

        TitleLabel.text = vo.Title;
        TimeTag.text = vo.Message;
    }

    public void OnReadButtonClick() {
	   XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailItem_ReadButton");
	   // The read window opens only when a callback is set; the analytics event above is sent
	   // either way.
	   if (onMailItemButtonClickDelegate != null) {
            XMain.instance.m_mailMessageWindow.Show(mailData);
            onMailItemButtonClickDelegate(mailID, ItemButtonType.Read);
        }
    }

    public void OnDeleteButtonClick() {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailItem_DeleteButton");
		if (onMailItemButtonClickDelegate != null) {
            List<string> tmpList = new List<string>();
            tmpList.Add(mailID);
            // The delete request passes no completion callback, so the list is told of the delete
            // at once, without waiting for a server response.
            XMain.instance.mailMgr.DeleteMails(tmpList, null);
            onMailItemButtonClickDelegate(mailID, ItemButtonType.Delete);
        }
    }

    public void OnReceiveGiftButtonClick() {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "MailItem_ReceiveGiftButton");
		List<string> tmpList = new List<string>();
        tmpList.Add(mailID);
        // This request is not gated on the callback. The waiting window shown next stays open
        // until recieveGiftCallback closes it; on failure, closing it is all that happens.
        XMain.instance.mailMgr.RecieveGift(tmpList, new Galtevio.Utils.HttpStringDelegate(recieveGiftCallback));
        XMain.instance.m_waitForServerWindow.Show();
    }

    private void recieveGiftCallback(bool isSuccess, string responseText, string errorText) {
        XMain.instance.m_waitForServerWindow.CloseImmediate();
        if (isSuccess) {
            XMain.instance.hintMessage.ShowHint(RewardString(mailData));
            if (onMailItemButtonClickDelegate != null) {
                onMailItemButtonClickDelegate(mailID, ItemButtonType.ReceiveGift);
            }
        }

    }

    public void SetTopOrBottomItem(bool isTop) {
        if (isTop) {
            BorderTop1.alpha = 0;
            BorderTop2.alpha = 0;
        }
        else {
            BorderBottom1.alpha = 0;
            BorderBottom2.alpha = 0;
        }
    }

	// Text shown in the hint message for the received rewards.
	private string RewardString(MailVOExt vo) {

        // RewardTypes, RewardIds and RewardCounts are read as parallel lists by the same index i.
        // With no reward types, the mail's message is returned instead.
        int rowCount = 0;
        if (vo.RewardTypes != null && vo.RewardTypes.Count != 0){
            rowCount = vo.RewardTypes.Count;
        }
        else {
            return vo.Message;
        }

        string reward = string.Empty;
        // Each recognised type appends one line ending in a newline. For example, an item reward
        // followed by a player reward gives two lines, and the player line also carries the name
        // and star count. Types that match none of the three are skipped.
        for (int i = 0; i < rowCount; i++) {
            // special
            if (vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_PLAYER)) {
                // player
                reward += "球員卡, " + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardIds[i]).PlayerName + "(" + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardIds[i]).Star.ToString() + "星) * " + vo.RewardCounts[i] + "\n";
            }
            else if (vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_ITEM)) {
                // items
                reward += "道具, " + XMain.instance.usrMgr.GetItemByID(vo.RewardIds[i]).ItemName + " * " + vo.RewardCounts[i] + "\n";
            }
            else if (vo.RewardTypes[i].Equals(MailVOExt.REWARDTYPES_PLAYERDEBRIS)) {
                // player debris
                reward += "碎片, " + XMain.instance.usrMgr.GetPlayerDebris(vo.RewardIds[i]).PlayerName + "(" + XMain.instance.usrMgr.GetPlayerDebris(vo.RewardIds[i]).Star.ToString() + "星) * " + vo.RewardCounts[i] + "\n";
            }
        }
        // If no type matched, the hint falls back to the mail's message rather than an empty
        // string.
        if (reward.Length == 0) {
            reward = vo.Message;
        }
        return reward;

	}
}
