/*
 * Parses a response exactly as BaseTeamPlayerRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class BuffConfirmRespVO : BaseTeamPlayerRespVO
{

	public BuffConfirmRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
