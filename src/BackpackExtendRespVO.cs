/*
 * Parses a response exactly as BackpackRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class BackpackExtendRespVO : BackpackRespVO
{

	public BackpackExtendRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
