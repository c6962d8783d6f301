/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO for this reply.
 */
using ServerUtils;

/// <summary>
/// 刷新金币商店
/// </summary>
public class TradeRefreshStoreRespVO : BaseStoreRespVO {

	public TradeRefreshStoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
