/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

public class StoreRespVO : BaseStoreRespVO {

	public StoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
