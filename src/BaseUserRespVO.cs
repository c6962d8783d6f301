using ServerUtils.VO;

public class BaseUserRespVO : BaseRespVO
{
	public UserVO UserVO;

	public BaseUserRespVO() : base()
	{
	}

	/// <summary>
	/// UserVO is null when the key is absent.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject json1 = jsonObject.OptJsonObject("UserVO");
		if (json1 == null)
			UserVO = null;
		else
			UserVO = new UserVO(json1);
		return jsonObject;
	}



}
