/*
 * Drives a baseball scoreboard panel: inning, team names, icons and type labels, scores, bases,
 * outs, and the current batter and pitcher with the batting order. SetInnings sets m_GameState,
 * which every batter, pitcher and order setter reads to pick a side. On Top the away batter is
 * shown on the left and the home pitcher on the right; on Bottom the sides swap. Batter changes go
 * through a FlipEffect on the batting side's panel, which applies the new values from its
 * callback. Start loads the icon pack and offsets child widget depths.
 */
using System;

using UnityEngine;

public class QuestInfo : MonoBehaviour
{
    #region UI Component
    [SerializeField]
    private UILabel innings;

    [SerializeField]
    private UILabel teamName_L;
    [SerializeField]
    private UILabel teamName_R;

    [SerializeField]
    private UILabel teamPlayerName_L;
    [SerializeField]
    private UITexture teamPlayerIcon_L;
    [SerializeField]
    private UILabel teamPlayerPosition_L;

    [SerializeField]
    private UILabel teamPlayerName_R;
    [SerializeField]
    private UITexture teamPlayerIcon_R;
    [SerializeField]
    private UILabel teamPlayerPosition_R;

    [SerializeField]
    private UILabel teamScore_L;
    [SerializeField]
    private UILabel teamScore_R;

    [SerializeField]
    private UISprite teamIcon_L;
    [SerializeField]
    private UISprite teamIcon_R;

    [SerializeField]
    private GameObject[] outsList;

    [SerializeField]
    private GameObject[] baseList;

    [SerializeField]
    private UILabel order_R;
    [SerializeField]
    private UILabel order_L;

    [SerializeField]
    private UILabel teamType_R;
    [SerializeField]
    private UILabel teamType_L;
    #endregion

    /// <summary>
    /// Which team bats; AwayAttack is the default value until SetInnings sees "Top" or "Bottom".
    /// </summary>
    private enum GameState
    {
        AwayAttack, HomeAttack
    }

    private GameState m_GameState;
    private SpritePack sp;

    /// <summary>
    /// These hold the values the flip callbacks apply; each new call overwrites them, so the
    /// callback always shows the latest values.
    /// </summary>
    private string _PlayerNameToSet = String.Empty;
    private string _PlayerOrderToSet = String.Empty;

    /// <summary>
    /// Added once, in Start, to the depth of every UIWidget under this object.
    /// </summary>
    public int BaseDepth;

    void Start()
    {
        // Cached for SetPlayerName; it is loaded from Resources, so it stays null until Start
        // runs.
        sp = (Resources.Load("OfflineData/CharIcon") as GameObject).GetComponent<SpritePack>();

        // The true argument includes inactive children, so hidden widgets are offset as well; with
        // BaseDepth 10, a widget at depth 3 ends up at 13.
        var names = base.GetComponentsInChildren<UIWidget>(true);
        foreach (var n in names)
            n.depth += BaseDepth;
    }

    /// <summary>
    /// 設置目前局數
    /// </summary>
    public void SetInnings(int inning, string topORbottom)
    {
        // Updates which side bats; the later batter, pitcher and order calls depend on it.
        SetAttackTeamChange(topORbottom);

        innings.text = StringUtils.InningsString(inning, topORbottom);
    }

    /// <summary>
    /// 設置主隊資訊
    /// </summary>
    public void SetHomeTeamInfo(string teamName, string icon, string tp_str)
    {
        teamName_R.text = teamName;
        teamIcon_R.spriteName = icon;

        // The branches are checked in order. A user team whose name matches the player's own team
        // shows the user label, and an NPC team shows the com label. Any other user team, or a
        // null or empty type, shows the player label. Any other type string is appended as is
        // after the home label.
        if (TeamVOExt.IsTeamTypeUser(tp_str) && XMain.instance.usrMgr.teamVO.TeamName.Equals(teamName))
            teamType_R.text = Localization.Get("quest_teamtype_home") + Localization.Get("quest_teamtype_user");
        else if (TeamVOExt.IsTeamTypeNPC(tp_str))
            teamType_R.text = Localization.Get("quest_teamtype_home") + Localization.Get("quest_teamtype_com");
        else if (TeamVOExt.IsTeamTypeUser(tp_str))
            teamType_R.text = Localization.Get("quest_teamtype_home") + Localization.Get("quest_teamtype_player");
        else if (String.IsNullOrEmpty(tp_str))
            teamType_R.text = Localization.Get("quest_teamtype_home") + Localization.Get("quest_teamtype_player");
        else
            teamType_R.text = Localization.Get("quest_teamtype_home") + tp_str;

        // Set to a fixed 100 after the text, replacing any BaseDepth offset that Start applied.
        teamType_R.depth = 100;
    }

