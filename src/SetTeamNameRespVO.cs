/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO.
 */
using ServerUtils;

/// <summary>
/// 改队名
/// </summary>
public class SetTeamNameRespVO : BaseTeamRespVO {

	public SetTeamNameRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
