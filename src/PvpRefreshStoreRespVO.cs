/*
 * Adds no fields; parsing passes through PvpStoreRespVO to BaseStoreRespVO.
 */
using ServerUtils;

/// <summary>
/// 刷新PVP商店
/// </summary>
public class PvpRefreshStoreRespVO : PvpStoreRespVO {

	public PvpRefreshStoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
