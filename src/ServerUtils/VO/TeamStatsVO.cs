/*
 * Holds one team's win-loss, hitting, pitching and fielding totals for a game type, and converts
 * them to and from JsonObject. Building from a JSON string or a JsonObject goes through FromJSON,
 * which reads each field by its JSON_ key and turns the GameDay long into a DateTime. ToJSON
 * writes the fields back under the same keys, skipping null strings and zero counts but always
 * writing GameDay. The copy constructor and Copy assign field by field from the source's
 * properties. The gameType code is checked and described through two code-to-text tables, each
 * scanned in order for an exact string match.
 */
using System;

namespace ServerUtils.VO
{
	/// <summary>
	/// 球隊統計VO
	/// </summary>
	public class TeamStatsVO : BaseVO
	{
		#region 常數

		/// <summary>
		/// Wire keys shared by FromJSON and ToJSON, so renaming one changes both how that field is
		/// read and how it is written, and JSON that still uses the old key stops matching. They
		/// are protected so derived types can use the same keys.
		/// </summary>
		protected const string JSON_TEAMSTATEID            = "TeamStateID";
		protected const string JSON_GAMETYPE               = "GameType";
		protected const string JSON_TEAMID                 = "TeamID";
		protected const string JSON_GAMEID                 = "GameID";
		protected const string JSON_W                      = "W";
		protected const string JSON_L                      = "L";
		protected const string JSON_G                      = "G";
		protected const string JSON_WPCT                   = "WPCT";
		protected const string JSON_HITTINGPA              = "HittingPA";
		protected const string JSON_HITTINGAB              = "HittingAB";
		protected const string JSON_HITTINGR               = "HittingR";
		protected const string JSON_HITTINGH               = "HittingH";
		protected const string JSON_HITTINGHIT2B           = "HittingHit2B";
		protected const string JSON_HITTINGHIT3B           = "HittingHit3B";
		protected const string JSON_HITTINGHR              = "HittingHR";
		protected const string JSON_HITTINGRBI             = "HittingRBI";
		protected const string JSON_HITTINGBB              = "HittingBB";
		protected const string JSON_HITTINGSO              = "HittingSO";
		protected const string JSON_HITTINGSB              = "HittingSB";
		protected const string JSON_HITTINGCS              = "HittingCS";
		protected const string JSON_HITTINGSF              = "HittingSF";
		protected const string JSON_HITTINGTB              = "HittingTB";
		protected const string JSON_HITTINGDP              = "HittingDP";
		protected const string JSON_HITTINGAVG             = "HittingAVG";
		protected const string JSON_HITTINGSLG             = "HittingSLG";
		protected const string JSON_PITCHINGSV             = "PitchingSV";
		protected const string JSON_PITCHINGSHO            = "PitchingSHO";
		protected const string JSON_PITCHINGIPINT          = "PitchingIpInt";
		protected const string JSON_PITCHINGIPPOINT        = "PitchingIpPoint";
		protected const string JSON_PITCHINGIP             = "PitchingIP";
		protected const string JSON_PITCHINGH              = "PitchingH";
		protected const string JSON_PITCHINGR              = "PitchingR";
		protected const string JSON_PITCHINGER             = "PitchingER";
		protected const string JSON_PITCHINGHR             = "PitchingHR";
		protected const string JSON_PITCHINGBB             = "PitchingBB";
		protected const string JSON_PITCHINGSO             = "PitchingSO";
		protected const string JSON_PITCHINGERA            = "PitchingERA";
		protected const string JSON_FIELDINGSB             = "FieldingSB";
		protected const string JSON_FIELDINGCS             = "FieldingCS";
		protected const string JSON_FIELDINGE              = "FieldingE";
		/// <summary>
		/// GameDay is the only key whose JSON value is converted to another type, a long on the
		/// wire and a DateTime in the field, on both read and write.
		/// </summary>
		protected const string JSON_GAMEDAY                = "GameDay";

		/// <summary>
		/// Game type codes are two-character strings compared by exact ordinal equality, so "5" or
		/// " 05" match none of them. Each code here also needs a row in GAMETYPE_NAMES, or
		/// IsValidGameType rejects it and GetNameOfGameType returns null for it.
		/// </summary>
		public const string GAMETYPE_BATTLE                = "00";
		public const string GAMETYPE_QUEST                 = "01";
		public const string GAMETYPE_QUESTBOSS             = "02";
		public const string GAMETYPE_QUESTFAST             = "03";
		public const string GAMETYPE_QUESTDAY              = "04";
		public const string GAMETYPE_ELITE                 = "05";

