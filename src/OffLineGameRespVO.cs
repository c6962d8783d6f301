/*
 * Parses through BaseBackpackRespVO, then copies the "GameResult" string unchanged without reading
 * its contents.
 */
using ServerUtils;

/// <summary>
/// 快速战斗输出
/// </summary>
public class OffLineGameRespVO : BaseBackpackRespVO {
	public string GameResult;

	public OffLineGameRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		this.GameResult = json.OptString("GameResult");
		return json;
	}
}
