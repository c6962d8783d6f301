/*
 * Game
 */
using System;
using System.Collections.Generic;

namespace ServerUtils.VO
{
	/**
	 * 遊戲
	 */
	public class GameVO : BaseVO
	{
		/// <summary>
		/// Holds one match record between an away side and a home side: per-inning scores, run, hit
		/// and error counts, pitcher and batter IDs, the winning side, home-run batters, start and
		/// end times, and a list of GameLogVO entries. Data enters through the JSON-text or
		/// JsonObject constructors, which feed FromJSON, and leaves through ToJSON; both use the
		/// same JSON_ key constants, so changing a key changes reading and writing together. Game
		/// type and winning side are stored as two-character codes and turned into labels by
		/// scanning the static code tables. Copy and the copy constructor share list instances
		/// rather than cloning them.
		/// </summary>
		protected const String JSON_GAMEID = "GameID";
		protected const String JSON_GAMETYPE = "GameType";
		protected const String JSON_AWAYTEAMID = "AwayTeamID";
		protected const String JSON_AWAYTEAMSCORES = "AwayTeamScores";
		protected const String JSON_AWAYTEAMRUN = "AwayTeamRun";
		protected const String JSON_AWAYTEAMHIT = "AwayTeamHit";
		protected const String JSON_AWAYTEAMERROR = "AwayTeamError";
		protected const String JSON_AWAYSTARTPITCHERID = "AwayStartPitcherID";
		protected const String JSON_HOMETEAMID = "HomeTeamID";
		protected const String JSON_HOMETEAMSCORES = "HomeTeamScores";
		protected const String JSON_HOMETEAMRUN = "HomeTeamRun";
		protected const String JSON_HOMETEAMHIT = "HomeTeamHit";
		protected const String JSON_HOMETEAMERROR = "HomeTeamError";
		protected const String JSON_HOMESTARTPITCHERID = "HomeStartPitcherID";
		protected const String JSON_WINTEAM = "WinTeam";
		protected const String JSON_WINPITCHERID = "WinPitcherID";
		protected const String JSON_LOSEPITCHERID = "LosePitcherID";
		protected const String JSON_SVPITCHERID = "SvPitcherID";
		protected const String JSON_WINNINGRBIID = "WinningRbiID";
		protected const String JSON_HOMERUNBATTERS = "HomeRunBatters";
		protected const String JSON_STARTTIME = "StartTime";
		protected const String JSON_ENDTIME = "EndTime";
		protected const String JSON_GAMELOG_LIST = "GameLogList";
		/// <summary>
		/// Each row pairs a code (column 0) with a label (column 1); the lookups scan rows in order
		/// and compare only column 0, so a code missing from the table, such as "03", yields null
		/// or false.
		/// </summary>
		private static readonly string[][] GAMETYPE_NAMES = new string[][] { new string[] { GAMETYPE_PVP, "PVP" }, new string[] { GAMETYPE_QUEST, "Quest" }, new string[] { GAMETYPE_BOSS, "Boss" }, new string[] { GAMETYPE_ELITE, "Elite" } };
		private static readonly string[][] GAMETYPE_COMMENTS = new string[][] { new string[] { GAMETYPE_PVP, "競技場" }, new string[] { GAMETYPE_QUEST, "關卡" }, new string[] { GAMETYPE_BOSS, "副本" }, new string[] { GAMETYPE_ELITE, "精英" } };
		private static readonly string[][] WINTEAM_NAMES = new string[][] { new string[] { WINTEAM_AWAY, "Away" }, new string[] { WINTEAM_HOME, "Home" } };
		private static readonly string[][] WINTEAM_COMMENTS = new string[][] { new string[] { WINTEAM_AWAY, "客隊" }, new string[] { WINTEAM_HOME, "主隊" } };
		/// <summary>
		/// These are compile-time constants, so the static tables above can use them even though
		/// they are declared later in the class.
		/// </summary>
		public const String GAMETYPE_PVP = "00"; //競技場
		public const String GAMETYPE_QUEST = "01"; //關卡
		public const String GAMETYPE_BOSS = "02"; //副本
		public const String GAMETYPE_ELITE = "04"; //精英
		public const String WINTEAM_AWAY = "00";
		public const String WINTEAM_HOME = "01";
		private const String COMMENT_GAMEID = "GameID";
		private const String COMMENT_GAMETYPE = "比賽類型";
		private const String COMMENT_AWAYTEAMID = "客隊球隊";
		private const String COMMENT_AWAYTEAMSCORES = "客隊每局得分紀錄";
		private const String COMMENT_AWAYTEAMRUN = "客隊得分";
		private const String COMMENT_AWAYTEAMHIT = "客隊安打數";
		private const String COMMENT_AWAYTEAMERROR = "客隊失誤數";
		private const String COMMENT_AWAYSTARTPITCHERID = "客隊先發投手";
		private const String COMMENT_HOMETEAMID = "主隊球隊";
		private const String COMMENT_HOMETEAMSCORES = "主隊每局得分紀錄";
		private const String COMMENT_HOMETEAMRUN = "主隊得分";
		private const String COMMENT_HOMETEAMHIT = "主隊安打數";
		private const String COMMENT_HOMETEAMERROR = "主隊失誤數";
		private const String COMMENT_HOMESTARTPITCHERID = "主隊先發投手";
		private const String COMMENT_WINTEAM = "誰贏了";
		private const String COMMENT_WINPITCHERID = "勝利投手";
		private const String COMMENT_LOSEPITCHERID = "敗戰投手";
		private const String COMMENT_SVPITCHERID = "救援成功";
		private const String COMMENT_WINNINGRBIID = "勝利打點";
		private const String COMMENT_HOMERUNBATTERS = "全壘打打者名單";
		private const String COMMENT_STARTTIME = "比賽開始時間";
		private const String COMMENT_ENDTIME = "比賽結束時間";
		
