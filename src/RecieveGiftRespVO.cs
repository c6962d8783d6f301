/*
 * Parses a reply by first running DeleteMailRespVO's parser on the text, then turns the
 * "ConvertPlayerDebris" array from that same parsed object into PlayerDebrisVO objects.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 领取通知
/// </summary>
public class RecieveGiftRespVO : DeleteMailRespVO {
	/// <summary>
	/// 转成球员碎片
	/// </summary>
	public List<PlayerDebrisVO> ConvertPlayerDebris;

	public RecieveGiftRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, ConvertPlayerDebris is null rather than empty. Null items are
		// skipped, so two objects around a null give two entries.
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
