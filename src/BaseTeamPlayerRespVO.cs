/*
 * Adds a player list to the team parse: once TeamVO is set, each non-null PlayerVoList entry
 * becomes a PlayerVO, and the field is null when the array lookup gives null.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseTeamPlayerRespVO : BaseTeamRespVO
{
	public List<PlayerVO> PlayerVoList;

	public BaseTeamPlayerRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray playersJson = jsonObject.OptJsonArray("PlayerVoList");
		if (playersJson == null)
			PlayerVoList = null;
		else
		{
			PlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < playersJson.Count; i++)
			{
				// Null entries are skipped, so the list can be shorter than the array.
				JsonObject playerJson = playersJson.OptJsonObject(i);
				if (playerJson == null)
					continue;
				PlayerVoList.Add(new PlayerVO(playerJson));
			}
		}
		return jsonObject;
	}



}
