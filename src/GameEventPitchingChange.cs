/*
 * Represents a pitcher change parsed from JSON: pitcher key, energy and commentary. Play writes
 * the commentary to the log, clears DoorClose and, when the scene is active, sets it to wait.
 */
using UnityEngine;

public class GameEventPitchingChange : GameEventObject {
	#region Constant
	private const string JSON_KEY_PITCHER_KEY = "PitcherKey";
	private const string JSON_KEY_ENERGY = "Energy";
	private const string JSON_KEY_DESC = "Desc";
	#endregion

	#region メソッド

	// 投手ID
	private string pitcherKey;
	// 体力
	private float energy;
	// 投手交代の実況
	private string desc;
	// イベントナンバー
	private int no;

	public string PitcherKey {
		get {
			return pitcherKey;
		}
	}

	public float Energy {
		get {
			return energy;
		}
	}

	public string Desc {
		get {
			return desc;
		}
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

	public GameEventPitchingChange (JsonObject jo, int number) 
	{
		pitcherKey = jo.OptString(JSON_KEY_PITCHER_KEY);
		energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		desc = jo.OptString(JSON_KEY_DESC);
		no = number;
	}

	public JsonObject FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);

		pitcherKey = jo.OptString(JSON_KEY_PITCHER_KEY);
		energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		desc = jo.OptString(JSON_KEY_DESC);
		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}

	public override void Play ()
	{
		// The log entry is written before the Active check, so the commentary appears even when
		// the scene is not shown.
		XQuestPagePrefab.Instance.SetLog(Desc);
		GameEventObject.sceneController.DoorClose = false;
		if(!GameEventObject.sceneController.Active) { return; }
		GameEventObject.sceneController.State = SceneController.Anims.Wait;
	}
	#endregion
};
