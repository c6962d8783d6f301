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
		// The three team lists are read on their own; a missing key nulls only that list.
		var jsonList = json.OptJsonArray("Team1");
		if (jsonList == null) {
			Team1 = null;
		} else {
			Team1 = new List<TeamVO>();
			for (int i = 0; i < jsonList.Count; i++) {
				var jsonItem = jsonList.OptJsonObject(i);
				// Non-object entries are dropped, so the list can be shorter than the array.
				if (jsonItem ==  null) {
					continue;
				}
				Team1.Add(new TeamVO(jsonItem));
			}
		}
		// A separate variable per list keeps each array apart from the others.
		var jsonList0 = json.OptJsonArray("Team2");
		if (jsonList0 == null) {
			Team2 = null;
		} else {
			Team2 = new List<TeamVO>();
			for (int i = 0; i < jsonList0.Count; i++) {
				var jsonItem = jsonList0.OptJsonObject(i);
				// Non-object entries are dropped, so the list can be shorter than the array.
				if (jsonItem ==  null) {
					continue;
				}
				Team2.Add(new TeamVO(jsonItem));
			}
		}
		// The third list follows the same rule: null when missing, empty when the array is empty.
		var jsonList1 = json.OptJsonArray("Team3");
		if (jsonList1 == null) {
			Team3 = null;
		} else {
			Team3 = new List<TeamVO>();
			for (int i = 0; i < jsonList1.Count; i++) {
				var jsonItem = jsonList1.OptJsonObject(i);
				// Non-object entries are dropped; the three lists need not have the same length.
				if (jsonItem ==  null) {
					continue;
				}
				Team3.Add(new TeamVO(jsonItem));
			}
		}
		return json;
	}
}
