/*
 * Holds one pitcher's stat line for a team, player, game type and game day, and converts it to and
 * from JSON. Both the string and the JsonObject constructors reach FromJSON, which reads every key
 * into the fields and builds a nested PlayerVO when that object is present. ToJSON writes the
 * fields back under the same keys. It leaves out null strings and every Int64 stat equal to zero,
 * always writes GameDay, and nests the PlayerVO's own JSON. The game type is a two-character code
 * whose names and Chinese labels come from static tables, and the Is..., GetNameOf..., IsValid...
 * and GetCommentOf... members scan those tables or compare against the constants.
 */
using System;

namespace ServerUtils.VO
{
    public class PitchingStatsVO : BaseVO
    {
        /// <summary>
        /// FromJSON and ToJSON share these keys, so the stored field and the JSON key always move
        /// together.
        /// </summary>
        protected const string JSON_PITCHINGSTATSID = "PitchingStatsID";
        protected const string JSON_GAMETYPE = "GameType";
        protected const string JSON_TEAMID = "TeamID";
        protected const string JSON_PLAYERID = "PlayerID";
        protected const string JSON_W = "W";
        protected const string JSON_L = "L";
        protected const string JSON_G = "G";
        protected const string JSON_GS = "GS";
        protected const string JSON_SV = "SV";
        protected const string JSON_IPINT = "IpInt";
        protected const string JSON_IPPOINT = "IpPoint";
        protected const string JSON_IP = "IP";
        protected const string JSON_ERA = "ERA";
        protected const string JSON_PA = "PA";
        protected const string JSON_H = "H";
        protected const string JSON_R = "R";
        protected const string JSON_ER = "ER";
        protected const string JSON_HR = "HR";
        protected const string JSON_BB = "BB";
        protected const string JSON_SO = "SO";
        protected const string JSON_SHO = "SHO";
        protected const string JSON_CG = "CG";
        protected const string JSON_GAMEDAY = "GameDay";
        /// <summary>
        /// The key for the nested player object read and written alongside the plain PlayerID
        /// string.
        /// </summary>
        protected const string JSON_PLAYERID_VO = "PlayerIDVo";

		/// <summary>
		/// Each row is {code, English name}, scanned in order by GetNameOfGameType and
		/// IsValidGameType. It refers to constants declared below, which is allowed because they
		/// are compile-time values.
		/// </summary>
		private static readonly string[][] GAMETYPE_NAMES = new string[][]{
			new string[]{GAMETYPE_BATTLE, "Battle"} ,
			new string[]{GAMETYPE_QUEST, "Quest"} ,
			new string[]{GAMETYPE_QUESTBOSS, "QuestBoss"} ,
			new string[]{GAMETYPE_QUESTFAST, "QuestFast"} ,
			new string[]{GAMETYPE_QUESTDAY, "QuestDay"} ,
			new string[]{GAMETYPE_ELITE, "Elite"} };
		/// <summary>
		/// These Chinese labels serve only GetCommentOfGameType. Validity is judged by
		/// GAMETYPE_NAMES alone.
		/// </summary>
		private static readonly string[][] GAMETYPE_COMMENTS = new string[][]{
			new string[]{GAMETYPE_BATTLE, "對戰"} ,
			new string[]{GAMETYPE_QUEST, "關卡"} ,
			new string[]{GAMETYPE_QUESTBOSS, "Boss"} ,
			new string[]{GAMETYPE_QUESTFAST, "關卡快速比賽"} ,
			new string[]{GAMETYPE_QUESTDAY, "每天關卡統計"} ,
			new string[]{GAMETYPE_ELITE, "精英關卡"} };

		/// <summary>
		/// Codes run "00" through "05" and are matched by exact ordinal string comparison.
		/// </summary>
		public const string GAMETYPE_BATTLE = "00";
		public const string GAMETYPE_QUEST = "01";
		public const string GAMETYPE_QUESTBOSS = "02";
		public const string GAMETYPE_QUESTFAST = "03";
		public const string GAMETYPE_QUESTDAY = "04";
		public const string GAMETYPE_ELITE = "05";

        private const string COMMENT_PITCHINGSTATSID = "PitchingStatsID";
        private const string COMMENT_GAMETYPE = "比賽類型";
        private const string COMMENT_TEAMID = "TeamID";
        private const string COMMENT_PLAYERID = "PlayerID";
        private const string COMMENT_W = "勝";
        private const string COMMENT_L = "敗";
        private const string COMMENT_G = "出場數";
        private const string COMMENT_GS = "先發數";
        private const string COMMENT_SV = "救援成功";
        private const string COMMENT_IPINT = "局數";
        private const string COMMENT_IPPOINT = "局數";
        private const string COMMENT_IP = "局數";
        private const string COMMENT_ERA = "防禦率";
        private const string COMMENT_PA = "面對的打席數";
        private const string COMMENT_H = "被打安打數";
        private const string COMMENT_R = "失分";
        private const string COMMENT_ER = "責失分";
        private const string COMMENT_HR = "被全壘打數";
        private const string COMMENT_BB = "四壞數";
        private const string COMMENT_SO = "三振數";
        private const string COMMENT_SHO = "完封";
        private const string COMMENT_CG = "完投";
        private const string COMMENT_GAMEDAY = "比賽的日期";