    /// <summary>
    /// 設置主隊分數
    /// </summary>
    public void SetHomeTeamScore(string score)
    {
        teamScore_R.text = score;
    }

    /// <summary>
    /// 設置客隊資訊
    /// </summary>
    public void SetAwayTeamInfo(string teamName, string icon, string tp_str)
    {
        teamName_L.text = teamName;
        teamIcon_L.spriteName = icon;

        // Same branch order as SetHomeTeamInfo, using the away prefix.
        if (TeamVOExt.IsTeamTypeUser(tp_str) && XMain.instance.usrMgr.teamVO.TeamName.Equals(teamName))
            teamType_L.text = Localization.Get("quest_teamtype_away") + Localization.Get("quest_teamtype_user");
        else if (TeamVOExt.IsTeamTypeNPC(tp_str))
            teamType_L.text = Localization.Get("quest_teamtype_away") + Localization.Get("quest_teamtype_com");
        else if (TeamVOExt.IsTeamTypeUser(tp_str))
            teamType_L.text = Localization.Get("quest_teamtype_away") + Localization.Get("quest_teamtype_player");
        else if (String.IsNullOrEmpty(tp_str))
            teamType_L.text = Localization.Get("quest_teamtype_away") + Localization.Get("quest_teamtype_player");
        else
             teamType_L.text = Localization.Get("quest_teamtype_away") + tp_str;

        teamType_L.depth = 100;
    }

    /// <summary>
    /// 設置客隊分數
    /// </summary>
    public void SetAwayTeamScore(string score)
    {
        teamScore_L.text = score;
    }

    public string Play_SetPlayerName
    {
        set
        {
            _PlayerNameToSet = value;

            FlipEffect fe;
            // The left panel flips on Top (AwayAttack) and the right panel on Bottom.
            fe = (m_GameState == GameState.AwayAttack) ? 
                teamPlayerName_L.transform.parent.gameObject.GetComponent<FlipEffect>() :
                teamPlayerName_R.transform.parent.gameObject.GetComponent<FlipEffect>();

            // The name is applied from the delegate passed as SetAction's second argument, not
            // here; only the name changes, and the batting order is left as it was.
            fe.SetAction(null, delegate
            {
                OnRotate();
            }, null);
            fe.StartFlip();
        }
    }

    /// <summary>
    /// 設置主客隊球員名稱與棒次
    /// </summary>
    public void SetPlayerNameAndOrder(string playerName, string playerOrder)
    {
        _PlayerNameToSet = playerName;
        _PlayerOrderToSet = playerOrder;

        FlipEffect fe;
        fe = (m_GameState == GameState.AwayAttack) ?
            teamPlayerName_L.transform.parent.gameObject.GetComponent<FlipEffect>() :
            teamPlayerName_R.transform.parent.gameObject.GetComponent<FlipEffect>();

        // Same flip as Play_SetPlayerName, but this callback applies both the name and the order.
        fe.SetAction(null, delegate
        {
            setPlayerNameAndOrderOnRotated();
        }, null);
        fe.StartFlip();
    }

    void setPlayerNameAndOrderOnRotated()
    {
        this.SetPlayerName(_PlayerNameToSet);
        this.SetOrder(_PlayerOrderToSet);
    }

    /// <summary>
    /// Trigger on rotate
    /// </summary>
    void OnRotate()
    {
        this.SetPlayerName(_PlayerNameToSet);
    }

    /// <summary>
    /// 設置主客隊球員名稱
    /// </summary>
    public void SetPlayerName(string playerName)
    {
        // Looks the player up by ID, whatever the parameter name says; if no player is found, the
        // fallback name is shown and a random icon from the pack is used.
        PlayerVOExt pp = XMain.instance.usrMgr.GetPlayerVOByPlayerID(playerName);
        Texture2D icon = (pp != null) ? sp.GetTexture(pp.GetPlayerIcon()) : null;
        string pname = string.Empty;

        if (pp == null)
        {
            pname = "無名小兵";
        }
        else
        {
            pname = pp.PlayerName;
        }

        // The batter belongs to the batting side: Top fills the left name, icon and position, and
        // Bottom fills the right ones.
        switch (m_GameState)
        {
            case GameState.AwayAttack:
                teamPlayerName_L.text = pname;
                Texture mainTex = null;
                if (icon != null)
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_L.mainTexture = mainTex = icon;
                else
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_L.mainTexture = mainTex = sp.RandomSpriteName().texture;

                teamPlayerPosition_L.text = Localization.Get("quest_batter");
                break;
            case GameState.HomeAttack:
                teamPlayerName_R.text = pname;
                if (icon != null)
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_R.mainTexture = icon;
                else
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_R.mainTexture = sp.RandomSpriteName().texture;

                teamPlayerPosition_R.text = Localization.Get("quest_batter");
                break;
        }
    }

