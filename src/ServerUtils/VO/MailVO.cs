/*
 * Holds one mail record for a team, with a type code, a state code, a title and message, three
 * reward lists and a build time, and converts it to and from JSON. The string and JsonObject
 * constructors both end in FromJSON, which reads each key into the private fields. ToJSON writes
 * the fields back under the same key constants, leaving out null strings and null lists. Type,
 * state and reward type are two-character codes. The static tables pair each code with an English
 * name and a Chinese label, and the Is..., GetNameOf..., IsValid... and GetCommentOf... members
 * answer by scanning those tables or comparing against the code constants.
 */
using System.Collections.Generic;
using System;

namespace ServerUtils.VO
{
    public class MailVO : BaseVO
    {
        /// <summary>
        /// These key strings are shared by FromJSON and ToJSON, so renaming one changes both the
        /// keys that are read and the keys that are written.
        /// </summary>
        protected const string JSON_MAILID = "MailID";
        protected const string JSON_TEAMID = "TeamID";
        protected const string JSON_MAILTYPE = "MailType";
        protected const string JSON_TITLE = "Title";
        protected const string JSON_MESSAGE = "Message";
        protected const string JSON_STATE = "State";
        protected const string JSON_REWARDTYPES = "RewardTypes";
        protected const string JSON_REWARDIDS = "RewardIds";
        protected const string JSON_REWARDCOUNTS = "RewardCounts";
        protected const string JSON_BUILDTIME = "BuildTime";

		/// <summary>
		/// Each row is {code, English name}. GetNameOfMailType and IsValidMailType scan it in row
		/// order. The rows can refer to the constants declared further down because const values
		/// are fixed at compile time, so the order of declaration does not matter.
		/// </summary>
		private static readonly string[][] MAILTYPE_NAMES = new string[][]{
			new string[]{MAILTYPE_MESSAGE, "Message"} ,
			new string[]{MAILTYPE_GIFT, "Gift"} };
		/// <summary>
		/// This table holds the Chinese labels for GetCommentOfMailType. IsValidMailType checks
		/// only MAILTYPE_NAMES, so a code added here but not there would have a label yet still
		/// count as invalid.
		/// </summary>
		private static readonly string[][] MAILTYPE_COMMENTS = new string[][]{
			new string[]{MAILTYPE_MESSAGE, "訊息"} ,
			new string[]{MAILTYPE_GIFT, "禮物"} };

		/// <summary>
		/// Codes are compared with ordinal string Equals, so "2" or " 02" will not match
		/// MAILTYPE_GIFT; only the exact text "02" does.
		/// </summary>
		public const string MAILTYPE_MESSAGE = "00";
		public const string MAILTYPE_GIFT = "02";

		private static readonly string[][] STATE_NAMES = new string[][]{
			new string[]{STATE_INVALID, "Invalid"} ,
			new string[]{STATE_VALID, "Valid"} };
		private static readonly string[][] STATE_COMMENTS = new string[][]{
			new string[]{STATE_INVALID, "已領取"} ,
			new string[]{STATE_VALID, "未領取"} };

		/// <summary>
		/// STATE_INVALID and MAILTYPE_MESSAGE are both "00". Each code only has meaning within its
		/// own field and must be checked against that field's table.
		/// </summary>
		public const string STATE_INVALID = "00";
		public const string STATE_VALID = "01";

		/// <summary>
		/// The row order matters for GetNameOfRewardTypes, which returns the name of the first row
		/// whose code appears anywhere in the reward list.
		/// </summary>
		private static readonly string[][] REWARDTYPES_NAMES = new string[][]{
			new string[]{REWARDTYPES_PLAYER, "Player"} ,
			new string[]{REWARDTYPES_ITEM, "Item"} ,
			new string[]{REWARDTYPES_PLAYERDEBRIS, "PlayerDebris"} };
		private static readonly string[][] REWARDTYPES_COMMENTS = new string[][]{
			new string[]{REWARDTYPES_PLAYER, "球員卡"} ,
			new string[]{REWARDTYPES_ITEM, "道具"} ,
			new string[]{REWARDTYPES_PLAYERDEBRIS, "碎片"} };

