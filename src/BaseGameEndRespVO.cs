/*
 * Adds one GameVO, read after the whole backpack parse, and set to null whenever its object lookup
 * gives null.
 */
using ServerUtils.VO;

public class BaseGameEndRespVO : BaseBackpackRespVO
{
	public GameVO GameVO;

	public BaseGameEndRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject gameJson = jsonObject.OptJsonObject("GameVO");
		if (gameJson == null)
			GameVO = null;
		else
			GameVO = new GameVO(gameJson);
		return jsonObject;
	}



}
