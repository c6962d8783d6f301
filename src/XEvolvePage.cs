/*
 * Shows a player's current attributes beside the values the next talent step would bring, and
 * sends the evolve request. SetDisplayPage fills every label from a PlayerVOExt and stores the
 * player ID and the page to return to. It also enables the start button only when team silver
 * (GameMoney) and the player's shards cover the costs. StartEvolveButtonOnClick needs that stored
 * ID, so SetDisplayPage must run first. On success the callback reloads the player and calls
 * SetDisplayPage again, so the costs and button state match the evolved player.
 */
using UnityEngine;

public class XEvolvePage : XPage
{
    public PlayerCardLarge CurrentCard = null;
    public UILabel LevelLabel = null;
    public UILabel TalentLabel = null;
    public UILabel QualityLabel = null;
    public UILabel SkillLabel = null;
    public UILabel PowerLabel = null;
    public UILabel AgileLabel = null;
    public UILabel SpiritLabel = null;

    public UILabel LevelUpLabel = null;
    public UILabel TalentUpLabel = null;
    public UILabel QualityUpLabel = null;
    public UILabel SkillUpLabel = null;
    public UILabel PowerUpLabel = null;
    public UILabel AgileUpLabel = null;
    public UILabel SpiritUpLabel = null;
    public UILabel SilverBallLabel = null;

    public UILabel NeedsChipCountLabel = null;
    public UILabel OwnChipCountLabel = null;
    public UILabel DisplayDescLabel = null;

    public UIButton StartButton = null;

    public MiniTeamInfoBar TeamInfoBar = null;

    /// <summary>
    /// Set by SetDisplayPage. backToTag starts as Fielder, so Back goes to the fielder page if
    /// SetDisplayPage never ran.
    /// </summary>
    PlayerVOExt playerData = null;
    string playerID = string.Empty;
    XManagementPage.ManagementTags backToTag = XManagementPage.ManagementTags.Fielder;

    /// <summary>
    /// Null when the user manager has no shard record for this player; the page then shows "0"
    /// owned and keeps the button collider off.
    /// </summary>
    PlayerDebrisVOExt debrisData = null;


    public GameObject Needs;
    public GameObject Silvers;
    public UILabel LimitNotice;