	    private string pitchingStatsID;
		private string gameType;
		private string teamID;
		private string playerID;
		/// <summary>
		/// The Int64 counters default to 0. Since ToJSON skips zeros, a 0 here leaves no key in the
		/// output.
		/// </summary>
		private Int64 w;
		private Int64 l;
		private Int64 g;
		private Int64 gS;
		private Int64 sV;
		/// <summary>
		/// ipInt and ipPoint are stored as two separate numbers, and IP is kept as its own string.
		/// Nothing in this class computes one from the others.
		/// </summary>
		private Int64 ipInt;
		private Int64 ipPoint;
		/// <summary>
		/// IP and ERA are stored as strings and passed through unchanged. This class does not
		/// derive ERA from ER or from the innings fields.
		/// </summary>
		private string iP;
		private string eRA;
		private Int64 pA;
		private Int64 h;
		private Int64 r;
		private Int64 eR;
		private Int64 hR;
		private Int64 bB;
		private Int64 sO;
		private Int64 sHO;
		private Int64 cG;
		private DateTime gameDay;
        /// <summary>
        /// for Joint query
        /// </summary>
        private PlayerVO playerIDVo;

        public PitchingStatsVO()
        {
        }

        /// <summary>
        /// Copy shares the nested PlayerVO reference rather than duplicating it, and a null vo
        /// throws.
        /// </summary>
        public PitchingStatsVO(PitchingStatsVO vo)
        {
            Copy(vo);
        }
        
        /// <summary>
        /// The text is parsed, then the JsonObject constructor runs FromJSON.
        /// </summary>
        public PitchingStatsVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }
        
        public PitchingStatsVO(JsonObject json)
        {
            FromJSON(json);
        }
        
        protected void FromJSON(JsonObject json)
        {
            // Holds the raw GameDay number until UnixToCSharpTime converts it.
            Int64 jsonNumber = 0L;
            this.pitchingStatsID = json.OptString(JSON_PITCHINGSTATSID);
            this.gameType = json.OptString(JSON_GAMETYPE);
            this.teamID = json.OptString(JSON_TEAMID);
            this.playerID = json.OptString(JSON_PLAYERID);
            // Each counter is read with OptLong. The matching ToJSON check treats 0 as "leave
            // out", so a zero read here disappears on the next write.
            this.w = json.OptLong(JSON_W);
            this.l = json.OptLong(JSON_L);
            this.g = json.OptLong(JSON_G);
            this.gS = json.OptLong(JSON_GS);
            this.sV = json.OptLong(JSON_SV);
            this.ipInt = json.OptLong(JSON_IPINT);
            this.ipPoint = json.OptLong(JSON_IPPOINT);
            // IP and ERA are read with OptString, unlike the neighbouring innings counts, which
            // are read as numbers.
            this.iP = json.OptString(JSON_IP);
            this.eRA = json.OptString(JSON_ERA);
            this.pA = json.OptLong(JSON_PA);
            this.h = json.OptLong(JSON_H);
            this.r = json.OptLong(JSON_R);
            this.eR = json.OptLong(JSON_ER);
            this.hR = json.OptLong(JSON_HR);
            this.bB = json.OptLong(JSON_BB);
            this.sO = json.OptLong(JSON_SO);
            this.sHO = json.OptLong(JSON_SHO);
            this.cG = json.OptLong(JSON_CG);
            jsonNumber = json.OptLong(JSON_GAMEDAY);
            // The number is converted into the gameDay DateTime; ToJSON converts it back with
            // CSharpToUnixTime.
            this.gameDay = UnixToCSharpTime(jsonNumber);
            JsonObject jsonObject;
            // The nested object is optional. When it is absent, playerIDVo keeps its null default
            // and ToJSON writes no nested key.
            jsonObject = json.OptJsonObject(JSON_PLAYERID_VO);
            if (jsonObject != null) {
                // The nested JSON goes through PlayerVO's own JsonObject constructor, so its
                // parsing rules are PlayerVO's.
                this.playerIDVo = new PlayerVO(jsonObject);
            }
        }