    /// <summary>
    /// 設置主客隊投手名稱
    /// </summary>
    public void SetPitcherName(string playerName)
    {
        PlayerVOExt pp = XMain.instance.usrMgr.GetPlayerVOByPlayerID(playerName);
        // Loads its own pack instead of using the field, so it does not rely on Start having run.
        SpritePack sp = (Resources.Load("OfflineData/CharIcon") as GameObject).GetComponent<SpritePack>();

        Texture2D icon = (pp != null) ? sp.GetTexture(pp.GetPlayerIcon()) : null;
        string pname = string.Empty;

        if (pp == null)
        {
            pname = "無名小兵";
        }
        else
        {
            pname = pp.PlayerName;
        }

        // The pitcher belongs to the fielding side, the reverse of SetPlayerName: Top fills the
        // right name and position, and Bottom fills the left ones.
        switch (m_GameState)
        {
            case GameState.AwayAttack:
                teamPlayerName_R.text = pname;
                Texture mainTex = null;
                if (icon != null)
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_R.mainTexture = mainTex = icon;
                else
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_R.mainTexture = mainTex = sp.RandomSpriteName().texture;
                teamPlayerPosition_R.text = Localization.Get("quest_pitcher");
                break;
            case GameState.HomeAttack:
                teamPlayerName_L.text = pname;

                if (icon != null)
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_L.mainTexture = mainTex = icon;
                else
                    teamPlayerIcon_R.material.mainTexture = teamPlayerIcon_L.mainTexture = mainTex = sp.RandomSpriteName().texture;

                teamPlayerPosition_L.text = Localization.Get("quest_pitcher");

                break;
        }
    }

    /// <summary>
    /// 設置上壘有無
    /// </summary>
    public void SetBaseState(bool isFirstBaseFull, bool isSecondBaseFull, bool isThirdBaseFull)
    {
        // Indices 0 to 2 are first, second and third base, so baseList needs at least three
        // entries; each marker is shown when its base is occupied.
        baseList[0].SetActive(isFirstBaseFull);
        baseList[1].SetActive(isSecondBaseFull);
        baseList[2].SetActive(isThirdBaseFull);
    }

    /// <summary>
    /// 設置出局數
    /// </summary>
    public void SetOutsCnt(int outsCnt)
    {
        // Shows the first outsCnt markers and hides the rest. With three markers and outsCnt 2,
        // markers 0 and 1 show and marker 2 hides. A count of 0 or less hides all of them, and a
        // count beyond the array length shows all of them.
        for (int i = 0; i < outsList.Length; i++)
        {
            if (i < outsCnt)
            {
                outsList[i].SetActive(true);
            }
            else
            {
                outsList[i].SetActive(false);
            }
        }
    }

    public void SetOrder(string order_num)
    {
        // The order appears only on the batting side, and the other side is cleared; order_num
        // builds a localization key, so "3" looks up quest_3, which fills the quest_order format
        // string.
        if (m_GameState == GameState.AwayAttack)
        {
            order_L.text = string.Format(Localization.Get("quest_order"), Localization.Get("quest_" + order_num));
            order_R.text = string.Empty;

        }
        else if (m_GameState == GameState.HomeAttack)
        {
            order_L.text = string.Empty;
            order_R.text = string.Format(Localization.Get("quest_order"), Localization.Get("quest_" + order_num));
        }

    }

    /// <summary>
    /// 如果客隊是攻擊方
    ///     攻擊方切換成客隊 上方的主客隊切換
    /// 如果主隊是攻擊方
    ///     攻擊方切換成主隊 上方的主客隊切換
    /// </summary>
    private void SetAttackTeamChange(string topORbottom)
    {
        // This is an exact, case-sensitive match; any other string leaves the current side
        // unchanged.
        if (topORbottom.Equals("Top"))
        {
            m_GameState = GameState.AwayAttack;

        }
        else if (topORbottom.Equals("Bottom"))
        {
            m_GameState = GameState.HomeAttack;
        }
    }
}
