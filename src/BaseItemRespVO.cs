/*
 * Adds an item list to the team parse: after TeamVO is set, each non-null ItemList entry becomes
 * an ItemVO, in array order.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseItemRespVO : BaseTeamRespVO
{
	public List<ItemVO> ItemList;

	public BaseItemRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray itemsJson = jsonObject.OptJsonArray("ItemList");
		if (itemsJson == null)
			ItemList = null;
		else
		{
			ItemList = new List<ItemVO>();
			for (int i = 0; i < itemsJson.Count; i++)
			{
				// Null entries are skipped, so the list can be shorter than the array.
				JsonObject itemJson = itemsJson.OptJsonObject(i);
				if (itemJson == null)
					continue;
				ItemList.Add(new ItemVO(itemJson));
			}
		}
		return jsonObject;
	}



}
