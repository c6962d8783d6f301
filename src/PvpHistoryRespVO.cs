/*
 * Parses a reply through BaseTeamRespVO, then turns the "PvpLogList" array into PvpLogVO objects,
 * keeping the order they appear in the array.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// PVP历史输出
/// </summary>
public class PvpHistoryRespVO : BaseTeamRespVO {
	/// <summary>
	/// PVP战斗记录列表
	/// </summary>
	public List<PvpLogVO> PvpLogList;

	public PvpHistoryRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, PvpLogList is null rather than empty. Null items are skipped, so
		// the list may be shorter than the array.
		var pvpLogsJson = json.OptJsonArray("PvpLogList");
		if (pvpLogsJson == null) {
			PvpLogList = null;
		} else {
			PvpLogList = new List<PvpLogVO>();
			for (int i = 0; i < pvpLogsJson.Count; i++) {
				var jsonItem = pvpLogsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				PvpLogList.Add(new PvpLogVO(jsonItem));
			}
		}
		return json;
	}
}
