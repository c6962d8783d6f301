/*
 * Adds no fields; parsing is left entirely to BaseTeamPlayerRespVO.
 */
using ServerUtils;

public class SetAllFielderRespVO : BaseTeamPlayerRespVO {

	public SetAllFielderRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
