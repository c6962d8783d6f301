/*
 * Parses a reply through BaseBackpackRespVO, then turns the "SignList" array into SignVO objects,
 * keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 获取签到
/// </summary>
public class SignRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 签到列表
	/// </summary>
	public List<SignVO> SignList;

	public SignRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, SignList is null rather than empty. Null items are skipped, so the
		// list may be shorter than the array.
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
		return json;
	}
}
