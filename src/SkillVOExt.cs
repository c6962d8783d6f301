using ServerUtils.VO;

/// <summary>
/// A player skill as the client keeps it (looked up by skill code).
/// </summary>
public class SkillVOExt : SkillVO
{
	public SkillVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(SkillVO vo)
	{
		Copy(vo);
	}
}
