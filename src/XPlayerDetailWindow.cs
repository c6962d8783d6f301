/*
 * Displays one player's details in a popup. Show stores the player and the page tag it came from,
 * then fills the data area, card, skill and friendship sections. It also asks the user manager for
 * stats, and the reply fills the record section. The level-up, evolve and buff buttons pass the
 * stored player and tag to the lobby menu manager and then close the window, whose hiding and item
 * clearing run after a short delay.
 */
using System;
using UnityEngine;
using Galtevio.Utils;
using ServerUtils.VO;
using Object = UnityEngine.Object;

public class XPlayerDetailWindow : MonoBehaviour
{
    private XScalePopUpAnimator _m_scalePopUpAnimator;

    public UITable ContentTable;

    public PlayerDetailData PlayerDataArea;

    public PlayerCardLarge PlayerCard;
    public PlayerRecord PlayerRecordTag;
    private HittingStatsVOExt fielderVO;
    private PitchingStatsVOExt pitcherVO;

    public PlayerSkill PlayerSkillTag;

    public PlayerFriendship PlayerFriendshipTag;

    public UIScrollBar ScrollBar;

    private PlayerVOExt playerData;
    /// <summary>
    /// Page tag passed to Show and forwarded to the menu pages opened from the buttons.
    /// </summary>
    private XManagementPage.ManagementTags originTag;


    //-----

    void Start ()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        // The window starts inactive until Show is called.
        gameObject.SetActive(false);
    }

    //-----

    void Update()
    {
    }

    //-----

    public void Show(PlayerVOExt vo, XManagementPage.ManagementTags tags)
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_Show");
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.Other, "PlayerDetailWindow_Type_" + tags.ToString());
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.Other, "PlayerDetailWindow_Player_" + vo.PlayerName);

        playerData = vo;
        originTag = tags;
        // Repeated Show calls on an open window skip the fade-in but still refresh every section
        // with the new player.
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            _m_scalePopUpAnimator.FadeIn();
        }//end if

        PlayerDataArea.SetPlayerData(vo);
        PlayerCard.SetPlayerData(vo);

        // SetNullData gets true for pitchers and false for others, the same choice
        // GetPlayerRecordCallback makes when the stats reply arrives.
        if (playerData.IsPositionTypePitcher())
            PlayerRecordTag.SetNullData(true);
        else
            PlayerRecordTag.SetNullData(false);
        XMain.instance.usrMgr.QueryPlayerStats(playerData.PlayerID, GetPlayerRecordCallback);

        PlayerSkillTag.CreateItems(playerData);
        PlayerFriendshipTag.CreateItems(playerData);
        // Reposition runs after the skill and friendship items are created so the table lays them
        // out; the scroll bar then returns to the top.
        ContentTable.Reposition();
        ScrollBar.value = 0f;
    }

    //-----

    public void Close()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_CloseButton");
        // Hiding waits 0.3 seconds through Invoke, which calls delayClose by name, so renaming
        // that method breaks closing.
        Invoke("delayClose", 0.3f);
    }

    void delayClose()
    {
        PlayerSkillTag.ClearItems();
        PlayerFriendshipTag.ClearItems();
        gameObject.SetActive(false);
    }

    //-----

    public void OnEquipmentButtonClick()
    {
        Debug.Log("OnEquipmentButtonClick...");
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_EquipmentButton");
    }

    //-----

    public void OnLevelUpButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_LevelUpButton");
        XLobby.instance.m_menuManager.OnLevelUpPage(playerData, originTag);
        Close();
    }

    //-----

    public void OnEvolveButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_EvolveButton");
        XLobby.instance.m_menuManager.OnEvolvePage(playerData, originTag);
        Close();
    }

    //-----

    public void OnBuffButtonClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "PlayerDetailWindow_BuffButton");
        XLobby.instance.m_menuManager.OnBuffPage(playerData, originTag);
        Close();
    }

    //-----

    private void GetPlayerRecordCallback(bool isSuccess, string respText, string error)
    {
        Debug.Log("GetPlayerRecordCallback.....");
        // A failed query leaves the record section as Show set it.
        if (isSuccess)
        {
            //Find player is fielder or pitcher.
            if (playerData.IsPositionTypePitcher())
            {
                // The stats getter runs twice: once to test for null and once to pass the value to
                // SetData.
                if(XMain.instance.usrMgr.GetPitchingPlayerStats(playerData.PlayerID) != null)
                {
                    PlayerRecordTag.SetNullData(true);
                    PlayerRecordTag.SetData(XMain.instance.usrMgr.GetPitchingPlayerStats(playerData.PlayerID));
                }
                else
                    PlayerRecordTag.SetNullData(true);
            }
            else
            {
                if (XMain.instance.usrMgr.GetHittingPlayerStats(playerData.PlayerID) != null)
                {
                    PlayerRecordTag.SetNullData(false);
                    PlayerRecordTag.SetData(XMain.instance.usrMgr.GetHittingPlayerStats(playerData.PlayerID));
                }
                else
                    PlayerRecordTag.SetNullData(false);
            }
        }
    }
}