		#endregion

		#region ==============================[內部類別]

		/// <summary>
		/// Display labels, one for each JSON key above; they do not change the keys written by
		/// ToJSON or read by FromJSON.
		/// </summary>
		private const string COMMENT_TEAMSTATEID           = "TeamStateID";
		private const string COMMENT_GAMETYPE              = "比賽類型";
		private const string COMMENT_TEAMID                = "TeamID";
		private const string COMMENT_GAMEID                = "GameID";
		private const string COMMENT_W                     = "勝";
		private const string COMMENT_L                     = "敗";
		private const string COMMENT_G                     = "比賽數";
		private const string COMMENT_WPCT                  = "勝率";
		private const string COMMENT_HITTINGPA             = "打者打席";
		private const string COMMENT_HITTINGAB             = "打者打數";
		private const string COMMENT_HITTINGR              = "打者得分";
		private const string COMMENT_HITTINGH              = "打者安打";
		private const string COMMENT_HITTINGHIT2B          = "打者二壘安打數";
		private const string COMMENT_HITTINGHIT3B          = "打者三壘安打數";
		private const string COMMENT_HITTINGHR             = "打者全壘打數";
		private const string COMMENT_HITTINGRBI            = "打者打點數";
		private const string COMMENT_HITTINGBB             = "打者四壞數";
		private const string COMMENT_HITTINGSO             = "打者三振數";
		private const string COMMENT_HITTINGSB             = "打者盜壘數";
		private const string COMMENT_HITTINGCS             = "打者盜壘刺殺數";
		private const string COMMENT_HITTINGSF             = "打者高飛犧牲打數";
		private const string COMMENT_HITTINGTB             = "打者壘打數";
		private const string COMMENT_HITTINGDP             = "打者雙殺數";
		private const string COMMENT_HITTINGAVG            = "打擊率";
		private const string COMMENT_HITTINGSLG            = "長打率";
		private const string COMMENT_PITCHINGSV            = "投手救援次數";
		private const string COMMENT_PITCHINGSHO           = "投手完封次數";
		private const string COMMENT_PITCHINGIPINT         = "投手投球局數";
		private const string COMMENT_PITCHINGIPPOINT       = "投手投球局數";
		private const string COMMENT_PITCHINGIP            = "局數";
		private const string COMMENT_PITCHINGH             = "投手安打數";
		private const string COMMENT_PITCHINGR             = "投手得分數";
		private const string COMMENT_PITCHINGER            = "投手自責分";
		private const string COMMENT_PITCHINGHR            = "投手被全壘打數";
		private const string COMMENT_PITCHINGBB            = "投手四壞數";
		private const string COMMENT_PITCHINGSO            = "投手三振數";
		private const string COMMENT_PITCHINGERA           = "防禦率";
		private const string COMMENT_FIELDINGSB            = "捕手被盜壘數";
		private const string COMMENT_FIELDINGCS            = "捕手阻殺數";
		private const string COMMENT_FIELDINGE             = "守備失誤數";
		private const string COMMENT_GAMEDAY               = "比賽的日期";

		/// <summary>
		/// Rows of {code, identifier}. Lookups compare column 0 and return column 1 of the first
		/// matching row, so a second row with the same code could never be reached. IsValidGameType
		/// consults only this table.
		/// </summary>
		private static readonly string[][] GAMETYPE_NAMES = new string[][] {
			new string[]{GAMETYPE_BATTLE                   , "Battle"                    },
			new string[]{GAMETYPE_QUEST                    , "Quest"                     },
			new string[]{GAMETYPE_QUESTBOSS                , "QuestBoss"                 },
			new string[]{GAMETYPE_QUESTFAST                , "QuestFast"                 },
			new string[]{GAMETYPE_QUESTDAY                 , "QuestDay"                  },
			new string[]{GAMETYPE_ELITE                    , "Elite"                     }
		};
		/// <summary>
		/// Same {code, text} layout as GAMETYPE_NAMES but read only by GetCommentOfGameType. The
		/// two tables are searched independently, so a code added to one and not the other ends up
		/// with a name and no comment, or a comment and no name.
		/// </summary>
		private static readonly string[][] GAMETYPE_COMMENTS = new string[][] {
			new string[]{GAMETYPE_BATTLE                   , "對戰"                      },
			new string[]{GAMETYPE_QUEST                    , "關卡"                      },
			new string[]{GAMETYPE_QUESTBOSS                , "Boss"                      },
			new string[]{GAMETYPE_QUESTFAST                , "關卡快速比賽"              },
			new string[]{GAMETYPE_QUESTDAY                 , "每天關卡統計"              },
			new string[]{GAMETYPE_ELITE                    , "精英關卡"                  }
		};

