/*
 * Represents one sign entry: a key, a reward made of type, count and item id, a VIP bonus code
 * with a ratio, a day, a month and a state. Like the other VO types, it is built from JSON text, a
 * JsonObject or another instance, and ToJSON leaves out null strings and zero numbers. Three of
 * the string fields hold two-digit codes from fixed sets. Each set has a NAMES table and a
 * COMMENTS table of code and text pairs. Is* methods, name and comment lookups, and IsValid*
 * checks all match a field against those tables by exact string equality.
 */
using System;
using System.Runtime.CompilerServices;

namespace ServerUtils.VO
{
    /// <summary>
    /// The code constants and tables are shared, static data, while each instance holds only its
    /// own nine fields.
    /// </summary>
    public class SignVO : BaseVO
    {
        protected const string JSON_SIGNID = "SignID";
        protected const string JSON_REWARDTYPE = "RewardType";
        protected const string JSON_REWARDCOUNT = "RewardCount";
        protected const string JSON_REWARDID = "RewardId";
        protected const string JSON_VIPBONUS = "VipBonus";
        protected const string JSON_VIPBONUSRATIO = "VipBonusRatio";
        protected const string JSON_DAY = "Day";
        protected const string JSON_STATE = "State";
        protected const string JSON_MONTH = "Month";
        /// <summary>
        /// Reward type codes. Matching is exact and ordinal, so "1" or " 01" never equal
        /// REWARDTYPE_PLAYER.
        /// </summary>
        public const string REWARDTYPE_PLAYER = "01";
        public const string REWARDTYPE_ITEM = "02";
        public const string REWARDTYPE_PLAYERDEBRIS = "03";
        /// <summary>
        /// The codes run from "00" to "10". The same strings occur in the other sets: "01" is also
        /// REWARDTYPE_PLAYER and STATE_REACH. A code therefore only has meaning together with the
        /// property it came from.
        /// </summary>
        public const string VIPBONUS_VIP0 = "00";
        public const string VIPBONUS_VIP1 = "01";
        public const string VIPBONUS_VIP2 = "02";
        public const string VIPBONUS_VIP3 = "03";
        public const string VIPBONUS_VIP4 = "04";
        public const string VIPBONUS_VIP5 = "05";
        public const string VIPBONUS_VIP6 = "06";
        public const string VIPBONUS_VIP7 = "07";
        public const string VIPBONUS_VIP8 = "08";
        public const string VIPBONUS_VIP9 = "09";
        public const string VIPBONUS_VIP10 = "10";
        /// <summary>
        /// State codes. In the STATE_COMMENTS table they map in order to not reached, reached and
        /// claimed.
        /// </summary>
        public const string STATE_NO = "00";
        public const string STATE_REACH = "01";
        public const string STATE_REWARD = "02";

        /// <summary>
        /// One text per JSON key. For VipBonus the text is just "VIP".
        /// </summary>
        private const string COMMENT_SIGNID = "SignID";
        private const string COMMENT_REWARDTYPE = "獎勵類別";
        private const string COMMENT_REWARDCOUNT = "獎勵數量";
        private const string COMMENT_REWARDID = "獎勵物品ID";
        private const string COMMENT_VIPBONUS = "VIP";
        private const string COMMENT_VIPBONUSRATIO = "VIP獎勵倍率";
        private const string COMMENT_DAY = "天數";
        private const string COMMENT_STATE = "是否完成";
        private const string COMMENT_MONTH = "月";

        /// <summary>
        /// Strings start as null and longs as 0. These defaults are the values ToJSON omits.
        /// </summary>
        private string signID;
        private string rewardType;
        private long rewardCount;
        private string rewardId;
        private string vipBonus;
        private long vipBonusRatio;
        private long day;
        private string state;
        private long month;

        public SignVO()
        {
        }

        public SignVO(SignVO vo)
        {
            this.Copy(vo);
        }

        public SignVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }

        public SignVO(JsonObject json)
        {
            this.FromJSON(json);
        }

