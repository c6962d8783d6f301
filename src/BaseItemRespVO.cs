using ServerUtils.VO;
using System.Collections.Generic;

public class BaseItemRespVO : BaseTeamRespVO
{
	public List<ItemVO> ItemList;

	public BaseItemRespVO() : base()
	{
	}

	/// <summary>
	/// TeamVO first, then ItemList. A missing key gives null.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("ItemList");
		if (jsonArray1 == null)
			ItemList = null;
		else
		{
			ItemList = new List<ItemVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				ItemList.Add(new ItemVO(jsonObject2));
			}
		}
		return jsonObject;
	}



}
