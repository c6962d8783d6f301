using UnityEngine;
using System.Collections.Generic;
using Galtevio.Utils;
using ServerUtils.VO;

/// <summary>
/// Keeps the signed-in user's data (team, players, items, fragments, stores, stats, PVP, sign-in)
/// and sends the requests the pages ask for. Every reply handler is a prevDel on the shared
/// request, so the caches are updated before the caller's own callback reads them; a failed or
/// empty reply is not parsed and reaches the callback unchanged.
/// </summary>
public class XUserManager : MonoBehaviour
{
    public TeamVOExt teamVO = new TeamVOExt();
    public SettingVO settingVO;

    // Mirrors of teamVO values. They are set only when the value changes, so OnChange means a
    // change (XLobby plays the level-up effect on teamLevel).
    public DelegateProperty<long> vip = new DelegateProperty<long>();
    public DelegateProperty<long> gameMoney = new DelegateProperty<long>();
    public DelegateProperty<long> creditMoney = new DelegateProperty<long>();
    public DelegateProperty<long> teamPower = new DelegateProperty<long>();
    public DelegateProperty<long> teamLevel = new DelegateProperty<long>();
    public DelegateProperty<long> teamExp = new DelegateProperty<long>();
    /// <summary>
    /// The team name. Hides UnityEngine.Object.name.
    /// </summary>
    public new DelegateProperty<string> name = new DelegateProperty<string>();

    public List<PlayerVO> NewFielderList;
    public List<PlayerVO> NewPitcherList;
    public Dictionary<string, SkillVOExt> SkillData = new Dictionary<string, SkillVOExt>();
    public Dictionary<string, StrategyVOExt> StrategyData = new Dictionary<string, StrategyVOExt>();
    public List<MarqueeVO> MarqueeVOList = new List<MarqueeVO>();
    public List<SignVO> SignVOList;

    /// <summary>
    /// Raised with true when a reply brings a player card that the backpack has not shown yet.
    /// </summary>
    public System.Action<bool> OnPlayerCardNew;

    public bool IsNewbie { get; set; }

    /// <summary>
    /// Keyed by PlayerID. An entry is updated in place, so every lookup of an ID gives the same
    /// instance.
    /// </summary>
    private Dictionary<string, PlayerVOExt> _m_players = new Dictionary<string, PlayerVOExt>();
    private Dictionary<string, ItemVOExt> _m_items = new Dictionary<string, ItemVOExt>();
    private Dictionary<string, PlayerDebrisVOExt> _m_debris = new Dictionary<string, PlayerDebrisVOExt>();
    /// <summary>
    /// One object for the whole session: the fielder and pitcher pages hold it and swap entries in
    /// it; its contents are rebuilt from teamVO after each reply.
    /// </summary>
    private Dictionary<PlayerPosition, PlayerVOExt> _m_defence = new Dictionary<PlayerPosition, PlayerVOExt>();

    private List<ProductVOExt> _m_store = new List<ProductVOExt>();
    private List<ProductVOExt> _m_pvpStore = new List<ProductVOExt>();
    private List<ProductVOExt> _m_tradeStore = new List<ProductVOExt>();

    private TeamStatsVOExt _m_teamStats;
    private string _m_teamStatsText;
    private Dictionary<string, HittingStatsVOExt> _m_hittingStats = new Dictionary<string, HittingStatsVOExt>();
    private Dictionary<string, PitchingStatsVOExt> _m_pitchingStats = new Dictionary<string, PitchingStatsVOExt>();

    private List<TeamVOExt> _m_pvpOpponents = new List<TeamVOExt>() { null, null, null };
    private PvpRankingRespVO _m_pvpRank;
    private List<PvpLogVO> _m_pvpLog;

    private Dictionary<string, PlayerVOExt.buffInfo> _m_buffInfos = new Dictionary<string, PlayerVOExt.buffInfo>();

    // Values a reply does not repeat, kept from the request. They are set before send, since a
    // reply may arrive inside send.
    private string _m_buffPlayerID;
    private bool _m_buffInfoRequesting = false;
    private List<string> _m_sellPlayerIDs = new List<string>();
    private List<string> _m_tradePlayerIDs = new List<string>();
    private string[] _m_switchPlayerIDs;

