using ServerUtils.VO;

public class BaseUserTeamRespVO : BaseUserRespVO
{
	public TeamVO TeamVO;

	public BaseUserTeamRespVO() : base()
	{
	}

	/// <summary>
	/// The base call fills UserVO, then TeamVO is read.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject json1 = jsonObject.OptJsonObject("TeamVO");
		if (json1 == null)
			TeamVO = null;
		else
			TeamVO = new TeamVO(json1);
		return jsonObject;
	}



}
