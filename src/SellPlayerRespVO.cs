/*
 * Adds no fields; parsing is left entirely to BackpackRespVO.
 */
using ServerUtils;
using ServerUtils.VO;

public class SellPlayerRespVO : BackpackRespVO {

	public SellPlayerRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		return base.FromJSON(jsonText);
	}
}
