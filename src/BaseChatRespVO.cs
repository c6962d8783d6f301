/*
 * Adds a chat list to the team parse: after TeamVO is set, each non-null ChatList entry becomes a
 * ChatVO, in array order.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseChatRespVO : BaseTeamRespVO
{
	public List<ChatVO> ChatList;

	public BaseChatRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray chatsJson = jsonObject.OptJsonArray("ChatList");
		if (chatsJson == null)
			ChatList = null;
		else
		{
			ChatList = new List<ChatVO>();
			for (int i = 0; i < chatsJson.Count; i++)
			{
				// Null entries are skipped, so the list can be shorter than the array.
				JsonObject chatJson = chatsJson.OptJsonObject(i);
				if (chatJson == null)
					continue;
				ChatList.Add(new ChatVO(chatJson));
			}
		}
		return jsonObject;
	}



}
