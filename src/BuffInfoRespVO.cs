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
				// Every index gives a value, even where an entry is not an integer. The cast to
				// int cuts off anything beyond the int range.
				int num = (int) jsonArray1.OptInteger(i);
				PowerList.Add(num);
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
				int num2 = (int) jsonArray2.OptInteger(i);
				SkillList.Add(num2);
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
				int num3 = (int) jsonArray3.OptInteger(i);
				AgileList.Add(num3);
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
				int num4 = (int) jsonArray4.OptInteger(i);
				SpiritList.Add(num4);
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
				string text1 = jsonArray5.OptString(i);
				CodeList.Add(text1);
			}
		}
		return jsonObject;
	}



}