        /// <summary>
        /// Each row is {code, text}. Lookups scan rows in order and return on the first match, so
        /// for a duplicated code only the earlier row would ever be seen. The tables refer to const
        /// codes, so placing them after the constructors has no effect on initialisation order.
        /// </summary>
        private static readonly string[][] REWARDTYPE_NAMES = new string[][] { new string[] { REWARDTYPE_PLAYER, "Player" }, new string[] { REWARDTYPE_ITEM, "Item" }, new string[] { REWARDTYPE_PLAYERDEBRIS, "PlayerDebris" } };
        private static readonly string[][] REWARDTYPE_COMMENTS = new string[][] { new string[] { REWARDTYPE_PLAYER, "球員" }, new string[] { REWARDTYPE_ITEM, "道具" }, new string[] { REWARDTYPE_PLAYERDEBRIS, "碎片" } };
        private static readonly string[][] VIPBONUS_NAMES = new string[][] { new string[] { VIPBONUS_VIP0, "Vip0" }, new string[] { VIPBONUS_VIP1, "Vip1" }, new string[] { VIPBONUS_VIP2, "Vip2" }, new string[] { VIPBONUS_VIP3, "Vip3" }, new string[] { VIPBONUS_VIP4, "Vip4" }, new string[] { VIPBONUS_VIP5, "Vip5" }, new string[] { VIPBONUS_VIP6, "Vip6" }, new string[] { VIPBONUS_VIP7, "Vip7" }, new string[] { VIPBONUS_VIP8, "Vip8" }, new string[] { VIPBONUS_VIP9, "Vip9" }, new string[] { VIPBONUS_VIP10, "Vip10" } };
        /// <summary>
        /// Every VIP comment is string.Empty. GetCommentOfVipBonus therefore returns "" for a known
        /// code and null for an unknown one, and callers can tell the two apart only by checking
        /// for null.
        /// </summary>
        private static readonly string[][] VIPBONUS_COMMENTS = new string[][] { new string[] { VIPBONUS_VIP0, string.Empty }, new string[] { VIPBONUS_VIP1, string.Empty }, new string[] { VIPBONUS_VIP2, string.Empty }, new string[] { VIPBONUS_VIP3, string.Empty }, new string[] { VIPBONUS_VIP4, string.Empty }, new string[] { VIPBONUS_VIP5, string.Empty }, new string[] { VIPBONUS_VIP6, string.Empty }, new string[] { VIPBONUS_VIP7, string.Empty }, new string[] { VIPBONUS_VIP8, string.Empty }, new string[] { VIPBONUS_VIP9, string.Empty }, new string[] { VIPBONUS_VIP10, string.Empty } };
        private static readonly string[][] STATE_NAMES = new string[][] { new string[] { STATE_NO, "No" }, new string[] { STATE_REACH, "Reach" }, new string[] { STATE_REWARD, "Reward" } };
        private static readonly string[][] STATE_COMMENTS = new string[][] { new string[] { STATE_NO, "尚未達成" }, new string[] { STATE_REACH, "已達成" }, new string[] { STATE_REWARD, "已領取" } };

