/// <summary>
/// Adds nothing to the backpack parse; FromJSON only delegates to its base.
/// </summary>
public class CombineDebrisRespVO : BackpackRespVO
{

	public CombineDebrisRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
