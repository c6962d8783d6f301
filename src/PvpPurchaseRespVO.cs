/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

public class PvpPurchaseRespVO : BaseStoreRespVO {

	public PvpPurchaseRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