		public const string REWARDTYPES_PLAYER = "01";
		public const string REWARDTYPES_ITEM = "02";
		public const string REWARDTYPES_PLAYERDEBRIS = "03";

        private const string COMMENT_MAILID = "MailID";
        private const string COMMENT_TEAMID = "TeamID";
        private const string COMMENT_MAILTYPE = "信件類型";
        private const string COMMENT_TITLE = "標題";
        private const string COMMENT_MESSAGE = "訊息";
        private const string COMMENT_STATE = "狀態";
        private const string COMMENT_REWARDTYPES = "獎勵種類";
        private const string COMMENT_REWARDIDS = "獎勵ID";
        private const string COMMENT_REWARDCOUNTS = "獎勵數量";
        private const string COMMENT_BUILDTIME = "建立時間";

	    /// <summary>
	    /// The string and list fields start as null and buildTime starts as default(DateTime) until
	    /// FromJSON, Copy or a setter fills them.
	    /// </summary>
	    private string mailID;
		private string teamID;
		private string mailType;
		private string title;
		private string message;
		private string state;
		/// <summary>
		/// The three reward lists are read and written separately, each in the order of its JSON
		/// array. Position i lines up across the lists only as far as the source arrays did;
		/// nothing here checks that their lengths match.
		/// </summary>
		private List<string> rewardTypes;
		private List<string> rewardIds;
		private List<Int64> rewardCounts;
		private DateTime buildTime;

        public MailVO()
        {
        }

        /// <summary>
        /// Copy reads every value from vo, so a null vo throws NullReferenceException. The reward
        /// lists are then shared with vo rather than duplicated.
        /// </summary>
        public MailVO(MailVO vo)
        {
            Copy(vo);
        }
        
        /// <summary>
        /// The text is parsed into a JsonObject first, and this constructor then chains to the
        /// JsonObject constructor, which calls FromJSON.
        /// </summary>
        public MailVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }
        
        public MailVO(JsonObject json)
        {
            FromJSON(json);
        }
        
        protected void FromJSON(JsonObject json)
        {
            // Holds the raw BuildTime number long enough to convert it into a DateTime at the end
            // of the method.
            Int64 jsonNumber = 0L;
            this.mailID = json.OptString(JSON_MAILID);
            this.teamID = json.OptString(JSON_TEAMID);
            this.mailType = json.OptString(JSON_MAILTYPE);
            this.title = json.OptString(JSON_TITLE);
            this.message = json.OptString(JSON_MESSAGE);
            this.state = json.OptString(JSON_STATE);
            JsonArray rewardTypesArray = json.OptJsonArray(JSON_REWARDTYPES);
            // If the key has no array, the list is left null rather than set to empty. ToJSON then
            // leaves the key out again, so an absent array stays absent after a read and write.
            if (rewardTypesArray != null) {
                this.rewardTypes = new List<string>();
                for (int i = 0, n = rewardTypesArray.Count; i < n; i++) {
                    // Elements are read with OptString by index, so list order follows array
                    // order.
                    this.rewardTypes.Add(rewardTypesArray.OptString(i));
                }
            }
            JsonArray rewardIdsArray = json.OptJsonArray(JSON_REWARDIDS);
            if (rewardIdsArray != null) {
                this.rewardIds = new List<string>();
                for (int i = 0, n = rewardIdsArray.Count; i < n; i++) {
                    this.rewardIds.Add(rewardIdsArray.OptString(i));
                }
            }
            // Counts are read with OptLong into Int64 values, index for index with the array.
            JsonArray rewardCountsArray = json.OptJsonArray(JSON_REWARDCOUNTS);
            if (rewardCountsArray != null) {
                this.rewardCounts = new List<long>();
                for (int i = 0, n = rewardCountsArray.Count; i < n; i++) {
                    this.rewardCounts.Add(rewardCountsArray.OptLong(i));
                }
            }
            jsonNumber = json.OptLong(JSON_BUILDTIME);
            // The number is turned into a DateTime by UnixToCSharpTime; ToJSON applies
            // CSharpToUnixTime to convert it back.
            this.buildTime = UnixToCSharpTime(jsonNumber);
        }

