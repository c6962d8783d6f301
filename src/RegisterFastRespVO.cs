/*
 * Adds no fields; parsing is left entirely to AuthRespVO.
 */
using ServerUtils;

public class RegisterFastRespVO : AuthRespVO {

	public RegisterFastRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
