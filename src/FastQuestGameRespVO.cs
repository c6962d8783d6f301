/// <summary>
/// Adds nothing to OffLineGameRespVO; FromJSON only delegates to its base.
/// </summary>
public class FastQuestGameRespVO : OffLineGameRespVO
{

	public FastQuestGameRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