		#endregion

		#region ==============================[成員變數]

		/// <summary>
		/// Also serves as the primary key: GetPrimaryKey and SetPrimaryKey read and write this same
		/// field.
		/// </summary>
		private string               teamStateID;                      // 球隊狀態ID
		private string               gameType;                         // 比賽類型
		private string               teamID;                           // 球隊ID
		private string               gameID;                           // 比賽ID
		/// <summary>
		/// Counts start at 0, and ToJSON treats 0 as absent and leaves the key out.
		/// </summary>
		private long                 w;                                // 勝
		private long                 l;                                // 敗
		private long                 g;                                // 比賽數
		/// <summary>
		/// The rate fields (this one, hittingAVG, hittingSLG, pitchingIP and pitchingERA) are
		/// strings stored as received. Nothing here derives them from the counts, so changing w or
		/// l does not update wPCT.
		/// </summary>
		private string               wPCT;                             // 勝率
		private long                 hittingPA;                        // 打者打席
		private long                 hittingAB;                        // 打者打數
		private long                 hittingR;                         // 打者得分
		private long                 hittingH;                         // 打者安打
		private long                 hittingHit2B;                     // 打者二壘安打數
		private long                 hittingHit3B;                     // 打者三壘安打數
		private long                 hittingHR;                        // 打者全壘打數
		private long                 hittingRBI;                       // 打者打點數
		private long                 hittingBB;                        // 打者四壞數
		private long                 hittingSO;                        // 打者三振數
		private long                 hittingSB;                        // 打者盜壘數
		private long                 hittingCS;                        // 打者盜壘刺殺數
		private long                 hittingSF;                        // 打者高飛犧牲打數
		private long                 hittingTB;                        // 打者壘打數
		private long                 hittingDP;                        // 打者雙殺數
		private string               hittingAVG;                       // 打擊率
		private string               hittingSLG;                       // 長打率
		private long                 pitchingSV;                       // 投手救援次數
		private long                 pitchingSHO;                      // 投手完封次數
		private long                 pitchingIpInt;                    // 投手投球局數
		private long                 pitchingIpPoint;                  // 投手投球局數
		private string               pitchingIP;                       // 局數
		private long                 pitchingH;                        // 投手安打數
		private long                 pitchingR;                        // 投手得分數
		private long                 pitchingER;                       // 投手自責分
		private long                 pitchingHR;                       // 投手被全壘打數
		private long                 pitchingBB;                       // 投手四壞數
		private long                 pitchingSO;                       // 投手三振數
		private string               pitchingERA;                      // 防禦率
		private long                 fieldingSB;                       // 捕手被盜壘數
		private long                 fieldingCS;                       // 捕手阻殺數
		private long                 fieldingE;                        // 守備失誤數
		/// <summary>
		/// DateTime is a value type, so this is never null. An instance that never had it set holds
		/// default(DateTime), and ToJSON still converts and writes that value.
		/// </summary>
		private DateTime             gameDay;                          // 比賽的日期

		#endregion

		#region ==============================[簡易工廠]

		/// <summary>
		/// 建構庚式
		/// </summary>
		public TeamStatsVO()
		{
		}

		/// <summary>
		/// 建構庚式 by clone
		/// </summary>
		/// <param name="vo"></param>
		public TeamStatsVO(TeamStatsVO vo)
		{
			// Copy reads through vo's properties starting with TeamStateID, so passing null throws
			// a NullReferenceException before any field of this instance is set.
			Copy(vo);
		}

		/// <summary>
		/// 建構庚式 by json string
		/// </summary>
		/// <param name="jsonText"></param>
		public TeamStatsVO(string jsonText) : this(new JsonObject(jsonText)) {}

		/// <summary>
		/// 建構庚式 by JsonObject
		/// </summary>
		/// <param name="json"></param>
		public TeamStatsVO(JsonObject json)
		{
			// FromJSON assigns every field, so the new instance holds only what the JsonObject
			// supplies through OptString and OptLong.
			FromJSON(json);
		}

		#endregion

		#region ==============================[序列化/反序列化]

