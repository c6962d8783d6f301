/*
 * Parses a response with the team-level parse alone, adding no fields.
 */
using ServerUtils.VO;

public class ApplyStrategyRespVO : BaseTeamRespVO
{

	public ApplyStrategyRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
