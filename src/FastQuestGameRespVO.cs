public class FastQuestGameRespVO : OffLineGameRespVO
{

	public FastQuestGameRespVO() : base()
	{
	}

	/// <summary>
	/// Same fields as OffLineGameRespVO.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		return jsonObject;
	}



}
