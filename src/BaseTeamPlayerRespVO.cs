using ServerUtils.VO;
using System.Collections.Generic;

public class BaseTeamPlayerRespVO : BaseTeamRespVO
{
	public List<PlayerVO> PlayerVoList;

	public BaseTeamPlayerRespVO() : base()
	{
	}

	/// <summary>
	/// PlayerVoList is read after TeamVO. A missing key gives null and non-object entries are
	/// skipped.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("PlayerVoList");
		if (jsonArray1 == null)
			PlayerVoList = null;
		else
		{
			PlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				PlayerVoList.Add(new PlayerVO(jsonObject2));
			}
		}
		return jsonObject;
	}



}
