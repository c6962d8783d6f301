/*
 * Parses a reply through BaseBackpackRespVO, then turns the "TaskList" array into TeamTaskVO
 * objects, keeping the array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 获取日常任务输出
/// </summary>
public class TaskRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 任务列表
	/// </summary>
	public List<TeamTaskVO> TaskList;

	public TaskRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, TaskList is null rather than empty. Null items are skipped, so the
		// list may be shorter than the array.
		var tasksJson = json.OptJsonArray("TaskList");
		if (tasksJson == null) {
			TaskList = null;
		} else {
			TaskList = new List<TeamTaskVO>();
			for (int i = 0; i < tasksJson.Count; i++) {
				var jsonItem = tasksJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				TaskList.Add(new TeamTaskVO(jsonItem));
			}
		}
		return json;
	}
}