		private String gameID;
		private String gameType;
		private String awayTeamID;
		/// <summary>
		/// This stays null until an array is assigned or read from JSON. Null and empty differ on
		/// output: ToJSON leaves out the key for null but writes an empty array for an empty list.
		/// </summary>
		private List<Int64> awayTeamScores;
		private Int64 awayTeamRun;
		private Int64 awayTeamHit;
		private Int64 awayTeamError;
		private String awayStartPitcherID;
		private String homeTeamID;
		private List<Int64> homeTeamScores;
		private Int64 homeTeamRun;
		private Int64 homeTeamHit;
		private Int64 homeTeamError;
		private String homeStartPitcherID;
		private String winTeam;
		private String winPitcherID;
		private String losePitcherID;
		private String svPitcherID;
		private String winningRbiID;
		private List<String> homeRunBatters;
		/// <summary>
		/// An unset DateTime is DateTime.MinValue, and ToJSON still writes it, because the two time
		/// keys are written unconditionally.
		/// </summary>
		private DateTime startTime;
		private DateTime endTime;

		/// <summary>
		/// Initialised here so that AddGameLog, and the Clear call in FromJSON, have a list to work
		/// on in a freshly built object.
		/// </summary>
		private List<GameLogVO> gameLogList = new List<GameLogVO>();

		public GameVO()
		{
		}
		
		/// <summary>
		/// Delegates to Copy, so the new object shares the source's lists instead of holding copies
		/// of them.
		/// </summary>
		public GameVO(GameVO vo)
		{
			Copy(vo);
		}

		/// <summary>
		/// Parses the text into a JsonObject, then reuses the JsonObject constructor, so both paths
		/// fill fields the same way.
		/// </summary>
		public GameVO(String jsonText) : this(new JsonObject(jsonText))
		{
		}
		
		public GameVO(JsonObject json)
		{
			FromJSON(json);
		}
		
