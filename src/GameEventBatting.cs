/*
 * Carries the outcome of one plate appearance and replays it in two stages. The constructor or
 * FromJson reads the count, the result name, the base-running paths, the scoring players and the
 * inning totals from JSON. Play writes the description to the log and, when the scene is active,
 * picks an event ID and an animation from Result. OnPlayEnd then updates the inning score, moves
 * runners along each path in BaseRun, and queues the scoring runners. Their starting bases are
 * found in the runner keys that GameEventBatter.Play stored in sceneController.runnerKey.
 */
using UnityEngine;
using System.Collections.Generic;
// バッティング時のプレイデータ
public class GameEventBatting : GameEventObject
{
	#region Parser
	private const string JSON_KEY_ORDER = "Order";
	private const string JSON_KEY_STRIKE = "Strike";
	private const string JSON_KEY_BALL = "Ball";
	private const string JSON_KEY_RESULT = "Result";
	private const string JSON_KEY_BASERUN = "BaseRun";
	private const string JSON_KEY_SCORE = "Score";
	private const string JSON_KEY_OUT = "Out";
	private const string JSON_KEY_OUTBASE = "OutBase";
	private const string JSON_KEY_SCOREPLAYERS = "ScorePlayers";
	private const string JSON_KEY_STRATEGYTYPE = "StrategyType";
	private const string JSON_KEY_STRATEGYSTATE = "StrategyState";
	private const string JSON_KEY_SPEED = "Speed";
	private const string JSON_KEY_ENERGY = "Energy";
	private const string JSON_KEY_DESC = "Desc";
	private const string JSON_KEY_H = "H";
	private const string JSON_KEY_E = "E";
	
	private string order = null;
	private int strike = 0;
	private int ball = 0 ;
	private string result = null;
	private List<GameEnums.RunBasePaths> baseRun = null;
	private int score = 0;
	/// <summary>
	/// Starts as "Out0", but the constructor and FromJson replace it with whatever the Out key
	/// holds.
	/// </summary>
	private string outs = "Out0";
    private string outBase = null;
	private List<string> scorePlayers = null;
    private string strategyType = null;
    private bool strategyState = false;
    private int speed = 0;
    private float energy = 0;
    private string desc = null;
    private int h = 0;
    private int e = 0;
    /// <summary>
    /// Stays -1 until the constructor stores its number argument; FromJson leaves it unchanged.
    /// </summary>
    private int no = -1;
	/// <summary>
	/// Orderの値を取得する。
	/// </summary>
	/// <value>The order.</value>
	public string Order
	{
		get { return this.order; }
	}
	
	/// <summary>
	/// Strikeの値を取得する。
	/// </summary>
	/// <value>The strike.</value>
	public int Strike
	{
		get { return this.strike; }
	}
	
	/// <summary>
	/// Ballの値を取得する。
	/// </summary>
	/// <value>The ball.</value>
	public int Ball
	{
		get { return this.ball; }
	}
	
	/// <summary>
	/// Resultの値を取得する。
	/// </summary>
	/// <value>The result.</value>
	public string Result
	{
		get { return this.result; }
	}
	
	/// <summary>
	/// BaseRunの値を取得する。
	/// </summary>
	/// <value>The base run.</value>
	public List<GameEnums.RunBasePaths> BaseRun
	{
		get { return this.baseRun; }
	}
	
	/// <summary>
	/// Scoreの値を取得する。
	/// </summary>
	/// <value>The score.</value>
	public int Score
	{
		get { return this.score; }
	}
	/// <summary>
	/// Outの値を取得する。
	/// </summary>
	/// <value>The out.</value>
	public int Out
	{
		get 
		{ 
			// Same mapping as GameEventBatter.Out: only "Out0" to "Out3" give 0 to 3, and every
			// other string gives 0.
			if(this.outs.Equals("Out0"))
			{
				return 0;
			}
			else if(this.outs.Equals("Out1"))
			{
				return 1;
			}
			else if(this.outs.Equals("Out2"))
			{
				return 2;
			}
			else if(this.outs.Equals("Out3"))
			{
				return 3;
			}
			// 正常不會跑到這
			return 0;
		}
	}
    /// <summary>
    /// OutBaseの値を取得する。
    /// </summary>
    /// <value>The out base.</value>
    public string OutBase
    {
        get { return this.outBase; }
    }
	/// <summary>
	/// ScorePlayersの値を取得する。
	/// </summary>
	/// <value>The score players.</value>
	public List<string> ScorePlayers
	{
		get { return this.scorePlayers; }
	}
	
