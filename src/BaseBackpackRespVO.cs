using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// Adds the debris and item lists on top of team and player data.
/// </summary>
public class BaseBackpackRespVO : BaseTeamPlayerRespVO
{
	public List<PlayerDebrisVO> PlayerDebris;
	public List<ItemVO> Item;
	public List<PlayerDebrisVO> ConvertPlayerDebris;

	public BaseBackpackRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		// The base call fills TeamVO and PlayerVoList before these lists are read.
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("PlayerDebris");
		// Null means the key was absent, and an empty list means the array was empty.
		if (jsonArray1 == null)
			PlayerDebris = null;
		else
		{
			PlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				// Non-object entries are dropped, so list indexes may not match array indexes.
				if (jsonObject2 == null)
					continue;
				PlayerDebris.Add(new PlayerDebrisVO(jsonObject2));
			}
		}
		JsonArray jsonArray2 = jsonObject.OptJsonArray("Item");
		if (jsonArray2 == null)
			Item = null;
		else
		{
			Item = new List<ItemVO>();
			for (int i = 0; i < jsonArray2.Count; i++)
			{
				JsonObject jsonObject3 = jsonArray2.OptJsonObject(i);
				if (jsonObject3 == null)
					continue;
				Item.Add(new ItemVO(jsonObject3));
			}
		}
		JsonArray jsonArray3 = jsonObject.OptJsonArray("ConvertPlayerDebris");
		if (jsonArray3 == null)
			ConvertPlayerDebris = null;
		else
		{
			// Filled from its own key and kept apart from PlayerDebris, even though both hold
			// PlayerDebrisVO.
			ConvertPlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < jsonArray3.Count; i++)
			{
				JsonObject jsonObject4 = jsonArray3.OptJsonObject(i);
				if (jsonObject4 == null)
					continue;
				ConvertPlayerDebris.Add(new PlayerDebrisVO(jsonObject4));
			}
		}
		return jsonObject;
	}



}
