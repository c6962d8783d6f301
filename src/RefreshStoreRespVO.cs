/*
 * Adds no fields; parsing passes through PvpRefreshStoreRespVO and PvpStoreRespVO down to
 * BaseStoreRespVO.
 */
using ServerUtils;

/// <summary>
/// 刷新系统商店
/// </summary>
public class RefreshStoreRespVO : PvpRefreshStoreRespVO {

	public RefreshStoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
