/*
 * Parses a reply through BaseTeamRespVO, then turns the "RankList" array into TeamVO objects,
 * keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// PVP赛季开启排名
/// </summary>
public class PvpRankingRespVO : BaseTeamRespVO {
	/// <summary>
	/// PVP赛季开启排名
	/// </summary>
	public List<TeamVO> RankList;

	public PvpRankingRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, RankList is null rather than empty. Null items are skipped, so
		// list positions can differ from array positions.
		var ranksJson = json.OptJsonArray("RankList");
		if (ranksJson == null) {
			RankList = null;
		} else {
			RankList = new List<TeamVO>();
			for (int i = 0; i < ranksJson.Count; i++) {
				var jsonItem = ranksJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				RankList.Add(new TeamVO(jsonItem));
			}
		}
		return json;
	}
}