    public EvolvePlayerCard EPlayerCard;
	// Use this for initialization
	void Start ()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "EvolvePage_Enter");
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void SetDisplayPage(PlayerVOExt vo, XManagementPage.ManagementTags tags)
    {
        // A silver cost of zero is treated as no further step: the cost rows are hidden and the
        // limit notice is shown instead.
        if (vo.NextTalentSilver == 0)
        {
            Needs.SetActive(false);
            Silvers.SetActive(false);
            LimitNotice.gameObject.SetActive(true);
        }
        else
        {
            Needs.SetActive(true);
            Silvers.SetActive(true);
            LimitNotice.gameObject.SetActive(false);
        }

        CurrentCard.SetPlayerData(vo);

        playerData = vo;
        playerID = vo.PlayerID;
        backToTag = tags;
        // The lookup runs twice, but the result is the lookup's own value in both branches, null
        // included.
        debrisData = XMain.instance.usrMgr.GetPlayerDebrisByPlayerID(playerID) != null ?
            XMain.instance.usrMgr.GetPlayerDebrisByPlayerID(playerID) : null;

        LevelLabel.text = vo.Level.ToString();
        TalentLabel.text = vo.GetCommentOfTalent();
        QualityLabel.text = vo.PlayerQuality;
        SkillLabel.text = vo.SkillValue.ToString();
        PowerLabel.text = vo.PowerValue.ToString();
        AgileLabel.text = vo.AgileValue.ToString();
        SpiritLabel.text = vo.SpiritValue.ToString();

        LevelUpLabel.text = vo.Level.ToString();
        TalentUpLabel.text = vo.GetCommentOfNextTalent();
        // Shows the current quality again; no next-quality value is read from the player.
        QualityUpLabel.text = vo.PlayerQuality.Length != 0 ? vo.PlayerQuality : string.Empty;
        // A zero next value shows as blank rather than "0", e.g. NextTalentSkill 0 gives "" and 12
        // gives "12".
        SkillUpLabel.text = vo.NextTalentSkill != 0 ? vo.NextTalentSkill.ToString() : string.Empty;
        PowerUpLabel.text = vo.NextTalentPower != 0 ? vo.NextTalentPower.ToString() : string.Empty;
        AgileUpLabel.text = vo.NextTalentAgile != 0 ? vo.NextTalentAgile.ToString() : string.Empty;
        SpiritUpLabel.text = vo.NextTalentSpirit != 0 ? vo.NextTalentSpirit.ToString() : string.Empty;
        SilverBallLabel.text = vo.NextTalentSilver.ToString();
        // The button is enabled first on every call, then disabled when silver or shards fall
        // short.
        StartButton.GetComponent<BoxCollider>().enabled = true;
        StartButton.SetState(UIButtonColor.State.Normal, true);
        // Strictly less disables the button: 500 silver against a cost of 800 disables it, while
        // exactly 800 keeps it enabled.
        if (XMain.instance.usrMgr.teamVO.GameMoney < vo.NextTalentSilver)
        {
            StartButton.GetComponent<BoxCollider>().enabled = false;
            StartButton.SetState(UIButtonColor.State.Disabled, true);
        }
        string debrisCountStr = "0";
        

        if (debrisData != null)
        {
            debrisCountStr = debrisData.Count.ToString();
            // A shard shortage only turns off the collider, so clicks stop while the button's look
            // stays as the silver check left it.
            if (debrisData.Count < vo.NextTalentChipCount)
            {
                StartButton.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            StartButton.GetComponent<BoxCollider>().enabled = false;
        }
        OwnChipCountLabel.text = debrisCountStr;
        NeedsChipCountLabel.text = vo.NextTalentChipCount.ToString();
        // The localized "evolve_own_chip" text is formatted with the player name as its argument.
        DisplayDescLabel.text = string.Format(Localization.Get("evolve_own_chip"), vo.PlayerName);

        // An empty NextTalent is only logged; the page is still filled.
        if (string.IsNullOrEmpty(vo.NextTalent))
        {
            Debug.Log("vo.NextTalent is null or empty...");
        }
        
        TeamInfoBar.RefreshData();
    }

    public void StartEvolveButtonOnClick()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "EvolvePage_EvolveButton");

        // Uses the ID stored by the last SetDisplayPage; the wait window is shown right after the
        // request is issued.
        XMain.instance.usrMgr.RequestEvolve(playerID, requestEvolveCallback);
        XMain.instance.m_waitForServerWindow.Show();

    }

    void requestEvolveCallback(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            // Fetches the player again because the stored playerData still holds the pre-evolve
            // values.
            PlayerVOExt playerVO = XMain.instance.usrMgr.GetPlayerVOByPlayerID(playerID);

            EPlayerCard.Play();

            SetDisplayPage(playerVO, backToTag);
            XMain.instance.hintMessage.ShowHint("資質成長到 " + playerVO.GetCommentOfTalent() + " 了！");
        }
        else
        {
        }
        // Runs after both branches, so the wait window closes on failure too.
        XMain.instance.m_waitForServerWindow.Close();
    }

    public void BackToOriginPage()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "EvolvePage_BackButton");

        // Tags other than these four fall to default and leave the page open.
        switch (backToTag)
        {
            case XManagementPage.ManagementTags.Fielder:
                XLobby.instance.m_menuManager.GoToFielderPage();
                break;
            case XManagementPage.ManagementTags.Order:
                XLobby.instance.m_menuManager.GoToOrderPage();
                break;
            case XManagementPage.ManagementTags.Pitcher:
                XLobby.instance.m_menuManager.GoToPitcherPage();
                break;
            case XManagementPage.ManagementTags.Backpack:
                XLobby.instance.m_menuManager.GoToBackpackPage();
                break;

            default:
                break;
        }
    }
}
