/*
 * Parses a reply by letting BaseBackpackRespVO read the text, then turns the "Marquee" array into
 * MarqueeVO objects in array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 跑马灯输出
/// </summary>
public class MarqueeRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 跑马灯输出
	/// </summary>
	public List<MarqueeVO> Marquee;

	public MarqueeRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, Marquee is null rather than empty. Null items are skipped, so the
		// list can be shorter than the array.
		var marqueeJson = json.OptJsonArray("Marquee");
		if (marqueeJson == null) {
			Marquee = null;
		} else {
			Marquee = new List<MarqueeVO>();
			for (int i = 0; i < marqueeJson.Count; i++) {
				var jsonItem = marqueeJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				Marquee.Add(new MarqueeVO(jsonItem));
			}
		}
		return json;
	}
}
