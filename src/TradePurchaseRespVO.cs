/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

public class TradePurchaseRespVO : BaseStoreRespVO {

	public TradePurchaseRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
