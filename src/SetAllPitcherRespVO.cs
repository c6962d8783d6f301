/*
 * Adds no fields; parsing is left entirely to BaseTeamPlayerRespVO.
 */
using ServerUtils;

public class SetAllPitcherRespVO : BaseTeamPlayerRespVO {

	public SetAllPitcherRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