		/// <summary>
		/// 反序列化設定
		/// </summary>
		/// <param name="json"></param>
		protected void FromJSON(JsonObject json)
		{
			// GameDay is read as a raw long into this temporary and converted only after the other
			// fields are read, keeping the wire number apart from the DateTime field.
			long    tmp_GameDay               = default(long);

			// Strings are read with OptString and counts with OptLong, and whatever those return
			// for a missing key is stored as is. Nothing here checks that gameType is a known code
			// or that totals are non-negative.
			teamStateID                       = json.OptString(JSON_TEAMSTATEID);
			gameType                          = json.OptString(JSON_GAMETYPE);
			teamID                            = json.OptString(JSON_TEAMID);
			gameID                            = json.OptString(JSON_GAMEID);
			w                                 = json.OptLong  (JSON_W);
			l                                 = json.OptLong  (JSON_L);
			g                                 = json.OptLong  (JSON_G);
			wPCT                              = json.OptString(JSON_WPCT);
			hittingPA                         = json.OptLong  (JSON_HITTINGPA);
			hittingAB                         = json.OptLong  (JSON_HITTINGAB);
			hittingR                          = json.OptLong  (JSON_HITTINGR);
			hittingH                          = json.OptLong  (JSON_HITTINGH);
			hittingHit2B                      = json.OptLong  (JSON_HITTINGHIT2B);
			hittingHit3B                      = json.OptLong  (JSON_HITTINGHIT3B);
			hittingHR                         = json.OptLong  (JSON_HITTINGHR);
			hittingRBI                        = json.OptLong  (JSON_HITTINGRBI);
			hittingBB                         = json.OptLong  (JSON_HITTINGBB);
			hittingSO                         = json.OptLong  (JSON_HITTINGSO);
			hittingSB                         = json.OptLong  (JSON_HITTINGSB);
			hittingCS                         = json.OptLong  (JSON_HITTINGCS);
			hittingSF                         = json.OptLong  (JSON_HITTINGSF);
			hittingTB                         = json.OptLong  (JSON_HITTINGTB);
			hittingDP                         = json.OptLong  (JSON_HITTINGDP);
			hittingAVG                        = json.OptString(JSON_HITTINGAVG);
			hittingSLG                        = json.OptString(JSON_HITTINGSLG);
			pitchingSV                        = json.OptLong  (JSON_PITCHINGSV);
			pitchingSHO                       = json.OptLong  (JSON_PITCHINGSHO);
			pitchingIpInt                     = json.OptLong  (JSON_PITCHINGIPINT);
			pitchingIpPoint                   = json.OptLong  (JSON_PITCHINGIPPOINT);
			pitchingIP                        = json.OptString(JSON_PITCHINGIP);
			pitchingH                         = json.OptLong  (JSON_PITCHINGH);
			pitchingR                         = json.OptLong  (JSON_PITCHINGR);
			pitchingER                        = json.OptLong  (JSON_PITCHINGER);
			pitchingHR                        = json.OptLong  (JSON_PITCHINGHR);
			pitchingBB                        = json.OptLong  (JSON_PITCHINGBB);
			pitchingSO                        = json.OptLong  (JSON_PITCHINGSO);
			pitchingERA                       = json.OptString(JSON_PITCHINGERA);
			fieldingSB                        = json.OptLong  (JSON_FIELDINGSB);
			fieldingCS                        = json.OptLong  (JSON_FIELDINGCS);
			fieldingE                         = json.OptLong  (JSON_FIELDINGE);
			tmp_GameDay                       = json.OptLong  (JSON_GAMEDAY);

			// UnixToCSharpTime turns the raw long into the DateTime kept in gameDay. ToJSON
			// reverses this with CSharpToUnixTime.
			gameDay                           = UnixToCSharpTime(tmp_GameDay);
		}

