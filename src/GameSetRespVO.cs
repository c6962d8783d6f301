/*
 * Adds a quest list and a reward string after the game-end parse has set GameVO and the backpack
 * fields. Each non-null QuestList entry becomes a QuestVO.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class GameSetRespVO : BaseGameEndRespVO
{
	public List<QuestVO> QuestList;
	public string GameReward;

	public GameSetRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray questsJson = jsonObject.OptJsonArray("QuestList");
		if (questsJson == null)
			QuestList = null;
		else
		{
			QuestList = new List<QuestVO>();
			for (int i = 0; i < questsJson.Count; i++)
			{
				JsonObject questJson = questsJson.OptJsonObject(i);
				if (questJson == null)
					continue;
				QuestList.Add(new QuestVO(questJson));
			}
		}
		// Kept as the raw string OptString returns; nothing here interprets it.
		GameReward = jsonObject.OptString("GameReward");
		return jsonObject;
	}



}