		/// <summary>
		/// Fills every field from the given object. The three list fields are rebuilt only when
		/// their key yields an array. If FromJSON runs on an object that already has data, an
		/// absent array keeps its old list, while gameLogList is always cleared first.
		/// </summary>
		protected void FromJSON(JsonObject json)
		{
			// One scratch variable is reused for both timestamps, since each value is converted
			// straight away.
			Int64 epoch_time = 0;
			gameID = json.OptString(JSON_GAMEID);
			gameType = json.OptString(JSON_GAMETYPE);
			awayTeamID = json.OptString(JSON_AWAYTEAMID);
			JsonArray jsonAwayTeamScores = json.OptJsonArray(JSON_AWAYTEAMSCORES);
			if (jsonAwayTeamScores != null)
			{
				awayTeamScores = new List<Int64>();
				// Adds one OptLong result per array slot, so the list length always equals the
				// JSON array length, one entry per inning as laid out in the input.
				for (int i = 0; i < jsonAwayTeamScores.Count; i++)
				{
					awayTeamScores.Add(jsonAwayTeamScores.OptLong(i));
				}
			}
			awayTeamRun = json.OptLong(JSON_AWAYTEAMRUN);
			awayTeamHit = json.OptLong(JSON_AWAYTEAMHIT);
			awayTeamError = json.OptLong(JSON_AWAYTEAMERROR);
			awayStartPitcherID = json.OptString(JSON_AWAYSTARTPITCHERID);
			homeTeamID = json.OptString(JSON_HOMETEAMID);
			JsonArray jsonHomeTeamScores = json.OptJsonArray(JSON_HOMETEAMSCORES);
			if (jsonHomeTeamScores != null)
			{
				homeTeamScores = new List<Int64>();
				for (int i = 0; i < jsonHomeTeamScores.Count; i++)
				{
					homeTeamScores.Add(jsonHomeTeamScores.OptLong(i));
				}
			}
			homeTeamRun = json.OptLong(JSON_HOMETEAMRUN);
			homeTeamHit = json.OptLong(JSON_HOMETEAMHIT);
			homeTeamError = json.OptLong(JSON_HOMETEAMERROR);
			homeStartPitcherID = json.OptString(JSON_HOMESTARTPITCHERID);
			winTeam = json.OptString(JSON_WINTEAM);
			winPitcherID = json.OptString(JSON_WINPITCHERID);
			losePitcherID = json.OptString(JSON_LOSEPITCHERID);
			svPitcherID = json.OptString(JSON_SVPITCHERID);
			winningRbiID = json.OptString(JSON_WINNINGRBIID);
			JsonArray jsonHomeRunBatters = json.OptJsonArray(JSON_HOMERUNBATTERS);
			if (jsonHomeRunBatters != null)
			{
				homeRunBatters = new List<String>();
				for (int i = 0; i < jsonHomeRunBatters.Count; i++)
				{
					homeRunBatters.Add(jsonHomeRunBatters.OptString(i));
				}
			}
			epoch_time = json.OptLong(JSON_STARTTIME);
			// The number read from JSON is passed through UnixToCSharpTime, and ToJSON reverses
			// this with CSharpToUnixTime, so the JSON carries a number while this object holds a
			// DateTime.
			startTime = UnixToCSharpTime(epoch_time);
			epoch_time = json.OptLong(JSON_ENDTIME);
			endTime = UnixToCSharpTime(epoch_time);

			JsonArray gameLogArr = null;
			// Clearing first makes the log list reflect only this JSON object, not entries left
			// from earlier reads.
			this.gameLogList.Clear();
			gameLogArr = json.OptJsonArray(JSON_GAMELOG_LIST);
			if (gameLogArr != null)
			{
				for (int i = 0, size = gameLogArr.Count; i < size; i++)
				{
					// Entries for which OptJsonObject returns null are skipped, so the log list
					// can be shorter than the JSON array.
					JsonObject jsonGameLog = gameLogArr.OptJsonObject(i);
					if (jsonGameLog != null)
					{
						// Goes through AddGameLog, so the same null guard applies to parsed
						// entries as to ones added by callers.
						AddGameLog(new GameLogVO(jsonGameLog));
					}
				}
			}
		}

