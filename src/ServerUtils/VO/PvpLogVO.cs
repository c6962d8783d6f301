/*
 * Carries one PVP match record between fields and a JsonObject: the attacking team, the defending
 * team's id, name, icon and power, the win flag, the attacker's rank before and after, and the
 * match time. FromJSON reads every key and turns the BuildTime number into a DateTime through
 * UnixToCSharpTime. ToJSON writes strings only when non-null and longs only when non-zero, but
 * always writes BuildTime after converting it back with CSharpToUnixTime. Copy, also used by the
 * copy constructor, takes each field from another instance. The win flag is a two-character code
 * that can be handled either as the raw string or as a Boolean through IsIsAttackWin and
 * SetAttackWin.
 */
using System;

namespace ServerUtils.VO {
    /// <summary>
    /// PVP紀錄類別 <BR/>
    /// </summary>
    public class PvpLogVO : BaseVO {
        //=========================================
        // 定義欄位JSON名稱
        //=========================================
        /// <summary>PK </summary>
        protected const string JSON_PVPLOGID = "PvpLogID";
        /// <summary>
        /// These four keys carry the attacker's team id and the defending team's id, name and icon
        /// in the JSON.
        /// </summary>
        protected const string JSON_ATTACKTEAMID = "AttackTeamID";
        protected const string JSON_DEFENSETEAMID = "DefenseTeamID";
        protected const string JSON_DEFENSETEAMNAME = "DefenseTeamName";
        protected const string JSON_DEFENSETEAMICON = "DefenseTeamIcon";
        /// <summary>防守方戰力 </summary>
        protected const string JSON_DEFENSETEAMPOWER = "DefenseTeamPower";
        /// <summary>進攻方贏 </summary>
        protected const string JSON_ISATTACKWIN = "IsAttackWin";
        /// <summary>攻擊方比賽前排名 </summary>
        protected const string JSON_ATTACKBEFORERANK = "AttackBeforeRank";
        /// <summary>攻擊方比賽後排名 </summary>
        protected const string JSON_ATTACKAFTERRANK = "AttackAfterRank";
        /// <summary>比賽時間 </summary>
        protected const string JSON_BUILDTIME = "BuildTime";

        //=========================================
        // 定義欄位註解
        //=========================================
        /// <summary>PK </summary>
        private const string COMMENT_PVPLOGID = "PK";
        /// <summary>
        /// The comment texts for these four fields repeat their JSON key names.
        /// </summary>
        private const string COMMENT_ATTACKTEAMID = "AttackTeamID";
        private const string COMMENT_DEFENSETEAMID = "DefenseTeamID";
        private const string COMMENT_DEFENSETEAMNAME = "DefenseTeamName";
        private const string COMMENT_DEFENSETEAMICON = "DefenseTeamIcon";
        /// <summary>防守方戰力 </summary>
        private const string COMMENT_DEFENSETEAMPOWER = "防守方戰力";
        /// <summary>進攻方贏 </summary>
        private const string COMMENT_ISATTACKWIN = "進攻方贏";
        /// <summary>攻擊方比賽前排名 </summary>
        private const string COMMENT_ATTACKBEFORERANK = "攻擊方比賽前排名";
        /// <summary>攻擊方比賽後排名 </summary>
        private const string COMMENT_ATTACKAFTERRANK = "攻擊方比賽後排名";
        /// <summary>比賽時間 </summary>
        private const string COMMENT_BUILDTIME = "比賽時間";

        //=========================================
        // 宣告欄位
        //=========================================
        /// <summary>PK </summary>
        private string pvpLogID;
        /// <summary>
        /// Team ids, the team name and the icon are plain strings with no validation, and ToJSON
        /// omits each one when it is null.
        /// </summary>
        private string attackTeamID;
        private string defenseTeamID;
        private string defenseTeamName;
        private string defenseTeamIcon;
        /// <summary>防守方戰力 </summary>
        private long defenseTeamPower;
        /// <summary>進攻方贏 </summary>
        private string isAttackWin;
        /// <summary>攻擊方比賽前排名 </summary>
        private long attackBeforeRank;
        /// <summary>攻擊方比賽後排名 </summary>
        private long attackAfterRank;
        /// <summary>比賽時間 </summary>
        private DateTime buildTime;

        /// <summary>
        /// 完整建構子 - 新增模式
        /// </summary>
        public PvpLogVO() {
        }

