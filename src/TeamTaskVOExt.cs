using ServerUtils.VO;

/// <summary>
/// A team task as the task list keeps it.
/// </summary>
public class TeamTaskVOExt : TeamTaskVO
{
	public TeamTaskVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(TeamTaskVO vo)
	{
		Copy(vo);
	}
}