		/// <summary>
		/// Builds a new JsonObject and leaves out null strings, null lists and counters equal to
		/// zero. For example, with awayTeamRun = 0 and awayStartPitcherID = null, neither key
		/// appears, so reading the output back depends on how OptLong and OptString handle absent
		/// keys.
		/// </summary>
		public JsonObject ToJSON()
		{
			JsonObject json = new JsonObject();
			if (gameID != null)
			{
				json.Add(JSON_GAMEID, gameID);
			}
			if (gameType != null)
			{
				json.Add(JSON_GAMETYPE, gameType);
			}
			if (awayTeamID != null)
			{
				json.Add(JSON_AWAYTEAMID, awayTeamID);
			}
			if (awayTeamScores != null)
			{
				// The array is built element by element from the list, so later changes to
				// awayTeamScores do not reach the returned JSON.
				JsonArray jsonAwayTeamScores = new JsonArray();
				for (int i = 0; i < awayTeamScores.Count; i++)
				{
					jsonAwayTeamScores.Add(awayTeamScores[i]);
				}
				json.Add(JSON_AWAYTEAMSCORES, jsonAwayTeamScores);
			}
			// A zero count is treated as "not set" and left out. A real score of 0 therefore
			// cannot be told apart from a missing value in the output.
			if (awayTeamRun != 0)
			{
				json.Add(JSON_AWAYTEAMRUN, awayTeamRun);
			}
			if (awayTeamHit != 0)
			{
				json.Add(JSON_AWAYTEAMHIT, awayTeamHit);
			}
			if (awayTeamError != 0)
			{
				json.Add(JSON_AWAYTEAMERROR, awayTeamError);
			}
			if (awayStartPitcherID != null)
			{
				json.Add(JSON_AWAYSTARTPITCHERID, awayStartPitcherID);
			}
			if (homeTeamID != null)
			{
				json.Add(JSON_HOMETEAMID, homeTeamID);
			}
			if (homeTeamScores != null)
			{
				JsonArray jsonHomeTeamScores = new JsonArray();
				for (int i = 0; i < homeTeamScores.Count; i++)
				{
					jsonHomeTeamScores.Add(homeTeamScores[i]);
				}
				json.Add(JSON_HOMETEAMSCORES, jsonHomeTeamScores);
			}
			if (homeTeamRun != 0)
			{
				json.Add(JSON_HOMETEAMRUN, homeTeamRun);
			}
			if (homeTeamHit != 0)
			{
				json.Add(JSON_HOMETEAMHIT, homeTeamHit);
			}
			if (homeTeamError != 0)
			{
				json.Add(JSON_HOMETEAMERROR, homeTeamError);
			}
			if (homeStartPitcherID != null)
			{
				json.Add(JSON_HOMESTARTPITCHERID, homeStartPitcherID);
			}
			if (winTeam != null)
			{
				json.Add(JSON_WINTEAM, winTeam);
			}
			if (winPitcherID != null)
			{
				json.Add(JSON_WINPITCHERID, winPitcherID);
			}
			if (losePitcherID != null)
			{
				json.Add(JSON_LOSEPITCHERID, losePitcherID);
			}
			if (svPitcherID != null)
			{
				json.Add(JSON_SVPITCHERID, svPitcherID);
			}
			if (winningRbiID != null)
			{
				json.Add(JSON_WINNINGRBIID, winningRbiID);
			}
			if (homeRunBatters != null)
			{
				JsonArray jsonHomeRunBatters = new JsonArray();
				for (int i = 0; i < homeRunBatters.Count; i++)
				{
					jsonHomeRunBatters.Add(homeRunBatters[i]);
				}
				json.Add(JSON_HOMERUNBATTERS, jsonHomeRunBatters);
			}
			// Both times are always written, even when they were never set.
			json.Add(JSON_STARTTIME, CSharpToUnixTime(startTime));
			json.Add(JSON_ENDTIME, CSharpToUnixTime(endTime));
			
			// An empty log list is left out. On reading back, FromJSON then leaves the list
			// cleared and empty, which matches the original.
			if(gameLogList != null && gameLogList.Count != 0)
			{
				JsonArray jsonGameLogs = new JsonArray();
				foreach(GameLogVO gameLog in gameLogList)
				{
					// Each log entry serialises itself, so the shape of the nested objects is set
					// by GameLogVO.ToJSON.
					jsonGameLogs.Add(gameLog.ToJSON());
				}
				json.Add(JSON_GAMELOG_LIST, jsonGameLogs);
			}

			return json;
		}
		
