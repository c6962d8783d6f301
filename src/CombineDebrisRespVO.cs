public class CombineDebrisRespVO : BackpackRespVO
{

	public CombineDebrisRespVO() : base()
	{
	}

	/// <summary>
	/// Same fields as BackpackRespVO.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		return jsonObject;
	}



}
