/*
 * Parses a server reply into a typed response: the base class parses the text first, then the
 * "GetBackpack" array becomes a list of PlayerVO objects.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 背包仓库
/// </summary>
public class GetBackpackRespVO : BaseUserTeamPlayerRespVO {
	/// <summary>
	/// 背包仓库
	/// </summary>
	public List<PlayerVO> GetBackpack;

	public GetBackpackRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If OptJsonArray returns null, GetBackpack is null rather than empty. Items for which
		// OptJsonObject returns null are skipped, so three items with a null middle give two
		// players.
		var backpackJson = json.OptJsonArray("GetBackpack");
		if (backpackJson == null) {
			GetBackpack = null;
		} else {
			GetBackpack = new List<PlayerVO>();
			for (int i = 0; i < backpackJson.Count; i++) {
				var jsonItem = backpackJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				GetBackpack.Add(new PlayerVO(jsonItem));
			}
		}
		return json;
	}
}