    #region Initial
    /// <summary>
    /// Called by XMain.Awake once XNetManager has registered its requests.
    /// </summary>
    public void Initial()
    {
        // Login replies. API_LOGIN carries the AuthRespVO of every login, also for a new account
        // (whose starter lists are needed before LOGINPROCESS answers); API_CREATETEAM carries the
        // new team, which XNetManager then replays into LOGINPROCESS.
        _Hook(XNetManager.API_LOGIN, AuthReply);
        _Hook(XNetManager.API_CREATETEAM, AuthReply);

        _Hook(XNetManager.API_MARQUEE, text => {
            MarqueeRespVO vo = new MarqueeRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            if (vo.Marquee != null) MarqueeVOList = vo.Marquee;
        });
        _Hook(XNetManager.API_SIGNREWARD, text => {
            SignRewardRespVO vo = new SignRewardRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            if (vo.SignList != null) SignVOList = vo.SignList;
        });
        _Hook(XNetManager.API_USEITEM, text => { UseItemRespVO vo = new UseItemRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_LEVELUP, text => { LevelUpRespVO vo = new LevelUpRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_EVOLVE, text => { EvolveRespVO vo = new EvolveRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_COMBINEDEBRIS, text => { CombineDebrisRespVO vo = new CombineDebrisRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_GETBACKPACK, text => { GetBackpackRespVO vo = new GetBackpackRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_BACKPACKEXTEND, text => { BackpackExtendRespVO vo = new BackpackExtendRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SELLBENCHPLAYER, text => {
            SellBenchPlayerRespVO vo = new SellBenchPlayerRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            _RemovePlayers(_m_sellPlayerIDs);
        });
        _Hook(XNetManager.API_TRADEPLAYER, text => {
            TradePlayerRespVO vo = new TradePlayerRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            _RemovePlayers(_m_tradePlayerIDs);
        });

        _Hook(XNetManager.API_STORE, text => { StoreRespVO vo = new StoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_store, vo.ProductList); });
        _Hook(XNetManager.API_REFRESHSTORE, text => { RefreshStoreRespVO vo = new RefreshStoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_store, vo.ProductList); });
        _Hook(XNetManager.API_PURCHASE, text => { PurchaseRespVO vo = new PurchaseRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_store, vo.ProductList); });
        _Hook(XNetManager.API_PVPSTORE, text => { PvpStoreRespVO vo = new PvpStoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_pvpStore, vo.ProductList); });
        _Hook(XNetManager.API_PVPREFRESHSTORE, text => { PvpRefreshStoreRespVO vo = new PvpRefreshStoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_pvpStore, vo.ProductList); });
        _Hook(XNetManager.API_PVPPURCHASE, text => { PvpPurchaseRespVO vo = new PvpPurchaseRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_pvpStore, vo.ProductList); });
        _Hook(XNetManager.API_TRADESTORE, text => { TradeStoreRespVO vo = new TradeStoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_tradeStore, vo.ProductList); });
        _Hook(XNetManager.API_TRADEREFRESHSTORE, text => { TradeRefreshStoreRespVO vo = new TradeRefreshStoreRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_tradeStore, vo.ProductList); });
        _Hook(XNetManager.API_TRADEPURCHASE, text => { TradePurchaseRespVO vo = new TradePurchaseRespVO(); vo.FromJSON(text); _ApplyReply(vo); _SetProducts(_m_tradeStore, vo.ProductList); });

        _Hook(XNetManager.API_TEAMSTATS, text => {
            TeamStatsRespVO vo = new TeamStatsRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            if (vo.TeamStatsList != null)
            {
                _m_teamStats = null;
                foreach (TeamStatsVO stats in vo.TeamStatsList)
                {
                    // The entry of the user's own team, else the first one.
                    if (_m_teamStats == null || stats.TeamID == teamVO.TeamID)
                    {
                        _m_teamStats = new TeamStatsVOExt();
                        _m_teamStats.SetValue(stats);
                    }
                    if (stats.TeamID == teamVO.TeamID) break;
                }
                _m_teamStatsText = text;
            }
        });
        _Hook(XNetManager.API_PLAYERSTATS, text => {
            PlayerStatsRespVO vo = new PlayerStatsRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            if (vo.HittingStatsList != null)
            {
                foreach (HittingStatsVO stats in vo.HittingStatsList)
                {
                    if (!_m_hittingStats.ContainsKey(stats.PlayerID)) _m_hittingStats.Add(stats.PlayerID, new HittingStatsVOExt());
                    _m_hittingStats[stats.PlayerID].SetValue(stats);
                }
            }
            if (vo.PitchingStatsList != null)
            {
                foreach (PitchingStatsVO stats in vo.PitchingStatsList)
                {
                    if (!_m_pitchingStats.ContainsKey(stats.PlayerID)) _m_pitchingStats.Add(stats.PlayerID, new PitchingStatsVOExt());
                    _m_pitchingStats[stats.PlayerID].SetValue(stats);
                }
            }
        });

        _Hook(XNetManager.API_SWITCHBATTLEORDER, text => { SwitchBatterOrderRespVO vo = new SwitchBatterOrderRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SETALLFIELDER, text => { SetAllFielderRespVO vo = new SetAllFielderRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SETALLPITCHER, text => { SetAllPitcherRespVO vo = new SetAllPitcherRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SWITCHPLAYER, text => {
            // The swap is written first, so a reply without a team still shows it; a reply team
            // then overrides it.
            if (_m_switchPlayerIDs != null)
            {
                _SwapInLineup(_m_switchPlayerIDs[0], _m_switchPlayerIDs[1]);
                _m_switchPlayerIDs = null;
            }
            SwitchPlayerRespVO vo = new SwitchPlayerRespVO(); vo.FromJSON(text); _ApplyReply(vo);
        });
        _Hook(XNetManager.API_APPLYSTRATEGY, text => { ApplyStrategyRespVO vo = new ApplyStrategyRespVO(); vo.FromJSON(text); _ApplyReply(vo); });

        _Hook(XNetManager.API_BUFFINFO, text => {
            BuffInfoRespVO vo = new BuffInfoRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            // The pending roll is the first entry of each list.
            if (_m_buffPlayerID != null && vo.PowerList != null && vo.PowerList.Count > 0)
            {
                PlayerVOExt.buffInfo info = new PlayerVOExt.buffInfo();
                info.power = vo.PowerList[0];
                info.skill = (vo.SkillList != null && vo.SkillList.Count > 0) ? vo.SkillList[0] : 0;
                info.agile = (vo.AgileList != null && vo.AgileList.Count > 0) ? vo.AgileList[0] : 0;
                info.spirit = (vo.SpiritList != null && vo.SpiritList.Count > 0) ? vo.SpiritList[0] : 0;
                info.code = (vo.CodeList != null && vo.CodeList.Count > 0) ? vo.CodeList[0] : string.Empty;
                _m_buffInfos[_m_buffPlayerID] = info;
            }
        });
        _Hook(XNetManager.API_BUFF, text => { BuffRespVO vo = new BuffRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_BUFFCONFIRM, text => { BuffConfirmRespVO vo = new BuffConfirmRespVO(); vo.FromJSON(text); _ApplyReply(vo); });

        _Hook(XNetManager.API_PVPOPPONENT, text => {
            PvpOpponentRespVO vo = new PvpOpponentRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            _m_pvpOpponents[0] = _FirstTeam(vo.Team1);
            _m_pvpOpponents[1] = _FirstTeam(vo.Team2);
            _m_pvpOpponents[2] = _FirstTeam(vo.Team3);
        });
        _Hook(XNetManager.API_PVP, text => { PvpRespVO vo = new PvpRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_PURCHASEPVPTIMES, text => { PurchasePvpTimesRespVO vo = new PurchasePvpTimesRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_PVPRANKING, text => { PvpRankingRespVO vo = new PvpRankingRespVO(); vo.FromJSON(text); _ApplyReply(vo); _m_pvpRank = vo; });
        _Hook(XNetManager.API_PVPHISTORY, text => {
            PvpHistoryRespVO vo = new PvpHistoryRespVO(); vo.FromJSON(text); _ApplyReply(vo);
            if (vo.PvpLogList != null) _m_pvpLog = vo.PvpLogList;
        });

        _Hook(XNetManager.API_SETTEAMLOGO, text => { SetTeamLogoRespVO vo = new SetTeamLogoRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SETTEAMNAME, text => { SetTeamNameRespVO vo = new SetTeamNameRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_SETSIGNATURE, text => { SetSignatureRespVO vo = new SetSignatureRespVO(); vo.FromJSON(text); _ApplyReply(vo); });

        // Requests sent by the game, quest and mail managers whose replies change the team or the
        // backpack (money, experience, rewards).
        _Hook(XNetManager.API_GAMESET, text => { GameSetRespVO vo = new GameSetRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_GAMESKIP, text => { GameSkipRespVO vo = new GameSkipRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_OFFLINEGAME, text => { OffLineGameRespVO vo = new OffLineGameRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_FASTGAME, text => { FastQuestGameRespVO vo = new FastQuestGameRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_PLAYQUEST, text => { PlayQuestRespVO vo = new PlayQuestRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_PLAYBOSS, text => { PlayBossRespVO vo = new PlayBossRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_PLAYELITE, text => { PlayEliteRespVO vo = new PlayEliteRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_TASKREWARD, text => { TaskRewardRespVO vo = new TaskRewardRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
        _Hook(XNetManager.API_RECIEVEGIFT, text => { RecieveGiftRespVO vo = new RecieveGiftRespVO(); vo.FromJSON(text); _ApplyReply(vo); });
    }

    /// <summary>
    /// Adds a prevDel that runs apply on a successful, non-empty reply of apiName.
    /// </summary>
    void _Hook(string apiName, System.Action<string> apply)
    {
        XMain.instance.netMgr.GetRequest(apiName).AddPrevDel(
            delegate(bool isSuccess, string responseText, string errorText)
            {
                if (isSuccess && !string.IsNullOrEmpty(responseText))
                {
                    apply(responseText);
                }
            });
    }

    void AuthReply(string responseText)
    {
        AuthRespVO vo = new AuthRespVO();
        vo.FromJSON(responseText);
        if (vo.Setting != null)
        {
            settingVO = vo.Setting;
        }
        if (vo.SkillList != null)
        {
            foreach (SkillVO skill in vo.SkillList)
            {
                if (!SkillData.ContainsKey(skill.SkillCode)) SkillData.Add(skill.SkillCode, new SkillVOExt());
                SkillData[skill.SkillCode].SetValue(skill);
            }
        }
        if (vo.StrategyList != null)
        {
            foreach (StrategyVO strategy in vo.StrategyList)
            {
                if (!StrategyData.ContainsKey(strategy.StrategyType)) StrategyData.Add(strategy.StrategyType, new StrategyVOExt());
                StrategyData[strategy.StrategyType].SetValue(strategy);
            }
        }
        if (vo.SignList != null) SignVOList = vo.SignList;
        if (vo.NewbieFielderList != null) NewFielderList = vo.NewbieFielderList;
        if (vo.NewbiePitcherList != null) NewPitcherList = vo.NewbiePitcherList;
        // Last, so the skills are known when the players arrive.
        _ApplyReply(vo);
    }
    #endregion

    #region Common reply parts
    /// <summary>
    /// Applies the parts shared by the reply classes: the team, the players, the fragments and the
    /// items. Parts a reply does not hold (null) leave the caches as they are.
    /// </summary>
    void _ApplyReply(BaseRespVO vo)
    {
        TeamVO team = null;
        List<PlayerVO> players = null;
        if (vo is BaseTeamRespVO)
        {
            team = ((BaseTeamRespVO)vo).TeamVO;
        }
        if (vo is BaseUserTeamRespVO)
        {
            team = ((BaseUserTeamRespVO)vo).TeamVO;
        }
        if (vo is BaseTeamPlayerRespVO)
        {
            players = ((BaseTeamPlayerRespVO)vo).PlayerVoList;
        }
        if (vo is BaseUserTeamPlayerRespVO)
        {
            players = ((BaseUserTeamPlayerRespVO)vo).PlayerVoList;
        }

        if (team != null)
        {
            teamVO.SetValue(team);
            _UpdateTeamProperties();
        }
        bool isNew = _ApplyPlayers(players);
        if (vo is GetBackpackRespVO)
        {
            isNew |= _ApplyPlayers(((GetBackpackRespVO)vo).GetBackpack);
        }
        if (vo is TradePlayerRespVO)
        {
            isNew |= _ApplyPlayers(((TradePlayerRespVO)vo).RewardPlayerList);
        }
        if (vo is BaseBackpackRespVO)
        {
            _ApplyItems(((BaseBackpackRespVO)vo).Item);
            _ApplyDebris(((BaseBackpackRespVO)vo).PlayerDebris);
        }
        if (vo is BaseItemRespVO)
        {
            _ApplyItems(((BaseItemRespVO)vo).ItemList);
        }

        _RebuildDefence();
        if (isNew && OnPlayerCardNew != null)
        {
            OnPlayerCardNew(true);
        }
    }

    void _UpdateTeamProperties()
    {
        long vipLevel = 0;
        long.TryParse(teamVO.Vip, out vipLevel);
        _SetProperty(vip, vipLevel);
        _SetProperty(gameMoney, teamVO.GameMoney);
        _SetProperty(creditMoney, teamVO.CreditMoney);
        _SetProperty(teamPower, teamVO.TeamPower);
        _SetProperty(teamLevel, teamVO.Level);
        _SetProperty(teamExp, teamVO.Experience);
        _SetProperty(name, teamVO.TeamName);
    }

    void _SetProperty<T>(DelegateProperty<T> prop, T value)
    {
        if (!EqualityComparer<T>.Default.Equals(prop.value, value))
        {
            prop.value = value;
        }
    }

    /// <summary>
    /// Known players are updated in place, new ones added, sold or traded ones dropped. Returns
    /// true when one of them is a card the backpack has not shown yet.
    /// </summary>
    bool _ApplyPlayers(List<PlayerVO> players)
    {
        bool isNew = false;
        if (players == null)
        {
            return isNew;
        }
        foreach (PlayerVO player in players)
        {
            if (string.IsNullOrEmpty(player.PlayerID))
            {
                continue;
            }
            if (player.IsStateSold() || player.IsStateTraded())
            {
                _m_players.Remove(player.PlayerID);
                continue;
            }
            if (!_m_players.ContainsKey(player.PlayerID))
            {
                _m_players.Add(player.PlayerID, new PlayerVOExt());
            }
            _m_players[player.PlayerID].SetValue(player);
            if (XMain.instance.stobjMgr.IsPlayerNew(player.PlayerID))
            {
                isNew = true;
            }
        }
        return isNew;
    }

    void _RemovePlayers(List<string> playerIDs)
    {
        foreach (string id in playerIDs)
        {
            _m_players.Remove(id);
        }
        playerIDs.Clear();
        _RebuildDefence();
    }

    void _ApplyItems(List<ItemVO> items)
    {
        if (items == null)
        {
            return;
        }
        foreach (ItemVO item in items)
        {
            if (!_m_items.ContainsKey(item.ItemID))
            {
                _m_items.Add(item.ItemID, new ItemVOExt());
            }
            _m_items[item.ItemID].SetValue(item);
        }
    }

    void _ApplyDebris(List<PlayerDebrisVO> debris)
    {
        if (debris == null)
        {
            return;
        }
        foreach (PlayerDebrisVO d in debris)
        {
            if (!_m_debris.ContainsKey(d.PlayerDebrisID))
            {
                _m_debris.Add(d.PlayerDebrisID, new PlayerDebrisVOExt());
            }
            _m_debris[d.PlayerDebrisID].SetValue(d);
        }
    }

    /// <summary>
    /// A reply's product list replaces the store's list; the list object stays the same.
    /// </summary>
    void _SetProducts(List<ProductVOExt> store, List<ProductVO> products)
    {
        if (products == null)
        {
            return;
        }
        store.Clear();
        foreach (ProductVO product in products)
        {
            ProductVOExt ext = new ProductVOExt();
            ext.SetValue(product);
            store.Add(ext);
        }
    }

    TeamVOExt _FirstTeam(List<TeamVO> teams)
    {
        if (teams == null || teams.Count == 0 || teams[0] == null)
        {
            return null;
        }
        TeamVOExt team = new TeamVOExt();
        team.SetValue(teams[0]);
        return team;
    }
    #endregion

    #region Requests
    void _Send(string apiName, Dictionary<string, string> param, HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest(apiName).send(param, callBack);
    }

    /// <summary>
    /// Builds the parameters from key, value pairs: _Params("playerid", id).
    /// </summary>
    Dictionary<string, string> _Params(params string[] keyValues)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
        {
            param.Add(keyValues[i], keyValues[i + 1]);
        }
        return param;
    }

    /// <summary>
    /// Several ids go in one value separated by commas, as XMailManager sends mail ids.
    /// </summary>
    string _Join(List<string> ids)
    {
        return string.Join(",", ids.ToArray());
    }

    public void RequestCreateTeam(string teamName, string pitcherCode, string fielderCode, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_CREATETEAM, _Params("teamname", teamName, "pitchercode", pitcherCode, "fieldercode", fielderCode), callBack);
    }

    public void RequestMarqueeList(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_MARQUEE, null, callBack);
    }

    public void RequestSignReward(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_SIGNREWARD, null, callBack);
    }

    public void RequestUseItem(string itemID, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_USEITEM, _Params("itemid", itemID), callBack);
    }

    public void RequestLevelUp(string playerID, int times, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_LEVELUP, _Params("playerid", playerID, "times", times.ToString()), callBack);
    }

    public void RequestEvolve(string playerID, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_EVOLVE, _Params("playerid", playerID), callBack);
    }

    public void CombinePlayerDebris(string playerDebrisID, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_COMBINEDEBRIS, _Params("playerdebrisid", playerDebrisID), callBack);
    }

    public void GetBackpack(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_GETBACKPACK, null, callBack);
    }

    public void RequestExtendBackpack(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_BACKPACKEXTEND, null, callBack);
    }

    public void SellPlayerCards(List<string> playerIDs, HttpStringDelegate callBack)
    {
        _m_sellPlayerIDs = new List<string>(playerIDs);
        _Send(XNetManager.API_SELLBENCHPLAYER, _Params("playerid", _Join(playerIDs)), callBack);
    }

    public void TradePlayers(List<string> playerIDs, HttpStringDelegate callBack)
    {
        _m_tradePlayerIDs = new List<string>(playerIDs);
        _Send(XNetManager.API_TRADEPLAYER, _Params("playerid", _Join(playerIDs)), callBack);
    }

    public void QueryStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_STORE, null, callBack);
    }

    public void RefreshStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_REFRESHSTORE, null, callBack);
    }

    public void Purchase(List<string> productIDs, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PURCHASE, _Params("productid", _Join(productIDs)), callBack);
    }

    public void QueryPVPStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPSTORE, null, callBack);
    }

    public void RefreshPVPStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPREFRESHSTORE, null, callBack);
    }

    public void PVPPurchase(List<string> productIDs, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPPURCHASE, _Params("productid", _Join(productIDs)), callBack);
    }

    public void QueryTradeStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_TRADESTORE, null, callBack);
    }

    public void RefreshTradeStore(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_TRADEREFRESHSTORE, null, callBack);
    }

    public void TradePurchase(List<string> productIDs, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_TRADEPURCHASE, _Params("productid", _Join(productIDs)), callBack);
    }

    /// <summary>
    /// With stats already loaded the callback is answered at once and true returned (a refresh is
    /// still requested, without a callback). Otherwise the request is sent and false returned: the
    /// callback comes with the reply.
    /// </summary>
    public bool QueryTeamStats(HttpStringDelegate callBack)
    {
        if (_m_teamStats != null)
        {
            _Send(XNetManager.API_TEAMSTATS, null, null);
            if (callBack != null)
            {
                callBack(true, _m_teamStatsText, null);
            }
            return true;
        }
        _Send(XNetManager.API_TEAMSTATS, null, callBack);
        return false;
    }

    public void QueryPlayerStats(string playerID, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PLAYERSTATS, _Params("playerid", playerID), callBack);
    }

    /// <summary>
    /// The order is written into teamVO at once; a failed reply puts the lineup back.
    /// </summary>
    public void SubmitTeamConfigurations(List<string> playerIDsInOrder, HttpStringDelegate callBack)
    {
        callBack = _RestoreLineupOnFailure(callBack);
        teamVO.BatOrders = new List<string>(playerIDsInOrder);
        _Send(XNetManager.API_SWITCHBATTLEORDER, _Params("batorders", _Join(playerIDsInOrder)), callBack);
    }

    /// <summary>
    /// playerIDs hold the fielders of positions 1..9 in order. They are written into teamVO at
    /// once (the pages have already swapped them), and each player who left the field hands his
    /// batting-order slot to one who came in; a reply team overrides them, a failed reply puts
    /// the lineup back.
    /// </summary>
    public void SetAllFielder(List<string> playerIDs, HttpStringDelegate callBack)
    {
        callBack = _RestoreLineupOnFailure(callBack);
        for (int i = 0; i < playerIDs.Count && i + 1 < (int)PlayerPosition.PositionSP1; i++)
        {
            _SetPositionPlayerID((PlayerPosition)(i + 1), playerIDs[i]);
        }
        if (teamVO.BatOrders != null)
        {
            List<string> orders = new List<string>(teamVO.BatOrders);
            List<string> came = playerIDs.FindAll(id => !orders.Contains(id));
            for (int i = 0, n = 0; i < orders.Count && n < came.Count; i++)
            {
                if (!playerIDs.Contains(orders[i]))
                {
                    orders[i] = came[n++];
                }
            }
            teamVO.BatOrders = orders;
        }
        _RebuildDefence();
        _Send(XNetManager.API_SETALLFIELDER, _Params("playerid", _Join(playerIDs)), callBack);
    }

    /// <summary>
    /// playerIDs hold the pitchers of positions 10..Count-1 in order; a failed reply puts the
    /// lineup back.
    /// </summary>
    public void SetAllPitcher(List<string> playerIDs, HttpStringDelegate callBack)
    {
        callBack = _RestoreLineupOnFailure(callBack);
        for (int i = 0; i < playerIDs.Count && i + (int)PlayerPosition.PositionSP1 < (int)PlayerPosition.Count; i++)
        {
            _SetPositionPlayerID((PlayerPosition)(i + (int)PlayerPosition.PositionSP1), playerIDs[i]);
        }
        _RebuildDefence();
        _Send(XNetManager.API_SETALLPITCHER, _Params("playerid", _Join(playerIDs)), callBack);
    }

    /// <summary>
    /// The strongest fielders (non-pitchers) take positions 1..9, strongest first; positions with
    /// no fielder left take, in order, the players of positions 1..9 not placed yet.
    /// </summary>
    public void AutoFormatingFielders(HttpStringDelegate callBack)
    {
        List<string> ids = SortByStrengthValue(PitcherFilter(GetMyPlayerList(), false)).ConvertAll(p => p.PlayerID);
        for (int i = 1; i < (int)PlayerPosition.PositionSP1; i++)
        {
            if (!ids.Contains(_GetPositionPlayerID((PlayerPosition)i)))
            {
                ids.Add(_GetPositionPlayerID((PlayerPosition)i));
            }
        }
        SetAllFielder(ids.GetRange(0, System.Math.Min(ids.Count, (int)PlayerPosition.PositionSP1 - 1)), callBack);
    }

    /// <summary>
    /// The strongest pitchers take positions 10..20, strongest first.
    /// </summary>
    public void AutoFormatingPitchers(HttpStringDelegate callBack)
    {
        List<PlayerVOExt> best = SortByStrengthValue(PitcherFilter(GetMyPlayerList(), true));
        List<string> ids = new List<string>();
        for (int i = (int)PlayerPosition.PositionSP1; i < (int)PlayerPosition.Count; i++)
        {
            int n = i - (int)PlayerPosition.PositionSP1;
            ids.Add(n < best.Count ? best[n].PlayerID : _GetPositionPlayerID((PlayerPosition)i));
        }
        SetAllPitcher(ids, callBack);
    }

    /// <summary>
    /// Replaces the lineup player playerID with otherPlayerID (a bench card, or another lineup
    /// player, in which case the two trade places). Written into teamVO when the reply succeeds.
    /// </summary>
    public void SwitchPlayers(string playerID, string otherPlayerID, HttpStringDelegate callBack)
    {
        _m_switchPlayerIDs = new string[] { playerID, otherPlayerID };
        _Send(XNetManager.API_SWITCHPLAYER, _Params("playerid", playerID, "otherplayerid", otherPlayerID), callBack);
    }

    public void ApplyStrategy(List<string> strategyTypes, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_APPLYSTRATEGY, _Params("strategytypes", _Join(strategyTypes)), callBack);
    }

    /// <summary>
    /// Returns the player's cached buff roll (null before the first reply) and asks the server for
    /// it again. A call made while that request is still answering (the pages call this from its
    /// callback) only returns the cache, so the request does not repeat itself forever.
    /// </summary>
    public PlayerVOExt.buffInfo RequestBuffInfo(string playerID, HttpStringDelegate callBack)
    {
        if (!_m_buffInfoRequesting)
        {
            _m_buffInfoRequesting = true;
            _m_buffPlayerID = playerID;
            _Send(XNetManager.API_BUFFINFO, _Params("playerid", playerID),
                delegate(bool isSuccess, string responseText, string errorText)
                {
                    try
                    {
                        if (callBack != null)
                        {
                            callBack(isSuccess, responseText, errorText);
                        }
                    }
                    finally
                    {
                        _m_buffInfoRequesting = false;
                    }
                });
        }
        PlayerVOExt.buffInfo info;
        if (playerID != null && _m_buffInfos.TryGetValue(playerID, out info))
        {
            return info;
        }
        return null;
    }

    public void RequestPlayerBuff(string playerID, bool powerLock, bool agileLock, bool spiritLock, bool skillLock,
                                  int power, int agile, int spirit, int skill, string code, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_BUFF, _BuffParams(playerID, powerLock, agileLock, spiritLock, skillLock, power, agile, spirit, skill, code), callBack);
    }

    public void RequestPlayerBuffConfirm(string playerID, bool powerLock, bool agileLock, bool spiritLock, bool skillLock,
                                         int power, int agile, int spirit, int skill, string code, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_BUFFCONFIRM, _BuffParams(playerID, powerLock, agileLock, spiritLock, skillLock, power, agile, spirit, skill, code), callBack);
    }

    Dictionary<string, string> _BuffParams(string playerID, bool powerLock, bool agileLock, bool spiritLock, bool skillLock,
                                           int power, int agile, int spirit, int skill, string code)
    {
        return _Params("playerid", playerID,
                       "powerlock", powerLock ? "true" : "false", "agilelock", agileLock ? "true" : "false",
                       "spiritlock", spiritLock ? "true" : "false", "skilllock", skillLock ? "true" : "false",
                       "power", power.ToString(), "agile", agile.ToString(),
                       "spirit", spirit.ToString(), "skill", skill.ToString(), "code", code);
    }

    public void RefreshPVPTeam(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPOPPONENT, null, callBack);
    }

    public void PVP(string teamID, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVP, _Params("teamid", teamID), callBack);
    }

    public void PurchasePVPTimes(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PURCHASEPVPTIMES, null, callBack);
    }

    public void QueryPVPRanking(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPRANKING, null, callBack);
    }

    public void GetPVPResult(HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_PVPHISTORY, null, callBack);
    }

    public void RequestSetteamlogo(string logoCode, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_SETTEAMLOGO, _Params("teamlogo", logoCode), callBack);
    }

    public void RequestSetteamname(string teamName, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_SETTEAMNAME, _Params("teamname", teamName), callBack);
    }

    public void RequestSetsignature(string signature, HttpStringDelegate callBack)
    {
        _Send(XNetManager.API_SETSIGNATURE, _Params("signature", signature), callBack);
    }
    #endregion

    #region Getters
    /// <summary>
    /// True while a sign-in entry is reached but not yet claimed.
    /// </summary>
    public bool IsSignUp()
    {
        if (SignVOList == null)
        {
            return false;
        }
        foreach (SignVO sign in SignVOList)
        {
            if (sign.IsStateReach())
            {
                return true;
            }
        }
        return false;
    }

    public List<PlayerVOExt> GetMyPlayerList()
    {
        return new List<PlayerVOExt>(_m_players.Values);
    }

    /// <summary>
    /// Null when the ID is unknown.
    /// </summary>
    public PlayerVOExt GetPlayerVOByPlayerID(string playerID)
    {
        PlayerVOExt player;
        if (playerID != null && _m_players.TryGetValue(playerID, out player))
        {
            return player;
        }
        return null;
    }

    /// <summary>
    /// Keeps the players whose being in the lineup (holding a defence position) equals isInLineup:
    /// false gives the bench.
    /// </summary>
    public List<PlayerVOExt> BenchFilter(List<PlayerVOExt> list, bool isInLineup)
    {
        List<string> lineup = new List<string>();
        for (int i = 1; i < (int)PlayerPosition.Count; i++)
        {
            lineup.Add(_GetPositionPlayerID((PlayerPosition)i));
        }
        return list.FindAll(p => lineup.Contains(p.PlayerID) == isInLineup);
    }

    public List<PlayerVOExt> PitcherFilter(List<PlayerVOExt> list, bool isPitcher)
    {
        return list.FindAll(p => p.IsPositionTypePitcher() == isPitcher);
    }

    /// <summary>
    /// Leaves out the player with playerID (the one being replaced).
    /// </summary>
    public List<PlayerVOExt> SelectPitcherFilter(List<PlayerVOExt> list, string playerID)
    {
        return list.FindAll(p => p.PlayerID != playerID);
    }

    /// <summary>
    /// A new list, strongest first; equal strengths keep their order.
    /// </summary>
    public List<PlayerVOExt> SortByStrengthValue(List<PlayerVOExt> list)
    {
        List<PlayerVOExt> sorted = new List<PlayerVOExt>(list);
        List<PlayerVOExt> original = new List<PlayerVOExt>(list);
        sorted.Sort(delegate(PlayerVOExt x, PlayerVOExt y)
        {
            int result = y.StrengthValue.CompareTo(x.StrengthValue);
            return result != 0 ? result : original.IndexOf(x).CompareTo(original.IndexOf(y));
        });
        return sorted;
    }

    /// <summary>
    /// The live position table (fielders 1..9, pitchers 10..20). Callers may swap entries; it is
    /// refilled from teamVO after each reply.
    /// </summary>
    public Dictionary<PlayerPosition, PlayerVOExt> GetDefencePositionDictionary()
    {
        return _m_defence;
    }

    public PlayerVOExt GetPlayerVOByPositions(PlayerPosition position)
    {
        PlayerVOExt player;
        if (_m_defence.TryGetValue(position, out player))
        {
            return player;
        }
        return null;
    }

    public PlayerPosition GetPlayerPositionByPlayerVO(PlayerVOExt vo)
    {
        if (vo != null)
        {
            foreach (KeyValuePair<PlayerPosition, PlayerVOExt> entry in _m_defence)
            {
                if (entry.Value != null && entry.Value.PlayerID == vo.PlayerID)
                {
                    return entry.Key;
                }
            }
        }
        return PlayerPosition.PlayerNotFound;
    }

    /// <summary>
    /// Items the team holds (count above zero).
    /// </summary>
    public List<ItemVOExt> GetItems()
    {
        List<ItemVOExt> list = new List<ItemVOExt>();
        foreach (ItemVOExt item in _m_items.Values)
        {
            if (item.Count > 0)
            {
                list.Add(item);
            }
        }
        return list;
    }

    public ItemVOExt GetItemByID(string itemID)
    {
        ItemVOExt item;
        if (itemID != null && _m_items.TryGetValue(itemID, out item))
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Fragments the team holds (count above zero), in a new list.
    /// </summary>
    public List<PlayerDebrisVOExt> GetPlayerDebrises()
    {
        List<PlayerDebrisVOExt> list = new List<PlayerDebrisVOExt>();
        foreach (PlayerDebrisVOExt debris in _m_debris.Values)
        {
            if (debris.Count > 0)
            {
                list.Add(debris);
            }
        }
        return list;
    }

    /// <summary>
    /// By PlayerDebrisID (a reward id); null when unknown.
    /// </summary>
    public PlayerDebrisVOExt GetPlayerDebris(string playerDebrisID)
    {
        PlayerDebrisVOExt debris;
        if (playerDebrisID != null && _m_debris.TryGetValue(playerDebrisID, out debris))
        {
            return debris;
        }
        return null;
    }

    public PlayerDebrisVOExt GetPlayerDebriseByID(string playerDebrisID)
    {
        return GetPlayerDebris(playerDebrisID);
    }

    /// <summary>
    /// The fragments of the player's card (same PlayerCode); null when there are none.
    /// </summary>
    public PlayerDebrisVOExt GetPlayerDebrisByPlayerID(string playerID)
    {
        PlayerVOExt player = GetPlayerVOByPlayerID(playerID);
        if (player == null)
        {
            return null;
        }
        foreach (PlayerDebrisVOExt debris in _m_debris.Values)
        {
            if (debris.PlayerCode == player.PlayerCode)
            {
                return debris;
            }
        }
        return null;
    }

    public List<ProductVOExt> Store()
    {
        return _m_store;
    }

    public List<ProductVOExt> PVPStore()
    {
        return _m_pvpStore;
    }

    public List<ProductVOExt> TradeStore()
    {
        return _m_tradeStore;
    }

    public TeamStatsVOExt GetMyTeamStats()
    {
        return _m_teamStats;
    }

    public PitchingStatsVOExt GetPitchingPlayerStats(string playerID)
    {
        PitchingStatsVOExt stats;
        if (playerID != null && _m_pitchingStats.TryGetValue(playerID, out stats))
        {
            return stats;
        }
        return null;
    }

    public HittingStatsVOExt GetHittingPlayerStats(string playerID)
    {
        HittingStatsVOExt stats;
        if (playerID != null && _m_hittingStats.TryGetValue(playerID, out stats))
        {
            return stats;
        }
        return null;
    }

    /// <summary>
    /// Always three entries (Team1..Team3); an entry is null when the reply had no such team.
    /// </summary>
    public List<TeamVOExt> GetPVPOpponent()
    {
        return _m_pvpOpponents;
    }

    /// <summary>
    /// The last ranking reply; null before the first one.
    /// </summary>
    public PvpRankingRespVO GetPVPRank()
    {
        return _m_pvpRank;
    }

    public List<PvpLogVO> GetPVPLog()
    {
        return _m_pvpLog;
    }
    #endregion

    #region Defence positions
    /// <summary>
    /// Keeps the lineup (positions and batting order) as it stands, before a change is written,
    /// and gives the callback that writes it back and rebuilds the defence, which the pages swap
    /// in place, when the reply fails; then callBack runs.
    /// </summary>
    HttpStringDelegate _RestoreLineupOnFailure(HttpStringDelegate callBack)
    {
        List<string> positions = new List<string>();
        for (int i = 1; i < (int)PlayerPosition.Count; i++)
        {
            positions.Add(_GetPositionPlayerID((PlayerPosition)i));
        }
        List<string> orders = teamVO.BatOrders;
        return delegate(bool isSuccess, string responseText, string errorText)
        {
            if (!isSuccess)
            {
                for (int i = 1; i < (int)PlayerPosition.Count; i++)
                {
                    _SetPositionPlayerID((PlayerPosition)i, positions[i - 1]);
                }
                teamVO.BatOrders = orders;
                _RebuildDefence();
            }
            if (callBack != null)
            {
                callBack(isSuccess, responseText, errorText);
            }
        };
    }

    /// <summary>
    /// Refills the position table (same object) from teamVO's position fields and the players.
    /// </summary>
    void _RebuildDefence()
    {
        _m_defence.Clear();
        for (int i = 1; i < (int)PlayerPosition.Count; i++)
        {
            PlayerPosition position = (PlayerPosition)i;
            PlayerVOExt player = GetPlayerVOByPlayerID(_GetPositionPlayerID(position));
            if (player != null)
            {
                _m_defence.Add(position, player);
            }
        }
    }

    /// <summary>
    /// Puts otherPlayerID where playerID stood and, if otherPlayerID held a place too, playerID
    /// there (positions and batting order).
    /// </summary>
    void _SwapInLineup(string playerID, string otherPlayerID)
    {
        for (int i = 1; i < (int)PlayerPosition.Count; i++)
        {
            PlayerPosition position = (PlayerPosition)i;
            string id = _GetPositionPlayerID(position);
            if (id == playerID)
            {
                _SetPositionPlayerID(position, otherPlayerID);
            }
            else if (id == otherPlayerID)
            {
                _SetPositionPlayerID(position, playerID);
            }
        }
        if (teamVO.BatOrders != null)
        {
            List<string> orders = new List<string>(teamVO.BatOrders);
            for (int i = 0; i < orders.Count; i++)
            {
                if (orders[i] == playerID)
                {
                    orders[i] = otherPlayerID;
                }
                else if (orders[i] == otherPlayerID)
                {
                    orders[i] = playerID;
                }
            }
            teamVO.BatOrders = orders;
        }
        _RebuildDefence();
    }

    string _GetPositionPlayerID(PlayerPosition position)
    {
        switch (position)
        {
            case PlayerPosition.PositionC: return teamVO.PositionC;
            case PlayerPosition.Position1B: return teamVO.Position1B;
            case PlayerPosition.Position2B: return teamVO.Position2B;
            case PlayerPosition.Position3B: return teamVO.Position3B;
            case PlayerPosition.PositionSS: return teamVO.PositionSS;
            case PlayerPosition.PositionRF: return teamVO.PositionRF;
            case PlayerPosition.PositionCF: return teamVO.PositionCF;
            case PlayerPosition.PositionLF: return teamVO.PositionLF;
            case PlayerPosition.PositionDH: return teamVO.PositionDH;
            case PlayerPosition.PositionSP1: return teamVO.PositionSP1;
            case PlayerPosition.PositionSP2: return teamVO.PositionSP2;
            case PlayerPosition.PositionSP3: return teamVO.PositionSP3;
            case PlayerPosition.PositionSP4: return teamVO.PositionSP4;
            case PlayerPosition.PositionSP5: return teamVO.PositionSP5;
            case PlayerPosition.PositionRP1: return teamVO.PositionRP1;
            case PlayerPosition.PositionRP2: return teamVO.PositionRP2;
            case PlayerPosition.PositionRP3: return teamVO.PositionRP3;
            case PlayerPosition.PositionRP4: return teamVO.PositionRP4;
            case PlayerPosition.PositionRP5: return teamVO.PositionRP5;
            case PlayerPosition.PositionCP: return teamVO.PositionCP;
        }
        return null;
    }

    void _SetPositionPlayerID(PlayerPosition position, string playerID)
    {
        switch (position)
        {
            case PlayerPosition.PositionC: teamVO.PositionC = playerID; break;
            case PlayerPosition.Position1B: teamVO.Position1B = playerID; break;
            case PlayerPosition.Position2B: teamVO.Position2B = playerID; break;
            case PlayerPosition.Position3B: teamVO.Position3B = playerID; break;
            case PlayerPosition.PositionSS: teamVO.PositionSS = playerID; break;
            case PlayerPosition.PositionRF: teamVO.PositionRF = playerID; break;
            case PlayerPosition.PositionCF: teamVO.PositionCF = playerID; break;
            case PlayerPosition.PositionLF: teamVO.PositionLF = playerID; break;
            case PlayerPosition.PositionDH: teamVO.PositionDH = playerID; break;
            case PlayerPosition.PositionSP1: teamVO.PositionSP1 = playerID; break;
            case PlayerPosition.PositionSP2: teamVO.PositionSP2 = playerID; break;
            case PlayerPosition.PositionSP3: teamVO.PositionSP3 = playerID; break;
            case PlayerPosition.PositionSP4: teamVO.PositionSP4 = playerID; break;
            case PlayerPosition.PositionSP5: teamVO.PositionSP5 = playerID; break;
            case PlayerPosition.PositionRP1: teamVO.PositionRP1 = playerID; break;
            case PlayerPosition.PositionRP2: teamVO.PositionRP2 = playerID; break;
            case PlayerPosition.PositionRP3: teamVO.PositionRP3 = playerID; break;
            case PlayerPosition.PositionRP4: teamVO.PositionRP4 = playerID; break;
            case PlayerPosition.PositionRP5: teamVO.PositionRP5 = playerID; break;
            case PlayerPosition.PositionCP: teamVO.PositionCP = playerID; break;
        }
    }
    #endregion
}
