using ServerUtils.VO;

/// <summary>
/// A team strategy (tactic) as the strategy page shows it.
/// </summary>
public class StrategyVOExt : StrategyVO
{
	public StrategyVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(StrategyVO vo)
	{
		Copy(vo);
	}
}
