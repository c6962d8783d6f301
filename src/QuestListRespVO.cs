/*
 * Parses a reply through BaseTeamRespVO, then turns the "QuestList" array into QuestVO objects,
 * keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 主线任務清單
/// </summary>
public class QuestListRespVO : BaseTeamRespVO {
	/// <summary>
	/// 主线任務清單
	/// </summary>
	public List<QuestVO> QuestList;

	public QuestListRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, QuestList is null rather than an empty list. Items for which
		// OptJsonObject returns null are skipped.
		var questsJson = json.OptJsonArray("QuestList");
		if (questsJson == null) {
			QuestList = null;
		} else {
			QuestList = new List<QuestVO>();
			for (int i = 0; i < questsJson.Count; i++) {
				var jsonItem = questsJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				QuestList.Add(new QuestVO(jsonItem));
			}
		}
		return json;
	}
}
