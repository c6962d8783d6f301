/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO.
 */
using ServerUtils;

public class PlayEliteRespVO : BaseTeamRespVO {

	public PlayEliteRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
