using ServerUtils.VO;
using System.Collections.Generic;

public class GameSetRespVO : BaseGameEndRespVO
{
	public List<QuestVO> QuestList;
	public string GameReward;

	public GameSetRespVO() : base()
	{
	}

	/// <summary>
	/// Reads QuestList and GameReward after the game and backpack fields. A missing QuestList gives
	/// null.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("QuestList");
		if (jsonArray1 == null)
			QuestList = null;
		else
		{
			QuestList = new List<QuestVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				QuestList.Add(new QuestVO(jsonObject2));
			}
		}
		// Read as a plain string, not parsed further.
		GameReward = jsonObject.OptString("GameReward");
		return jsonObject;
	}



}
