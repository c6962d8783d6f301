/*
 * Parses a response exactly as BaseGameResultRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class CupGameRespVO : BaseGameResultRespVO
{

	public CupGameRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