		/// <summary>
		/// Copies field by field. The scores lists, homeRunBatters and gameLogList are assigned by
		/// reference, so adding to one of them afterwards changes both objects. The value fields
		/// and strings stand on their own once copied.
		/// </summary>
		public void Copy(GameVO vo)
		{
			this.gameID = vo.GameID;
			this.gameType = vo.GameType;
			this.awayTeamID = vo.AwayTeamID;
			this.awayTeamScores = vo.AwayTeamScores;
			this.awayTeamRun = vo.AwayTeamRun;
			this.awayTeamHit = vo.AwayTeamHit;
			this.awayTeamError = vo.AwayTeamError;
			this.awayStartPitcherID = vo.AwayStartPitcherID;
			this.homeTeamID = vo.HomeTeamID;
			this.homeTeamScores = vo.HomeTeamScores;
			this.homeTeamRun = vo.HomeTeamRun;
			this.homeTeamHit = vo.HomeTeamHit;
			this.homeTeamError = vo.HomeTeamError;
			this.homeStartPitcherID = vo.HomeStartPitcherID;
			this.winTeam = vo.WinTeam;
			this.winPitcherID = vo.WinPitcherID;
			this.losePitcherID = vo.LosePitcherID;
			this.svPitcherID = vo.SvPitcherID;
			this.winningRbiID = vo.WinningRbiID;
			this.homeRunBatters = vo.HomeRunBatters;
			this.startTime = vo.StartTime;
			this.endTime = vo.EndTime;

			// Reads the source's field directly rather than through the property. Both return the
			// same reference.
			this.gameLogList = vo.gameLogList;
		}
		
		/// <summary>
		/// The primary key is gameID itself, so SetPrimaryKey and the GameID setter change the same
		/// value.
		/// </summary>
		public String GetPrimaryKey()
		{
			return gameID;
		}
		
		public void SetPrimaryKey(String key)
		{
			this.gameID = key;
		}

		public String GameID
		{
			get { return gameID; }
			set { gameID = value; }
		}
		
		public String GameType
		{
			get { return gameType; }
			set { gameType = value; }
		}
		
		public bool IsGameTypePVP()
		{
			// Calling Equals on the constant rather than on gameType means a null gameType returns
			// false instead of throwing.
			return GAMETYPE_PVP.Equals(gameType);
		}
		
		public bool IsGameTypeQuest()
		{
			return GAMETYPE_QUEST.Equals(gameType);
		}
		
		public bool IsGameTypeBoss()
		{
			return GAMETYPE_BOSS.Equals(gameType);
		}

		public bool IsGameTypeElite()
		{
			return GAMETYPE_ELITE.Equals(gameType);
		}
	
