using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 领取签到奖励
/// </summary>
public class SignRewardRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 签到列表
	/// </summary>
	public List<SignVO> SignList;
	/// <summary>
	/// 奖励碎片
	/// </summary>
	public string RewardID;
	/// <summary>
	/// 转成球员碎片
	/// </summary>
	public List<PlayerDebrisVO> ConvertPlayerDebris;

	public SignRewardRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// Each list is read on its own; a missing key nulls only that list.
		var jsonList = json.OptJsonArray("SignList");
		if (jsonList == null) {
			SignList = null;
		} else {
			SignList = new List<SignVO>();
			for (int i = 0; i < jsonList.Count; i++) {
				var jsonItem = jsonList.OptJsonObject(i);
				// Non-object entries are dropped, so the list can be shorter than the array.
				if (jsonItem ==  null) {
					continue;
				}
				SignList.Add(new SignVO(jsonItem));
			}
		}
		// Read between the two lists; the order of reads has no effect on the result.
		this.RewardID = json.OptString("RewardID");
		// A separate variable keeps this array apart from the sign list above.
		var jsonList0 = json.OptJsonArray("ConvertPlayerDebris");
		if (jsonList0 == null) {
			ConvertPlayerDebris = null;
		} else {
			ConvertPlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < jsonList0.Count; i++) {
				var jsonItem = jsonList0.OptJsonObject(i);
				// Non-object entries are dropped, so the list can be shorter than the array.
				if (jsonItem ==  null) {
					continue;
				}
				ConvertPlayerDebris.Add(new PlayerDebrisVO(jsonItem));
			}
		}
		return json;
	}
}
