/*
 * Holds one statistics record (identifiers, counting fields, rate strings, a game-type code, a
 * game day and an optional nested PlayerVO) and converts it to and from a JsonObject. An instance
 * is built empty, copied from another instance, or parsed from JSON text or a JsonObject, and
 * parsing goes through FromJSON. ToJSON writes the same keys back, but skips null strings and zero
 * counts. The game type is a two-digit string code. Two parallel tables give an English name and a
 * display comment for each code. HittingStatsID doubles as the primary key.
 */
using System;

namespace ServerUtils.VO
{
	public class HittingStatsVO : BaseVO
	{
		/// <summary>
		/// Wire keys shared by FromJSON and ToJSON, so renaming one changes both the keys that are
		/// read and the keys that are written; they are protected so subclasses see the same names.
		/// </summary>
		protected const string JSON_HITTINGSTATSID	= "HittingStatsID";
		protected const string JSON_GAMETYPE	= "GameType";
		protected const string JSON_TEAMID	= "TeamID";
		protected const string JSON_PLAYERID	= "PlayerID";
		protected const string JSON_GAMEID	= "GameID";
		protected const string JSON_G	= "G";
		protected const string JSON_PA	= "PA";
		protected const string JSON_AB	= "AB";
		protected const string JSON_R	= "R";
		protected const string JSON_H	= "H";
		protected const string JSON_HIT2B	= "Hit2B";
		protected const string JSON_HIT3B	= "Hit3B";
		protected const string JSON_HR	= "HR";
		protected const string JSON_RBI	= "RBI";
		protected const string JSON_BB	= "BB";
		protected const string JSON_SO	= "SO";
		protected const string JSON_SB	= "SB";
		protected const string JSON_CS	= "CS";
		protected const string JSON_SF	= "SF";
		protected const string JSON_TB	= "TB";
		protected const string JSON_DP	= "DP";
		protected const string JSON_AVG	= "AVG";
		protected const string JSON_OBP	= "OBP";
		protected const string JSON_SLG	= "SLG";
		protected const string JSON_OPS	= "OPS";
		protected const string JSON_CATCHERSB	= "CatcherSB";
		protected const string JSON_CATCHERCS	= "CatcherCS";
		protected const string JSON_E	= "E";
		protected const string JSON_GAMEDAY	= "GameDay";
		protected const string JSON_PLAYERID_VO	= "PlayerIDVo";
		/// <summary>
		/// Game-type codes are compared as exact strings, so "0" or "00 " match none of them. A new
		/// code also needs rows in GAMETYPE_NAMES and GAMETYPE_COMMENTS, or IsValidGameType and the
		/// name and comment lookups will not recognise it.
		/// </summary>
		public const string GAMETYPE_BATTLE = "00"; // 對戰
		public const string GAMETYPE_QUEST = "01"; // 關卡
		public const string GAMETYPE_QUESTBOSS = "02"; // Boss
		public const string GAMETYPE_QUESTFAST = "03"; // 關卡快速比賽
		public const string GAMETYPE_QUESTDAY = "04"; // 每天關卡統計
		public const string GAMETYPE_ELITE = "05"; // 精英關卡
		private const string COMMENT_HITTINGSTATSID = "HittingStatsID";
		private const string COMMENT_GAMETYPE = "比賽類型";
		private const string COMMENT_TEAMID = "TeamID";
		private const string COMMENT_PLAYERID = "PlayerID";
		private const string COMMENT_GAMEID = "GameID";
		private const string COMMENT_G = "出場數";
		private const string COMMENT_PA = "打席";
		private const string COMMENT_AB = "打數";
		private const string COMMENT_R = "得分";
		private const string COMMENT_H = "安打";
		private const string COMMENT_HIT2B = "二壘安打";
		private const string COMMENT_HIT3B = "三壘安打";
		private const string COMMENT_HR = "全壘打";
		private const string COMMENT_RBI = "打點";
		private const string COMMENT_BB = "四壞";
		private const string COMMENT_SO = "三振";
		private const string COMMENT_SB = "盜壘";
		private const string COMMENT_CS = "盜壘刺";
		private const string COMMENT_SF = "高飛犧牲打";
		private const string COMMENT_TB = "壘打數";
		private const string COMMENT_DP = "雙殺";
		private const string COMMENT_AVG = "打擊率";
		private const string COMMENT_OBP = "上壘率";
		private const string COMMENT_SLG = "長打率";
		private const string COMMENT_OPS = "攻擊指數";
		private const string COMMENT_CATCHERSB = "捕手被盜壘";
		private const string COMMENT_CATCHERCS = "捕手阻殺";
		private const string COMMENT_E = "失誤";
		private const string COMMENT_GAMEDAY = "比賽的日期";
		
		
		/// <summary>
		/// String fields stay null until set, and ToJSON treats null as absent.
		/// </summary>
		private string hittingStatsID;
		private string gameType;
		private string teamID;
		private string playerID;
		private string gameID;
		/// <summary>
		/// Counting fields default to 0, and ToJSON treats 0 as absent.
		/// </summary>
		private long g;
		private long pA;
		private long aB;
		private long r;
		private long h;
		private long hit2B;
		private long hit3B;
		private long hR;
		private long rBI;
		private long bB;
		private long sO;
		private long sB;
		private long cS;
		private long sF;
		/// <summary>
		/// Stored exactly as received; nothing in this class derives it from Hit2B, Hit3B, HR or H.
		/// </summary>
		private long tB;
		private long dP;
		/// <summary>
		/// The rate values are kept as text and are never computed from H, AB, BB or SF here. They
		/// hold whatever FromJSON or a setter put in.
		/// </summary>
		private string aVG;
		private string oBP;
		private string sLG;
		private string oPS;
		private long catcherSB;
		private long catcherCS;
		private long e;
		/// <summary>
		/// Left at DateTime.MinValue when the record is built empty, yet ToJSON still converts and
		/// writes it.
		/// </summary>
		private DateTime gameDay;
		/// <summary>
		/// Optional nested record; null unless the JSON carried the PlayerIDVo object or the
		/// property was set.
		/// </summary>
		private PlayerVO playerIDVo;
		

