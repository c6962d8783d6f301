public class BackpackRespVO : BaseBackpackRespVO
{

	public BackpackRespVO() : base()
	{
	}

	/// <summary>
	/// Adds no fields beyond BaseBackpackRespVO.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		return jsonObject;
	}



}