        /// <summary>
        /// Overwrites all nine fields. An absent key gives the field whatever the Opt accessor
        /// returns for a missing key, not its previous value.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            this.signID = json.OptString(JSON_SIGNID);
            this.rewardType = json.OptString(JSON_REWARDTYPE);
            this.rewardCount = json.OptLong(JSON_REWARDCOUNT);
            this.rewardId = json.OptString(JSON_REWARDID);
            this.vipBonus = json.OptString(JSON_VIPBONUS);
            this.vipBonusRatio = json.OptLong(JSON_VIPBONUSRATIO);
            this.day = json.OptLong(JSON_DAY);
            this.state = json.OptString(JSON_STATE);
            this.month = json.OptLong(JSON_MONTH);
        }

        /// <summary>
        /// Null strings and zero longs are skipped. For example, Day = 0 and Month = 3 produce a
        /// "Month" key but no "Day" key, so a reader cannot tell a real zero from a missing value.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            
            if (this.signID != null)
            {
                json.Add(JSON_SIGNID, this.signID);
            }
            if (this.rewardType != null)
            {
                json.Add(JSON_REWARDTYPE, this.rewardType);
            }
            if (this.rewardCount != 0)
            {
                json.Add(JSON_REWARDCOUNT, this.rewardCount);
            }
            if (this.rewardId != null)
            {
                json.Add(JSON_REWARDID, this.rewardId);
            }
            if (this.vipBonus != null)
            {
                json.Add(JSON_VIPBONUS, this.vipBonus);
            }
            if (this.vipBonusRatio != 0)
            {
                json.Add(JSON_VIPBONUSRATIO, this.vipBonusRatio);
            }
            if (this.day != 0)
            {
                json.Add(JSON_DAY, this.day);
            }
            if (this.state != null)
            {
                json.Add(JSON_STATE, this.state);
            }
            if (this.month != 0)
            {
                json.Add(JSON_MONTH, this.month);
            }

            return json;
        }

        /// <summary>
        /// Field-by-field copy through vo's properties. A null vo throws NullReferenceException,
        /// and a field added to the class must be added here too.
        /// </summary>
        public void Copy(SignVO vo)
        {
            this.signID = vo.SignID;
            this.rewardType = vo.RewardType;
            this.rewardCount = vo.RewardCount;
            this.rewardId = vo.RewardId;
            this.vipBonus = vo.VipBonus;
            this.vipBonusRatio = vo.VipBonusRatio;
            this.day = vo.Day;
            this.state = vo.State;
            this.month = vo.Month;
        }

        /// <summary>
        /// The primary key is the signID field, the same storage as the SignID property and the
        /// "SignID" JSON key.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.signID;
        }

        public void SetPrimaryKey(string key)
        {
            this.signID = key;
        }

        public string SignID
        {
            get { return this.signID; }
            set { this.signID = value; }
        }
        /// <summary>
        /// 獎勵類別
        ///             </summary>
        public string RewardType
        {
            get { return this.rewardType; }
            set { this.rewardType = value; }
        }
        /// <summary>
        /// The constant is the receiver of Equals, so a null rewardType just returns false instead
        /// of throwing. The other Is* methods in this class rely on the same ordering.
        /// </summary>
        public bool IsRewardTypePlayer()
        {
            return REWARDTYPE_PLAYER.Equals(this.rewardType);
        }
        public bool IsRewardTypeItem()
        {
            return REWARDTYPE_ITEM.Equals(this.rewardType);
        }
        public bool IsRewardTypePlayerDebris()
        {
            return REWARDTYPE_PLAYERDEBRIS.Equals(this.rewardType);
        }
        /// <summary>
        /// Example: rewardType "02" matches the second row and returns "Item". Both null and "2"
        /// match no row, so the method returns null.
        /// </summary>
        public string GetNameOfRewardType()
        {
            foreach (string[] type in REWARDTYPE_NAMES)
            {
                if (type[0].Equals(this.rewardType))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// Checks only the NAMES table. The COMMENTS table lists the same three codes, so any value
        /// that passes here also has a comment.
        /// </summary>
        public static bool IsValidRewardType(string value)
        {
            foreach (string[] type in REWARDTYPE_NAMES)
            {
                if (type[0].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Shares the static overload, so the instance and static forms always agree for the same
        /// code.
        /// </summary>
        public string GetCommentOfRewardType()
        {
            return GetCommentOfRewardType(this.rewardType);
        }
        /// <summary>
        /// type[0] is a non-null constant, so a null value simply fails every comparison and the
        /// method returns null.
        /// </summary>
        public static string GetCommentOfRewardType(string value)
        {
            foreach (string[] type in REWARDTYPE_COMMENTS)
            {
                if (type[0].Equals(value))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// 獎勵數量
        ///             </summary>
        public long RewardCount
        {
            get { return this.rewardCount; }
            set { this.rewardCount = value; }
        }
        /// <summary>
        /// 獎勵物品ID
        ///             </summary>
        public string RewardId
        {
            get { return this.rewardId; }
            set { this.rewardId = value; }
        }
        public string VipBonus
        {
            get { return this.vipBonus; }
            set { this.vipBonus = value; }
        }
        /// <summary>
        /// Each VIP check tests one exact code. At most one of these eleven methods can return
        /// true, and for a null or unknown vipBonus none of them does.
        /// </summary>
        public bool IsVipBonusVip0()
        {
            return VIPBONUS_VIP0.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip1()
        {
            return VIPBONUS_VIP1.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip2()
        {
            return VIPBONUS_VIP2.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip3()
        {
            return VIPBONUS_VIP3.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip4()
        {
            return VIPBONUS_VIP4.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip5()
        {
            return VIPBONUS_VIP5.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip6()
        {
            return VIPBONUS_VIP6.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip7()
        {
            return VIPBONUS_VIP7.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip8()
        {
            return VIPBONUS_VIP8.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip9()
        {
            return VIPBONUS_VIP9.Equals(this.vipBonus);
        }
        public bool IsVipBonusVip10()
        {
            return VIPBONUS_VIP10.Equals(this.vipBonus);
        }
        /// <summary>
        /// Example: "10" returns "Vip10", while "010" or "10 " returns null because the match is
        /// exact.
        /// </summary>
        public string GetNameOfVipBonus()
        {
            foreach (string[] type in VIPBONUS_NAMES)
            {
                if (type[0].Equals(this.vipBonus))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// A static check that needs no instance. It returns false for null or any string outside
        /// "00" to "10".
        /// </summary>
        public static bool IsValidVipBonus(string value)
        {
            foreach (string[] type in VIPBONUS_NAMES)
            {
                if (type[0].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public string GetCommentOfVipBonus()
        {
            return GetCommentOfVipBonus(this.vipBonus);
        }
        /// <summary>
        /// For a valid code, this returns "" rather than null, because every row's text is empty.
        /// </summary>
        public static string GetCommentOfVipBonus(string value)
        {
            foreach (string[] type in VIPBONUS_COMMENTS)
            {
                if (type[0].Equals(value))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// VIP獎勵倍率
        ///             </summary>
        public long VipBonusRatio
        {
            get { return this.vipBonusRatio; }
            set { this.vipBonusRatio = value; }
        }
        /// <summary>
        /// 天數
        ///             </summary>
        public long Day
        {
            get { return this.day; }
            set { this.day = value; }
        }
        /// <summary>
        /// 是否完成
        ///             </summary>
        public string State
        {
            get { return this.state; }
            set { this.state = value; }
        }
        /// <summary>
        /// For a null or unknown state, all three checks return false. "Not STATE_REACH and not
        /// STATE_REWARD" therefore does not imply STATE_NO.
        /// </summary>
        public bool IsStateNo()
        {
            return STATE_NO.Equals(this.state);
        }
        public bool IsStateReach()
        {
            return STATE_REACH.Equals(this.state);
        }
        public bool IsStateReward()
        {
            return STATE_REWARD.Equals(this.state);
        }
        /// <summary>
        /// Example: state "01" returns "Reach". A state never set (null) returns null.
        /// </summary>
        public string GetNameOfState()
        {
            foreach (string[] type in STATE_NAMES)
            {
                if (type[0].Equals(this.state))
                {
                    return type[1];
                }
            }
            return null;
        }
        public static bool IsValidState(string value)
        {
            foreach (string[] type in STATE_NAMES)
            {
                if (type[0].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
        public string GetCommentOfState()
        {
            return GetCommentOfState(this.state);
        }
        /// <summary>
        /// Returns the matching entry from STATE_COMMENTS, or null when value is null or is not one
        /// of the three codes.
        /// </summary>
        public static string GetCommentOfState(string value)
        {
            foreach (string[] type in STATE_COMMENTS)
            {
                if (type[0].Equals(value))
                {
                    return type[1];
                }
            }
            return null;
        }
        /// <summary>
        /// 月
        ///             </summary>
        public long Month
        {
            get { return this.month; }
            set { this.month = value; }
        }
    }
}
