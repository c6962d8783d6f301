/*
 * Base class and factory for play-by-play game events. CreateEvent reads a JSON object's Type and
 * Duration, builds the matching subclass and sets its playback timing. Subclasses override Play
 * and OnPlayEnd to drive the static SceneController, team data and attack flag declared here.
 * Because that static state is shared by every event and the attack flag toggles, the order in
 * which events are played matters.
 */
using UnityEngine;
using ServerUtils.VO;

public class GameEventObject {

	/// <summary>
	/// Names must match the JSON Type strings exactly, since FromJson and CreateEvent both use
	/// Enum.Parse on them. Count has no factory case and falls to the default branch.
	/// </summary>
	public enum Type {
		Base = 0,
		InningChange,	// イニングスタート
		Batter,			// バッターボックスに入る
		Batting,		// バッティング
		PitchingChange,	// ピッチャー交代
		OffensiveSubstitution,	// 代打
		Steal,			// 盗塁
		GameSet,		// ゲーム終了
		GameStart,		// 試合開始
		Strategy,		// 作戦
		Skill,			// スキル発動
		Homerun,		// ホームラン
		Score,			// 得点
		Count,
	};
	public static TeamVO AwayTeamVO;
	public static TeamVO HomeTeamVO;
	public Type type;

	protected GameEventObject () {
		
	}

	public const string JsonKeyType = "Type";
	
	/// <summary>
	/// 再生のための情報
	/// </summary>
	public static SceneController sceneController = null;
	public static bool AwayTeamAtk = false;				   // 表の攻撃(アウェイチームの攻撃)か判別
	public static bool isPlayerAwayTeam = false;				  // ユーザーがアウェイでプレイしているか
	// 再生側再生速度を計算するために保存しておく速さ
	public static float InningSpeed; 
	public static float BatterSpeed;
	public static float BattingSpeed;
	public static float StealSpeed;
	public static float GameSetSpeed;
	public static float GameStartSpeed;
	public static float SkillSpeed;
	public static float ScoreSpeed;
	public static float HomeRunSpeed;
	public static float StrategySpeed;

	private const float basetime = 1f;

	/// <summary>
	/// Nominal length of the event's animation at speed 1. CreateEvent assigns it per type before
	/// setting DisplayTime.
	/// </summary>
	public float DataDisplayTime { get; set; }
	private float speed = 1.0f;
	public float PlaySpeed { get { return speed; } }
	/// <summary>
	/// Setting stores a speed factor, speed = DataDisplayTime / value, and getting divides back, so
	/// the getter returns the value that was set. Example: Batting has DataDisplayTime 3.5; a
	/// Duration of 7 gives speed 0.5, and DisplayTime then reads 3.5 / 0.5 = 7. Setting 0 stores
	/// speed 0. DataDisplayTime must be set first, because the setter reads it.
	/// </summary>
	public float DisplayTime { 
		get {
			return DataDisplayTime / speed;
		}
		set {
			speed = value != 0 ? DataDisplayTime / value : 0.0f;
		}
	}

	#region 初期化

	public JsonObject FromJson(string jsonString)
	{
		JsonObject jo = new JsonObject(jsonString);
		type = (Type)System.Enum.Parse(typeof(Type), jo.OptString(JsonKeyType));
		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}
	#endregion

	public virtual void Play()
	{
	}
	
	public virtual void OnPlayEnd()
	{
	}

	public static GameEventObject CreateEvent(JsonObject jo)
	{
		Type type = Type.Base;
		// Stays 0.1 if the Type parse below throws before Duration is read. In that case type
		// stays Base, and the default branch ignores time.
		float time = 0.1f;
		try
		{
			type = (Type)System.Enum.Parse(typeof(Type), jo.OptString(JsonKeyType));
			time = (float)jo.OptDouble("Duration");
		} catch (System.Exception e)
		{
			Debug.LogWarning(e.ToString());
		}
		GameEventObject obj = null;
		switch (type)
		{
		case Type.InningChange:
			// Each branch passes 0 as the event number and sets DataDisplayTime before
			// DisplayTime. The static speed it records equals obj.PlaySpeed: for example, 1 / 0.5
			// = 2 for a half-second inning change.
			obj = new GameEventInningChange(jo, 0);
			obj.DataDisplayTime = basetime;
			obj.DisplayTime = time;
			InningSpeed = obj.DataDisplayTime / time;
			break;
		case Type.Batter:
			obj = new GameEventBatter(jo, 0);
			obj.DataDisplayTime = 0.1f;
			obj.DisplayTime = time;
			BatterSpeed = obj.DataDisplayTime / time;
			break;
		case Type.Batting:
			obj = new GameEventBatting(jo, 0);
			obj.DataDisplayTime = basetime * 3.5f;
			obj.DisplayTime = time;
			BattingSpeed = obj.DataDisplayTime / time;
			break;
		// PitchingChange and OffensiveSubstitution never set DisplayTime, so their speed stays 1
		// and DisplayTime equals DataDisplayTime.
		case Type.PitchingChange:
			obj = new GameEventPitchingChange(jo, 0);
			obj.DataDisplayTime = 0.5f;
			break;
		case Type.OffensiveSubstitution:
			obj = new GameEventOffensiveSubstitution(jo, 0);
			obj.DataDisplayTime = 0.1f;
			break;
		case Type.Steal:
			obj = new GameEventSteal(jo, 0);
			obj.DataDisplayTime = basetime * 2;
			obj.DisplayTime = time;
			StealSpeed = obj.DataDisplayTime / time;
			break;
		case Type.GameSet:
			obj = new GameEventGameSet(jo, 0);
			obj.DataDisplayTime = basetime * 4.5f;
			obj.DisplayTime = time;
			GameSetSpeed = obj.DataDisplayTime / time;
			break;
		case Type.GameStart:
			obj = new GameEventStart(jo, 0);
			obj.DataDisplayTime = basetime * 4.5f;
			obj.DisplayTime = time;
			GameStartSpeed = obj.DataDisplayTime / time;
			break;
		case Type.Skill:
			obj = new GameEventSkill(jo, 0);
			obj.DataDisplayTime = basetime * 1.2f;
			obj.DisplayTime = time;
			SkillSpeed = obj.DataDisplayTime / time;
			break;
		case Type.Strategy:
			obj = new GameEventStrategy(jo, 0);
			obj.DataDisplayTime = 0.1f;
			obj.DisplayTime = time;
			StrategySpeed = obj.DataDisplayTime / time;
			break;
		case Type.Homerun:
			obj = new GameEventHomerun(jo, 0);
			obj.DataDisplayTime = basetime * 7.8f;
			obj.DisplayTime = time;
			HomeRunSpeed = obj.DataDisplayTime / time;
			break;
		case Type.Score:
			obj = new GameEventScore(jo, 0);
			obj.DataDisplayTime = 0.1f;
			obj.DisplayTime = time;
			ScoreSpeed = obj.DataDisplayTime / time;
			break;
		default:
			obj = new GameEventObject();
			break;
		}
		return obj;
	}
};
