/*
 * Represents a skill activation. The constructor reads the skill code, player role, name, ID and
 * commentary. Play logs the commentary, then looks up the player and skill through
 * XMain.instance.usrMgr to show the skill cutscene on the correct side.
 */
using UnityEngine;

public class GameEventSkill : GameEventObject {
	#region Constant
	private const string JSON_SKILLCODE = "SkillCode";
	private const string JSON_PLAYERNAME = "PlayerName";
	private const string JSON_PLAYER_TYPE = "PlayerType";
	private const string JSON_PLAYERID = "PlayerID";
	private const string JSON_KEY_DESC = "Desc";
	#endregion

	#region メンバ変数

	// スキルコード
	private string skillCode;
	// プレイヤー名
	private string playerName;
	// プレイヤーがスキル発動したときの役割
	SkillPlayerType playerType;
	// プレイヤーID
	private string playerID;
	// スキル発動の実況
	private string desc;

	public GameEventSkill (JsonObject jo, int number) 
	{
		skillCode = jo.OptString(JSON_SKILLCODE);
		// Enum.Parse throws when PlayerType is missing or is not Pitcher, Batter or Runner.
		// CreateEvent's try block covers only the Type parse, so that exception propagates out of
		// CreateEvent.
		playerType = (SkillPlayerType)System.Enum.Parse(typeof(SkillPlayerType), jo.OptString(JSON_PLAYER_TYPE));
		playerName = jo.OptString(JSON_PLAYERNAME);
		playerID = jo.OptString(JSON_PLAYERID);
		desc = jo.OptString(JSON_KEY_DESC);

	}

	public void FromJson(string jsonString)
	{
		JsonObject jo = base.FromJson(jsonString);
		
		skillCode = jo.OptString(JSON_SKILLCODE);
		playerType = (SkillPlayerType)System.Enum.Parse(typeof(SkillPlayerType), jo.OptString(JSON_PLAYER_TYPE));
		playerName = jo.OptString(JSON_PLAYERNAME);
		playerID = jo.OptString(JSON_PLAYERID);
		desc = jo.OptString(JSON_KEY_DESC);
	}

	public string PlayerName {
		get {
			return playerName;
		}
	}

	public SkillPlayerType PlayerType {
		get {
			return playerType;
		}
	}

	public string SkillCode { 
		get {
			return skillCode; 
		}
	}

	public string Desc {
		get {
			return desc;
		}
	}

	public string PlayerID {
		get {
			return playerID;
		}
	}

	public enum SkillPlayerType {
		Pitcher = 0,
		Batter,
		Runner
	};
	#endregion

	public override void Play ()
	{
		XQuestPagePrefab.Instance.SetLog(Desc);
		GameEventObject.sceneController.DoorClose = false;
		if(!GameEventObject.sceneController.Active) { return; }
		PlayerVOExt playerVO;
		playerVO = XMain.instance.usrMgr.GetPlayerVOByPlayerID (playerID);
		bool isMyTeam = (playerVO.TeamID == XMain.instance.usrMgr.teamVO.TeamID) ? true : false;	// スキルが自分のチームのモノなのか
		// Evaluates to whether the skill's team is the away team. Example: the user plays home and
		// the skill is the opponent's, so false == false and isAway is true.
		bool isAway = (isMyTeam == GameEventObject.isPlayerAwayTeam) ? true : false;				// スキルが自分がアウェイのときでたのか

		// SkillData is indexed by SkillCode, so the code must be a key in that table.
		GameEventObject.sceneController.PlaySkill(playerVO.GetPlayerPhoto(), 
		                                          XMain.instance.usrMgr.SkillData[this.SkillCode].SkillName, isAway);
	}
};
