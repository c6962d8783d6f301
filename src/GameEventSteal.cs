/*
 * Represents a steal attempt parsed from JSON: steal type, success, runner destination, strategy
 * info, runner keys, commentary, base occupancy and out count. Play logs the commentary and plays
 * the steal animation with the success flag. OnPlayEnd then advances a runner on the scene for a
 * successful steal.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEventSteal : GameEventObject {
	#region Constant
	private const string JSON_KEY_STOLEN = "Stolen";
	private const string JSON_KEY_SUCCESS = "Success";
	private const string JSON_KEY_RUN = "Run";
	private const string JSON_KEY_STRATEGY_TYPE = "StrategyType";
	private const string JSON_KEY_STRATEGY_STATE = "StrategyState";
	private const string JSON_KEY_RUNNERKEY = "RunnerKey";
	private const string JSON_KEY_DESC = "Desc";
	private const string JSON_KEY_BASESTATS = "BaseStats";
	private const string JSON_KEY_OUT = "Out";
	#endregion

	#region メソッド
	
	// 盗塁の種類
	private GameEnums.StealType stolen;
	// 盗塁が成功したかどうか
	private bool isSuccess;
	// ランナーの行き先
	private List<GameEnums.RunBasePaths> run;
	// 作戦タイプ
	private string strategyType;
	// 作戦が成功したかどうか
	private bool strategyState;
	//　ランナーIDリスト
	private List<string> runnerKey;
	// 盗塁の状況
	private string desc;
	// アウトカウント
	private string outt;
	// 塁状態
	private string baseStats;
	// イベントナンバー
	private int no;
	
	public GameEnums.StealType Stolen {
		get {
			return stolen;
		}
	}
	
	public bool IsSuccess {
		get {
			return isSuccess;
		}
	}
	
	public List<GameEnums.RunBasePaths> Run {
		get {
			return run;
		}
	}
	
	public string StrategyType {
		get {
			return strategyType;
		}
	}
	
	public bool StrategyState {
		get {
			return strategyState;
		}
	}

	public List<string> RunnerKey {
		get {
			return runnerKey;
		}
	}
	public string Desc {
		get {
			return desc;
		}
	}

	public string BaseStats {
		get {
			return baseStats;
		}
	}
	
	/// <summary>
	/// Maps the strings "Out0" through "Out3" to 0 through 3; any other string gives 0. outt must
	/// not be null, since Equals is called on it.
	/// </summary>
	public int Out { 
		get {
			if (outt.Equals ("Out0"))
				return 0;
			if (outt.Equals ("Out1"))
				return 1;
			if (outt.Equals ("Out2"))
				return 2;
			if (outt.Equals ("Out3"))
				return 3;
			return 0;
		}
	}
	/// <summary>
	/// BaseStats digits read right to left as first, second and third base, with 1 meaning
	/// occupied. For example, Base101 has runners on first and third, so FirstOn and ThirdOn are
	/// true and SecondOn is false.
	/// </summary>
	public bool FirstOn() {
		return baseStats == "Base001" || baseStats == "Base101" || baseStats == "Base011" || baseStats == "Base111";
	}
	public bool SecondOn() {
		return baseStats == "Base010" || baseStats == "Base110" || baseStats == "Base011" || baseStats == "Base111";
	}
	public bool ThirdOn() {
		return baseStats == "Base100" || baseStats == "Base101" || baseStats == "Base110" || baseStats == "Base111";
	}
	public int No {
		get {
			return no;
		}
	}
	#endregion

	#region 初期化
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="jo">Jsonオブジェクト</param>
	
	public GameEventSteal (JsonObject jo, int number) 
	{

		// Enum.Parse throws for a missing or unknown Stolen value, and the exception propagates
		// out of the constructor.
		this.stolen = (GameEnums.StealType)System.Enum.Parse(typeof(GameEnums.StealType), jo.OptString(JSON_KEY_STOLEN));
		this.isSuccess = jo.OptBoolean(JSON_KEY_SUCCESS);
		this.run = new List<GameEnums.RunBasePaths>();
		
		// At most one destination is added, from the single Run string. When that string is null,
		// Run stays an empty list rather than null.
		if (jo.OptString(JSON_KEY_RUN) != null) {
			this.run.Add((GameEnums.RunBasePaths)System.Enum.Parse(typeof(GameEnums.RunBasePaths), jo.OptString(JSON_KEY_RUN)));
		}
		
		this.runnerKey = new List<string>();
		// Null array entries become empty strings so that each runner key keeps its array
		// position.
		if (jo.OptJsonArray(JSON_KEY_RUNNERKEY) != null) {
			for(int i = 0; i < jo.OptJsonArray(JSON_KEY_RUNNERKEY).Count; i++)
			{
				string str = jo.OptJsonArray(JSON_KEY_RUNNERKEY).OptString(i);
				if(str != null)
				{
					runnerKey.Add(str);
				}
				else {
					runnerKey.Add(string.Empty);
				}
			}
		}

		this.strategyType = jo.OptString(JSON_KEY_STRATEGY_TYPE);
		this.strategyState = jo.OptBoolean(JSON_KEY_STRATEGY_STATE);
		desc = jo.OptString(JSON_KEY_DESC);
		this.baseStats = jo.OptString(JSON_KEY_BASESTATS);
		// Stored as the raw string; the Out property converts it to a number.
		this.outt = jo.OptString(JSON_KEY_OUT);
		this.no = number;
	}

	public JsonObject FromJson(string jsonString)
	{
		JsonObject jo = new JsonObject(jsonString);

		this.stolen = (GameEnums.StealType)System.Enum.Parse(typeof(GameEnums.StealType), jo.OptString(JSON_KEY_STOLEN));
		this.isSuccess = jo.OptBoolean(JSON_KEY_SUCCESS);
		this.run = new List<GameEnums.RunBasePaths>();
		
		if (jo.OptString(JSON_KEY_RUN) != null) {
			this.run.Add((GameEnums.RunBasePaths)System.Enum.Parse(typeof(GameEnums.RunBasePaths), jo.OptString(JSON_KEY_RUN)));
		}
		this.runnerKey = new List<string>();
		if (jo.OptJsonArray(JSON_KEY_RUNNERKEY) != null) {
			for(int i = 0; i < jo.OptJsonArray(JSON_KEY_RUNNERKEY).Count; i++)
			{
				string str = jo.OptJsonArray(JSON_KEY_RUNNERKEY).OptString(i);
				if(str != null)
				{
					runnerKey.Add(str);
				}
				else {
					runnerKey.Add(string.Empty);
				}
			}
		}


		this.strategyType = jo.OptString(JSON_KEY_STRATEGY_TYPE);
		this.strategyState = jo.OptBoolean(JSON_KEY_STRATEGY_STATE);
		desc = jo.OptString(JSON_KEY_DESC);
		this.baseStats = jo.OptString(JSON_KEY_BASESTATS);
		this.outt = jo.OptString(JSON_KEY_OUT);
		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}


	public override void Play ()
	{
		XQuestPagePrefab.Instance.SetLog(Desc);
		GameEventObject.sceneController.DoorClose = false;
		if(!GameEventObject.sceneController.Active) { return; }
		GameEventObject.sceneController.PlayStolen(this.IsSuccess);
	}

	/// <summary>
	/// Only Stolen12 and Stolen23 move runners. Every other StealType moves none.
	/// </summary>
	public override void OnPlayEnd()
	{
		if(this.IsSuccess == true)
		{
			if (this.stolen == GameEnums.StealType.Stolen12)
			{
				// Runners move only when the steal succeeded, and the PlayRunner arguments mirror
				// the base numbers in the StealType name.
				GameEventObject.sceneController.PlayRunner(1, 2);
			}
			else if (this.stolen == GameEnums.StealType.Stolen23)
			{
				GameEventObject.sceneController.PlayRunner(2, 3);
			}
		}
	}
	#endregion
};
