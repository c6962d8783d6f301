/*
 * Parses a reply through BaseTeamRespVO, then reads two independent arrays: "HittingStatsList"
 * into HittingStatsVO objects and "PitchingStatsList" into PitchingStatsVO objects, each in array
 * order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 选手战斗
/// </summary>
public class PlayerStatsRespVO : BaseTeamRespVO {
	public List<HittingStatsVO> HittingStatsList;
	public List<PitchingStatsVO> PitchingStatsList;

	public PlayerStatsRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// Each list is handled on its own. A missing hitting array leaves HittingStatsList null
		// but does not affect the pitching list. Null items are skipped.
		var hittingStatsJson = json.OptJsonArray("HittingStatsList");
		if (hittingStatsJson == null) {
			HittingStatsList = null;
		} else {
			HittingStatsList = new List<HittingStatsVO>();
			for (int i = 0; i < hittingStatsJson.Count; i++) {
				var jsonItem = hittingStatsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				HittingStatsList.Add(new HittingStatsVO(jsonItem));
			}
		}
		// Same rules as the hitting list: no array gives null rather than an empty list, and two
		// objects around a null item give two entries.
		var pitchingStatsJson = json.OptJsonArray("PitchingStatsList");
		if (pitchingStatsJson == null) {
			PitchingStatsList = null;
		} else {
			PitchingStatsList = new List<PitchingStatsVO>();
			for (int i = 0; i < pitchingStatsJson.Count; i++) {
				var jsonItem = pitchingStatsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				PitchingStatsList.Add(new PitchingStatsVO(jsonItem));
			}
		}
		return json;
	}
}
