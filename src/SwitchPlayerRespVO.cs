/*
 * Adds no fields; parsing is left entirely to BaseTeamPlayerRespVO.
 */
using ServerUtils;

public class SwitchPlayerRespVO : BaseTeamPlayerRespVO {

	public SwitchPlayerRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