	/// <summary>
	/// StrategyTypeの値を取得する。
	/// </summary>
	/// <value>The type of the strategy.</value>
	public string StrategyType
	{
		get { return this.strategyType; }
	}
	
	/// <summary>
	/// StrategyStateの値を取得する。
	/// </summary>
	/// <value>The state of the strategy.</value>
	public bool StrategyState
	{
		get { return this.strategyState; }
	}
	
	/// <summary>
	/// Speedの値を取得する。
	/// </summary>
	/// <value>The speed.</value>
	public int Speed
	{
		get { return this.speed; }
	}
	
	/// <summary>
	/// Energyの値を取得する。
	/// </summary>
	/// <value>The energy.</value>
	public float Energy
	{
		get { return this.energy; }
	}
	
	/// <summary>
	/// Descの値を取得する。
	/// </summary>
	/// <value>The desc.</value>
	public string Desc
	{
		get { return this.desc; }
	}
	
	/// <summary>
	/// Hの値を取得する。
	/// </summary>
	/// <value>The h.</value>
	public int H
	{
		get { return this.h; }
	}
	
	/// <summary>
	/// Eの値を取得する。
	/// </summary>
	/// <value>The e.</value>
	public int E
	{
		get { return this.e; }
	}
	
	
	/// <summary>
	/// Noの値を取得する。
	/// </summary>
	/// <value>The index of the order.</value>
	public int No
	{
		get{ return this.no; }
	}
	#endregion
	
	#region 構造関数
	public GameEventBatting(JsonObject jo, int number)
	{
		this.order = jo.OptString(JSON_KEY_ORDER);
		this.strike = jo.OptInteger(JSON_KEY_STRIKE);
		this.ball = jo.OptInteger(JSON_KEY_BALL);
		this.result = jo.OptString(JSON_KEY_RESULT);
		this.baseRun = new List<GameEnums.RunBasePaths>();
		
		if(jo.OptJsonArray(JSON_KEY_BASERUN) != null)
		{
			// Walks the array from its last entry to its first, so BaseRun holds the paths in
			// reverse. For example, ["R01","R12"] in JSON becomes [R12, R01], and OnPlayEnd issues
			// the runner moves in that order. Null entries are skipped, and Enum.Parse throws on
			// any name that is not a RunBasePaths member.
			for(int i = jo.OptJsonArray(JSON_KEY_BASERUN).Count;i > 0 ; i--)
			{
				string strTemp = jo.OptJsonArray(JSON_KEY_BASERUN).OptString(i-1);
				if(strTemp != null)
				{
					this.baseRun.Add((GameEnums.RunBasePaths)System.Enum.Parse(typeof(GameEnums.RunBasePaths),strTemp));
				}
			}
		}
		
		this.scorePlayers = new List<string>();
		
		// Null entries are dropped here, so positions in ScorePlayers do not line up with base
		// slots; OnPlayEnd finds each base by ID instead.
		if(jo.OptJsonArray(JSON_KEY_SCOREPLAYERS) != null)
		{
			for(int i= 0;i < jo.OptJsonArray(JSON_KEY_SCOREPLAYERS).Count; i++)
			{
				string strTemp = jo.OptJsonArray(JSON_KEY_SCOREPLAYERS).OptString(i);
				if(strTemp != null)
				{
					this.scorePlayers.Add(strTemp);
				}
			}
		}
		this.score = jo.OptInteger(JSON_KEY_SCORE);
		this.outs = jo.OptString(JSON_KEY_OUT);
        this.outBase = jo.OptString(JSON_KEY_OUTBASE);
		this.strategyType = jo.OptString(JSON_KEY_STRATEGYTYPE);
		this.speed = jo.OptInteger(JSON_KEY_SPEED);
		// The double from the JSON is narrowed to float for the Energy property.
		this.energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		this.desc = jo.OptString(JSON_KEY_DESC);
		this.h = jo.OptInteger(JSON_KEY_H);
		this.e = jo.OptInteger(JSON_KEY_E);
		
		this.no = number;
	}
	#endregion
	