		/// <summary>
		/// 序列化 (null 字串與 0 值不輸出)
		/// </summary>
		/// <returns></returns>
		public JsonObject ToJSON()
		{
			// A new JsonObject is built on each call, filled with strings, longs and one converted
			// date. Changes a caller makes to it do not reach this instance's fields.
			JsonObject json = new JsonObject();

			// Strings are skipped only when null, so an empty string is still written. Counts are
			// skipped only when exactly 0, so negative values are written. For example, w = 3 and
			// l = 0 give a W entry and no L entry.
			if( teamStateID != null )    json.Add(JSON_TEAMSTATEID,     teamStateID);
			if( gameType != null )       json.Add(JSON_GAMETYPE,        gameType);
			if( teamID != null )         json.Add(JSON_TEAMID,          teamID);
			if( gameID != null )         json.Add(JSON_GAMEID,          gameID);
			if( w != 0L )                json.Add(JSON_W,               w);
			if( l != 0L )                json.Add(JSON_L,               l);
			if( g != 0L )                json.Add(JSON_G,               g);
			if( wPCT != null )           json.Add(JSON_WPCT,            wPCT);
			if( hittingPA != 0L )        json.Add(JSON_HITTINGPA,       hittingPA);
			if( hittingAB != 0L )        json.Add(JSON_HITTINGAB,       hittingAB);
			if( hittingR != 0L )         json.Add(JSON_HITTINGR,        hittingR);
			if( hittingH != 0L )         json.Add(JSON_HITTINGH,        hittingH);
			if( hittingHit2B != 0L )     json.Add(JSON_HITTINGHIT2B,    hittingHit2B);
			if( hittingHit3B != 0L )     json.Add(JSON_HITTINGHIT3B,    hittingHit3B);
			if( hittingHR != 0L )        json.Add(JSON_HITTINGHR,       hittingHR);
			if( hittingRBI != 0L )       json.Add(JSON_HITTINGRBI,      hittingRBI);
			if( hittingBB != 0L )        json.Add(JSON_HITTINGBB,       hittingBB);
			if( hittingSO != 0L )        json.Add(JSON_HITTINGSO,       hittingSO);
			if( hittingSB != 0L )        json.Add(JSON_HITTINGSB,       hittingSB);
			if( hittingCS != 0L )        json.Add(JSON_HITTINGCS,       hittingCS);
			if( hittingSF != 0L )        json.Add(JSON_HITTINGSF,       hittingSF);
			if( hittingTB != 0L )        json.Add(JSON_HITTINGTB,       hittingTB);
			if( hittingDP != 0L )        json.Add(JSON_HITTINGDP,       hittingDP);
			if( hittingAVG != null )     json.Add(JSON_HITTINGAVG,      hittingAVG);
			if( hittingSLG != null )     json.Add(JSON_HITTINGSLG,      hittingSLG);
			if( pitchingSV != 0L )       json.Add(JSON_PITCHINGSV,      pitchingSV);
			if( pitchingSHO != 0L )      json.Add(JSON_PITCHINGSHO,     pitchingSHO);
			if( pitchingIpInt != 0L )    json.Add(JSON_PITCHINGIPINT,   pitchingIpInt);
			if( pitchingIpPoint != 0L )  json.Add(JSON_PITCHINGIPPOINT, pitchingIpPoint);
			if( pitchingIP != null )     json.Add(JSON_PITCHINGIP,      pitchingIP);
			if( pitchingH != 0L )        json.Add(JSON_PITCHINGH,       pitchingH);
			if( pitchingR != 0L )        json.Add(JSON_PITCHINGR,       pitchingR);
			if( pitchingER != 0L )       json.Add(JSON_PITCHINGER,      pitchingER);
			if( pitchingHR != 0L )       json.Add(JSON_PITCHINGHR,      pitchingHR);
			if( pitchingBB != 0L )       json.Add(JSON_PITCHINGBB,      pitchingBB);
			if( pitchingSO != 0L )       json.Add(JSON_PITCHINGSO,      pitchingSO);
			if( pitchingERA != null )    json.Add(JSON_PITCHINGERA,     pitchingERA);
			if( fieldingSB != 0L )       json.Add(JSON_FIELDINGSB,      fieldingSB);
			if( fieldingCS != 0L )       json.Add(JSON_FIELDINGCS,      fieldingCS);
			if( fieldingE != 0L )        json.Add(JSON_FIELDINGE,       fieldingE);

			// GameDay is written unconditionally, so the output has at least this key even for a
			// freshly constructed, empty instance.
			json.Add(JSON_GAMEDAY, CSharpToUnixTime(gameDay));

			return json;
		}

