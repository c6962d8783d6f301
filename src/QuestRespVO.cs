/*
 * Adds no fields; parsing is left entirely to BaseGameResultRespVO.
 */
using ServerUtils;

/// <summary>
/// 主线任务战斗结果输出
/// </summary>
public class QuestRespVO : BaseGameResultRespVO {

	public QuestRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
