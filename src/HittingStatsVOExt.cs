using ServerUtils.VO;

/// <summary>
/// A player's hitting record as the client keeps it.
/// </summary>
public class HittingStatsVOExt : HittingStatsVO
{
	public HittingStatsVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(HittingStatsVO vo)
	{
		Copy(vo);
	}
}
