/*
 * Parses a full game result by letting GameStatsRespVO fill TeamVO and the per-hour figures first,
 * then reading the game, a raw log string and two mirrored sides from the same JsonObject. Each
 * side has a team, a player list, a pitching-stats list and a hitting-stats list, read away side
 * first, then home side. Every object field is null when its lookup gives null, and every list
 * skips null entries, so list counts can be smaller than the JSON arrays and positions are not
 * kept.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseGameResultRespVO : GameStatsRespVO
{
	public GameVO GameVO;
	/// <summary>
	/// Held as text, not parsed into objects here.
	/// </summary>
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

	/// <summary>
	/// The chain runs BaseRespVO, BaseTeamRespVO, GameStatsRespVO, then this, each reading its own
	/// keys from the one JsonObject built at the root.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonObject gameJson = jsonObject.OptJsonObject("GameVO");
		if (gameJson == null)
			GameVO = null;
		else
			GameVO = new GameVO(gameJson);
		// Stored as whatever OptString returns, with no null check of its own.
		GameLogJSON = jsonObject.OptString("GameLogJSON");
		// Away and home sides use separate keys, so a response with only one side leaves the other
		// side's four fields null.
		JsonObject awayTeamJson = jsonObject.OptJsonObject("AwayTeamVO");
		if (awayTeamJson == null)
			AwayTeamVO = null;
		else
			AwayTeamVO = new TeamVO(awayTeamJson);
		JsonArray awayPlayersJson = jsonObject.OptJsonArray("AwayPlayerVoList");
		if (awayPlayersJson == null)
			AwayPlayerVoList = null;
		else
		{
			AwayPlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < awayPlayersJson.Count; i++)
			{
				// A null entry is dropped, so player index i here need not match index i in the
				// stats lists.
				JsonObject playerJson = awayPlayersJson.OptJsonObject(i);
				if (playerJson == null)
					continue;
				AwayPlayerVoList.Add(new PlayerVO(playerJson));
			}
		}
		JsonArray awayPitchingStatsJson = jsonObject.OptJsonArray("AwayPitchingStatsVoList");
		if (awayPitchingStatsJson == null)
			AwayPitchingStatsVoList = null;
		else
		{
			AwayPitchingStatsVoList = new List<PitchingStatsVO>();
			for (int i = 0; i < awayPitchingStatsJson.Count; i++)
			{
				JsonObject pitchingStatsJson = awayPitchingStatsJson.OptJsonObject(i);
				if (pitchingStatsJson == null)
					continue;
				AwayPitchingStatsVoList.Add(new PitchingStatsVO(pitchingStatsJson));
			}
		}
		JsonArray awayHittingStatsJson = jsonObject.OptJsonArray("AwayHittingStatsVoList");
		if (awayHittingStatsJson == null)
			AwayHittingStatsVoList = null;
		else
		{
			AwayHittingStatsVoList = new List<HittingStatsVO>();
			for (int i = 0; i < awayHittingStatsJson.Count; i++)
			{
				JsonObject hittingStatsJson = awayHittingStatsJson.OptJsonObject(i);
				if (hittingStatsJson == null)
					continue;
				AwayHittingStatsVoList.Add(new HittingStatsVO(hittingStatsJson));
			}
		}
		// Home-side parsing repeats the away-side steps with Home-prefixed keys.
		JsonObject homeTeamJson = jsonObject.OptJsonObject("HomeTeamVO");
		if (homeTeamJson == null)
			HomeTeamVO = null;
		else
			HomeTeamVO = new TeamVO(homeTeamJson);
		JsonArray homePlayersJson = jsonObject.OptJsonArray("HomePlayerVoList");
		if (homePlayersJson == null)
			HomePlayerVoList = null;
		else
		{
			HomePlayerVoList = new List<PlayerVO>();
			for (int i = 0; i < homePlayersJson.Count; i++)
			{
				JsonObject playerJson = homePlayersJson.OptJsonObject(i);
				if (playerJson == null)
					continue;
				HomePlayerVoList.Add(new PlayerVO(playerJson));
			}
		}
		JsonArray homePitchingStatsJson = jsonObject.OptJsonArray("HomePitchingStatsVoList");
		if (homePitchingStatsJson == null)
			HomePitchingStatsVoList = null;
		else
		{
			HomePitchingStatsVoList = new List<PitchingStatsVO>();
			for (int i = 0; i < homePitchingStatsJson.Count; i++)
			{
				JsonObject pitchingStatsJson = homePitchingStatsJson.OptJsonObject(i);
				if (pitchingStatsJson == null)
					continue;
				HomePitchingStatsVoList.Add(new PitchingStatsVO(pitchingStatsJson));
			}
		}
		JsonArray homeHittingStatsJson = jsonObject.OptJsonArray("HomeHittingStatsVoList");
		if (homeHittingStatsJson == null)
			HomeHittingStatsVoList = null;
		else
		{
			HomeHittingStatsVoList = new List<HittingStatsVO>();
			for (int i = 0; i < homeHittingStatsJson.Count; i++)
			{
				JsonObject hittingStatsJson = homeHittingStatsJson.OptJsonObject(i);
				if (hittingStatsJson == null)
					continue;
				HomeHittingStatsVoList.Add(new HittingStatsVO(hittingStatsJson));
			}
		}
		return jsonObject;
	}



}
