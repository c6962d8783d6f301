/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO for this reply.
 */
using ServerUtils;

/// <summary>
/// 更换球队logo
/// </summary>
public class SetTeamLogoRespVO : BaseTeamRespVO {

	public SetTeamLogoRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
