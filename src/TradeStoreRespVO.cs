/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

public class TradeStoreRespVO : BaseStoreRespVO {

	public TradeStoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