        /// <summary>
        /// 拷貝建構子 - 拷貝模式
        /// </summary>
        public PvpLogVO(PvpLogVO vo) {
            // Copy reads vo.PvpLogID before assigning anything, so a null argument throws a
            // NullReferenceException and leaves this instance unchanged.
            Copy(vo);
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PvpLogVO(String jsonText) : this(new JsonObject(jsonText)) {
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PvpLogVO(JsonObject json) {
            // Every field, BuildTime included, is assigned by FromJSON whether or not its key is
            // present.
            FromJSON(json);
        }

        //=========================================
        // JSON序列化及反序列化
        //=========================================
        protected void FromJSON(JsonObject json) {
            // nValue holds BuildTime's raw JSON number until UnixToCSharpTime turns it into a
            // DateTime.
            Int64 nValue = 0;

            // 取出來主鍵 ~ Begin
            // 欄位: Varchar
            this.pvpLogID =  json.OptString(JSON_PVPLOGID);
            // 取出來主鍵 ~ End
            // 欄位: Varchar
            this.attackTeamID =  json.OptString(JSON_ATTACKTEAMID);
            // 欄位: Varchar
            this.defenseTeamID =  json.OptString(JSON_DEFENSETEAMID);
            // 欄位: Varchar
            this.defenseTeamName =  json.OptString(JSON_DEFENSETEAMNAME);
            // 欄位: Varchar
            this.defenseTeamIcon =  json.OptString(JSON_DEFENSETEAMICON);
            // 欄位: Int
            this.defenseTeamPower =  json.OptLong(JSON_DEFENSETEAMPOWER);
            // 欄位: Varchar
            this.isAttackWin =  json.OptString(JSON_ISATTACKWIN);
            // 欄位: Int
            this.attackBeforeRank =  json.OptLong(JSON_ATTACKBEFORERANK);
            // 欄位: Int
            this.attackAfterRank =  json.OptLong(JSON_ATTACKAFTERRANK);
            // 欄位: DateTime - Bigint
            nValue =  json.OptLong(JSON_BUILDTIME);
            // The conversion is done by the base class. Whatever OptLong yields for an absent
            // BuildTime key is converted like any other number, so buildTime is always assigned.
            this.buildTime = this.UnixToCSharpTime(nValue);
        }

        /// <summary>
        /// Builds a new JsonObject on each call, so edits to the result do not reach this instance.
        /// </summary>
        public JsonObject ToJSON() {
            JsonObject json = new JsonObject();

            // 塞入主鍵 ~ Begin
            if (pvpLogID != null) {
                json.Add(JSON_PVPLOGID, pvpLogID);
            }
            // 塞入主鍵 ~ End
            if (attackTeamID != null) {
                json.Add(JSON_ATTACKTEAMID, attackTeamID);
            }
            if (defenseTeamID != null) {
                json.Add(JSON_DEFENSETEAMID, defenseTeamID);
            }
            if (defenseTeamName != null) {
                json.Add(JSON_DEFENSETEAMNAME, defenseTeamName);
            }
            if (defenseTeamIcon != null) {
                json.Add(JSON_DEFENSETEAMICON, defenseTeamIcon);
            }
            // Power and both ranks count as unset at zero and are left out, so a rank of 0 does
            // not appear in the JSON.
            if (defenseTeamPower != 0) {
                json.Add(JSON_DEFENSETEAMPOWER, defenseTeamPower);
            }
            if (isAttackWin != null) {
                json.Add(JSON_ISATTACKWIN, isAttackWin);
            }
            if (attackBeforeRank != 0) {
                json.Add(JSON_ATTACKBEFORERANK, attackBeforeRank);
            }
            if (attackAfterRank != 0) {
                json.Add(JSON_ATTACKAFTERRANK, attackAfterRank);
            }
            // BuildTime has no skip test. It is always converted with CSharpToUnixTime and added,
            // so every output has a BuildTime key, even for an instance whose buildTime was never
            // set and still holds DateTime's default.
            Int64 nValue = 0;
            nValue = this.CSharpToUnixTime(this.buildTime);
            json.Add(JSON_BUILDTIME, nValue);

            return json;
        }

        //=========================================
        // 拷貝狀態
        //=========================================
        public void Copy(PvpLogVO vo) {
            // Each field is taken through its property. buildTime is a DateTime value and the
            // strings are immutable, so the copy shares no mutable state with vo.
            this.pvpLogID = vo.PvpLogID;
            this.attackTeamID = vo.AttackTeamID;
            this.defenseTeamID = vo.DefenseTeamID;
            this.defenseTeamName = vo.DefenseTeamName;
            this.defenseTeamIcon = vo.DefenseTeamIcon;
            this.defenseTeamPower = vo.DefenseTeamPower;
            this.isAttackWin = vo.IsAttackWin;
            this.attackBeforeRank = vo.AttackBeforeRank;
            this.attackAfterRank = vo.AttackAfterRank;
            this.buildTime = vo.BuildTime;
        }

        /// <summary>
        /// GetPrimaryKey and SetPrimaryKey use the same field as the PvpLogID property.
        /// </summary>
        public String GetPrimaryKey() {
            return this.pvpLogID;
        }

        public void SetPrimaryKey(String key) {
            this.pvpLogID = key;
        }

        //=========================================
        // Getters and Setters
        //=========================================

        /// <summary>
        /// PK <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 12 <BR/>
        /// </summary>
        public String PvpLogID {
            get { return pvpLogID; }
            set { this.pvpLogID = value; }
        }

        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String AttackTeamID {
            get { return attackTeamID; }
            set { this.attackTeamID = value; }
        }
        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String DefenseTeamID {
            get { return defenseTeamID; }
            set { this.defenseTeamID = value; }
        }
        /// <summary>
        /// <BR/>
        /// 長度: 64 <BR/>
        /// </summary>
        public String DefenseTeamName {
            get { return defenseTeamName; }
            set { this.defenseTeamName = value; }
        }
        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 512 <BR/>
        /// </summary>
        public String DefenseTeamIcon {
            get { return defenseTeamIcon; }
            set { this.defenseTeamIcon = value; }
        }
        /// <summary>
        /// 防守方戰力 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 DefenseTeamPower {
            get { return defenseTeamPower; }
            set { this.defenseTeamPower = value; }
        }
        /// <summary>
        /// 進攻方贏 <BR/>
        /// 00 No <BR/>
        /// 01 Yes <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String IsAttackWin {
            get { return isAttackWin; }
            set { this.isAttackWin = value; }
        }
        /// <summary>
        /// First-match scan over ISATTACKWIN_NAMES: "01" returns "Yes", "00" returns "No", and
        /// anything else, null included, returns null.
        /// </summary>
        public String GetNameOfIsAttackWin() {
            String[][] ary = ISATTACKWIN_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(this.isAttackWin)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// True only for "00" and "01".
        /// </summary>
        public static Boolean IsValidIsAttackWin(String value) {
            String[][] ary = ISATTACKWIN_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return true;
                }
            }
            return false;
        }
        public String GetCommentOfIsAttackWin() {
            return GetCommentOfIsAttackWin(this.isAttackWin);
        }
        /// <summary>
        /// Uses ISATTACKWIN_COMMENTS, whose codes match ISATTACKWIN_NAMES row for row.
        /// </summary>
        public static String GetCommentOfIsAttackWin(String value) {
            String[][] ary = ISATTACKWIN_COMMENTS;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// True only when the code equals ISATTACKWIN_YES. "00", null and any unlisted code all
        /// read as false, so this result alone cannot tell a recorded loss from an unset flag.
        /// </summary>
        public Boolean IsIsAttackWin() {
            return ISATTACKWIN_YES.Equals(this.isAttackWin);
        }
        /// <summary>
        /// Turns a Boolean into the code, so after SetAttackWin the field holds "01" or "00", both
        /// of which IsValidIsAttackWin accepts.
        /// </summary>
        public void SetAttackWin(Boolean value) {
            if (value) {
                this.isAttackWin = ISATTACKWIN_YES;
            } else {
                this.isAttackWin = ISATTACKWIN_NO;
            }
        }
        /// <summary>
        /// 攻擊方比賽前排名 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 AttackBeforeRank {
            // Ranks are stored as given, and nothing here relates AttackBeforeRank to
            // AttackAfterRank.
            get { return attackBeforeRank; }
            set { this.attackBeforeRank = value; }
        }
        /// <summary>
        /// 攻擊方比賽後排名 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 AttackAfterRank {
            get { return attackAfterRank; }
            set { this.attackAfterRank = value; }
        }
        /// <summary>
        /// 比賽時間 <BR/>
        /// 
        /// 語態: DateTime <BR/>
        /// 長度: <BR/>
        /// </summary>
        public DateTime BuildTime {
            // BuildTime returns the DateTime that FromJSON produced or a setter stored, and ToJSON
            // converts it back to a number every time.
            get { return buildTime; }
            set { this.buildTime = value; }
        }
        //=========================================
        // 枚舉定義
        //=========================================
        /// <summary>
        /// 進攻方贏 <BR/>
        /// 
        /// </summary>
        public const String ISATTACKWIN_NO = "00";
        /// <summary>
        /// 進攻方贏 <BR/>
        /// 
        /// </summary>
        public const String ISATTACKWIN_YES = "01";
        /// <summary>
        /// 進攻方贏 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] ISATTACKWIN_NAMES = new String[][] {
            new String[] { "00", "No" },
            new String[] { "01", "Yes" },
        };
        /// <summary>
        /// 進攻方贏 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] ISATTACKWIN_COMMENTS = new String[][] {
            new String[] { "00", "" },
            new String[] { "01", "" },
        };

    }
}
