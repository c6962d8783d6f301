/*
 * Adds a TeamVO after the user parse has set UserVO, reading both from the same parsed JsonObject
 * and nulling the team when absent.
 */
using ServerUtils.VO;

public class BaseUserTeamRespVO : BaseUserRespVO
{
	public TeamVO TeamVO;

	public BaseUserTeamRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject teamJson = jsonObject.OptJsonObject("TeamVO");
		if (teamJson == null)
			TeamVO = null;
		else
			TeamVO = new TeamVO(teamJson);
		return jsonObject;
	}



}