        /// <summary>
        /// A null string or list is skipped, an empty list is still written as an empty array, and
        /// BuildTime is always written.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (this.mailID != null) {
                json.Add(JSON_MAILID, this.mailID);
            }
            if (this.teamID != null) {
                json.Add(JSON_TEAMID, this.teamID);
            }
            if (this.mailType != null) {
                json.Add(JSON_MAILTYPE, this.mailType);
            }
            if (this.title != null) {
                json.Add(JSON_TITLE, this.title);
            }
            if (this.message != null) {
                json.Add(JSON_MESSAGE, this.message);
            }
            if (this.state != null) {
                json.Add(JSON_STATE, this.state);
            }
            if (this.rewardTypes != null) {
                // Elements are added in list order, which keeps the reward positions aligned with
                // the other two arrays on output.
                JsonArray rewardTypesJsonArray = new JsonArray();
                for (int i = 0, n = this.rewardTypes.Count; i < n; i++) {
                    rewardTypesJsonArray.Add(this.rewardTypes[i]);
                }
                json.Add(JSON_REWARDTYPES, rewardTypesJsonArray);
            }
            if (this.rewardIds != null) {
                JsonArray rewardIdsJsonArray = new JsonArray();
                for (int i = 0, n = this.rewardIds.Count; i < n; i++) {
                    rewardIdsJsonArray.Add(this.rewardIds[i]);
                }
                json.Add(JSON_REWARDIDS, rewardIdsJsonArray);
            }
            if (this.rewardCounts != null) {
                JsonArray rewardCountsJsonArray = new JsonArray();
                for (int i = 0, n = this.rewardCounts.Count; i < n; i++) {
                    rewardCountsJsonArray.Add(this.rewardCounts[i]);
                }
                json.Add(JSON_REWARDCOUNTS, rewardCountsJsonArray);
            }
            // This key has no null check: an unset buildTime is still converted from its default
            // value and written out.
            json.Add(JSON_BUILDTIME, CSharpToUnixTime(this.buildTime));
            return json;
        }
        
        // Copy the values from the parameter VO into this VO
        public void Copy(MailVO vo)
        {
            // The values are read through vo's properties. List references are assigned directly,
            // so later edits to a list through either VO are seen by both.
            this.mailID = vo.MailID;
            this.teamID = vo.TeamID;
            this.mailType = vo.MailType;
            this.title = vo.Title;
            this.message = vo.Message;
            this.state = vo.State;
            this.rewardTypes = vo.RewardTypes;
            this.rewardIds = vo.RewardIds;
            this.rewardCounts = vo.RewardCounts;
            this.buildTime = vo.BuildTime;
        }
        
        /// <summary>
        /// The primary key is mailID itself, so SetPrimaryKey and the MailID setter write the same
        /// field.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.mailID;
        }

        public void SetPrimaryKey(string key)
        {
            this.mailID = key;
        }
        
        public string MailID
        {
            get
            {
                return this.mailID;
            }
            set
            {
                this.mailID = value;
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

        public string MailType
        {
            get
            {
                return this.mailType;
            }
            set
            {
                this.mailType = value;
            }
        }
        public bool IsMailTypeMessage()
        {
            // The constant is on the left of Equals, so a null mailType returns false instead of
            // throwing.
            return MAILTYPE_MESSAGE.Equals(this.mailType);
	    }
        public bool IsMailTypeGift()
        {
            return MAILTYPE_GIFT.Equals(this.mailType);
	    }
	    /// <summary>
	    /// Scans MAILTYPE_NAMES row by row and returns the English name for the current code. It
	    /// returns null when mailType is null or not in the table, for example "01" gives null and
	    /// "02" gives "Gift".
	    /// </summary>
	    public string GetNameOfMailType()
	    {
		    foreach(string[] pair in MAILTYPE_NAMES)
		    {
			    if (pair[0].Equals(this.mailType))
				    return pair[1];
		    }
		    return null;
	    }
        /// <summary>
        /// Returns true only when value exactly matches a code in MAILTYPE_NAMES; null or unlisted
        /// codes give false.
        /// </summary>
        public static bool IsValidMailType(string value) {
		    foreach(string[] pair in MAILTYPE_NAMES)
		    {
			    if (pair[0].Equals(value))
				    return true;
		    }
		    return false;
        }
	    /// <summary>
	    /// Passes the current code to the static overload, so both overloads give the same answer
	    /// for the same code.
	    /// </summary>
	    public string GetCommentOfMailType()
	    {
		    return GetCommentOfMailType(this.mailType);
	    }
	    public static string GetCommentOfMailType(string value)
	    {
		    foreach(string[] pair in MAILTYPE_COMMENTS)
		    {
			    if (pair[0].Equals(value))
				    return pair[1];
		    }
		    return null;
	    }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public string State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }
        public bool IsStateInvalid()
        {
            return STATE_INVALID.Equals(this.state);
	    }
        public bool IsStateValid()
        {
            return STATE_VALID.Equals(this.state);
	    }
	    /// <summary>
	    /// Works like GetNameOfMailType but over STATE_NAMES. "01" gives "Valid", and null or an
	    /// unlisted code gives null.
	    /// </summary>
	    public string GetNameOfState()
	    {
		    foreach(string[] pair in STATE_NAMES)
		    {
			    if (pair[0].Equals(this.state))
				    return pair[1];
		    }
		    return null;
	    }
        public static bool IsValidState(string value) {
		    foreach(string[] pair in STATE_NAMES)
		    {
			    if (pair[0].Equals(value))
				    return true;
		    }
		    return false;
        }
	    public string GetCommentOfState()
	    {
		    return GetCommentOfState(this.state);
	    }
	    public static string GetCommentOfState(string value)
	    {
		    foreach(string[] pair in STATE_COMMENTS)
		    {
			    if (pair[0].Equals(value))
				    return pair[1];
		    }
		    return null;
	    }

        public List<string> RewardTypes
        {
            get
            {
                return this.rewardTypes;
            }
            set
            {
                this.rewardTypes = value;
            }
        }
        public bool IsRewardTypesPlayer()
        {
            // Reward types form a list, so this tests membership: it is true if any element equals
            // the code, and false when the list is null.
            return this.rewardTypes != null && this.rewardTypes.Contains(REWARDTYPES_PLAYER);
	    }
        public bool IsRewardTypesItem()
        {
            return this.rewardTypes != null && this.rewardTypes.Contains(REWARDTYPES_ITEM);
	    }
        public bool IsRewardTypesPlayerDebris()
        {
            return this.rewardTypes != null && this.rewardTypes.Contains(REWARDTYPES_PLAYERDEBRIS);
	    }
	    /// <summary>
	    /// Returns the name of the first table row found in the list, in table order, not list
	    /// order. For example, ["03","01"] gives "Player", because "01" is checked before "03". A
	    /// null list, or a list with no known code, gives null.
	    /// </summary>
	    public string GetNameOfRewardTypes()
	    {
		    foreach(string[] pair in REWARDTYPES_NAMES)
		    {
			    if (this.rewardTypes != null && this.rewardTypes.Contains(pair[0]))
				    return pair[1];
		    }
		    return null;
	    }
        /// <summary>
        /// Checks a single code against REWARDTYPES_NAMES, not the whole reward list.
        /// </summary>
        public static bool IsValidRewardTypes(string value) {
		    foreach(string[] pair in REWARDTYPES_NAMES)
		    {
			    if (pair[0].Equals(value))
				    return true;
		    }
		    return false;
        }
	    public string GetCommentOfRewardTypes()
	    {
	        return string.Empty;
	    }
	    /// <summary>
	    /// Looks up the Chinese label for one reward type code and returns null if the code is
	    /// unknown.
	    /// </summary>
	    public static string GetCommentOfRewardTypes(string value)
	    {
		    foreach(string[] pair in REWARDTYPES_COMMENTS)
		    {
			    if (pair[0].Equals(value))
				    return pair[1];
		    }
		    return null;
	    }

        public List<string> RewardIds
        {
            get
            {
                return this.rewardIds;
            }
            set
            {
                this.rewardIds = value;
            }
        }

        public List<Int64> RewardCounts
        {
            get
            {
                return this.rewardCounts;
            }
            set
            {
                this.rewardCounts = value;
            }
        }

        /// <summary>
        /// Whatever is stored here is sent through CSharpToUnixTime by ToJSON, even the default
        /// value.
        /// </summary>
        public DateTime BuildTime
        {
            get
            {
                return this.buildTime;
            }
            set
            {
                this.buildTime = value;
            }
        }
    }
}