		#region Constructor

		/// <summary>
		/// Leaves every field at its type default: null strings, zero longs, DateTime.MinValue and
		/// a null PlayerVO.
		/// </summary>
		public HittingStatsVO()
		{
		}
		
		/// <summary>
		/// Delegates to Copy, so a null vo throws a NullReferenceException and the new instance
		/// shares vo's PlayerVO object.
		/// </summary>
		public HittingStatsVO( HittingStatsVO vo )
		{
			Copy( vo );
		}
		
		/// <summary>
		/// Parses the text into a JsonObject first, then runs the JsonObject constructor, so both
		/// paths fill fields the same way.
		/// </summary>
		public HittingStatsVO( string jsonText ) : this( new JsonObject( jsonText ) )
		{
		}
		
		public HittingStatsVO( JsonObject json )
		{
			FromJSON( json );
		}
		
		#endregion
		
		#region 下列code為 FromJSON() 的支援代碼
		
		// GameType的名稱
		private static readonly string[][] GAMETYPE_NAMES = new string[][] {
			new string[] { GAMETYPE_BATTLE, "Battle" },
			new string[] { GAMETYPE_QUEST, "Quest" },
			new string[] { GAMETYPE_QUESTBOSS, "QuestBoss" },
			new string[] { GAMETYPE_QUESTFAST, "QuestFast" },
			new string[] { GAMETYPE_QUESTDAY, "QuestDay" },
			new string[] { GAMETYPE_ELITE, "Elite" },			
		};
		
		// GameType的註解
		private static readonly string[][] GAMETYPE_COMMENTS = new string[][] {
			new string[] { GAMETYPE_BATTLE, "對戰" },
			new string[] { GAMETYPE_QUEST, "關卡" },
			new string[] { GAMETYPE_QUESTBOSS, "Boss" },
			new string[] { GAMETYPE_QUESTFAST, "關卡快速比賽" },
			new string[] { GAMETYPE_QUESTDAY, "每天關卡統計" },
			new string[] { GAMETYPE_ELITE, "精英關卡" },
		};
		
