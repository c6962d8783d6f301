/// <summary>
/// Enums read with Enum.Parse from the game log JSON, so each name is the server's text.
/// </summary>
public static class GameEnums
{
	/// <summary>
	/// A runner's move, "R" + from base + to base (0 = batter/home plate), e.g. R12 = first to
	/// second, R30 = third to home.
	/// </summary>
	public enum RunBasePaths
	{
		R00,
		R01,
		R02,
		R03,
		R10,
		R12,
		R13,
		R20,
		R23,
		R30
	}

	/// <summary>
	/// A stolen base: first to second, or second to third.
	/// </summary>
	public enum StealType
	{
		Stolen12,
		Stolen23
	}
}
