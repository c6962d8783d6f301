/*
 * Adds no fields; parsing is left entirely to BaseStoreRespVO.
 */
using ServerUtils;

/// <summary>
/// 获取红币商店输出
/// </summary>
public class PvpStoreRespVO : BaseStoreRespVO {

	public PvpStoreRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
