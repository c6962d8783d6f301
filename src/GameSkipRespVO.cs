/*
 * Parses a response exactly as BaseGameEndRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class GameSkipRespVO : BaseGameEndRespVO
{

	public GameSkipRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
