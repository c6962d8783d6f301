/// <summary>
/// Adds nothing to the backpack parse; FromJSON only delegates to its base.
/// </summary>
public class BackpackRespVO : BaseBackpackRespVO
{

	public BackpackRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
