using ServerUtils.VO;
using System.Collections.Generic;

public class BaseChatRespVO : BaseTeamRespVO
{
	public List<ChatVO> ChatList;

	public BaseChatRespVO() : base()
	{
	}

	/// <summary>
	/// TeamVO is filled by the base call first.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		// Null when the key is absent. Non-object entries are skipped.
		JsonArray jsonArray1 = jsonObject.OptJsonArray("ChatList");
		if (jsonArray1 == null)
			ChatList = null;
		else
		{
			ChatList = new List<ChatVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				ChatList.Add(new ChatVO(jsonObject2));
			}
		}
		return jsonObject;
	}



}
