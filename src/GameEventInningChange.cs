/*
 * Models the event that starts a new half-inning. It reads the inning number, energy, top/bottom
 * flag and commentary from JSON. On Play it flips the shared GameEventObject.AwayTeamAtk flag,
 * updates the log, inning display, out count and statistics, then drives the scene's inning
 * animation. Play and OnPlayEnd must run as a pair with no other change to AwayTeamAtk between
 * them, because both consult Isfirst, which reads that flag.
 */
using UnityEngine;

public class GameEventInningChange : GameEventObject
{
	#region Constant
	private const string JSON_KEY_INNING = "Inning";
	private const string JSON_KEY_ENERGY = "Energy";
	private const string JSON_KEY_TOPBOTTOM = "TopBottom";
	private const string JSON_KEY_DESC = "Desc";
	#endregion

	#region メンバ変数
	// 回数
	private int inning;
	// 体力
	private float energy;
	// 表か裏か
	private string topBottom;
	// イニング交代の実況
	private string desc;
	// イベントの番号
	private int no;
	public int Inning {
		get {
			return inning;
		}
	}

	public float Energy {
		get {
			return energy;
		}
	}

	public string TopBottom {
		get {
			return topBottom;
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

	public GameEventInningChange (JsonObject jo, int number) 
	{
		inning = jo.OptInteger(JSON_KEY_INNING);
		energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		topBottom = jo.OptString(JSON_KEY_TOPBOTTOM);
		desc = jo.OptString(JSON_KEY_DESC);
		no = number;
	}

	public JsonObject FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);
		
		inning = jo.OptInteger(JSON_KEY_INNING);
		energy = (float)jo.OptDouble(JSON_KEY_ENERGY);
		topBottom = jo.OptString(JSON_KEY_TOPBOTTOM);
		desc = jo.OptString(JSON_KEY_DESC);
		return jo;	// 継承メンバ以外も読んであげたいので、JsonObjectを返します。
	}

	public override void Play ()
	{
		// The flag is toggled rather than assigned, which relies on GameEventStart.Play resetting
		// it to false. The first inning change therefore makes it true, meaning the away team
		// bats.
		GameEventObject.AwayTeamAtk = !GameEventObject.AwayTeamAtk;
		XQuestPagePrefab.Instance.SetLog(Desc);
		XQuestPagePrefab.Instance.qusetInfo.SetInnings(Inning, TopBottom);
		XQuestPagePrefab.Instance.qusetInfo.SetOutsCnt(3);
		XQuestPagePrefab.Instance.sData.SetInningState(Inning, TopBottom);
		GameEventObject.sceneController.DoorClose = false;
		// Everything above runs even when the scene is inactive; only the animation below is
		// skipped.
		if(!GameEventObject.sceneController.Active) { return; }
		if(Isfirst() == false)
		{
			GameEventObject.sceneController.EventID = 13;
			GameEventObject.sceneController.font_event();
			GameEventObject.sceneController.inning(false);
		}
		
	}
	private bool Isfirst() {
		// This is true only for the top of the first inning, as seen after the toggle in Play.
		// That half-inning skips the inning animation in both Play and OnPlayEnd.
		return inning == 1 && GameEventObject.AwayTeamAtk;
	}
	public override void OnPlayEnd ()
	{
		GameEventObject.sceneController.State = SceneController.Anims.Wait;
		if(Isfirst() == false)
		{
			GameEventObject.sceneController.inning(true);
		}
	}
	#endregion
};