	#region JSON変換用のメソッド
	/// <summary>
	/// Froms the json.
	/// </summary>
	/// <returns>The json.</returns>
	/// <param name="jsonString">Json string.</param>
	public JsonObject FromJson(string jsonString)
	{
        JsonObject jo = base.FromJson(jsonString);
		this.order = jo.OptString(JSON_KEY_ORDER);
		this.strike = jo.OptInteger(JSON_KEY_STRIKE);
		this.ball = jo.OptInteger(JSON_KEY_BALL);
		this.result = jo.OptString(JSON_KEY_RESULT);
		this.baseRun = new List<GameEnums.RunBasePaths>();
		
		if(jo.OptJsonArray(JSON_KEY_BASERUN) != null)
		{
			// Same reversed walk as in the constructor, so both ways of loading give BaseRun in
			// the same order.
			for(int i = jo.OptJsonArray(JSON_KEY_BASERUN).Count; i >0; i--)
			{
				string strTemp = jo.OptJsonArray(JSON_KEY_BASERUN).OptString(i-1);
				if(strTemp != null)
				{
					this.baseRun.Add((GameEnums.RunBasePaths)System.Enum.Parse(typeof(GameEnums.RunBasePaths),strTemp));
				}
			}
		}
		
		this.scorePlayers = new List<string>();
		if(jo.OptJsonArray(JSON_KEY_SCOREPLAYERS) != null)
		{
			for(int i = 0;i < jo.OptJsonArray(JSON_KEY_SCOREPLAYERS).Count; i++)
			{
				string strTemp = jo.OptJsonArray(JSON_KEY_SCOREPLAYERS).OptString(i);
				if(strTemp != null)
				{
					this.scorePlayers.Add(strTemp);
				}
			}
		}
		this.score = jo.OptInteger(JSON_KEY_SCORE);
		this.outs = jo.OptString(JSON_KEY_OUT);
        this.outBase = jo.OptString(JSON_KEY_OUTBASE);
        this.strategyType = jo.OptString(JSON_KEY_STRATEGYTYPE);
		
		this.speed = jo.OptInteger(JSON_KEY_SPEED);
		this.energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		this.desc = jo.OptString(JSON_KEY_DESC);
		this.h = jo.OptInteger(JSON_KEY_H);
		this.e = jo.OptInteger(JSON_KEY_E);
        // Unlike the constructor, this leaves No untouched.
        return jo;
	}
	#endregion
    
