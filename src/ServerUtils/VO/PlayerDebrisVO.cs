/*
 * Holds one player-fragment record: identity strings, a group code, an icon, and star, count and
 * combine numbers. It converts the record to and from JSON. The string constructor parses text and
 * chains to the JsonObject constructor, which calls FromJSON to read each key. ToJSON writes the
 * same keys back, skipping null strings and zero numbers. The group is a two-character code looked
 * up in static name and Chinese-label tables by the Is..., GetNameOf..., IsValid... and
 * GetCommentOf... members.
 */
using System;

namespace ServerUtils.VO
{
    public class PlayerDebrisVO : BaseVO
    {
        /// <summary>
        /// FromJSON and ToJSON both use these keys, so changing one changes reading and writing
        /// alike.
        /// </summary>
        protected const string JSON_PLAYERDEBRISID = "PlayerDebrisID";
        protected const string JSON_PLAYERCODE = "PlayerCode";
        protected const string JSON_PLAYERNAME = "PlayerName";
        protected const string JSON_TEAMID = "TeamID";
        protected const string JSON_GROUP = "Group";
        protected const string JSON_ICON = "Icon";
        protected const string JSON_STAR = "Star";
        protected const string JSON_COUNT = "Count";
        protected const string JSON_COMBINECOUNT = "CombineCount";
        protected const string JSON_COMBINESILVER = "CombineSilver";

		/// <summary>
		/// Each row is {code, English name}. Validity and names both come from this table, and it
		/// can refer to the constants below because they are compile-time values.
		/// </summary>
		private static readonly string[][] GROUP_NAMES = new string[][]{
			new string[]{GROUP_WEI, "Wei"} ,
			new string[]{GROUP_SHU, "Shu"} ,
			new string[]{GROUP_WU, "Wu"} ,
			new string[]{GROUP_JIUN, "Jiun"} };
		/// <summary>
		/// Chinese labels used only by GetCommentOfGroup.
		/// </summary>
		private static readonly string[][] GROUP_COMMENTS = new string[][]{
			new string[]{GROUP_WEI, "魏"} ,
			new string[]{GROUP_SHU, "蜀"} ,
			new string[]{GROUP_WU, "吳"} ,
			new string[]{GROUP_JIUN, "群"} };

		/// <summary>
		/// Group codes "00" to "03" must match exactly, using ordinal string comparison.
		/// </summary>
		public const string GROUP_WEI = "00";
		public const string GROUP_SHU = "01";
		public const string GROUP_WU = "02";
		public const string GROUP_JIUN = "03";

        private const string COMMENT_PLAYERDEBRISID = "PK";
        private const string COMMENT_PLAYERCODE = "球員代碼";
        private const string COMMENT_PLAYERNAME = "球員名稱";
        private const string COMMENT_TEAMID = "TeamID";
        private const string COMMENT_GROUP = "勢力";
        private const string COMMENT_ICON = "圖示";
        private const string COMMENT_STAR = "星等";
        private const string COMMENT_COUNT = "數量";
        private const string COMMENT_COMBINECOUNT = "換成整卡所需碎片數";
        private const string COMMENT_COMBINESILVER = "換成整卡所需銀球數";

	    private string playerDebrisID;
		private string playerCode;
		private string playerName;
		private string teamID;
		private string group;
		private string icon;
		/// <summary>
		/// These Int64 fields default to 0, which ToJSON treats as "do not write".
		/// </summary>
		private Int64 star;
		private Int64 count;
		private Int64 combineCount;
		private Int64 combineSilver;

        public PlayerDebrisVO()
        {
        }

        public PlayerDebrisVO(PlayerDebrisVO vo)
        {
            Copy(vo);
        }
        
        public PlayerDebrisVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }
        
        public PlayerDebrisVO(JsonObject json)
        {
            FromJSON(json);
        }
        
        protected void FromJSON(JsonObject json)
        {
            // jsonNumber is declared but not read in this method; all values go directly into
            // fields.
            Int64 jsonNumber = 0L;
            this.playerDebrisID = json.OptString(JSON_PLAYERDEBRISID);
            this.playerCode = json.OptString(JSON_PLAYERCODE);
            this.playerName = json.OptString(JSON_PLAYERNAME);
            this.teamID = json.OptString(JSON_TEAMID);
            this.group = json.OptString(JSON_GROUP);
            this.icon = json.OptString(JSON_ICON);
            // Numbers are read with OptLong into the Int64 fields.
            this.star = json.OptLong(JSON_STAR);
            this.count = json.OptLong(JSON_COUNT);
            this.combineCount = json.OptLong(JSON_COMBINECOUNT);
            this.combineSilver = json.OptLong(JSON_COMBINESILVER);
        }

