/*
 * Adds four integer lists and one string list to the team parse, each read from its own key.
 * Unlike the object lists elsewhere, no entry is skipped: every array index produces one list
 * element, so each list's length equals its array's Count. A list is null only when its array
 * lookup gives null.
 */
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
	/// Hides the base method, so the five lists are filled only through a BuffInfoRespVO reference.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray powerValuesJson = jsonObject.OptJsonArray("PowerList");
		if (powerValuesJson == null)
			PowerList = null;
		else
		{
			PowerList = new List<int>();
			for (int i = 0; i < powerValuesJson.Count; i++)
			{
				// Every index gives a value, even where an entry is not an integer. OptInteger cuts
				// off anything beyond the int range.
				PowerList.Add(powerValuesJson.OptInteger(i));
			}
		}
		// Same per-index rule as PowerList: one int per array entry.
		JsonArray skillValuesJson = jsonObject.OptJsonArray("SkillList");
		if (skillValuesJson == null)
			SkillList = null;
		else
		{
			SkillList = new List<int>();
			for (int i = 0; i < skillValuesJson.Count; i++)
			{
				SkillList.Add(skillValuesJson.OptInteger(i));
			}
		}
		JsonArray agileValuesJson = jsonObject.OptJsonArray("AgileList");
		if (agileValuesJson == null)
			AgileList = null;
		else
		{
			AgileList = new List<int>();
			for (int i = 0; i < agileValuesJson.Count; i++)
			{
				AgileList.Add(agileValuesJson.OptInteger(i));
			}
		}
		JsonArray spiritValuesJson = jsonObject.OptJsonArray("SpiritList");
		if (spiritValuesJson == null)
			SpiritList = null;
		else
		{
			SpiritList = new List<int>();
			for (int i = 0; i < spiritValuesJson.Count; i++)
			{
				SpiritList.Add(spiritValuesJson.OptInteger(i));
			}
		}
		// OptString is called for every index without a null check, so an entry that is not a
		// string still takes a slot, keeping the list aligned with the array.
		JsonArray codesJson = jsonObject.OptJsonArray("CodeList");
		if (codesJson == null)
			CodeList = null;
		else
		{
			CodeList = new List<string>();
			for (int i = 0; i < codesJson.Count; i++)
			{
				CodeList.Add(codesJson.OptString(i));
			}
		}
		return jsonObject;
	}



}
