/*
 * Adds no fields; parsing is left entirely to BaseItemRespVO.
 */
using ServerUtils;

/// <summary>
/// 使用道具
/// </summary>
public class UseItemRespVO : BaseItemRespVO {

	public UseItemRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
