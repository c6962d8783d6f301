using ServerUtils.VO;

/// <summary>
/// A player's pitching record as the client keeps it.
/// </summary>
public class PitchingStatsVOExt : PitchingStatsVO
{
	public PitchingStatsVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(PitchingStatsVO vo)
	{
		Copy(vo);
	}
}
