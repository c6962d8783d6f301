/*
 * Holds one record of game-wide settings: a key, four whole-number values, one fractional refresh
 * interval, two URLs and fourteen help texts and titles. Data comes in as JSON text or a
 * JsonObject, and FromJSON stores each key into its field. ToJSON turns the fields back into a
 * JsonObject, and Copy or the copy constructor clones another instance field by field. The JSON_
 * key constants are the one link between the two directions, so a key must match in FromJSON and
 * ToJSON. A null string or a zero number counts as "not set" and is left out of the output.
 */
using System.Runtime.CompilerServices;

namespace ServerUtils.VO
{
    /// <summary>
    /// One instance carries every setting at once, so a single JSON object supplies all twenty-two
    /// values rather than one row per setting.
    /// </summary>
    public class SettingVO : BaseVO
    {
        /// <summary>
        /// These key strings are the exact JSON property names that FromJSON reads and ToJSON
        /// writes. Renaming one changes the wire format in both directions, and JSON written under
        /// the old key is no longer read into the field.
        /// </summary>
        protected const string JSON_SETTINGID = "SettingID";
        protected const string JSON_BUFFLOCKGOLD = "BuffLockGold";
        protected const string JSON_FASTGAMEDURATION = "FastGameDuration";
        protected const string JSON_QUESTCOUNT = "QuestCount";
        protected const string JSON_SEEKSILVER = "SeekSilver";
        protected const string JSON_CHATREFRESHTIME = "ChatRefreshTime";
        protected const string JSON_BOARDURL = "BoardURL";
        protected const string JSON_HELPURL = "HelpURL";
        protected const string JSON_HELPALL = "HelpAll";
        protected const string JSON_HELPTITLEALL = "HelpTitleAll";
        protected const string JSON_HELPINTRO = "HelpIntro";
        protected const string JSON_HELPTITLEINTRO = "HelpTitleIntro";
        protected const string JSON_HELPTRADE = "HelpTrade";
        protected const string JSON_HELPTITLETRADE = "HelpTitleTrade";
        protected const string JSON_HELPGAME = "HelpGame";
        protected const string JSON_HELPTITLEGAME = "HelpTitleGame";
        protected const string JSON_HELPBACKPACK = "HelpBackpack";
        protected const string JSON_HELPTITLEBACKPACK = "HelpTitleBackpack";
        protected const string JSON_HELPQUEST = "HelpQuest";
        protected const string JSON_HELPTITLEQUEST = "HelpTitleQuest";
        protected const string JSON_HELPTEAM = "HelpTeam";
        protected const string JSON_HELPTITLETEAM = "HelpTitleTeam";
        
        /// <summary>
        /// Pairs one-to-one with the JSON_ keys above, giving a text for each field. For SettingID
        /// and each HelpTitle field, the text is simply the key name again.
        /// </summary>
        private const string COMMENT_SETTINGID = "SettingID";
        private const string COMMENT_BUFFLOCKGOLD = "洗練時，每鎖定一條所需的金球數";
        private const string COMMENT_FASTGAMEDURATION = "每次快速戰鬥的總比賽時間";
        private const string COMMENT_QUESTCOUNT = "關卡數量";
        private const string COMMENT_SEEKSILVER = "千里尋才所需銀球";
        private const string COMMENT_CHATREFRESHTIME = "聊天室更新秒數";
        private const string COMMENT_BOARDURL = "公告頁網址";
        private const string COMMENT_HELPURL = "說明頁網址";
        private const string COMMENT_HELPALL = "主選單說明功能的內容";
        private const string COMMENT_HELPTITLEALL = "HelpTitleAll";
        private const string COMMENT_HELPINTRO = "遊戲介紹";
        private const string COMMENT_HELPTITLEINTRO = "HelpTitleIntro";
        private const string COMMENT_HELPTRADE = "交易說明";
        private const string COMMENT_HELPTITLETRADE = "HelpTitleTrade";
        private const string COMMENT_HELPGAME = "比賽說明";
        private const string COMMENT_HELPTITLEGAME = "HelpTitleGame";
        private const string COMMENT_HELPBACKPACK = "背包說明";
        private const string COMMENT_HELPTITLEBACKPACK = "HelpTitleBackpack";
        private const string COMMENT_HELPQUEST = "副本說明";
        private const string COMMENT_HELPTITLEQUEST = "HelpTitleQuest";
        private const string COMMENT_HELPTEAM = "佈陣說明";
        private const string COMMENT_HELPTITLETEAM = "HelpTitleTeam";

