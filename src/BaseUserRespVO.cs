/*
 * Reads one UserVO from the parsed object, setting it to null when the lookup gives null, and
 * returns the object for subclasses.
 */
using ServerUtils.VO;

public class BaseUserRespVO : BaseRespVO
{
	public UserVO UserVO;

	public BaseUserRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject userJson = jsonObject.OptJsonObject("UserVO");
		if (userJson == null)
			UserVO = null;
		else
			UserVO = new UserVO(userJson);
		return jsonObject;
	}



}
