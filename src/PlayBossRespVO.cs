/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO.
 */
using ServerUtils;

/// <summary>
/// Boss挑战战斗返回
/// </summary>
public class PlayBossRespVO : BaseTeamRespVO {

	public PlayBossRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
