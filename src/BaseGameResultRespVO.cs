using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// Match result: game stats, the log as raw text, and each side's team, roster and stats.
/// </summary>
public class BaseGameResultRespVO : GameStatsRespVO
{
	public GameVO GameVO;
	public string GameLogJSON;
	public TeamVO AwayTeamVO;
	public List<PlayerVO> AwayPlayerVoList;
	public List<PitchingStatsVO> AwayPitchingStatsVoList;
	public List<HittingStatsVO> AwayHittingStatsVoList;
	public TeamVO HomeTeamVO;
	public List<PlayerVO> HomePlayerVoList;
	public List<PitchingStatsVO> HomePitchingStatsVoList;
	public List<HittingStatsVO> HomeHittingStatsVoList;

	public BaseGameResultRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		// The base call fills TeamVO and the per-hour stats first.
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject json1 = jsonObject.OptJsonObject("GameVO");
		if (json1 == null)
			GameVO = null;
		else
			GameVO = new GameVO(json1);
		// Kept as an unparsed string, so callers parse it themselves.
		GameLogJSON = jsonObject.OptString("GameLogJSON");
		JsonObject json2 = jsonObject.OptJsonObject("AwayTeamVO");
		// Each side is read the same way: a missing object or array gives null, and non-object
		// array entries are skipped.
		if (json2 == null)
			AwayTeamVO = null;
		else
			AwayTeamVO = new TeamVO(json2);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("AwayPlayerVoList");
		if (jsonArray1 == null)
			AwayPlayerVoList = null;
		else
		{
			AwayPlayerVoList = new List<PlayerVO>();
			// Indexes here may not line up with the pitching and hitting stat lists, because
			// skipped entries shift the later ones.
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				AwayPlayerVoList.Add(new PlayerVO(jsonObject2));
			}
		}
		JsonArray jsonArray2 = jsonObject.OptJsonArray("AwayPitchingStatsVoList");
		if (jsonArray2 == null)
			AwayPitchingStatsVoList = null;
		else
		{
			AwayPitchingStatsVoList = new List<PitchingStatsVO>();
			for (int i = 0; i < jsonArray2.Count; i++)
			{
				JsonObject jsonObject3 = jsonArray2.OptJsonObject(i);
				if (jsonObject3 == null)
					continue;
				AwayPitchingStatsVoList.Add(new PitchingStatsVO(jsonObject3));
			}
		}
		JsonArray jsonArray3 = jsonObject.OptJsonArray("AwayHittingStatsVoList");
		if (jsonArray3 == null)
			AwayHittingStatsVoList = null;
		else
		{
			AwayHittingStatsVoList = new List<HittingStatsVO>();
			for (int i = 0; i < jsonArray3.Count; i++)
			{
				JsonObject jsonObject4 = jsonArray3.OptJsonObject(i);
				if (jsonObject4 == null)
					continue;
				AwayHittingStatsVoList.Add(new HittingStatsVO(jsonObject4));
			}
		}
		// The home side mirrors the away side key by key.
		JsonObject json3 = jsonObject.OptJsonObject("HomeTeamVO");
		if (json3 == null)
			HomeTeamVO = null;
		else
			HomeTeamVO = new TeamVO(json3);
		JsonArray jsonArray4 = jsonObject.OptJsonArray("HomePlayerVoList");
		if (jsonArray4 == null)
			HomePlayerVoList = null;
		else
		{
			HomePlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < jsonArray4.Count; i++)
			{
				JsonObject jsonObject5 = jsonArray4.OptJsonObject(i);
				if (jsonObject5 == null)
					continue;
				HomePlayerVoList.Add(new PlayerVO(jsonObject5));
			}
		}
		JsonArray jsonArray5 = jsonObject.OptJsonArray("HomePitchingStatsVoList");
		if (jsonArray5 == null)
			HomePitchingStatsVoList = null;
		else
		{
			HomePitchingStatsVoList = new List<PitchingStatsVO>();
			for (int i = 0; i < jsonArray5.Count; i++)
			{
				JsonObject jsonObject6 = jsonArray5.OptJsonObject(i);
				if (jsonObject6 == null)
					continue;
				HomePitchingStatsVoList.Add(new PitchingStatsVO(jsonObject6));
			}
		}
		JsonArray jsonArray6 = jsonObject.OptJsonArray("HomeHittingStatsVoList");
		if (jsonArray6 == null)
			HomeHittingStatsVoList = null;
		else
		{
			HomeHittingStatsVoList = new List<HittingStatsVO>();
			for (int i = 0; i < jsonArray6.Count; i++)
			{
				JsonObject jsonObject7 = jsonArray6.OptJsonObject(i);
				if (jsonObject7 == null)
					continue;
				HomeHittingStatsVoList.Add(new HittingStatsVO(jsonObject7));
			}
		}
		return jsonObject;
	}



}
