/// <summary>
/// Star ranks compared with the Star value (Int64) of cards and debris.
/// </summary>
public static class PlayerStar
{
	public const long StarFour = 4;
	public const long StarFive = 5;
}
