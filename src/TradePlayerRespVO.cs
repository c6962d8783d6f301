/*
 * Parses a reply through BackpackRespVO, then turns the "RewardPlayerList" array into PlayerVO
 * objects, keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 使用金字塔输出
/// </summary>
public class TradePlayerRespVO : BackpackRespVO {
	/// <summary>
	/// 奖励球员
	/// </summary>
	public List<PlayerVO> RewardPlayerList;

	public TradePlayerRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, RewardPlayerList is null rather than empty. Null items are
		// skipped, so three items with a null middle give two reward players.
		var rewardPlayersJson = json.OptJsonArray("RewardPlayerList");
		if (rewardPlayersJson == null) {
			RewardPlayerList = null;
		} else {
			RewardPlayerList = new List<PlayerVO>();
			for (int i = 0; i < rewardPlayersJson.Count; i++) {
				var jsonItem = rewardPlayersJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				RewardPlayerList.Add(new PlayerVO(jsonItem));
			}
		}
		return json;
	}
}