        /// <summary>
        /// String fields are written only when not null and Int64 fields only when not zero;
        /// GameDay is written every time. For example, a VO with only W = 3 set outputs just W and
        /// GameDay.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (this.pitchingStatsID != null) {
                json.Add(JSON_PITCHINGSTATSID, this.pitchingStatsID);
            }
            if (this.gameType != null) {
                json.Add(JSON_GAMETYPE, this.gameType);
            }
            if (this.teamID != null) {
                json.Add(JSON_TEAMID, this.teamID);
            }
            if (this.playerID != null) {
                json.Add(JSON_PLAYERID, this.playerID);
            }
            // A real zero, such as a pitcher with no wins, is dropped here just like an unset
            // value, so readers of the output cannot tell the two apart.
            if (this.w != 0) {
                json.Add(JSON_W, this.w);
            }
            if (this.l != 0) {
                json.Add(JSON_L, this.l);
            }
            if (this.g != 0) {
                json.Add(JSON_G, this.g);
            }
            if (this.gS != 0) {
                json.Add(JSON_GS, this.gS);
            }
            if (this.sV != 0) {
                json.Add(JSON_SV, this.sV);
            }
            if (this.ipInt != 0) {
                json.Add(JSON_IPINT, this.ipInt);
            }
            if (this.ipPoint != 0) {
                json.Add(JSON_IPPOINT, this.ipPoint);
            }
            // IP and ERA are tested for null instead of zero because they are strings, so an empty
            // string is still written.
            if (this.iP != null) {
                json.Add(JSON_IP, this.iP);
            }
            if (this.eRA != null) {
                json.Add(JSON_ERA, this.eRA);
            }
            if (this.pA != 0) {
                json.Add(JSON_PA, this.pA);
            }
            if (this.h != 0) {
                json.Add(JSON_H, this.h);
            }
            if (this.r != 0) {
                json.Add(JSON_R, this.r);
            }
            if (this.eR != 0) {
                json.Add(JSON_ER, this.eR);
            }
            if (this.hR != 0) {
                json.Add(JSON_HR, this.hR);
            }
            if (this.bB != 0) {
                json.Add(JSON_BB, this.bB);
            }
            if (this.sO != 0) {
                json.Add(JSON_SO, this.sO);
            }
            if (this.sHO != 0) {
                json.Add(JSON_SHO, this.sHO);
            }
            if (this.cG != 0) {
                json.Add(JSON_CG, this.cG);
            }
            // Written even when gameDay was never set, so the default DateTime gets converted and
            // sent.
            json.Add(JSON_GAMEDAY, CSharpToUnixTime(this.gameDay));
            // The nested player is written by calling its own ToJSON, so its output rules belong
            // to PlayerVO.
            if (playerIDVo != null) {
                json.Add(JSON_PLAYERID_VO, this.playerIDVo.ToJSON());
            }
            return json;
        }
        
        // Copy the values from the parameter VO into this VO
        public void Copy(PitchingStatsVO vo)
        {
            // Reads through vo's properties, except for playerIDVo, which is read straight from
            // vo's field. Both ways give the same reference.
            this.pitchingStatsID = vo.PitchingStatsID;
            this.gameType = vo.GameType;
            this.teamID = vo.TeamID;
            this.playerID = vo.PlayerID;
            this.w = vo.W;
            this.l = vo.L;
            this.g = vo.G;
            this.gS = vo.GS;
            this.sV = vo.SV;
            this.ipInt = vo.IpInt;
            this.ipPoint = vo.IpPoint;
            this.iP = vo.IP;
            this.eRA = vo.ERA;
            this.pA = vo.PA;
            this.h = vo.H;
            this.r = vo.R;
            this.eR = vo.ER;
            this.hR = vo.HR;
            this.bB = vo.BB;
            this.sO = vo.SO;
            this.sHO = vo.SHO;
            this.cG = vo.CG;
            this.gameDay = vo.GameDay;
            // The PlayerVO is shared by reference, so changes to it through either VO show in
            // both.
            this.playerIDVo = vo.playerIDVo;
        }
        
        /// <summary>
        /// The primary key is pitchingStatsID and is the same field as the PitchingStatsID
        /// property.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.pitchingStatsID;
        }

        public void SetPrimaryKey(string key)
        {
            this.pitchingStatsID = key;
        }
        
        public string PitchingStatsID
        {
            get
            {
                return this.pitchingStatsID;
            }
            set
            {
                this.pitchingStatsID = value;
            }
        }

        public string GameType
        {
            get
            {
                return this.gameType;
            }
            set
            {
                this.gameType = value;
            }
        }
        public bool IsGameTypeBattle()
        {
            // The constant is placed before Equals, so a null gameType returns false instead of
            // throwing.
            return GAMETYPE_BATTLE.Equals(this.gameType);
	    }
        public bool IsGameTypeQuest()
        {
            return GAMETYPE_QUEST.Equals(this.gameType);
	    }
        public bool IsGameTypeQuestBoss()
        {
            return GAMETYPE_QUESTBOSS.Equals(this.gameType);
	    }
        public bool IsGameTypeQuestFast()
        {
            return GAMETYPE_QUESTFAST.Equals(this.gameType);
	    }
        public bool IsGameTypeQuestDay()
        {
            return GAMETYPE_QUESTDAY.Equals(this.gameType);
	    }
        public bool IsGameTypeElite()
        {
            return GAMETYPE_ELITE.Equals(this.gameType);
	    }
	    /// <summary>
	    /// Returns the English name of the current code by scanning GAMETYPE_NAMES. For example,
	    /// "05" gives "Elite", while null or "06" gives null.
	    /// </summary>
	    public string GetNameOfGameType()
	    {
		    foreach(string[] pair in GAMETYPE_NAMES)
		    {
			    if (pair[0].Equals(this.gameType))
				    return pair[1];
		    }
		    return null;
	    }
        /// <summary>
        /// Returns true only for an exact match with one of the six codes; null gives false.
        /// </summary>
        public static bool IsValidGameType(string value) {
		    foreach(string[] pair in GAMETYPE_NAMES)
		    {
			    if (pair[0].Equals(value))
				    return true;
		    }
		    return false;
        }
	    /// <summary>
	    /// Passes the current code to the static overload, so both give the same label for the same
	    /// code.
	    /// </summary>
	    public string GetCommentOfGameType()
	    {
		    return GetCommentOfGameType(this.gameType);
	    }
	    public static string GetCommentOfGameType(string value)
	    {
		    foreach(string[] pair in GAMETYPE_COMMENTS)
		    {
			    if (pair[0].Equals(value))
				    return pair[1];
		    }
		    return null;
	    }

        public string TeamID
        {
            get
            {
                return this.teamID;
            }
            set
            {
                this.teamID = value;
            }
        }

        public string PlayerID
        {
            get
            {
                return this.playerID;
            }
            set
            {
                this.playerID = value;
            }
        }

        public Int64 W
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }

        public Int64 L
        {
            get
            {
                return this.l;
            }
            set
            {
                this.l = value;
            }
        }

        public Int64 G
        {
            get
            {
                return this.g;
            }
            set
            {
                this.g = value;
            }
        }

        public Int64 GS
        {
            get
            {
                return this.gS;
            }
            set
            {
                this.gS = value;
            }
        }

        public Int64 SV
        {
            get
            {
                return this.sV;
            }
            set
            {
                this.sV = value;
            }
        }

        public Int64 IpInt
        {
            get
            {
                return this.ipInt;
            }
            set
            {
                this.ipInt = value;
            }
        }

        public Int64 IpPoint
        {
            get
            {
                return this.ipPoint;
            }
            set
            {
                this.ipPoint = value;
            }
        }

        public string IP
        {
            get
            {
                return this.iP;
            }
            set
            {
                this.iP = value;
            }
        }

        public string ERA
        {
            get
            {
                return this.eRA;
            }
            set
            {
                this.eRA = value;
            }
        }

        public Int64 PA
        {
            get
            {
                return this.pA;
            }
            set
            {
                this.pA = value;
            }
        }

        public Int64 H
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }

        public Int64 R
        {
            get
            {
                return this.r;
            }
            set
            {
                this.r = value;
            }
        }

        public Int64 ER
        {
            get
            {
                return this.eR;
            }
            set
            {
                this.eR = value;
            }
        }

        public Int64 HR
        {
            get
            {
                return this.hR;
            }
            set
            {
                this.hR = value;
            }
        }

        public Int64 BB
        {
            get
            {
                return this.bB;
            }
            set
            {
                this.bB = value;
            }
        }

        public Int64 SO
        {
            get
            {
                return this.sO;
            }
            set
            {
                this.sO = value;
            }
        }

        public Int64 SHO
        {
            get
            {
                return this.sHO;
            }
            set
            {
                this.sHO = value;
            }
        }

        public Int64 CG
        {
            get
            {
                return this.cG;
            }
            set
            {
                this.cG = value;
            }
        }

        /// <summary>
        /// Stored as a DateTime here and converted to a number only when written as JSON.
        /// </summary>
        public DateTime GameDay
        {
            get
            {
                return this.gameDay;
            }
            set
            {
                this.gameDay = value;
            }
        }
        /// <summary>
        /// Settable on its own, independent of PlayerID. Nothing here keeps the two in sync.
        /// </summary>
        public PlayerVO PlayerIDVo
        {
            get
            {
                return this.playerIDVo;
            }
            set
            {
                this.playerIDVo = value;
            }
        }
    }
}
