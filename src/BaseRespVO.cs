/// <summary>
/// Root of the response parsers: FromJSON turns the text into a JsonObject.
/// </summary>
public class BaseRespVO
{
	public BaseRespVO()
	{
	}

	public virtual JsonObject FromJSON(string jsonText)
	{
		return new JsonObject(jsonText);
	}



}
