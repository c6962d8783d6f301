using ServerUtils.VO;

/// <summary>
/// A team as the client keeps it (the user's own team and the PVP opponents), with the team type
/// checks also offered for a bare TeamType code.
/// </summary>
public class TeamVOExt : TeamVO
{
	public TeamVOExt() : base()
	{
	}

	public void SetValue(TeamVO vo)
	{
		Copy(vo);
	}

	/// <summary>
	/// True when the code is the user team type ("00"); null gives false.
	/// </summary>
	public static bool IsTeamTypeUser(string teamType)
	{
		return TEAMTYPE_USER.Equals(teamType);
	}

	/// <summary>
	/// True when the code is the NPC (league) team type ("01"); null gives false.
	/// </summary>
	public static bool IsTeamTypeNPC(string teamType)
	{
		return TEAMTYPE_NPC.Equals(teamType);
	}
}
