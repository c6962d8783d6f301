/*
 * Adds no fields; parsing is left entirely to AuthRespVO.
 */
using ServerUtils;

public class LoginFacebookRespVO : AuthRespVO {

	public LoginFacebookRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
