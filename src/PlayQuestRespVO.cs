/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO.
 */
using ServerUtils;

/// <summary>
/// 主线任务
/// </summary>
public class PlayQuestRespVO : BaseTeamRespVO {

	public PlayQuestRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
