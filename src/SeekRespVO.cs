/*
 * Parses through BaseBackpackRespVO, then copies the "RewardID" string as given; this class does
 * not look it up or check it.
 */
using ServerUtils;
using ServerUtils.VO;

/// <summary>
/// 寻访输出
/// </summary>
public class SeekRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 球员碎片
	/// </summary>
	public string RewardID;

	public SeekRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		this.RewardID = json.OptString("RewardID");
		return json;
	}
}
