/*
 * Represents a strategy call, reading the strategy name, batter and pitcher names and commentary
 * from JSON. Play logs the commentary and clears DoorClose; nothing more is done for an active
 * scene.
 */
using UnityEngine;

public class GameEventStrategy : GameEventObject {
	#region Constant
	private const string JSON_PITCHER_STRATEGY = "PitcherStrategy";
	private const string JSON_HITTER_STRATEGY = "HitterStrategy";
	private const string JSON_BATTERNAME = "BatterName";
	private const string JSON_PITCHERNAME = "PitcherName";
	private const string JSON_KEY_DESC = "Desc";
	#endregion

	#region メンバ変数

	// 作戦の名前のstring
	private string strategy = string.Empty;
	// バッターの名前
	private string batterName = string.Empty;
	// ピッチャーの名前
	private string pitcherName = string.Empty;
	// 作戦を出したときの実況
	private string desc = string.Empty;

	public string Strategy {
		get {
			return strategy;
		}
	}

	public string BatterName {
		get {
			return batterName;
		}
	}

	public string PitcherName {
		get {
			return pitcherName;
		}
	}

	public string Desc {
		get {
			return desc;
		}
	}
	#endregion

	#region 初期化
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="jo">Jsonオブジェクト</param>
	
	public GameEventStrategy (JsonObject jo, int number) 
	{
		// The pitcher strategy takes precedence; only a null PitcherStrategy falls back to
		// HitterStrategy. If that lookup is also null, strategy ends up null despite its
		// string.Empty initializer.
		strategy = jo.OptString(JSON_PITCHER_STRATEGY);
		if(strategy == null)
		{
			strategy = jo.OptString(JSON_HITTER_STRATEGY);
		}
		batterName = jo.OptString(JSON_BATTERNAME);
		pitcherName = jo.OptString(JSON_PITCHERNAME);
		desc = jo.OptString(JSON_KEY_DESC);
	}

	
	/// <summary>
	/// Returns nothing, so unlike the base FromJson, the parsed object is not available to callers.
	/// </summary>
	public void FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);
		
		strategy = jo.OptString(JSON_PITCHER_STRATEGY);
		if(strategy == null)
		{
			strategy = jo.OptString(JSON_HITTER_STRATEGY);
		}
		batterName = jo.OptString(JSON_BATTERNAME);
		pitcherName = jo.OptString(JSON_PITCHERNAME);
		desc = jo.OptString(JSON_KEY_DESC);
	}

	public override void Play ()
	{
		XQuestPagePrefab.Instance.SetLog(Desc);
		GameEventObject.sceneController.DoorClose = false;
		if(!GameEventObject.sceneController.Active) { return; }
	}
	#endregion
};
