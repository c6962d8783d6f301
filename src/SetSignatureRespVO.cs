/*
 * Adds no fields; parsing is left entirely to BaseTeamRespVO for this reply.
 */
using ServerUtils;

/// <summary>
/// 设置个性签名
/// </summary>
public class SetSignatureRespVO : BaseTeamRespVO {

	public SetSignatureRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
