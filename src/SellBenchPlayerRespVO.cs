/*
 * Adds nothing: base.FromJSON runs GetBackpackRespVO's parser, so GetBackpack is filled by the
 * same rules.
 */
using ServerUtils;
using ServerUtils.VO;

/// <summary>
/// 出售多個球员輸出
/// </summary>
public class SellBenchPlayerRespVO : GetBackpackRespVO {

	public SellBenchPlayerRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