        /// <summary>
        /// Null strings and zero numbers are left out. For example, a VO with Count = 0 and Star =
        /// 5 writes Star but no Count key.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (this.playerDebrisID != null) {
                json.Add(JSON_PLAYERDEBRISID, this.playerDebrisID);
            }
            if (this.playerCode != null) {
                json.Add(JSON_PLAYERCODE, this.playerCode);
            }
            if (this.playerName != null) {
                json.Add(JSON_PLAYERNAME, this.playerName);
            }
            if (this.teamID != null) {
                json.Add(JSON_TEAMID, this.teamID);
            }
            if (this.group != null) {
                json.Add(JSON_GROUP, this.group);
            }
            if (this.icon != null) {
                json.Add(JSON_ICON, this.icon);
            }
            if (this.star != 0) {
                json.Add(JSON_STAR, this.star);
            }
            // A real count of zero is dropped just like an unset one.
            if (this.count != 0) {
                json.Add(JSON_COUNT, this.count);
            }
            if (this.combineCount != 0) {
                json.Add(JSON_COMBINECOUNT, this.combineCount);
            }
            if (this.combineSilver != 0) {
                json.Add(JSON_COMBINESILVER, this.combineSilver);
            }
            return json;
        }
        
        // Copy the values from the parameter VO into this VO
        public void Copy(PlayerDebrisVO vo)
        {
            // Reads through vo's properties, so a null vo throws NullReferenceException. All
            // values are strings or Int64, so nothing mutable is shared afterwards.
            this.playerDebrisID = vo.PlayerDebrisID;
            this.playerCode = vo.PlayerCode;
            this.playerName = vo.PlayerName;
            this.teamID = vo.TeamID;
            this.group = vo.Group;
            this.icon = vo.Icon;
            this.star = vo.Star;
            this.count = vo.Count;
            this.combineCount = vo.CombineCount;
            this.combineSilver = vo.CombineSilver;
        }
        
        /// <summary>
        /// The primary key is playerDebrisID and is the same field as the PlayerDebrisID property.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.playerDebrisID;
        }

        public void SetPrimaryKey(string key)
        {
            this.playerDebrisID = key;
        }
        
        public string PlayerDebrisID
        {
            get
            {
                return this.playerDebrisID;
            }
            set
            {
                this.playerDebrisID = value;
            }
        }

        public string PlayerCode
        {
            get
            {
                return this.playerCode;
            }
            set
            {
                this.playerCode = value;
            }
        }

        public string PlayerName
        {
            get
            {
                return this.playerName;
            }
            set
            {
                this.playerName = value;
            }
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

        public string Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }
        public bool IsGroupWei()
        {
            // The constant is placed first in the comparison, so a null group returns false.
            return GROUP_WEI.Equals(this.group);
	    }	
        public bool IsGroupShu()
        {
            return GROUP_SHU.Equals(this.group);
	    }	
        public bool IsGroupWu()
        {
            return GROUP_WU.Equals(this.group);
	    }	
        public bool IsGroupJiun()
        {
            return GROUP_JIUN.Equals(this.group);
	    }	
	    /// <summary>
	    /// Scans GROUP_NAMES in order for the current code. For example, "02" gives "Wu", and null
	    /// or an unlisted code gives null.
	    /// </summary>
	    public string GetNameOfGroup()
	    {
		    foreach(string[] pair in GROUP_NAMES)
		    {
			    if (pair[0].Equals(this.group))
				    return pair[1];
		    }
		    return null;
	    }
        /// <summary>
        /// Returns true only when value exactly matches one of the four codes; null gives false.
        /// </summary>
        public static bool IsValidGroup(string value) {
		    foreach(string[] pair in GROUP_NAMES)
		    {
			    if (pair[0].Equals(value))
				    return true;
		    }
		    return false;
        }
	    /// <summary>
	    /// Passes the current group code to the static overload.
	    /// </summary>
	    public string GetCommentOfGroup()
	    {
		    return GetCommentOfGroup(this.group);
	    }
	    public static string GetCommentOfGroup(string value)
	    {
		    foreach(string[] pair in GROUP_COMMENTS)
		    {
			    if (pair[0].Equals(value))
				    return pair[1];
		    }
		    return null;
	    }

        public string Icon
        {
            get
            {
                return this.icon;
            }
            set
            {
                this.icon = value;
            }
        }

        public Int64 Star
        {
            get
            {
                return this.star;
            }
            set
            {
                this.star = value;
            }
        }

        public Int64 Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        /// <summary>
        /// Stored and sent as given; nothing here compares it against Count.
        /// </summary>
        public Int64 CombineCount
        {
            get
            {
                return this.combineCount;
            }
            set
            {
                this.combineCount = value;
            }
        }

        public Int64 CombineSilver
        {
            get
            {
                return this.combineSilver;
            }
            set
            {
                this.combineSilver = value;
            }
        }
    }
}
