/*
 * Parses a reply through BaseTeamRespVO, then reads three separate arrays, "Team1", "Team2" and
 * "Team3", each into its own list of TeamVO objects. The three lists are filled one after another
 * with identical rules and share nothing.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// PvpOpponent
/// </summary>
public class PvpOpponentRespVO : BaseTeamRespVO {
	public List<TeamVO> Team1;
	public List<TeamVO> Team2;
	public List<TeamVO> Team3;

	public PvpOpponentRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If one array is missing, only its own field becomes null. For example, with no "Team2"
		// the result has Team2 null while Team1 and Team3 are filled. Null items are skipped.
		var team1Json = json.OptJsonArray("Team1");
		if (team1Json == null) {
			Team1 = null;
		} else {
			Team1 = new List<TeamVO>();
			for (int i = 0; i < team1Json.Count; i++) {
				var jsonItem = team1Json.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				Team1.Add(new TeamVO(jsonItem));
			}
		}
		// Same handling as Team1: a null array gives a null list, and null items are dropped
		// without leaving gaps.
		var team2Json = json.OptJsonArray("Team2");
		if (team2Json == null) {
			Team2 = null;
		} else {
			Team2 = new List<TeamVO>();
			for (int i = 0; i < team2Json.Count; i++) {
				var jsonItem = team2Json.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				Team2.Add(new TeamVO(jsonItem));
			}
		}
		// Same handling as the other two teams, so Team3 can be null, empty or shorter than its
		// array.
		var team3Json = json.OptJsonArray("Team3");
		if (team3Json == null) {
			Team3 = null;
		} else {
			Team3 = new List<TeamVO>();
			for (int i = 0; i < team3Json.Count; i++) {
				var jsonItem = team3Json.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				Team3.Add(new TeamVO(jsonItem));
			}
		}
		return json;
	}
}
