using ServerUtils.VO;
using System.Collections.Generic;

public class AuthRespVO : BaseBackpackRespVO
{
	public UserVO UserVO;
	public SettingVO Setting;
	public List<StrategyVO> StrategyList;
	public List<SkillVO> SkillList;
	public List<SignVO> SignList;
	public List<PlayerVO> NewbiePitcherList;
	public List<PlayerVO> NewbieFielderList;

	public AuthRespVO() : base()
	{
	}

	/// <summary>
	/// Calls base first so the backpack, player and team fields are set before the login fields.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject json1 = jsonObject.OptJsonObject("UserVO");
		// A missing object sets the field to null instead of keeping an older value, so reusing an
		// instance never leaves stale data.
		if (json1 == null)
			UserVO = null;
		else
			UserVO = new UserVO(json1);
		JsonObject json2 = jsonObject.OptJsonObject("Setting");
		if (json2 == null)
			Setting = null;
		else
			Setting = new SettingVO(json2);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("StrategyList");
		// A missing array gives null, while an empty array gives an empty list, so callers can
		// tell the two apart.
		if (jsonArray1 == null)
			StrategyList = null;
		else
		{
			StrategyList = new List<StrategyVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				// Entries that are not objects are skipped, so the list can be shorter than the
				// array.
				if (jsonObject2 == null)
					continue;
				StrategyList.Add(new StrategyVO(jsonObject2));
			}
		}
		JsonArray jsonArray2 = jsonObject.OptJsonArray("SkillList");
		if (jsonArray2 == null)
			SkillList = null;
		else
		{
			SkillList = new List<SkillVO>();
			for (int i = 0; i < jsonArray2.Count; i++)
			{
				JsonObject jsonObject3 = jsonArray2.OptJsonObject(i);
				if (jsonObject3 == null)
					continue;
				SkillList.Add(new SkillVO(jsonObject3));
			}
		}
		JsonArray jsonArray3 = jsonObject.OptJsonArray("SignList");
		if (jsonArray3 == null)
			SignList = null;
		else
		{
			SignList = new List<SignVO>();
			for (int i = 0; i < jsonArray3.Count; i++)
			{
				JsonObject jsonObject4 = jsonArray3.OptJsonObject(i);
				if (jsonObject4 == null)
					continue;
				SignList.Add(new SignVO(jsonObject4));
			}
		}
		// The pitcher and fielder lists are parsed the same way into separate PlayerVO lists.
		JsonArray jsonArray4 = jsonObject.OptJsonArray("NewbiePitcherList");
		if (jsonArray4 == null)
			NewbiePitcherList = null;
		else
		{
			NewbiePitcherList = new List<PlayerVO>();
			for (int i = 0; i < jsonArray4.Count; i++)
			{
				JsonObject jsonObject5 = jsonArray4.OptJsonObject(i);
				if (jsonObject5 == null)
					continue;
				NewbiePitcherList.Add(new PlayerVO(jsonObject5));
			}
		}
		JsonArray jsonArray5 = jsonObject.OptJsonArray("NewbieFielderList");
		if (jsonArray5 == null)
			NewbieFielderList = null;
		else
		{
			NewbieFielderList = new List<PlayerVO>();
			for (int i = 0; i < jsonArray5.Count; i++)
			{
				JsonObject jsonObject6 = jsonArray5.OptJsonObject(i);
				if (jsonObject6 == null)
					continue;
				NewbieFielderList.Add(new PlayerVO(jsonObject6));
			}
		}
		return jsonObject;
	}



}