		/// <summary>
		/// Reads every key in a fixed order. Strings come through OptString and counts through
		/// OptLong, so a missing key yields whatever those helpers return rather than an exception
		/// raised here.
		/// </summary>
		protected void FromJSON( JsonObject json )
		{
			long longValue = 0;
			hittingStatsID = json.OptString( JSON_HITTINGSTATSID );
			gameType = json.OptString( JSON_GAMETYPE );
			teamID = json.OptString( JSON_TEAMID );
			playerID = json.OptString( JSON_PLAYERID );
			gameID = json.OptString( JSON_GAMEID );
			g = json.OptLong( JSON_G );
			pA = json.OptLong( JSON_PA );
			aB = json.OptLong( JSON_AB );
			r = json.OptLong( JSON_R );
			h = json.OptLong( JSON_H );
			hit2B = json.OptLong( JSON_HIT2B );
			hit3B = json.OptLong( JSON_HIT3B );
			hR = json.OptLong( JSON_HR );
			rBI = json.OptLong( JSON_RBI );
			bB = json.OptLong( JSON_BB );
			sO = json.OptLong( JSON_SO );
			sB = json.OptLong( JSON_SB );
			cS = json.OptLong( JSON_CS );
			sF = json.OptLong( JSON_SF );
			tB = json.OptLong( JSON_TB );
			dP = json.OptLong( JSON_DP );
			aVG = json.OptString( JSON_AVG );
			oBP = json.OptString( JSON_OBP );
			sLG = json.OptString( JSON_SLG );
			oPS = json.OptString( JSON_OPS );
			catcherSB = json.OptLong( JSON_CATCHERSB );
			catcherCS = json.OptLong( JSON_CATCHERCS );
			e = json.OptLong( JSON_E );
			// GameDay travels as a long and is turned into a DateTime by the base helper
			// UnixToCSharpTime, the inverse pairing of CSharpToUnixTime in ToJSON.
			longValue = json.OptLong( JSON_GAMEDAY );
			gameDay = UnixToCSharpTime( longValue );
			
			JsonObject subJson = null;
			subJson = json.OptJsonObject( JSON_PLAYERID_VO );
			// playerIDVo is assigned only when the nested object exists. On a fresh instance it
			// therefore stays null, and an earlier value is not cleared when the key is missing.
			if ( subJson != null )
			{
				playerIDVo = new PlayerVO( subJson );
			}
		}
		#endregion
		
		#region 下列code為 ToJSON() 的支援代碼
		/// <summary>
		/// Builds a new JsonObject on each call. For example, with H = 2, AB = 0, AVG null and no
		/// PlayerVO, the result holds "H" and "GameDay" but neither "AB" nor "AVG". A stored zero
		/// and a missing key thus look the same to a reader.
		/// </summary>
		public JsonObject ToJSON()
		{
			JsonObject json = new JsonObject();
			if ( this.hittingStatsID != null )
			{
				json.Add( JSON_HITTINGSTATSID, this.hittingStatsID );
			}
			if ( this.gameType != null )
			{
				json.Add( JSON_GAMETYPE, this.gameType );
			}
			if ( this.teamID != null )
			{
				json.Add( JSON_TEAMID, this.teamID );
			}
			if ( this.playerID != null )
			{
				json.Add( JSON_PLAYERID, this.playerID );
			}
			if ( this.gameID != null )
			{
				json.Add( JSON_GAMEID, this.gameID );
			}
			if ( this.g != 0 )
			{
				json.Add( JSON_G, this.g );
			}
			if ( this.pA != 0 )
			{
				json.Add( JSON_PA, this.pA );
			}
			if ( this.aB != 0 )
			{
				json.Add( JSON_AB, this.aB );
			}
			if ( this.r != 0 )
			{
				json.Add( JSON_R, this.r );
			}
			if ( this.h != 0 )
			{
				json.Add( JSON_H, this.h );
			}
			if ( this.hit2B != 0 )
			{
				json.Add( JSON_HIT2B, this.hit2B );
			}
			if ( this.hit3B != 0 )
			{
				json.Add( JSON_HIT3B, this.hit3B );
			}
			if ( this.hR != 0 )
			{
				json.Add( JSON_HR, this.hR );
			}
			if ( this.rBI != 0 )
			{
				json.Add( JSON_RBI, this.rBI );
			}
			if ( this.bB != 0 )
			{
				json.Add( JSON_BB, this.bB );
			}
			if ( this.sO != 0 )
			{
				json.Add( JSON_SO, this.sO );
			}
			if ( this.sB != 0 )
			{
				json.Add( JSON_SB, this.sB );
			}
			if ( this.cS != 0 )
			{
				json.Add( JSON_CS, this.cS );
			}
			if ( this.sF != 0 )
			{
				json.Add( JSON_SF, this.sF );
			}
			if ( this.tB != 0 )
			{
				json.Add( JSON_TB, this.tB );
			}
			if ( this.dP != 0 )
			{
				json.Add( JSON_DP, this.dP );
			}
			if ( this.aVG != null )
			{
				json.Add( JSON_AVG, this.aVG );
			}
			if ( this.oBP != null )
			{
				json.Add( JSON_OBP, this.oBP );
			}
			if ( this.sLG != null )
			{
				json.Add( JSON_SLG, this.sLG );
			}
			if ( this.oPS != null )
			{
				json.Add( JSON_OPS, this.oPS );
			}
			if ( this.catcherSB != 0 )
			{
				json.Add( JSON_CATCHERSB, this.catcherSB );
			}
			if ( this.catcherCS != 0 )
			{
				json.Add( JSON_CATCHERCS, this.catcherCS );
			}
			if ( this.e != 0 )
			{
				json.Add( JSON_E, this.e );
			}
			// Written without a guard, unlike every other key, so the output always carries
			// GameDay.
			json.Add( JSON_GAMEDAY, CSharpToUnixTime( this.gameDay ) );
			if ( this.playerIDVo != null )
			{
				// Serialises the nested record through its own ToJSON, so its key rules apply
				// inside this object.
				json.Add( JSON_PLAYERID_VO, this.playerIDVo.ToJSON() );
			}
			return json;
		}
		#endregion
		
