/*
 * Holds a scoring update parsed from JSON: the scoring team and its runs, both team names with
 * their totals, and commentary. Play only writes the commentary to the log and clears DoorClose;
 * no score display is updated here.
 */
using UnityEngine;

public class GameEventScore : GameEventObject {
	#region Constant
	private const string JSON_SCORE_TEAMNAME = "ScoreTeamName";
	private const string JSON_SCORE = "Score";
	private const string JSON_AWAY_TEAMNAME = "AwayTeamName";
	private const string JSON_AWAY_SCORE = "AwayScore";
	private const string JSON_HOME_TEAMNAME = "HomeTeamName";
	private const string JSON_HOME_SCORE = "HomeScore";
	private const string JSON_DESC = "Desc";
	#endregion

	#region メンバ変数
	// 得点したチーム名
	private string scoreTeamName;
	// 得点
	private int score;
	// アウェイチーム名
	private string awayTeamName;
	// アウェイチームの総得点
	private int awayTeamRun;
	// ホームチーム名
	private string  homeTeamName;
	// ホームチームの総得点
	private int homeTeamRun;
	// 得点の状況
	private string desc;

	public int Score {
		get {
			return score;
		}
	}

	public int AwayTeamRun {
		get {
			return awayTeamRun;
		}
	}

	public int HomeTeamRun {
		get {
			return homeTeamRun;
		}
	}

	public string ScoreTeamName {
		get {
			return scoreTeamName;
		}
	}

	public string AwayTeamName {
		get {
			return awayTeamName;
		}
	}

	public string HomeTeamName {
		get {
			return homeTeamName;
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

	public GameEventScore (JsonObject jo, int number) 
	{
		// The number argument is not stored, and this event has no No property.
		scoreTeamName = jo.OptString(JSON_SCORE_TEAMNAME);
		awayTeamName = jo.OptString(JSON_AWAY_TEAMNAME);
		homeTeamName = jo.OptString(JSON_HOME_TEAMNAME);
		score = jo.OptInteger(JSON_SCORE);
		awayTeamRun = jo.OptInteger(JSON_AWAY_SCORE);
		homeTeamRun = jo.OptInteger(JSON_HOME_SCORE);
		desc = jo.OptString(JSON_DESC);
	}

	/// <summary>
	/// Returns nothing, unlike the base FromJson it hides, so callers cannot read further keys from
	/// the parsed object.
	/// </summary>
	public void FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);

		scoreTeamName = jo.OptString(JSON_SCORE_TEAMNAME);
		awayTeamName = jo.OptString(JSON_AWAY_TEAMNAME);
		homeTeamName = jo.OptString(JSON_HOME_TEAMNAME);
		score = jo.OptInteger(JSON_SCORE);
		awayTeamRun = jo.OptInteger(JSON_AWAY_SCORE);
		homeTeamRun = jo.OptInteger(JSON_HOME_SCORE);
		desc = jo.OptString(JSON_DESC);
	}

	public override void Play ()
	{
		XQuestPagePrefab.Instance.SetLog(Desc);
		GameEventObject.sceneController.DoorClose = false;
		// Nothing follows the Active check, so active and inactive scenes behave the same here.
		if(!GameEventObject.sceneController.Active) { return; }
	}
	#endregion
};
