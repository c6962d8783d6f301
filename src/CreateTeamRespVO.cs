/*
 * Parses a response exactly as AuthRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class CreateTeamRespVO : AuthRespVO
{

	public CreateTeamRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
