/*
 * Parses a response by letting the backpack parse fill the team, player, debris and item fields
 * first, then reading one user, one settings object and five lists from that same JsonObject. Each
 * field is rewritten on every call, so a reused instance reflects only the latest text. An object
 * lookup that gives null leaves its field null, and an array gives a fresh list.
 */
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
	/// This hides rather than overrides, so only a call through an AuthRespVO or subclass reference
	/// fills these fields; a call through a base-typed reference runs just the base parse.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject userJson = jsonObject.OptJsonObject("UserVO");
		if (userJson == null)
			UserVO = null;
		else
			UserVO = new UserVO(userJson);
		JsonObject settingJson = jsonObject.OptJsonObject("Setting");
		if (settingJson == null)
			Setting = null;
		else
			Setting = new SettingVO(settingJson);
		JsonArray strategiesJson = jsonObject.OptJsonArray("StrategyList");
		if (strategiesJson == null)
			StrategyList = null;
		else
		{
			StrategyList = new List<StrategyVO>();
			for (int i = 0; i < strategiesJson.Count; i++)
			{
				JsonObject strategyJson = strategiesJson.OptJsonObject(i);
				// Null entries are dropped, so a three-entry array with one null yields a two-item
				// list and later positions shift down by one.
				if (strategyJson == null)
					continue;
				StrategyList.Add(new StrategyVO(strategyJson));
			}
		}
		JsonArray skillsJson = jsonObject.OptJsonArray("SkillList");
		if (skillsJson == null)
			SkillList = null;
		else
		{
			SkillList = new List<SkillVO>();
			for (int i = 0; i < skillsJson.Count; i++)
			{
				JsonObject skillJson = skillsJson.OptJsonObject(i);
				if (skillJson == null)
					continue;
				SkillList.Add(new SkillVO(skillJson));
			}
		}
		JsonArray signsJson = jsonObject.OptJsonArray("SignList");
		if (signsJson == null)
			SignList = null;
		else
		{
			SignList = new List<SignVO>();
			for (int i = 0; i < signsJson.Count; i++)
			{
				JsonObject signJson = signsJson.OptJsonObject(i);
				if (signJson == null)
					continue;
				SignList.Add(new SignVO(signJson));
			}
		}
		// Pitchers and fielders come from separate keys and stay in separate lists although both
		// hold PlayerVO.
		JsonArray newbiePitchersJson = jsonObject.OptJsonArray("NewbiePitcherList");
		if (newbiePitchersJson == null)
			NewbiePitcherList = null;
		else
		{
			NewbiePitcherList = new List<PlayerVO>();
			for (int i = 0; i < newbiePitchersJson.Count; i++)
			{
				JsonObject pitcherJson = newbiePitchersJson.OptJsonObject(i);
				if (pitcherJson == null)
					continue;
				NewbiePitcherList.Add(new PlayerVO(pitcherJson));
			}
		}
		JsonArray newbieFieldersJson = jsonObject.OptJsonArray("NewbieFielderList");
		if (newbieFieldersJson == null)
			NewbieFielderList = null;
		else
		{
			NewbieFielderList = new List<PlayerVO>();
			for (int i = 0; i < newbieFieldersJson.Count; i++)
			{
				JsonObject fielderJson = newbieFieldersJson.OptJsonObject(i);
				if (fielderJson == null)
					continue;
				NewbieFielderList.Add(new PlayerVO(fielderJson));
			}
		}
		return jsonObject;
	}



}