        /// <summary>
        /// Strings start as null and numbers as 0. ToJSON treats exactly these defaults as "not
        /// set", so a field that was never assigned produces no key in the output.
        /// </summary>
        private string settingID;
        private long buffLockGold;
        private long fastGameDuration;
        private long questCount;
        private long seekSilver;
        /// <summary>
        /// Unlike the four long settings, this one is a double read through OptDouble, so a
        /// fractional interval such as 2.5 is kept rather than truncated.
        /// </summary>
        private double chatRefreshTime;
        private string boardURL;
        private string helpURL;
        private string helpAll;
        private string helpTitleAll;
        private string helpIntro;
        private string helpTitleIntro;
        private string helpTrade;
        private string helpTitleTrade;
        private string helpGame;
        private string helpTitleGame;
        private string helpBackpack;
        private string helpTitleBackpack;
        private string helpQuest;
        private string helpTitleQuest;
        private string helpTeam;
        private string helpTitleTeam;

        /// <summary>
        /// Leaves every field at its default, so ToJSON on a fresh instance returns an object with
        /// no keys until properties are set.
        /// </summary>
        public SettingVO()
        {
        }

        /// <summary>
        /// Delegates to Copy, which reads every property of vo. A null vo therefore throws
        /// NullReferenceException on the first property access.
        /// </summary>
        public SettingVO(SettingVO vo)
        {
            this.Copy(vo);
        }

        /// <summary>
        /// The text is first turned into a JsonObject by that type's own constructor, then handed
        /// to the JsonObject overload. Any parsing failure comes from JsonObject, before FromJSON
        /// runs.
        /// </summary>
        public SettingVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }

        public SettingVO(JsonObject json)
        {
            this.FromJSON(json);
        }

