/*
 * Parses a response exactly as BaseTeamRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class BuffRespVO : BaseTeamRespVO
{

	public BuffRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
