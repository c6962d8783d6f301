/*
 * Holds the description of a home run. Play logs it and starts the home run animation when the
 * scene is active, and OnPlayEnd calls PlayScore, the call GameEventBatting.OnPlayEnd skips when
 * Result is "HomeRun".
 */
using UnityEngine;
// ホームランした時のシーン演出
public class GameEventHomerun : GameEventObject
{
	#region Parser
	private const string JSON_DESC = "Desc";
	private string desc = null;
	
	/// <summary>
	/// Descの値を取得する。
	/// </summary>
	/// <value>The desc.</value>
	public string Desc
	{
		get { return this.desc; }
	}
	#endregion
	
	#region 構造関数
	public GameEventHomerun(JsonObject jo, int number)
	{
		// The number argument is not stored; this class has no No property.
		this.desc = jo.OptString(JSON_DESC);
	}
	#endregion
	
	#region JSON変換用のメソッド
	/// <summary>
	/// Froms the json.
	/// </summary>
	/// <returns>The json.</returns>
	/// <param name="jsonString">Json string.</param>
	public void FromJson(string jsonString)
	{
        JsonObject jo = base.FromJson(jsonString);
		this.desc = jo.OptString(JSON_DESC);
	}
	#endregion
	
	public override void Play()
	{
		XQuestPagePrefab.Instance.SetLog(this.Desc);
        sceneController.DoorClose = false;
	
        if (sceneController.Active == false) return;

        sceneController.State = SceneController.Anims.Homerun;
	}

    public override void OnPlayEnd()
    {
        sceneController.PlayScore();
    }
}