        /// <summary>
        /// Assigns all twenty-two fields unconditionally. A key missing from json does not keep an
        /// earlier value; the field receives whatever the Opt accessor yields for an absent key.
        /// The constructors call this once, on an instance whose fields are still at their
        /// defaults.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            this.settingID = json.OptString(JSON_SETTINGID);
            this.buffLockGold = json.OptLong(JSON_BUFFLOCKGOLD);
            this.fastGameDuration = json.OptLong(JSON_FASTGAMEDURATION);
            this.questCount = json.OptLong(JSON_QUESTCOUNT);
            this.seekSilver = json.OptLong(JSON_SEEKSILVER);
            this.chatRefreshTime = json.OptDouble(JSON_CHATREFRESHTIME);
            this.boardURL = json.OptString(JSON_BOARDURL);
            this.helpURL = json.OptString(JSON_HELPURL);
            this.helpAll = json.OptString(JSON_HELPALL);
            this.helpTitleAll = json.OptString(JSON_HELPTITLEALL);
            this.helpIntro = json.OptString(JSON_HELPINTRO);
            this.helpTitleIntro = json.OptString(JSON_HELPTITLEINTRO);
            this.helpTrade = json.OptString(JSON_HELPTRADE);
            this.helpTitleTrade = json.OptString(JSON_HELPTITLETRADE);
            this.helpGame = json.OptString(JSON_HELPGAME);
            this.helpTitleGame = json.OptString(JSON_HELPTITLEGAME);
            this.helpBackpack = json.OptString(JSON_HELPBACKPACK);
            this.helpTitleBackpack = json.OptString(JSON_HELPTITLEBACKPACK);
            this.helpQuest = json.OptString(JSON_HELPQUEST);
            this.helpTitleQuest = json.OptString(JSON_HELPTITLEQUEST);
            this.helpTeam = json.OptString(JSON_HELPTEAM);
            this.helpTitleTeam = json.OptString(JSON_HELPTITLETEAM);
        }

        /// <summary>
        /// Each field is added only if it differs from its default: strings when not null, numbers
        /// when not 0. For example, BuffLockGold = 0 and QuestCount = 5 produce a "QuestCount" key
        /// but no "BuffLockGold" key. A real zero and an unset value therefore look the same to
        /// whoever reads the result.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            
            if (this.settingID != null)
            {
                json.Add(JSON_SETTINGID, this.settingID);
            }
            if (this.buffLockGold != 0)
            {
                json.Add(JSON_BUFFLOCKGOLD, this.buffLockGold);
            }
            if (this.fastGameDuration != 0)
            {
                json.Add(JSON_FASTGAMEDURATION, this.fastGameDuration);
            }
            if (this.questCount != 0)
            {
                json.Add(JSON_QUESTCOUNT, this.questCount);
            }
            if (this.seekSilver != 0)
            {
                json.Add(JSON_SEEKSILVER, this.seekSilver);
            }
            // This is a floating-point comparison, so -0.0 also counts as zero and is omitted. NaN
            // compares unequal to 0, so it is written.
            if (this.chatRefreshTime != 0)
            {
                json.Add(JSON_CHATREFRESHTIME, this.chatRefreshTime);
            }
            // Only null is skipped here. An empty string is not null, so it is written as a key
            // with an empty value; the same holds for every help string below.
            if (this.boardURL != null)
            {
                json.Add(JSON_BOARDURL, this.boardURL);
            }
            if (this.helpURL != null)
            {
                json.Add(JSON_HELPURL, this.helpURL);
            }
            if (this.helpAll != null)
            {
                json.Add(JSON_HELPALL, this.helpAll);
            }
            if (this.helpTitleAll != null)
            {
                json.Add(JSON_HELPTITLEALL, this.helpTitleAll);
            }
            if (this.helpIntro != null)
            {
                json.Add(JSON_HELPINTRO, this.helpIntro);
            }
            if (this.helpTitleIntro != null)
            {
                json.Add(JSON_HELPTITLEINTRO, this.helpTitleIntro);
            }
            if (this.helpTrade != null)
            {
                json.Add(JSON_HELPTRADE, this.helpTrade);
            }
            if (this.helpTitleTrade != null)
            {
                json.Add(JSON_HELPTITLETRADE, this.helpTitleTrade);
            }
            if (this.helpGame != null)
            {
                json.Add(JSON_HELPGAME, this.helpGame);
            }
            if (this.helpTitleGame != null)
            {
                json.Add(JSON_HELPTITLEGAME, this.helpTitleGame);
            }
            if (this.helpBackpack != null)
            {
                json.Add(JSON_HELPBACKPACK, this.helpBackpack);
            }
            if (this.helpTitleBackpack != null)
            {
                json.Add(JSON_HELPTITLEBACKPACK, this.helpTitleBackpack);
            }
            if (this.helpQuest != null)
            {
                json.Add(JSON_HELPQUEST, this.helpQuest);
            }
            if (this.helpTitleQuest != null)
            {
                json.Add(JSON_HELPTITLEQUEST, this.helpTitleQuest);
            }
            if (this.helpTeam != null)
            {
                json.Add(JSON_HELPTEAM, this.helpTeam);
            }
            if (this.helpTitleTeam != null)
            {
                json.Add(JSON_HELPTITLETEAM, this.helpTitleTeam);
            }

            return json;
        }

        /// <summary>
        /// Assigns each field from the matching property of vo, so both instances share the same
        /// immutable string references afterwards. A field added to the class must also be added
        /// here, in FromJSON and in ToJSON, or it is silently dropped when copying or serialising.
        /// </summary>
        public void Copy(SettingVO vo)
        {
            this.settingID = vo.SettingID;
            this.buffLockGold = vo.BuffLockGold;
            this.fastGameDuration = vo.FastGameDuration;
            this.questCount = vo.QuestCount;
            this.seekSilver = vo.SeekSilver;
            this.chatRefreshTime = vo.ChatRefreshTime;
            this.boardURL = vo.BoardURL;
            this.helpURL = vo.HelpURL;
            this.helpAll = vo.HelpAll;
            this.helpTitleAll = vo.HelpTitleAll;
            this.helpIntro = vo.HelpIntro;
            this.helpTitleIntro = vo.HelpTitleIntro;
            this.helpTrade = vo.HelpTrade;
            this.helpTitleTrade = vo.HelpTitleTrade;
            this.helpGame = vo.HelpGame;
            this.helpTitleGame = vo.HelpTitleGame;
            this.helpBackpack = vo.HelpBackpack;
            this.helpTitleBackpack = vo.HelpTitleBackpack;
            this.helpQuest = vo.HelpQuest;
            this.helpTitleQuest = vo.HelpTitleQuest;
            this.helpTeam = vo.HelpTeam;
            this.helpTitleTeam = vo.HelpTitleTeam;
        }

        /// <summary>
        /// The primary key is the settingID field itself, the same storage that the SettingID
        /// property reads and writes. Changing it through SetPrimaryKey also changes the
        /// "SettingID" value that ToJSON emits.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.settingID;
        }

        public void SetPrimaryKey(string key)
        {
            this.settingID = key;
        }

        /// <summary>
        /// Reads and writes the same field as GetPrimaryKey and SetPrimaryKey, so the three can be
        /// used interchangeably.
        /// </summary>
        public string SettingID
        {
            get { return this.settingID; }
            set { this.settingID = value; }
        }
        /// <summary>
        /// 洗練時，每鎖定一條所需的金球數
        ///             </summary>
        public long BuffLockGold
        {
            get { return this.buffLockGold; }
            set { this.buffLockGold = value; }
        }
        /// <summary>
        /// 每次快速戰鬥的總比賽時間
        ///             </summary>
        public long FastGameDuration
        {
            get { return this.fastGameDuration; }
            set { this.fastGameDuration = value; }
        }
        /// <summary>
        /// 關卡數量
        ///             </summary>
        public long QuestCount
        {
            get { return this.questCount; }
            set { this.questCount = value; }
        }
        /// <summary>
        /// 千里尋才所需銀球數
        ///             </summary>
        public long SeekSilver
        {
            get { return this.seekSilver; }
            set { this.seekSilver = value; }
        }
        /// <summary>
        /// 聊天室更新秒數
        ///             </summary>
        public double ChatRefreshTime
        {
            get { return this.chatRefreshTime; }
            set { this.chatRefreshTime = value; }
        }
        /// <summary>
        /// 公告頁網址
        ///             </summary>
        public string BoardURL
        {
            get { return this.boardURL; }
            set { this.boardURL = value; }
        }
        /// <summary>
        /// 說明頁網址
        ///             </summary>
        public string HelpURL
        {
            get { return this.helpURL; }
            set { this.helpURL = value; }
        }

        /// <summary>
        /// 主選單說明功能的內容
        ///             </summary>
        public string HelpAll
        {
            get { return this.helpAll; }
            set { this.helpAll = value; }
        }
        /// <summary>
        /// Each HelpTitle property sits next to the Help property with the same section suffix. It
        /// has its own field and its own JSON key, so setting one never changes the other.
        /// </summary>
        public string HelpTitleAll
        {
            get { return this.helpTitleAll; }
            set { this.helpTitleAll = value; }
        }
        /// <summary>
        /// 遊戲介紹
        ///             </summary>
        public string HelpIntro
        {
            get { return this.helpIntro; }
            set { this.helpIntro = value; }
        }
        public string HelpTitleIntro
        {
            get { return this.helpTitleIntro; }
            set { this.helpTitleIntro = value; }
        }
        /// <summary>
        /// 交易說明
        ///             </summary>
        public string HelpTrade
        {
            get { return this.helpTrade; }
            set { this.helpTrade = value; }
        }
        public string HelpTitleTrade
        {
            get { return this.helpTitleTrade; }
            set { this.helpTitleTrade = value; }
        }
        /// <summary>
        /// 比賽說明
        ///             </summary>
        public string HelpGame
        {
            get { return this.helpGame; }
            set { this.helpGame = value; }
        }
        public string HelpTitleGame
        {
            get { return this.helpTitleGame; }
            set { this.helpTitleGame = value; }
        }
        /// <summary>
        /// 背包說明
        ///             </summary>
        public string HelpBackpack
        {
            get { return this.helpBackpack; }
            set { this.helpBackpack = value; }
        }
        public string HelpTitleBackpack
        {
            get { return this.helpTitleBackpack; }
            set { this.helpTitleBackpack = value; }
        }
        /// <summary>
        /// 副本說明
        ///             </summary>
        public string HelpQuest
        {
            get { return this.helpQuest; }
            set { this.helpQuest = value; }
        }
        public string HelpTitleQuest
        {
            get { return this.helpTitleQuest; }
            set { this.helpTitleQuest = value; }
        }
        /// <summary>
        /// 佈陣說明
        ///             </summary>
        public string HelpTeam
        {
            get { return this.helpTeam; }
            set { this.helpTeam = value; }
        }
        public string HelpTitleTeam
        {
            get { return this.helpTitleTeam; }
            set { this.helpTitleTeam = value; }
        }
    }
}
