/*
 * Holds the game state at the start of a plate appearance and pushes it to the quest info panel
 * and the scene controller when Play runs. The state is read from a JSON object, either in the
 * constructor or through FromJson. Base occupancy arrives as one string such as "Base011", which
 * FirstOn, SecondOn and ThirdOn split into three flags. Outs arrive as "Out0" to "Out3" and Out
 * turns them into a number. Play copies the runner keys into sceneController.runnerKey, which
 * GameEventBatting._findbase later searches to find where a scoring runner started.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameEventBatter : GameEventObject
{
	#region Parser
	private const string JSON_KEY_SEQ = "Seq";
	private const string JSON_KEY_PLAYERKEY = "PlayerKey";
	private const string JSON_KEY_PITCHERKEY = "PitcherKey";
	private const string JSON_KEY_BASESTATS = "BaseStats";
	private const string JSON_KEY_ORDER = "Order";
	private const string JSON_KEY_OUT = "Out";
	private const string JSON_KEY_RUNNERKEY = "RunnerKey";
	private const string JSON_KEY_STRATEGYCOUNT = "StrategyCount";
	private const string JSON_KEY_AWAYTEAMRUN = "AwayTeamRun";
	private const string JSON_KEY_HOMETEAMRUN = "HomeTeamRun";

	private int eventSeq;
	private string playerKey = null;
	private string pitcherKey = null;
	private string baseStats = null;
	private string order = null;
	private string outt = null;
	private List<string> runnerKey = null;
	private int strategyCount;
	private int awayTeamRun;
	private int homeTeamRun;
	/// <summary>
	/// Stays -1 until the constructor stores its number argument; FromJson never changes it.
	/// </summary>
	private int no = -1;


	/// <summary>
	/// Seqの値を取得する。
	/// </summary>
	/// <value>The seq.</value>
	public int EventSeq
	{
		get { return this.eventSeq; }
	}

	/// <summary>
	/// PlayerKeyの値を取得する。
	/// </summary>
	/// <value>The player key.</value>
	public string PlayerKey
	{
		get { return this.playerKey; }
	}
	/// <summary>
	/// PitcherKeyの値を取得する。
	/// </summary>
	/// <value>The pitcher key.</value>
	public string PitcherKey
	{
		get { return this.pitcherKey; }
	}
	/// <summary>
	/// BaseStatsの値を取得する。
	/// </summary>
	/// <value>The base stats.</value>
	public string BaseStats
	{
		get { return this.baseStats; }
	}
	/// <summary>
	/// Orderの値を取得する。
	/// </summary>
	/// <value>The order.</value>
	public string Order
	{
		// Removes every occurrence of "Order" from the raw value, so "Order3" gives "3"; Play
		// shows this text next to the batter name.
		get { return this.order.Replace(JSON_KEY_ORDER, string.Empty); }
	}
	/// <summary>
	/// Outの値を取得する。
	/// </summary>
	/// <value>The out.</value>
	public int Out
	{
		get 
		{ 
			// Only these four exact strings map to a count; anything else, such as "Out4" or an
			// empty string, falls through to 0.
			if(this.outt.Equals("Out0"))
			{
				return 0;
			}
			else if(this.outt.Equals("Out1"))
			{
				return 1;
			}	
			else if(this.outt.Equals("Out2"))
			{
				return 2;
			}
			else if(this.outt.Equals("Out3"))
			{
				return 3;
			}
			// 正常不會跑到這
			return 0;
		}
	}
	/// <summary>
	/// RunnerKeyの値を取得する。
	/// </summary>
	/// <value>The runner key.</value>
	public List<string> RunnerKey
	{
		get { return this.runnerKey; }
	}
	/// <summary>
	/// StrategyCountの値を取得する。
	/// </summary>
	/// <value>The strategy count.</value>
	public int StrategyCount
	{
		get { return this.strategyCount; }
	}
	/// <summary>
	/// AwayTeamRunの値を取得する。
	/// </summary>
	/// <value>The away team run.</value>
	public int AwayTeamRun
	{
		get { return this.awayTeamRun; }
	}
	/// <summary>
	/// HomeTeamRunの値を取得する。
	/// </summary>
	/// <value>The home team run.</value>
	public int HomeTeamRun
	{
		get { return this.homeTeamRun; }
	}

	/// <summary>
	/// 1垒是否有人
	/// </summary>
	/// <returns></returns>
	public bool FirstOn()
	{
		// The three digits after "Base" stand for third, second and first base from left to right,
		// so first base is occupied when the last digit is 1. "Base011" gives true here and in
		// SecondOn, and false in ThirdOn. Any other string, including "Base000", gives false in
		// all three.
		return baseStats == "Base001" || baseStats == "Base101" || baseStats == "Base011" || baseStats == "Base111";
	}
	/// <summary>
	/// 2垒是否有人
	/// </summary>
	/// <returns></returns>
	public bool SecondOn()
	{
		return baseStats == "Base010" || baseStats == "Base110" || baseStats == "Base011" || baseStats == "Base111";
	}
	/// <summary>
	/// 3垒是否有人
	/// </summary>
	/// <returns></returns>
	public bool ThirdOn()
	{
		return baseStats == "Base100" || baseStats == "Base101" || baseStats == "Base110" || baseStats == "Base111";
	}
	
	public int No
	{
		get{ return this.no; }
	}
	
	#endregion

	#region 構造関数
	public GameEventBatter(JsonObject jo, int number)
	{
        this.eventSeq = jo.OptInteger(JSON_KEY_SEQ);

        this.playerKey = jo.OptString(JSON_KEY_PLAYERKEY);
        this.pitcherKey = jo.OptString(JSON_KEY_PITCHERKEY);
        this.baseStats = jo.OptString(JSON_KEY_BASESTATS);
        this.order = jo.OptString(JSON_KEY_ORDER);
        this.outt = jo.OptString(JSON_KEY_OUT);

        this.awayTeamRun = jo.OptInteger(JSON_KEY_AWAYTEAMRUN);
        this.homeTeamRun = jo.OptInteger(JSON_KEY_HOMETEAMRUN);
		
        this.runnerKey = new List<string>();
		// A null array entry is stored as an empty string instead of being dropped, so each index
		// still matches its base slot. Play relies on this when it reads RunnerKey[i] by position
		// and skips empty slots.
		if(jo.OptJsonArray(JSON_KEY_RUNNERKEY) != null)
		{
			for(int i = 0;i < jo.OptJsonArray(JSON_KEY_RUNNERKEY).Count; i++)
			{
				string str = jo.OptJsonArray(JSON_KEY_RUNNERKEY).OptString(i);
				if(str != null)
				{
					this.runnerKey.Add(str);
				}
				else
				{
					this.runnerKey.Add(string.Empty);
				}
			}
		}
		
        this.strategyCount = jo.OptInteger(JSON_KEY_STRATEGYCOUNT);
		
		this.no = number;
	}
	#endregion

	#region JSONFromToMethod
	/// <summary>
	/// 從JSONからデータを取得する。
	/// </summary>
	/// <returns>The json.</returns>
	/// <param name="jsonString">Json string.</param>
    public JsonObject FromJson(string jsonString)
	{
        JsonObject jo = base.FromJson(jsonString);
        this.eventSeq = jo.OptInteger(JSON_KEY_SEQ);
        this.playerKey = jo.OptString(JSON_KEY_PLAYERKEY);
        this.pitcherKey = jo.OptString(JSON_KEY_PITCHERKEY);
        this.baseStats = jo.OptString(JSON_KEY_BASESTATS);
        this.order = jo.OptString(JSON_KEY_ORDER);
        this.outt = jo.OptString(JSON_KEY_OUT);

        this.strategyCount = jo.OptInteger(JSON_KEY_STRATEGYCOUNT);
        this.awayTeamRun = jo.OptInteger(JSON_KEY_AWAYTEAMRUN);
        this.homeTeamRun = jo.OptInteger(JSON_KEY_HOMETEAMRUN);
		
        this.runnerKey = new List<string>();
		if(jo.OptJsonArray(JSON_KEY_RUNNERKEY) != null)
		{
			for(int i = 0;i < jo.OptJsonArray(JSON_KEY_RUNNERKEY).Count; i++)
			{
				string str = jo.OptJsonArray(JSON_KEY_RUNNERKEY).OptString(i);
				if(str != null)
				{
					this.runnerKey.Add(str);
				}
				else
				{
					this.runnerKey.Add(string.Empty);
				}
			}
		}

        return jo;
	}
	#endregion

	// イベントが開始される前に、必要な演出に設定
	public override void Play()
	{
        // 投手的投球手為左
        // 馬上設定，用於避免上一個事件為四死球時，下一個投手事件為擊球時畫面上沒有投手
        // 導致技能 Zero 滾球時發生問題
        if (XMain.instance.usrMgr.GetPlayerVOByPlayerID(this.PitcherKey) != null)
        {
            // If no player record exists for PitcherKey, PType keeps whatever value it already
            // had.
            if(XMain.instance.usrMgr.GetPlayerVOByPlayerID(this.PitcherKey).IsThrowHandLeft())
            {
                sceneController.PType = SceneController.PitcherType.Left;
            }
            else
            {
                sceneController.PType = SceneController.PitcherType.Right;
            }
        }

        XQuestPagePrefab.Instance.qusetInfo.SetPitcherName(this.PitcherKey);
		XQuestPagePrefab.Instance.qusetInfo.SetAwayTeamScore(this.AwayTeamRun.ToString());
		XQuestPagePrefab.Instance.qusetInfo.SetHomeTeamScore(this.HomeTeamRun.ToString());

		// Out is already converted to 0–3 here, and the three base flags come from the baseStats
		// string.
		XQuestPagePrefab.Instance.qusetInfo.SetOutsCnt(this.Out);
		XQuestPagePrefab.Instance.qusetInfo.SetBaseState(this.FirstOn(), this.SecondOn(), this.ThirdOn());
		XQuestPagePrefab.Instance.qusetInfo.SetPlayerNameAndOrder(PlayerKey, this.Order);
        sceneController.DoorClose = false;
	
		// 打者がいればアイコンを更新する。
		
		// 打者
		PlayerVOExt vo = XMain.instance.usrMgr.GetPlayerVOByPlayerID(this.PlayerKey);
		// The batter's icon goes to slot 0, or an empty string when no player record is found;
		// runner slots start at index 1.
		sceneController.runnerID[0] = (null == vo) ? string.Empty : vo.GetPlayerIcon();
		
        // 走者
		for(int i = 0; i< sceneController.runnerKey.Length; i++)
		{
			// 走者
			if( i >= 1)
			{
				// 走者がいればアイコンを更新する。
				if (this.RunnerKey[i] != string.Empty)
				{
					// 走者のプレイヤーIDを参照
					PlayerVOExt runVO = XMain.instance.usrMgr.GetPlayerVOByPlayerID(this.RunnerKey[i]);
                    string iconName = (null == runVO) ? string.Empty : runVO.GetPlayerIcon();
					// Runner slot i is passed to SetRunner as i-1, so RunnerKey[1] becomes runner
					// 0. Empty keys skip this call. RunnerKey must have at least as many entries
					// as sceneController.runnerKey, or the indexing throws.
					sceneController.SetRunner(iconName, i-1);
				}
			}
			// 走者のプレイヤーIDを保存
            sceneController.runnerKey[i] = this.RunnerKey[i];
		}

        // Everything above runs even when the scene is inactive, so the info panel and runner keys
        // stay current; only the player mark needs an active scene.
        if (!sceneController.Active) {
            return;
        }

        // 玩家是否為攻擊方
        if ( isPlayerAwayTeam != AwayTeamAtk ) {
            // The mark is turned on when isPlayerAwayTeam and AwayTeamAtk differ, for example
            // false and true, and turned off when they match.
            sceneController.SetPlayerMark( true );
        } else {
            sceneController.SetPlayerMark( false );
        }
	}

}
