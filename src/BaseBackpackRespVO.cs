/*
 * Extends the team-and-player parse with three lists read from the same JsonObject after the bases
 * have filled TeamVO and PlayerVoList. Two lists hold PlayerDebrisVO and one holds ItemVO; each is
 * null when its array lookup gives null, otherwise a new list.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseBackpackRespVO : BaseTeamPlayerRespVO
{
	public List<PlayerDebrisVO> PlayerDebris;
	public List<ItemVO> Item;
	public List<PlayerDebrisVO> ConvertPlayerDebris;

	public BaseBackpackRespVO() : base()
	{
	}

	/// <summary>
	/// The base parse must run first, since it builds the JsonObject that every later key is read
	/// from.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray playerDebrisJson = jsonObject.OptJsonArray("PlayerDebris");
		if (playerDebrisJson == null)
			PlayerDebris = null;
		else
		{
			PlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < playerDebrisJson.Count; i++)
			{
				JsonObject debrisJson = playerDebrisJson.OptJsonObject(i);
				// A null entry is skipped instead of being turned into a PlayerDebrisVO.
				if (debrisJson == null)
					continue;
				PlayerDebris.Add(new PlayerDebrisVO(debrisJson));
			}
		}
		JsonArray itemsJson = jsonObject.OptJsonArray("Item");
		if (itemsJson == null)
			Item = null;
		else
		{
			Item = new List<ItemVO>();
			for (int i = 0; i < itemsJson.Count; i++)
			{
				JsonObject itemJson = itemsJson.OptJsonObject(i);
				if (itemJson == null)
					continue;
				Item.Add(new ItemVO(itemJson));
			}
		}
		// Same element type as PlayerDebris but read from its own key into its own list.
		JsonArray convertPlayerDebrisJson = jsonObject.OptJsonArray("ConvertPlayerDebris");
		if (convertPlayerDebrisJson == null)
			ConvertPlayerDebris = null;
		else
		{
			ConvertPlayerDebris = new List<PlayerDebrisVO>();
			for (int i = 0; i < convertPlayerDebrisJson.Count; i++)
			{
				JsonObject debrisJson = convertPlayerDebrisJson.OptJsonObject(i);
				if (debrisJson == null)
					continue;
				ConvertPlayerDebris.Add(new PlayerDebrisVO(debrisJson));
			}
		}
		return jsonObject;
	}



}
