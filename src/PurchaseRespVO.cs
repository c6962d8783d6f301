/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

/// <summary>
/// 购买球员
/// </summary>
public class PurchaseRespVO : BaseStoreRespVO {

	public PurchaseRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