		/// <summary>
		/// 複製 (deep copy)
		/// </summary>
		/// <param name="vo"></param>
		public void Copy(TeamStatsVO vo)
		{
			// Strings are immutable and the other fields are long or DateTime values, so these
			// plain assignments make an independent copy: after Copy, changing either object
			// leaves the other unchanged. Every field is overwritten, including teamStateID, so
			// the target also takes the source's primary key.
			teamStateID                       = vo.TeamStateID;
			gameType                          = vo.GameType;
			teamID                            = vo.TeamID;
			gameID                            = vo.GameID;
			w                                 = vo.W;
			l                                 = vo.L;
			g                                 = vo.G;
			wPCT                              = vo.WPCT;
			hittingPA                         = vo.HittingPA;
			hittingAB                         = vo.HittingAB;
			hittingR                          = vo.HittingR;
			hittingH                          = vo.HittingH;
			hittingHit2B                      = vo.HittingHit2B;
			hittingHit3B                      = vo.HittingHit3B;
			hittingHR                         = vo.HittingHR;
			hittingRBI                        = vo.HittingRBI;
			hittingBB                         = vo.HittingBB;
			hittingSO                         = vo.HittingSO;
			hittingSB                         = vo.HittingSB;
			hittingCS                         = vo.HittingCS;
			hittingSF                         = vo.HittingSF;
			hittingTB                         = vo.HittingTB;
			hittingDP                         = vo.HittingDP;
			hittingAVG                        = vo.HittingAVG;
			hittingSLG                        = vo.HittingSLG;
			pitchingSV                        = vo.PitchingSV;
			pitchingSHO                       = vo.PitchingSHO;
			pitchingIpInt                     = vo.PitchingIpInt;
			pitchingIpPoint                   = vo.PitchingIpPoint;
			pitchingIP                        = vo.PitchingIP;
			pitchingH                         = vo.PitchingH;
			pitchingR                         = vo.PitchingR;
			pitchingER                        = vo.PitchingER;
			pitchingHR                        = vo.PitchingHR;
			pitchingBB                        = vo.PitchingBB;
			pitchingSO                        = vo.PitchingSO;
			pitchingERA                       = vo.PitchingERA;
			fieldingSB                        = vo.FieldingSB;
			fieldingCS                        = vo.FieldingCS;
			fieldingE                         = vo.FieldingE;
			gameDay                           = vo.GameDay;
		}

		#endregion

		#region ==============================[方法]

		/// <summary>
		/// 取得主索引值的索引鍵值
		/// </summary>
		/// <returns></returns>
		public string GetPrimaryKey()
		{
			// Returns the same field as the TeamStateID property. An instance built with the
			// parameterless constructor and never assigned returns null.
			return teamStateID;
		}

		/// <summary>
		/// 設定主索引值的索引鍵值
		/// </summary>
		/// <param name="key"></param>
		public void SetPrimaryKey(string key)
		{
			// Has the same effect as the TeamStateID setter. It does not check for null or compare
			// the key against other instances.
			teamStateID = key;
		}

		#endregion

		#region ==============================[屬性]

		/// <summary>
		/// 球隊狀態ID<br />
		/// 必填的
		/// </summary>
		public string TeamStateID
		{
			get{ return teamStateID; }
			set{ teamStateID = value; }
		}

		/// <summary>
		/// 比賽類型<br />
		/// 必填的
		/// </summary>
		public string GameType
		{
			// The setter accepts any string. Use IsValidGameType to confirm a value is one of the
			// GAMETYPE_ codes before assigning it.
			get{ return gameType; }
			set{ gameType = value; }
		}

		/// <summary>
		/// 測試 gameType 是否為「對戰」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeBattle()
		{
			// Equals is called on the constant rather than on gameType, so a null gameType returns
			// false instead of throwing. The other IsGameType checks below follow the same
			// pattern.
			return TeamStatsVO.GAMETYPE_BATTLE.Equals(gameType);
		}

		/// <summary>
		/// 測試 gameType 是否為「關卡」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeQuest()
		{
			return TeamStatsVO.GAMETYPE_QUEST.Equals(gameType);
		}

		/// <summary>
		/// 測試 gameType 是否為「Boss」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeQuestBoss()
		{
			return TeamStatsVO.GAMETYPE_QUESTBOSS.Equals(gameType);
		}

		/// <summary>
		/// 測試 gameType 是否為「關卡快速比賽」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeQuestFast()
		{
			return TeamStatsVO.GAMETYPE_QUESTFAST.Equals(gameType);
		}

		/// <summary>
		/// 測試 gameType 是否為「每天關卡統計」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeQuestDay()
		{
			return TeamStatsVO.GAMETYPE_QUESTDAY.Equals(gameType);
		}

		/// <summary>
		/// 測試 gameType 是否為「精英關卡」
		/// </summary>
		/// <returns></returns>
		public bool IsGameTypeElite()
		{
			return TeamStatsVO.GAMETYPE_ELITE.Equals(gameType);
		}

		/// <summary>
		/// 取得 gameType 的識別名稱<br />
		/// 若 gameType 值不存在會傳回 null
		/// </summary>
		/// <returns></returns>
		public string GetNameOfGameType()
		{
			// Linear scan of the six rows. For example, gameType "03" matches the fourth row and
			// returns "QuestFast", while "3" or null matches no row and falls through to null.
			string[][] map = TeamStatsVO.GAMETYPE_NAMES;

			for(int i=0; i<map.Length; i++)
			{
				// Equals is called on the table code, so a null gameType compares false and does
				// not throw.
				if( map[i][0].Equals(gameType) )
					return map[i][1];
			}

			return null;
		}