		#region 下列code為 Copy() 與 SetPrimaryKey() 的支援代碼
		/// <summary>
		/// 複製 vo 的所有欄位（包含 primary key）。<br>
		/// </summary>
		public void Copy( HittingStatsVO vo )
		{
			// Reads the source through its properties, so a null vo throws on this first line
			// before any field changes.
			this.hittingStatsID = vo.HittingStatsID;
			this.gameType = vo.GameType;
			this.teamID = vo.TeamID;
			this.playerID = vo.PlayerID;
			this.gameID = vo.GameID;
			this.g = vo.G;
			this.pA = vo.PA;
			this.aB = vo.AB;
			this.r = vo.R;
			this.h = vo.H;
			this.hit2B = vo.Hit2B;
			this.hit3B = vo.Hit3B;
			this.hR = vo.HR;
			this.rBI = vo.RBI;
			this.bB = vo.BB;
			this.sO = vo.SO;
			this.sB = vo.SB;
			this.cS = vo.CS;
			this.sF = vo.SF;
			this.tB = vo.TB;
			this.dP = vo.DP;
			this.aVG = vo.AVG;
			this.oBP = vo.OBP;
			this.sLG = vo.SLG;
			this.oPS = vo.OPS;
			this.catcherSB = vo.CatcherSB;
			this.catcherCS = vo.CatcherCS;
			this.e = vo.E;
			this.gameDay = vo.GameDay;
			// Copies the reference, not a new PlayerVO, so both instances see later changes made
			// to that player object.
			this.playerIDVo = vo.playerIDVo;
		}
		
		/// <summary>
		/// The primary key is the same field the HittingStatsID property exposes, so setting either
		/// one changes the other.
		/// </summary>
		public string GetPrimaryKey() 
		{
			return this.hittingStatsID;
		}
		
		public void SetPrimaryKey( string key ) 
		{
			this.hittingStatsID = key;
		}
		#endregion
		
		#region Properties

		public string HittingStatsID 
		{
			get { return this.hittingStatsID; }
			set { this.hittingStatsID = value; }
		}

		public string GameType 
		{
			get { return this.gameType; }
			set { this.gameType = value; }
		}

		/// <summary>
		/// 是否為 對戰 類型。(EX: 判斷 gameType=="00" 是否成立)
		/// </summary>
		public bool IsGameTypeBattle()
		{
			// The constant is the receiver of Equals, so a null gameType returns false instead of
			// throwing; the other IsGameType checks follow the same pattern.
			return GAMETYPE_BATTLE.Equals( this.gameType );
		}

		/// <summary>
		/// 是否為 關卡 類型。(EX: 判斷 gameType=="01" 是否成立)
		/// </summary>
		public bool IsGameTypeQuest()
		{
			return GAMETYPE_QUEST.Equals( this.gameType );
		}

		/// <summary>
		/// 是否為 Boss 類型。(EX: 判斷 gameType=="02" 是否成立)
		/// </summary>
		public bool IsGameTypeQuestBoss()
		{
			return GAMETYPE_QUESTBOSS.Equals( this.gameType );
		}

		/// <summary>
		/// 是否為 關卡快速比賽 類型。(EX: 判斷 gameType=="03" 是否成立)
		/// </summary>
		public bool IsGameTypeQuestFast()
		{
			return GAMETYPE_QUESTFAST.Equals( this.gameType );
		}

		/// <summary>
		/// 是否為 每天關卡統計 類型。(EX: 判斷 gameType=="04" 是否成立)
		/// </summary>
		public bool IsGameTypeQuestDay()
		{
			return GAMETYPE_QUESTDAY.Equals( this.gameType );
		}

		/// <summary>
		/// 是否為 精英關卡 類型。(EX: 判斷 gameType=="05" 是否成立)
		/// </summary>
		public bool IsGameTypeElite()
		{
			return GAMETYPE_ELITE.Equals( this.gameType );
		}

