/*
 * Adds eight numeric figures to the team parse, six read as long and two read as double and
 * narrowed to float. Each is assigned on every call, so no earlier value survives.
 */
using ServerUtils.VO;

public class GameStatsRespVO : BaseTeamRespVO
{
	public long GameCountPerHour;
	public float WinRate;
	public long ExpPerHour;
	public long DurationPerGame;
	public float ItemRate;
	public long SilverPerHour;
	public long NextLevelExp;
	public long NextLevelTime;

	public GameStatsRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		GameCountPerHour = jsonObject.OptLong("GameCountPerHour");
		// Narrowing to float keeps about seven significant digits, so 0.123456789 is stored as
		// roughly 0.1234568.
		WinRate          = (float) jsonObject.OptDouble("WinRate");
		ExpPerHour       = jsonObject.OptLong("ExpPerHour");
		DurationPerGame  = jsonObject.OptLong("DurationPerGame");
		ItemRate         = (float) jsonObject.OptDouble("ItemRate");
		SilverPerHour    = jsonObject.OptLong("SilverPerHour");
		NextLevelExp     = jsonObject.OptLong("NextLevelExp");
		NextLevelTime    = jsonObject.OptLong("NextLevelTime");
		return jsonObject;
	}



}
