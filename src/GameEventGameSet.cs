/*
 * Reads the final away and home scores and a description. On Play it closes the game: it clears
 * the gaming flag, logs the description, hides the info panel and calls GameEnd before checking
 * whether the scene is active.
 */
using UnityEngine;
public class GameEventGameSet : GameEventObject
{
	#region Parser 
	private const string JSON_KEY_AWAY_SCORE = "AwayScore";
	private const string JSON_KEY_HOME_SCORE = "HomeScore";
	private const string JSON_KEY_DESC = "Desc"; 
	
	private int awayScore;
	private int homeScore;
	private string desc = null;
	private int no = -1;

	/// <summary>
	/// AwayScoreの値を取得する。
	/// </summary>
	/// <value>The away score.</value>
	public int AwayScore
	{
		get { return this.awayScore; }
	}
	
	/// <summary>
	/// HomeScoreの値を取得する。
	/// </summary>
	/// <value>The home score.</value>
	public int HomeScore
	{
		get { return this.homeScore; }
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
    /// Noの値を取得する。
    /// </summary>
    /// <value>The index of the order.</value>
    public int No
    {
        get{ return this.no; }
    }
	#endregion 

	#region 構造関数
	public GameEventGameSet(JsonObject jo, int number)
	{
		this.awayScore = jo.OptInteger(JSON_KEY_AWAY_SCORE);
		this.homeScore = jo.OptInteger(JSON_KEY_HOME_SCORE);
		// FromJson reads the same keys but leaves No unchanged.
		this.no = number;
        this.desc = jo.OptString(JSON_KEY_DESC);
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
		this.awayScore = jo.OptInteger(JSON_KEY_AWAY_SCORE);
		this.homeScore = jo.OptInteger(JSON_KEY_HOME_SCORE);
		this.desc = jo.OptString(JSON_KEY_DESC);
        return jo;
	}
	#endregion

	public override void Play()
	{
        XQuestPagePrefab.Instance.isGaming = false;

        XQuestPagePrefab.Instance.SetLog(Desc);

        XQuestPagePrefab.Instance.qusetInfo.gameObject.SetActive(false);
		
		// ゲームクリア！
		sceneController.GameEnd(); 
			
		// The result display and gameStart are skipped when the scene is inactive, but the steps
		// above have already run.
		if (sceneController.Active == false) return;
			
		// The win flag is true when the away side scored more and the player is away, or when it
		// did not and the player is home. A 4-4 tie therefore counts as a win only for a home
		// player.
		sceneController.SetWinOrFail (AwayScore, HomeScore, (AwayScore > HomeScore) == isPlayerAwayTeam);
			
		sceneController.gameStart(string.Empty, string.Empty, false, true);							
	}
	
}