		/// <summary>
		/// Linear scan of the name table. It returns null for a null code or one not in the table,
		/// so callers must handle null.
		/// </summary>
		public String GetNameOfGameType()
		{
			for (int i = 0; i < GAMETYPE_NAMES.Length; i++)
			{
				if (GAMETYPE_NAMES[i][0].Equals(gameType))
				{
					return GAMETYPE_NAMES[i][1];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Static, so a code can be checked before it is stored. It accepts only the four codes
		/// listed in GAMETYPE_NAMES.
		/// </summary>
		public static bool IsValidGameType(String value)
		{
			for (int i = 0; i < GAMETYPE_NAMES.Length; i++)
			{
				if (GAMETYPE_NAMES[i][0].Equals(value))
				{
					return true;
				}
			}
			return false;
		}
		
		public String GetCommentOfGameType()
		{
			return GetCommentOfGameType(gameType);
		}
		
		/// <summary>
		/// GAMETYPE_COMMENTS holds the same four codes as GAMETYPE_NAMES, so this returns non-null
		/// exactly when IsValidGameType returns true for the same value.
		/// </summary>
		public static String GetCommentOfGameType(String value)
		{
			for (int i = 0; i < GAMETYPE_COMMENTS.Length; i++)
			{
				if (GAMETYPE_COMMENTS[i][0].Equals(value))
				{
					return GAMETYPE_COMMENTS[i][1];
				}
			}
			return null;
		}

		public String AwayTeamID
		{
			get { return awayTeamID; }
			set { awayTeamID = value; }
		}
		
		public List<Int64> AwayTeamScores
		{
			get { return awayTeamScores; }
			set { awayTeamScores = value; }
		}
		
		public Int64 AwayTeamRun
		{
			get { return awayTeamRun; }
			set { awayTeamRun = value; }
		}
		
		public Int64 AwayTeamHit
		{
			get { return awayTeamHit; }
			set { awayTeamHit = value; }
		}
		
		public Int64 AwayTeamError
		{
			get { return awayTeamError; }
			set { awayTeamError = value; }
		}
		
		public String AwayStartPitcherID
		{
			get { return awayStartPitcherID; }
			set { awayStartPitcherID = value; }
		}

		public String HomeTeamID
		{
			get { return homeTeamID; }
			set { homeTeamID = value; }
		}
		
		public List<Int64> HomeTeamScores
		{
			get { return homeTeamScores; }
			set { homeTeamScores = value; }
		}
		
		public Int64 HomeTeamRun
		{
			get { return homeTeamRun; }
			set { homeTeamRun = value; }
		}
		
		public Int64 HomeTeamHit
		{
			get { return homeTeamHit; }
			set { homeTeamHit = value; }
		}
		
		public Int64 HomeTeamError
		{
			get { return homeTeamError; }
			set { homeTeamError = value; }
		}
		
		public String HomeStartPitcherID
		{
			get { return homeStartPitcherID; }
			set { homeStartPitcherID = value; }
		}
		
		public String WinTeam
		{
			get { return winTeam; }
			set { winTeam = value; }
		}
		
		/// <summary>
		/// If winTeam is null, or is neither "00" nor "01", both IsWinTeamAway and IsWinTeamHome
		/// return false.
		/// </summary>
		public bool IsWinTeamAway()
		{
			return WINTEAM_AWAY.Equals(winTeam);
		}
		
		public bool IsWinTeamHome()
		{
			return WINTEAM_HOME.Equals(winTeam);
		}
	
		/// <summary>
		/// Works like GetNameOfGameType but over the two-row winner table, so "00" gives "Away",
		/// "01" gives "Home", and any other value gives null.
		/// </summary>
		public String GetNameOfWinTeam()
		{
			for (int i = 0; i < WINTEAM_NAMES.Length; i++)
			{
				if (WINTEAM_NAMES[i][0].Equals(winTeam))
				{
					return WINTEAM_NAMES[i][1];
				}
			}
			return null;
		}
		
		public static bool IsValidWinTeam(String value)
		{
			for (int i = 0; i < WINTEAM_NAMES.Length; i++)
			{
				if (WINTEAM_NAMES[i][0].Equals(value))
				{
					return true;
				}
			}
			return false;
		}
		
		public String GetCommentOfWinTeam()
		{
			return GetCommentOfWinTeam(winTeam);
		}
		
		/// <summary>
		/// Static lookup over the winner comment table, which uses the same two codes as
		/// WINTEAM_NAMES.
		/// </summary>
		public static String GetCommentOfWinTeam(String value)
		{
			for (int i = 0; i < WINTEAM_COMMENTS.Length; i++)
			{
				if (WINTEAM_COMMENTS[i][0].Equals(value))
				{
					return WINTEAM_COMMENTS[i][1];
				}
			}
			return null;
		}

		public String WinPitcherID
		{
			get { return winPitcherID; }
			set { winPitcherID = value; }
		}
		
		public String LosePitcherID
		{
			get { return losePitcherID; }
			set { losePitcherID = value; }
		}
		
		public String SvPitcherID
		{
			get { return svPitcherID; }
			set { svPitcherID = value; }
		}
		
		public String WinningRbiID
		{
			get { return winningRbiID; }
			set { winningRbiID = value; }
		}
		
		public List<String> HomeRunBatters
		{
			get { return homeRunBatters; }
			set { homeRunBatters = value; }
		}
		
		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}
		
		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}
		
		/// <summary>
		/// The setter replaces the list reference, and AddGameLog and FromJSON then work on
		/// whatever list was assigned.
		/// </summary>
		public List<GameLogVO> GameLogList 
		{ 
			get { return gameLogList; } 
			set { gameLogList = value; } 
		}

		/// <summary>
		/// Null entries are ignored. There is no duplicate check, so adding the same entry twice
		/// makes it appear twice in ToJSON output.
		/// </summary>
		public void AddGameLog(GameLogVO vo)
		{
			if (vo != null)
			{
				gameLogList.Add(vo);
			}
		}
	}
}
