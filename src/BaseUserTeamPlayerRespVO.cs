/*
 * Adds a player list after the user and team parse, so user, team and players all come from one
 * JsonObject; each non-null entry becomes a PlayerVO.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseUserTeamPlayerRespVO : BaseUserTeamRespVO
{
	public List<PlayerVO> PlayerVoList;

	public BaseUserTeamPlayerRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		// Same key as in BaseTeamPlayerRespVO, but this branch of the hierarchy also carries
		// UserVO.
		JsonArray playersJson = jsonObject.OptJsonArray("PlayerVoList");
		if (playersJson == null)
			PlayerVoList = null;
		else
		{
			PlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < playersJson.Count; i++)
			{
				JsonObject playerJson = playersJson.OptJsonObject(i);
				if (playerJson == null)
					continue;
				PlayerVoList.Add(new PlayerVO(playerJson));
			}
		}
		return jsonObject;
	}



}
