/*
 * Lets the user pick a replacement for one player. Show records the selected player and fills a
 * scrollable table with candidate cards; a click on a candidate copies it into the buffer slot;
 * submit sends both player IDs to the user manager. On a successful reply the caller's callback
 * runs, and the wait window is closed on either outcome. Submit reads the player stored by Show
 * and the one stored by a card click.
 */
using UnityEngine;
using ServerUtils.VO;
using System.Collections.Generic;

public class SwitchPlayerWindow : MonoBehaviour {

	public UITable CardTable;
	public UIScrollView ScrollView;
	public PlayerCardLite SelectedPlayerCard;
	public PlayerCardLite BufferPlayerCard;
	public SwitchPlayerValue SelectedPlayerValue;
	public SwitchPlayerValue BufferPlayerValue;
	public UIButton SubmitButton;

	private PlayerVOExt selectedPlayerVO;
	private PlayerVOExt bufferVO;
	private OnSiwtchPlayerFinished onSiwtchPlayerFinished;

	/// <summary>
	/// Submit starts disabled and the buffer slot starts hidden. OnBufferCardClick re-enables the
	/// button component and shows the slot.
	/// </summary>
	void Start () {
		SubmitButton.enabled = false;
		SubmitButton.SetState(UIButtonColor.State.Disabled, true);
		BufferPlayerCard.gameObject.SetActive(false);
	}

	void Update () {
	
	}

	/// <summary>
	/// dele is stored and called only after a successful switch. selectedPlayerVO must be set
	/// before CreateAllPlayerCards, because that method filters by its PlayerID and TemplateCode.
	/// </summary>
	public void Show(PlayerVOExt playerVO, bool isPitcher, OnSiwtchPlayerFinished dele)
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SwitchPlayerWindow_Show");
		onSiwtchPlayerFinished = dele;
		SelectedPlayerCard.SetPlayerData(playerVO, null); //設定玩家選擇框
		SelectedPlayerValue.SetData(playerVO);
		selectedPlayerVO = playerVO;
		CreateAllPlayerCards(isPitcher);

	}

	private void CreateAllPlayerCards(bool isPitcher)
	{
		List<PlayerVOExt> usrPlayerList = XMain.instance.usrMgr.GetMyPlayerList();
		// The filters apply innermost first: the bench filter with false, then the pitcher filter
		// with isPitcher, then a filter given the selected player's ID.
		usrPlayerList = XMain.instance.usrMgr.SelectPitcherFilter(XMain.instance.usrMgr.PitcherFilter(XMain.instance.usrMgr.BenchFilter(usrPlayerList, false), isPitcher), selectedPlayerVO.PlayerID);
		foreach (PlayerVOExt e in usrPlayerList) {
			// Attach type one candidates are also skipped when they share the selected player's
			// TemplateCode. Other candidates are skipped only for the same PlayerID or for attach
			// type none.
			if (e.IsAttachTypeOne()) {

				if (e.PlayerID.Equals(selectedPlayerVO.PlayerID) || e.TemplateCode.Equals(selectedPlayerVO.TemplateCode) || e.IsAttachTypeNone()) {
					//do nothing
				} else {
					// Each card is a fresh prefab instance whose click goes to OnBufferCardClick.
					// Its Rigidbody and DragAndDropItem are removed, and the added
					// UIDragScrollView scrolls the list. UIToggle group 10 makes all cards one
					// exclusive group, so only one can be checked.
					GameObject card = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
					card.GetComponent<PlayerCardLite>().SetPlayerCardData(e, OnBufferCardClick);
					card.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Other);
					card.AddComponent<UIDragScrollView>().scrollView = ScrollView;
					Destroy(card.GetComponent<Rigidbody>());
					Destroy(card.GetComponent<DragAndDropItem>());
					// Setting transform.parent keeps the world transform, so local scale and
					// position are reset afterwards. Reposition after the loop lays the cards out.
					card.transform.parent = CardTable.transform;
					card.transform.localScale = Vector3.one;
					card.transform.localPosition = Vector3.zero;
					card.GetComponent<UIToggle>().enabled = true;
					card.GetComponent<UIToggle>().group = 10;
				}
				continue;
			}

			if (e.PlayerID.Equals(selectedPlayerVO.PlayerID) || e.IsAttachTypeNone()) {
				continue;
			} else {
				GameObject card = Instantiate(Resources.Load("Prefabs/PlayerCardLite")) as GameObject;
				card.GetComponent<PlayerCardLite>().SetPlayerCardData(e, OnBufferCardClick);
				card.GetComponent<PlayerCardLite>().SetClickType(PlayerCardLite.ClickType.Other);
				card.AddComponent<UIDragScrollView>().scrollView = ScrollView;
				Destroy(card.GetComponent<Rigidbody>());
				Destroy(card.GetComponent<DragAndDropItem>());
				card.transform.parent = CardTable.transform;
				card.transform.localScale = Vector3.one;
				card.transform.localPosition = Vector3.zero;
				card.GetComponent<UIToggle>().enabled = true;
				card.GetComponent<UIToggle>().group = 10;
			}
		}

		CardTable.Reposition();
	}

	/// <summary>
	/// The most recently clicked card replaces bufferVO, so repeated clicks only change the chosen
	/// replacement. Setting its toggle to true checks it and unchecks the rest of group 10.
	/// </summary>
	private void OnBufferCardClick(PlayerCardLite obj)
	{
		if (!SubmitButton.isEnabled) {
			SubmitButton.enabled = true;
		}

		if (!BufferPlayerCard.gameObject.activeInHierarchy) {
			BufferPlayerCard.gameObject.SetActive(true);
		}

		BufferPlayerCard.SetPlayerData(obj.GetPlayerVO, null);
		BufferPlayerValue.SetData(obj.GetPlayerVO);
		bufferVO = obj.GetPlayerVO;

		obj.GetComponent<UIToggle>().value = true;
	}

	public void CloseButtonOnClick()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SwitchPlayerWindow_CloseButton");
		// The whole window object is destroyed rather than hidden.
		Destroy (gameObject);
	}

	/// <summary>
	/// 按下 換人確認 按鈕
	/// </summary>
	public void SubmitChangeResult()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SwitchPlayerWindow_SubmitChangeButton");
		// The wait window stays up until switchPlayerCallback closes it.
		XMain.instance.m_waitForServerWindow.Show();
		XMain.instance.usrMgr.SwitchPlayers(selectedPlayerVO.PlayerID, bufferVO.PlayerID, switchPlayerCallback);
	}

	private void switchPlayerCallback(bool isSuccess, string respText, string error)
	{
		// On failure only the error is logged. The switch window stays open and
		// onSiwtchPlayerFinished is not called.
		if (isSuccess)
		{
			if (onSiwtchPlayerFinished != null)
			{
				onSiwtchPlayerFinished();
			}

			XMain.instance.m_waitForServerWindow.Close();
		}
		else
		{
			Debug.LogError("ERROR : " + error);
			XMain.instance.m_waitForServerWindow.Close();
		}
	}

	public delegate void OnSiwtchPlayerFinished();
}
