/*
 * Parses a reply through BaseTeamRespVO, then turns the "TeamStatsList" array into TeamStatsVO
 * objects, keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 战队的成绩
/// </summary>
public class TeamStatsRespVO : BaseTeamRespVO {
	/// <summary>
	/// 战斗记录列表
	/// </summary>
	public List<TeamStatsVO> TeamStatsList;

	public TeamStatsRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, TeamStatsList is null rather than an empty list. Items for which
		// OptJsonObject returns null are skipped.
		var teamStatsJson = json.OptJsonArray("TeamStatsList");
		if (teamStatsJson == null) {
			TeamStatsList = null;
		} else {
			TeamStatsList = new List<TeamStatsVO>();
			for (int i = 0; i < teamStatsJson.Count; i++) {
				var jsonItem = teamStatsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				TeamStatsList.Add(new TeamStatsVO(jsonItem));
			}
		}
		return json;
	}
}