	public override void Play()
	{
		// ScriptLog を更新する
		XQuestPagePrefab.Instance.SetLog(this.Desc);
        sceneController.DoorClose = false;
	
        // The log update and DoorClose above run even when the scene is inactive; only the
        // animation choice needs an active scene.
        if (sceneController.Active == false) return;

        // Each result sets an EventID and an animation state, and several results share an ID,
        // such as StrikeOut and StrikeOutSwinging with 0, or the three single-base hits with 1. A
        // Result not listed here, such as "HomeRun", leaves EventID and State as they were.
        if( this.Result == "StrikeOut" ) {
            sceneController.EventID = 0;
            sceneController.State = SceneController.Anims.NoHit;
        } else if( result == "HitByPitch" ) {                   // 死球
            sceneController.EventID = 10;
            sceneController.State = SceneController.Anims.HitByPitcher;
        } else if( result == "StrikeOutSwinging" ) {            // 空振り三振
            sceneController.EventID = 0;
            sceneController.State = SceneController.Anims.SwinStrike;
        } else if( result == "Walk" ) {                         // 四球
            sceneController.EventID = 9;
            sceneController.State = SceneController.Anims.Walk;
        } else if( result == "OneBaseFlyHit" ) {                // フライヒット
            sceneController.EventID = 1;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if (result == "OneBaseGroundHit"){                // ゴロヒット
            sceneController.EventID = 1;
            sceneController.State = SceneController.Anims.GroundBall;
        } else if( result == "InfieldHit" ) {                  // 内野安打
            sceneController.EventID = 1;
            sceneController.State = SceneController.Anims.GroundBall;
        } else if( result == "TwoBaseHit" ) {                   // 二塁打
            sceneController.EventID = 6;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if( result == "ThreeBaseHit") {                  // 三塁打
            sceneController.EventID = 7;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if( result == "InfieldFly") {                    // 内野ポップフライ
            sceneController.EventID = 3;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if( result == "FlyOut" ) {                      // フライアウト
            sceneController.EventID = 3;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if (result == "GroundOut") {                     // ゴロアウト
            sceneController.EventID = 2;
            sceneController.State = SceneController.Anims.GroundBall;
        } else if( result == "OutfieldError") {                 // 外野エラー
            sceneController.EventID = 8;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if( result == "InfieldError") {                  // 内野エラー
            sceneController.EventID = 8;
            sceneController.State = SceneController.Anims.GroundBall;
        } else if( result == "DoublePlay" ) {                    // ダブルプレイ
            sceneController.EventID = 4;
            sceneController.State = SceneController.Anims.FlyBall;
        } else if( result == "SacrificeFlies" ) {              // 犠牲フライ
            sceneController.EventID = 5;
            sceneController.State = SceneController.Anims.FlyBall;
        } 
	}
	
	/// <summary>
	/// 終了時に一度処理になります。
	/// </summary>
	public override void OnPlayEnd()
	{
        // Score, H and E are passed through unchanged from this event's JSON values.
        XQuestPagePrefab.Instance.sData.SetInningScore(this.Score, this.H, this.E);
			
		// 走者に対して送塁に指示を出す
		foreach(GameEnums.RunBasePaths strTemp in BaseRun)
		{
			// Each handled path name gives the from-base and to-base as the two PlayRunner
			// arguments, so R13 moves the runner on 1 to 3. R10, R20, R30 and R00 make no call.
			switch(strTemp)
			{
			case GameEnums.RunBasePaths.R01:
                    sceneController.PlayRunner(0, 1);
				break;
			case GameEnums.RunBasePaths.R02:
                    sceneController.PlayRunner(0, 2);
                    break;
			case GameEnums.RunBasePaths.R12:
                    sceneController.PlayRunner(1, 2);
				break;
			case GameEnums.RunBasePaths.R03:
                    sceneController.PlayRunner(0, 3);
				break;
			case GameEnums.RunBasePaths.R13:
                    sceneController.PlayRunner(1, 3);
				break;
			case GameEnums.RunBasePaths.R23:
                    sceneController.PlayRunner(2, 3);
				break;
			case GameEnums.RunBasePaths.R10:
					// 野手の選択だからアウトに成る場合もある。
				break;
			case GameEnums.RunBasePaths.R20:
				break;
			case GameEnums.RunBasePaths.R30:
				break;
			case GameEnums.RunBasePaths.R00:
				break;
			}
		}
		// ホームに生還する走者。

		if (this.ScorePlayers != null)
		{
            // Both lists are filled in step, so scoreIconName[k] and scoreDistance[k] always
            // describe the same runner.
            List<string> scoreIconName = new List<string>();
            List<int> scoreDistance = new List<int>();
			foreach( string scoreID in this.ScorePlayers )
			{
				// 得点した人のIDを参照
                PlayerVOExt scorePlayerInfo = XMain.instance.usrMgr.GetPlayerVOByPlayerID( scoreID );
				if ( scorePlayerInfo == null )
				{
					// Scorers without a player record are left out of both lists.
					continue;
				}
				
                // The scorer's slot index in sceneController.runnerKey is queued as the distance,
                // so a runner stored at slot 2 is queued with 2. A scorer found in no slot gets -1
                // and is skipped.
                int initPx = _findbase( scorePlayerInfo.PlayerID );
                if ( initPx < 0 )
                {
                    continue;
                }

                scoreIconName.Add( scorePlayerInfo.GetPlayerIcon() );
                scoreDistance.Add( initPx );
			}

            sceneController.SetPlayScoreQueue(scoreIconName, scoreDistance);

            // For a "HomeRun" result the queue is filled but not played here;
            // GameEventHomerun.OnPlayEnd calls PlayScore itself.
            if (this.result != "HomeRun")
            {
                sceneController.PlayScore();
            }
		}
	}

    private int _findbase(string playerid)
    {
        // 寻找跑者队列中index，找到，返回 0-3，没找到返回 -1
        for (int i=0; i<sceneController.runnerKey.Length; ++i)
        {
            // Returns the first matching slot, so an ID held in two slots resolves to the lower
            // index. Slot 0 is the batter's slot written by GameEventBatter.Play.
            if(sceneController.runnerKey[i]!=null && sceneController.runnerKey[i] == playerid)
            {
                return i;
            }
        }
        return -1;
    }
	
}
