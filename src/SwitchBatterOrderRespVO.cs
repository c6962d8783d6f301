/*
 * Adds no fields; parsing is left entirely to BaseTeamPlayerRespVO.
 */
using ServerUtils;

public class SwitchBatterOrderRespVO : BaseTeamPlayerRespVO {

	public SwitchBatterOrderRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
