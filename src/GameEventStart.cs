/*
 * Begins a replay by reading both team names and commentary. On Play it hides the quest info
 * panel, marks the page as in a game and logs the commentary. It then clears the statistics,
 * reseeds them with the team names, resets the attack flag and the scene, and plays the opening
 * with both team logos. OnPlayEnd shows the quest info panel again.
 */
using UnityEngine;

public class GameEventStart : GameEventObject {
	#region Constant
	private const string JSON_KEY_HOMETEAM_NAME = "HomeTeamName";
	private const string JSON_KEY_AWAYTEAN_NAME = "AwayTeamName";
	private const string JSON_KEY_DESC = "Desc";
	#endregion

	#region メンバ変数
	// アウェイチームの名前
	private string awayTeamName = string.Empty;
	// ホームチームの名前
	private string homeTeamName = string.Empty;
	// 試合開始時の状況
	private string desc = string.Empty;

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

	public GameEventStart (JsonObject jo, int number) 
	{
		homeTeamName = jo.OptString(JSON_KEY_HOMETEAM_NAME);
		awayTeamName = jo.OptString(JSON_KEY_AWAYTEAN_NAME);
		desc = jo.OptString(JSON_KEY_DESC);
	}

	public JsonObject FromJson(string jsonString)
	{
		// Only the event type is taken from the base parse; the string is parsed again to read
		// this class's keys.
		base.FromJson(jsonString);
		JsonObject jo = new JsonObject(jsonString);

		homeTeamName = jo.OptString(JSON_KEY_HOMETEAM_NAME);
		awayTeamName = jo.OptString(JSON_KEY_AWAYTEAN_NAME);
		desc = jo.OptString(JSON_KEY_DESC);
		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}

	public override void Play ()
	{
		XQuestPagePrefab.Instance.qusetInfo.gameObject.SetActive(false);
		XQuestPagePrefab.Instance.isGaming = true;
		XQuestPagePrefab.Instance.SetLog(Desc);
		XQuestPagePrefab.Instance.sData.ClearData();		// イベントのはじめにスタッツデータをクリア
		XQuestPagePrefab.Instance.sData.SetGameData(StatisticsData.DataType.Name,AwayTeamName, StatisticsData.TeamType.Away);
		XQuestPagePrefab.Instance.sData.SetGameData(StatisticsData.DataType.Name,HomeTeamName, StatisticsData.TeamType.Home);
		// Must be false so that the first GameEventInningChange toggles it to true for the top of
		// the first inning.
		GameEventObject.AwayTeamAtk = false;
		GameEventObject.sceneController.ResetGame();
		if(!GameEventObject.sceneController.Active) { return; }
		GameEventObject.sceneController.State = SceneController.Anims.Wait;
		// The static AwayTeamVO and HomeTeamVO must be assigned before this runs.
		GameEventObject.sceneController.gameStart (AwayTeamVO.TeamLogo, HomeTeamVO.TeamLogo, true, true);
		
	}
	public override void OnPlayEnd ()
	{
		XQuestPagePrefab.Instance.qusetInfo.gameObject.SetActive(true);
	}
	#endregion
};
