/*
 * Parses a reply through BaseBackpackRespVO, then reads three independent parts from the same
 * parsed object: the "SignList" array into SignVO objects, the "RewardID" string, and the
 * "ConvertPlayerDebris" array into PlayerDebrisVO objects.
 */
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
		// A missing sign array sets only SignList to null; the reward and debris are still read
		// afterward. Null items are skipped.
		var signsJson = json.OptJsonArray("SignList");
		if (signsJson == null) {
			SignList = null;
		} else {
			SignList = new List<SignVO>();
			for (int i = 0; i < signsJson.Count; i++) {
				var jsonItem = signsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				SignList.Add(new SignVO(jsonItem));
			}
		}
		// Copied as a raw string; whether this is set has no effect on the lists around it.
		this.RewardID = json.OptString("RewardID");
		// Same rules as SignList: no array gives null, and two objects around a null item give two
		// entries.
		var convertPlayerDebrisJson = json.OptJsonArray("ConvertPlayerDebris");
		if (convertPlayerDebrisJson == null) {
			ConvertPlayerDebris = null;
		} else {
			ConvertPlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < convertPlayerDebrisJson.Count; i++) {
				var jsonItem = convertPlayerDebrisJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				ConvertPlayerDebris.Add(new PlayerDebrisVO(jsonItem));
			}
		}
		return json;
	}
}
