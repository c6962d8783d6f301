/*
 * Reads one TeamVO from the parsed object, setting it to null when the lookup gives null, and
 * returns the object for subclasses.
 */
using ServerUtils.VO;

public class BaseTeamRespVO : BaseRespVO
{
	public TeamVO TeamVO;

	public BaseTeamRespVO() : base()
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