		/// <summary>
		/// 測試數值是否存在 gameType 麼舉體系中
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool IsValidGameType(string value)
		{
			// Checks membership in GAMETYPE_NAMES only: "05" returns true and "06" returns false.
			// Because the method is static, it can check a value before that value is assigned to
			// GameType.
			string[][] map = TeamStatsVO.GAMETYPE_NAMES;

			for(int i=0; i<map.Length; i++)
			{
				if( map[i][0].Equals(value) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// 取得 gameType 的註解說明<br />
		/// 若 gameType 值不存在會傳回 null
		/// </summary>
		/// <returns></returns>
		public string GetCommentOfGameType()
		{
			// Passes the instance's current gameType to the static overload, so the result follows
			// whatever the GameType setter or FromJSON last stored.
			return GetCommentOfGameType(gameType);
		}

		/// <summary>
		/// 取得 gameType 的註解說明<br />
		/// 若數值不存在會傳回 null
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string GetCommentOfGameType(string value)
		{
			// The same scan as GetNameOfGameType, run over GAMETYPE_COMMENTS. For example, "00"
			// returns the first row's text, and an unknown or null value returns null.
			string[][] map = TeamStatsVO.GAMETYPE_COMMENTS;

			for(int i=0; i<map.Length; i++)
			{
				if( map[i][0].Equals(value) )
					return map[i][1];
			}

			return null;
		}

		/// <summary>
		/// 球隊ID<br />
		/// 必填的
		/// </summary>
		public string TeamID
		{
			// TeamID and GameID are marked required in their summaries, but neither the setters
			// nor FromJSON enforce this. A null value is simply left out of ToJSON's output.
			get{ return teamID; }
			set{ teamID = value; }
		}

		/// <summary>
		/// 比賽ID<br />
		/// 必填的
		/// </summary>
		public string GameID
		{
			get{ return gameID; }
			set{ gameID = value; }
		}

		/// <summary>
		/// 勝
		/// </summary>
		public long W
		{
			// W, L and G are independent counts. Setting one does not adjust the others or WPCT.
			get{ return w; }
			set{ w = value; }
		}

		/// <summary>
		/// 敗
		/// </summary>
		public long L
		{
			get{ return l; }
			set{ l = value; }
		}

		/// <summary>
		/// 比賽數
		/// </summary>
		public long G
		{
			get{ return g; }
			set{ g = value; }
		}

		/// <summary>
		/// 勝率
		/// </summary>
		public string WPCT
		{
			get{ return wPCT; }
			set{ wPCT = value; }
		}

		/// <summary>
		/// 打者打席
		/// </summary>
		public long HittingPA
		{
			get{ return hittingPA; }
			set{ hittingPA = value; }
		}

		/// <summary>
		/// 打者打數
		/// </summary>
		public long HittingAB
		{
			get{ return hittingAB; }
			set{ hittingAB = value; }
		}

		/// <summary>
		/// 打者得分
		/// </summary>
		public long HittingR
		{
			get{ return hittingR; }
			set{ hittingR = value; }
		}

		/// <summary>
		/// 打者安打
		/// </summary>
		public long HittingH
		{
			get{ return hittingH; }
			set{ hittingH = value; }
		}

		/// <summary>
		/// 打者二壘安打數
		/// </summary>
		public long HittingHit2B
		{
			get{ return hittingHit2B; }
			set{ hittingHit2B = value; }
		}

		/// <summary>
		/// 打者三壘安打數
		/// </summary>
		public long HittingHit3B
		{
			get{ return hittingHit3B; }
			set{ hittingHit3B = value; }
		}

		/// <summary>
		/// 打者全壘打數
		/// </summary>
		public long HittingHR
		{
			get{ return hittingHR; }
			set{ hittingHR = value; }
		}

		/// <summary>
		/// 打者打點數
		/// </summary>
		public long HittingRBI
		{
			get{ return hittingRBI; }
			set{ hittingRBI = value; }
		}

		/// <summary>
		/// 打者四壞數
		/// </summary>
		public long HittingBB
		{
			get{ return hittingBB; }
			set{ hittingBB = value; }
		}

		/// <summary>
		/// 打者三振數
		/// </summary>
		public long HittingSO
		{
			get{ return hittingSO; }
			set{ hittingSO = value; }
		}

		/// <summary>
		/// 打者盜壘數
		/// </summary>
		public long HittingSB
		{
			get{ return hittingSB; }
			set{ hittingSB = value; }
		}

		/// <summary>
		/// 打者盜壘刺殺數
		/// </summary>
		public long HittingCS
		{
			get{ return hittingCS; }
			set{ hittingCS = value; }
		}

		/// <summary>
		/// 打者高飛犧牲打數
		/// </summary>
		public long HittingSF
		{
			get{ return hittingSF; }
			set{ hittingSF = value; }
		}

		/// <summary>
		/// 打者壘打數
		/// </summary>
		public long HittingTB
		{
			get{ return hittingTB; }
			set{ hittingTB = value; }
		}

		/// <summary>
		/// 打者雙殺數
		/// </summary>
		public long HittingDP
		{
			get{ return hittingDP; }
			set{ hittingDP = value; }
		}

		/// <summary>
		/// 打擊率
		/// </summary>
		public string HittingAVG
		{
			// Stored text only: assigning HittingH or HittingAB does not recompute this value.
			get{ return hittingAVG; }
			set{ hittingAVG = value; }
		}

		/// <summary>
		/// 長打率
		/// </summary>
		public string HittingSLG
		{
			get{ return hittingSLG; }
			set{ hittingSLG = value; }
		}

		/// <summary>
		/// 投手救援次數
		/// </summary>
		public long PitchingSV
		{
			get{ return pitchingSV; }
			set{ pitchingSV = value; }
		}

		/// <summary>
		/// 投手完封次數
		/// </summary>
		public long PitchingSHO
		{
			get{ return pitchingSHO; }
			set{ pitchingSHO = value; }
		}

		/// <summary>
		/// 投手投球局數
		/// </summary>
		public long PitchingIpInt
		{
			// PitchingIpInt, PitchingIpPoint and PitchingIP are set separately, with no link
			// between them here. A caller who changes one must update the others if they are meant
			// to agree.
			get{ return pitchingIpInt; }
			set{ pitchingIpInt = value; }
		}

		/// <summary>
		/// 投手投球局數
		/// </summary>
		public long PitchingIpPoint
		{
			get{ return pitchingIpPoint; }
			set{ pitchingIpPoint = value; }
		}

		/// <summary>
		/// 局數
		/// </summary>
		public string PitchingIP
		{
			get{ return pitchingIP; }
			set{ pitchingIP = value; }
		}

		/// <summary>
		/// 投手安打數
		/// </summary>
		public long PitchingH
		{
			get{ return pitchingH; }
			set{ pitchingH = value; }
		}

		/// <summary>
		/// 投手得分數
		/// </summary>
		public long PitchingR
		{
			get{ return pitchingR; }
			set{ pitchingR = value; }
		}

		/// <summary>
		/// 投手自責分
		/// </summary>
		public long PitchingER
		{
			get{ return pitchingER; }
			set{ pitchingER = value; }
		}

		/// <summary>
		/// 投手被全壘打數
		/// </summary>
		public long PitchingHR
		{
			get{ return pitchingHR; }
			set{ pitchingHR = value; }
		}

		/// <summary>
		/// 投手四壞數
		/// </summary>
		public long PitchingBB
		{
			get{ return pitchingBB; }
			set{ pitchingBB = value; }
		}

		/// <summary>
		/// 投手三振數
		/// </summary>
		public long PitchingSO
		{
			get{ return pitchingSO; }
			set{ pitchingSO = value; }
		}

		/// <summary>
		/// 防禦率
		/// </summary>
		public string PitchingERA
		{
			// Stored text only: PitchingER and the innings fields are not used here to derive it.
			get{ return pitchingERA; }
			set{ pitchingERA = value; }
		}

		/// <summary>
		/// 捕手被盜壘數
		/// </summary>
		public long FieldingSB
		{
			get{ return fieldingSB; }
			set{ fieldingSB = value; }
		}

		/// <summary>
		/// 捕手阻殺數
		/// </summary>
		public long FieldingCS
		{
			get{ return fieldingCS; }
			set{ fieldingCS = value; }
		}

		/// <summary>
		/// 守備失誤數
		/// </summary>
		public long FieldingE
		{
			get{ return fieldingE; }
			set{ fieldingE = value; }
		}

		/// <summary>
		/// 比賽的日期<br />
		/// 必填的
		/// </summary>
		public DateTime GameDay
		{
			// The value set here is what ToJSON converts with CSharpToUnixTime and always writes
			// under the GameDay key.
			get{ return gameDay; }
			set{ gameDay = value; }
		}

		#endregion
	}
}
