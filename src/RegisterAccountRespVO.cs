/*
 * Adds no fields; parsing is left entirely to AuthRespVO.
 */
using ServerUtils;

public class RegisterAccountRespVO : AuthRespVO {

	public RegisterAccountRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
