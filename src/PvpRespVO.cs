/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO.
 */
using ServerUtils;

/// <summary>
/// 挑战PVP
/// </summary>
public class PvpRespVO : BaseTeamRespVO {

	public PvpRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
