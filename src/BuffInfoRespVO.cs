using ServerUtils.VO;
using System.Collections.Generic;

public class BuffInfoRespVO : BaseTeamRespVO
{
	public List<int> PowerList;
	public List<int> SkillList;
	public List<int> AgileList;
	public List<int> SpiritList;
	public List<string> CodeList;

	public BuffInfoRespVO() : base()
	{
	}

	/// <summary>
	/// Four int lists and one string list, each null when its key is absent.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("PowerList");
		if (jsonArray1 == null)
			PowerList = null;
		else
		{
			PowerList = new List<int>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				// Every index gives a value, even where an entry is not an integer. OptInteger cuts
				// off anything beyond the int range.
				PowerList.Add(jsonArray1.OptInteger(i));
			}
		}
		JsonArray jsonArray2 = jsonObject.OptJsonArray("SkillList");
		if (jsonArray2 == null)
			SkillList = null;
		else
		{
			SkillList = new List<int>();
			for (int i = 0; i < jsonArray2.Count; i++)
			{
				SkillList.Add(jsonArray2.OptInteger(i));
			}
		}
		JsonArray jsonArray3 = jsonObject.OptJsonArray("AgileList");
		if (jsonArray3 == null)
			AgileList = null;
		else
		{
			AgileList = new List<int>();
			for (int i = 0; i < jsonArray3.Count; i++)
			{
				AgileList.Add(jsonArray3.OptInteger(i));
			}
		}
		JsonArray jsonArray4 = jsonObject.OptJsonArray("SpiritList");
		if (jsonArray4 == null)
			SpiritList = null;
		else
		{
			SpiritList = new List<int>();
			for (int i = 0; i < jsonArray4.Count; i++)
			{
				SpiritList.Add(jsonArray4.OptInteger(i));
			}
		}
		// Strings are added as OptString returns them, so null entries can appear.
		JsonArray jsonArray5 = jsonObject.OptJsonArray("CodeList");
		if (jsonArray5 == null)
			CodeList = null;
		else
		{
			CodeList = new List<string>();
			for (int i = 0; i < jsonArray5.Count; i++)
			{
				CodeList.Add(jsonArray5.OptString(i));
			}
		}
		return jsonObject;
	}



}
