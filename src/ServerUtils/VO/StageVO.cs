/*
 * Describes a stage group with an id, a code, a name and a type code. It follows the same JSON-in,
 * JSON-out and copy pattern as the other VO types, and ToJSON drops null fields. The type code is
 * checked against a fixed pair of two-digit values, and two tables map those values to a name and
 * a comment. The Is, name, comment and validity methods all rely on exact string matching against
 * those tables.
 */
using System;
using System.Runtime.CompilerServices;

namespace ServerUtils.VO
{
    public class StageVO : BaseVO
    {
        protected const string JSON_STAGEID = "StageID";
        protected const string JSON_STAGECODE = "StageCode";
        protected const string JSON_STAGENAME = "StageName";
        protected const string JSON_STAGETYPE = "StageType";
        /// <summary>
        /// These are the only two stage types the lookup tables know about. Any other string fails
        /// IsValidStageType and gets null from the name and comment lookups.
        /// </summary>
        public const string STAGETYPE_MAIN = "01";
        public const string STAGETYPE_EVENT = "02";

        private const string COMMENT_STAGEID = "PK";
        private const string COMMENT_STAGECODE = "關卡群組代號";
        private const string COMMENT_STAGENAME = "群組名稱";
        private const string COMMENT_STAGETYPE = "關卡類型";

        private string stageID;
        private string stageCode;
        private string stageName;
        private string stageType;

        public StageVO()
        {
        }

        public StageVO(StageVO vo)
        {
            this.Copy(vo);
        }

        public StageVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }

        public StageVO(JsonObject json)
        {
            this.FromJSON(json);
        }

        /// <summary>
        /// Rows are {code, text}, scanned in order. Both tables list the same two codes, so the
        /// name and comment lookups succeed or fail together.
        /// </summary>
        private static readonly string[][] STAGETYPE_NAMES = new string[][] { new string[] { STAGETYPE_MAIN, "Main" }, new string[] { STAGETYPE_EVENT, "Event" } };
        private static readonly string[][] STAGETYPE_COMMENTS = new string[][] { new string[] { STAGETYPE_MAIN, "主線" }, new string[] { STAGETYPE_EVENT, "活動" } };

        /// <summary>
        /// All four fields are overwritten on every call, including with whatever OptString returns
        /// for keys that are absent.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            this.stageID = json.OptString(JSON_STAGEID);
            this.stageCode = json.OptString(JSON_STAGECODE);
            this.stageName = json.OptString(JSON_STAGENAME);
            this.stageType = json.OptString(JSON_STAGETYPE);
        }

        /// <summary>
        /// Every field is a string, so the only omission rule is null. An empty StageType is
        /// written as-is.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            
            if (this.stageID != null)
            {
                json.Add(JSON_STAGEID, this.stageID);
            }
            if (this.stageCode != null)
            {
                json.Add(JSON_STAGECODE, this.stageCode);
            }
            if (this.stageName != null)
            {
                json.Add(JSON_STAGENAME, this.stageName);
            }
            if (this.stageType != null)
            {
                json.Add(JSON_STAGETYPE, this.stageType);
            }

            return json;
        }

        /// <summary>
        /// Field-by-field copy. A null vo throws NullReferenceException, and any new field must
        /// also be added here, in FromJSON and in ToJSON.
        /// </summary>
        public void Copy(StageVO vo)
        {
            this.stageID = vo.StageID;
            this.stageCode = vo.StageCode;
            this.stageName = vo.StageName;
            this.stageType = vo.StageType;
        }

        /// <summary>
        /// The key is the stageID field, the same storage as the StageID property and the "StageID"
        /// JSON key.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.stageID;
        }

        public void SetPrimaryKey(string key)
        {
            this.stageID = key;
        }

        /// <summary>
        /// PK
        ///             </summary>
        public string StageID
        {
            get { return this.stageID; }
            set { this.stageID = value; }
        }
        /// <summary>
        /// 關卡群組代號
        ///             </summary>
        public string StageCode
        {
            get { return this.stageCode; }
            set { this.stageCode = value; }
        }
        /// <summary>
        /// 群組名稱
        ///             </summary>
        public string StageName
        {
            get { return this.stageName; }
            set { this.stageName = value; }
        }
        /// <summary>
        /// 關卡類型
        ///             </summary>
        public string StageType
        {
            get { return this.stageType; }
            set { this.stageType = value; }
        }
        /// <summary>
        /// The constant is the receiver of Equals, so a null stageType returns false instead of
        /// throwing.
        /// </summary>
        public bool IsStageTypeMain()
        {
            return STAGETYPE_MAIN.Equals(this.stageType);
        }
        public bool IsStageTypeEvent()
        {
            return STAGETYPE_EVENT.Equals(this.stageType);
        }
        /// <summary>
        /// Example: "02" returns "Event". Null, or any code other than "01" or "02", returns null.
        /// </summary>
        public string GetNameOfStageType()
        {
            foreach (string[] type in STAGETYPE_NAMES)
            {
                if (type[0].Equals(this.stageType))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// Matches value exactly against STAGETYPE_NAMES. Null and padded strings such as " 01"
        /// return false.
        /// </summary>
        public static bool IsValidStageType(string value)
        {
            foreach (string[] type in STAGETYPE_NAMES)
            {
                if (type[0].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public string GetCommentOfStageType()
        {
            return GetCommentOfStageType(this.stageType);
        }
        /// <summary>
        /// type[0] is never null, so a null value fails every row and the method returns null.
        /// </summary>
        public static string GetCommentOfStageType(string value)
        {
            foreach (string[] type in STAGETYPE_COMMENTS)
            {
                if (type[0].Equals(value))
                {
                    return type[1];
                }
            }
            return null;
        }
    }
}
