/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO for this reply.
 */
using ServerUtils;

/// <summary>
/// 购买PVP战
/// </summary>
public class PurchasePvpTimesRespVO : BaseTeamRespVO {

	public PurchasePvpTimesRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
