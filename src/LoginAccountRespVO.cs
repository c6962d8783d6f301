/*
 * Adds no fields; parsing is left entirely to AuthRespVO.
 */
using ServerUtils;

public class LoginAccountRespVO : AuthRespVO {

	public LoginAccountRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