		/// <summary>
		/// 目前 gameType 屬性的名稱
		/// </summary>
		public string GetNameOfGameType()
		{
			// Linear scan of GAMETYPE_NAMES. A gameType of "02" returns "QuestBoss", while "2", an
			// unknown code or null returns null.
			foreach ( string[] pair in GAMETYPE_NAMES )
			{
				if ( pair[0].Equals( this.gameType ) )
				{
					return pair[1];
				}
			}
			return null;
		}
		
		/// <summary>
		/// 指定 value 是否為 gameType 合理值。
		/// </summary>
		public static bool IsValidGameType( string value )
		{
			// Validity means a row exists in GAMETYPE_NAMES. pair[0] is never null, so a null
			// value simply returns false.
			foreach ( string[] pair in GAMETYPE_NAMES )
			{
				if ( pair[0].Equals( value ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 目前 gameType 屬性的註解 (中文)
		/// </summary>
		public string GetCommentOfGameType()
		{
			// Passes the current field to the static overload, so both overloads share one lookup.
			return GetCommentOfGameType( this.gameType );
		}
		
		/// <summary>
		/// 指定 value 的 gameType 合理值的註解。
		/// </summary>
		public static string GetCommentOfGameType( string value )
		{
			// Same scan over GAMETYPE_COMMENTS. For example, "04" returns that row's comment text,
			// and unknown input returns null.
			foreach ( string[] pair in GAMETYPE_COMMENTS )
			{
				if ( pair[0].Equals( value ) )
				{
					return pair[1];
				}
			}
			return null;
		}

		public string TeamID 
		{
			get { return this.teamID; }
			set { this.teamID = value; }
		}

		public string PlayerID 
		{
			get { return this.playerID; }
			set { this.playerID = value; }
		}

		public string GameID 
		{
			get { return this.gameID; }
			set { this.gameID = value; }
		}

		/// <summary>
		/// The counting properties store any long, negative included; no setter checks a range.
		/// </summary>
		public long G 
		{
			get { return this.g; }
			set { this.g = value; }
		}

		public long PA 
		{
			get { return this.pA; }
			set { this.pA = value; }
		}

		public long AB 
		{
			get { return this.aB; }
			set { this.aB = value; }
		}

		public long R 
		{
			get { return this.r; }
			set { this.r = value; }
		}

		public long H 
		{
			get { return this.h; }
			set { this.h = value; }
		}

		public long Hit2B 
		{
			get { return this.hit2B; }
			set { this.hit2B = value; }
		}

		public long Hit3B 
		{
			get { return this.hit3B; }
			set { this.hit3B = value; }
		}

		public long HR 
		{
			get { return this.hR; }
			set { this.hR = value; }
		}

		public long RBI 
		{
			get { return this.rBI; }
			set { this.rBI = value; }
		}

		public long BB 
		{
			get { return this.bB; }
			set { this.bB = value; }
		}

		public long SO 
		{
			get { return this.sO; }
			set { this.sO = value; }
		}

		public long SB 
		{
			get { return this.sB; }
			set { this.sB = value; }
		}

		public long CS 
		{
			get { return this.cS; }
			set { this.cS = value; }
		}

		public long SF 
		{
			get { return this.sF; }
			set { this.sF = value; }
		}

		public long TB 
		{
			get { return this.tB; }
			set { this.tB = value; }
		}

		public long DP 
		{
			get { return this.dP; }
			set { this.dP = value; }
		}

		/// <summary>
		/// Setting a rate string to null drops its key from the next ToJSON output.
		/// </summary>
		public string AVG 
		{
			get { return this.aVG; }
			set { this.aVG = value; }
		}

		public string OBP 
		{
			get { return this.oBP; }
			set { this.oBP = value; }
		}

		public string SLG 
		{
			get { return this.sLG; }
			set { this.sLG = value; }
		}

		public string OPS 
		{
			get { return this.oPS; }
			set { this.oPS = value; }
		}

		public long CatcherSB 
		{
			get { return this.catcherSB; }
			set { this.catcherSB = value; }
		}

		public long CatcherCS 
		{
			get { return this.catcherCS; }
			set { this.catcherCS = value; }
		}

		public long E 
		{
			get { return this.e; }
			set { this.e = value; }
		}

		/// <summary>
		/// The setter takes any DateTime; ToJSON converts whatever value is stored here.
		/// </summary>
		public DateTime GameDay 
		{
			get { return this.gameDay; }
			set { this.gameDay = value; }
		}

		/// <summary>
		/// Holds a shared reference, so a PlayerVO passed to the setter is not copied.
		/// </summary>
		public PlayerVO PlayerIDVo 
		{
			get { return this.playerIDVo; }
			set { this.playerIDVo = value; }
		}
		#endregion
	}
}
