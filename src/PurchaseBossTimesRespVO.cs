/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO for this reply.
 */
using ServerUtils;

/// <summary>
/// 购买Boss战
/// </summary>
public class PurchaseBossTimesRespVO : BaseTeamRespVO {

	public PurchaseBossTimesRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
