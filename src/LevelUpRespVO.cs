/*
 * Adds no fields; parsing is left entirely to BaseTeamPlayerRespVO.
 */
using ServerUtils;

public class LevelUpRespVO : BaseTeamPlayerRespVO {

	public LevelUpRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
