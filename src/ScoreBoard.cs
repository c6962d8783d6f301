/// <summary>
/// Holds one inning's runs, hits and errors for each team; SetData returns a new instance and
/// leaves this one unchanged.
/// </summary>
public class ScoreBoard
{
	public int Innings;

	public int awayScore;

	public int homeScore;

	public int awayHit;

	public int homeHit;

	public int awayError;

	public int homeError;

	public ScoreBoard SetData(int inn)
	{
		return new ScoreBoard
		{
			Innings = inn
		};
	}
}
