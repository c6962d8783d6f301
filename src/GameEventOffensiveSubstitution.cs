/*
 * Represents a pinch-hitter substitution, read from JSON as the incoming and replaced player keys.
 * On Play it only clears DoorClose and, for an active scene, puts the scene into its wait state.
 */
using UnityEngine;

public class GameEventOffensiveSubstitution : GameEventObject
{
	#region Constant
	private const string JSON_KEY_PLAYERKEY = "PlayerKey";
	private const string JSON_KEY_REPLACE_PLAYERKEY = "ReplacePlayerKey";
	#endregion

	#region メソッド

	// 選手ID
	private string playerKey;
	// 交代する選手ID
	private string replacePlayerKey;
	// イベントナンバー
	private int no;

	public string PlayerKey {
		get {
			return playerKey;
		}
	}

	public string ReplacePlayerKey {
		get {
			return replacePlayerKey;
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

	public GameEventOffensiveSubstitution (JsonObject jo, int number) 
	{
		playerKey = jo.OptString(JSON_KEY_PLAYERKEY);
		replacePlayerKey = jo.OptString(JSON_KEY_REPLACE_PLAYERKEY);
		// CreateEvent passes 0 here.
		no = number;
	}

	public JsonObject FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);

		playerKey = jo.OptString(JSON_KEY_PLAYERKEY);
		replacePlayerKey = jo.OptString(JSON_KEY_REPLACE_PLAYERKEY);

		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}

	public override void Play ()
	{
		GameEventObject.sceneController.DoorClose = false;
		// When the scene is inactive the state is left unchanged, though DoorClose has already
		// been cleared.
		if(!GameEventObject.sceneController.Active) { return; }
		GameEventObject.sceneController.State = SceneController.Anims.Wait;
	}
	#endregion
};
