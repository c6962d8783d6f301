using ServerUtils.VO;

/// <summary>
/// A team's season record as the client keeps it.
/// </summary>
public class TeamStatsVOExt : TeamStatsVO
{
	public TeamStatsVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(TeamStatsVO vo)
	{
		Copy(vo);
	}
}
