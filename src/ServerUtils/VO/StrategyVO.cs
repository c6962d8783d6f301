/*
 * Describes one strategy entry and converts it to and from a JsonObject. An entry has a type code,
 * icon, name, description, level limit and display order. Constructors start empty, copy another
 * instance, or fill the fields through FromJSON, and ToJSON writes the same keys back. The type
 * code is a two-character string matched against the STRATEGYTYPE constants, and the paired
 * STRATEGYTYPE_NAMES and STRATEGYTYPE_COMMENTS tables back the name, comment and validity lookups.
 * Every field is a string or a long, so a copied instance shares no mutable object with its
 * source.
 */
#pragma warning disable 109
using System;

namespace ServerUtils.VO
{
	public class StrategyVO : BaseVO
	{
        #region JSON Key
        /// <summary>
        /// FromJSON and ToJSON share these key names, so renaming one changes both reading and
        /// writing.
        /// </summary>
        protected const string JSON_STRATEGYTYPE                = "StrategyType";
        protected const string JSON_ICON                        = "Icon";
        protected const string JSON_NAME                        = "Name";
        protected const string JSON_DESCRIPTION                 = "Description";
        protected const string JSON_LEVELLIMIT                  = "LevelLimit";
        protected const string JSON_ORDER                       = "Order";
        #endregion
        #region 戰術代碼 StrategyType
        /// <summary>
        /// Type codes run from 01 to 09 and from 11 to 17, with no 10; only codes that also have a
        /// row in STRATEGYTYPE_NAMES pass IsValidStrategyType.
        /// </summary>
        public const string STRATEGYTYPE_STRATEGY01             = "01";
        public const string STRATEGYTYPE_STRATEGY02             = "02";
        public const string STRATEGYTYPE_STRATEGY03             = "03";
        public const string STRATEGYTYPE_STRATEGY04             = "04";
        public const string STRATEGYTYPE_STRATEGY05             = "05";
        public const string STRATEGYTYPE_STRATEGY06             = "06";
        public const string STRATEGYTYPE_STRATEGY07             = "07";
        public const string STRATEGYTYPE_STRATEGY08             = "08";
        public const string STRATEGYTYPE_STRATEGY09             = "09";
        public const string STRATEGYTYPE_STRATEGY11             = "11";
        public const string STRATEGYTYPE_STRATEGY12             = "12";
        public const string STRATEGYTYPE_STRATEGY13             = "13";
        public const string STRATEGYTYPE_STRATEGY14             = "14";
        public const string STRATEGYTYPE_STRATEGY15             = "15";
        public const string STRATEGYTYPE_STRATEGY16             = "16";
        public const string STRATEGYTYPE_STRATEGY17             = "17";
        #endregion

		#region Comment
		// 說明
		private const string COMMENT_STRATEGYTYPE               = "戰術代碼";
		private const string COMMENT_ICON                       = "Icon";
		private const string COMMENT_NAME                       = "Name";
		private const string COMMENT_DESCRIPTION                = "Description";
		private const string COMMENT_LEVELLIMIT                 = "LevelLimit";
		private const string COMMENT_ORDER                      = "Client顯示順序";
		#endregion

        #region Field
        private string strategyType;
        private string icon;
        private string name;
        private string description;
        /// <summary>
        /// levelLimit and order are longs, so they hold 0 rather than null when unset, and ToJSON
        /// treats 0 as absent.
        /// </summary>
        private long levelLimit;
        private long order;
        #endregion

        #region Constructor
        public StrategyVO()
        {
        }

        public StrategyVO(StrategyVO vo)
        {
            Copy(vo);
        }

		/// <summary>
		/// Parses the text into a JsonObject before handing it to the JsonObject constructor.
		/// </summary>
		public StrategyVO(string jsonText) : this(new JsonObject(jsonText))
		{
		}

		public StrategyVO(JsonObject json)
		{
			FromJSON(json);
		}
		#endregion
		
		/// <summary>
		/// Assigns every field from its key with no presence check, reading the four text fields
		/// with OptString and the level limit and order with OptLong.
		/// </summary>
		protected void FromJSON(JsonObject json)
		{
			long tempLong = 0;
			strategyType   = json.OptString(JSON_STRATEGYTYPE);
			icon   = json.OptString(JSON_ICON);
			name   = json.OptString(JSON_NAME);
			description   = json.OptString(JSON_DESCRIPTION);
			levelLimit   = json.OptLong(JSON_LEVELLIMIT);
			order   = json.OptLong(JSON_ORDER);
        }

        /// <summary>
        /// Builds a new JsonObject on each call, skipping null strings and skipping the two longs
        /// when they are 0, so a level limit or order of 0 is not written at all.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (strategyType != null)
            {
                json.Add(JSON_STRATEGYTYPE, strategyType);
            }
            if (icon != null)
            {
                json.Add(JSON_ICON, icon);
            }
            if (name != null)
            {
                json.Add(JSON_NAME, name);
            }
            if (description != null)
            {
                json.Add(JSON_DESCRIPTION, description);
            }
            if (levelLimit != 0)
            {
                json.Add(JSON_LEVELLIMIT, levelLimit);
            }
            if (order != 0)
            {
                json.Add(JSON_ORDER, order);
            }

            return json;
        }

        #region Copy
        /// <summary>
        /// Copies values through the source's getters; strings are immutable and the other fields
        /// are longs, so the two instances share nothing afterwards. vo must not be null.
        /// </summary>
        public void Copy(StrategyVO vo)
        {
            strategyType                   = vo.StrategyType;
            icon                   = vo.Icon;
            name                   = vo.Name;
            description                   = vo.Description;
            levelLimit                   = vo.LevelLimit;
            order                   = vo.Order;
        }
        #endregion

        #region 戰術代碼
        public string StrategyType{
			get {
				return strategyType;
			}
			set {
				strategyType = value;
			}
		}
		// 戰術代碼的判斷
        #region 盜盜盜
		public bool IsStrategyTypeStrategy01 () 
		{
			// Each check calls Equals on the constant rather than on the field, so a null
			// strategyType returns false instead of throwing.
			return STRATEGYTYPE_STRATEGY01.Equals(strategyType);
		}
        #endregion
        #region 強迫取分
		public bool IsStrategyTypeStrategy02 () 
		{
			return STRATEGYTYPE_STRATEGY02.Equals(strategyType);
		}
        #endregion
        #region 壘包推進
		public bool IsStrategyTypeStrategy03 () 
		{
			return STRATEGYTYPE_STRATEGY03.Equals(strategyType);
		}
        #endregion
        #region 選球眼
		public bool IsStrategyTypeStrategy04 () 
		{
			return STRATEGYTYPE_STRATEGY04.Equals(strategyType);
		}
        #endregion
        #region 催眠術
		public bool IsStrategyTypeStrategy05 () 
		{
			return STRATEGYTYPE_STRATEGY05.Equals(strategyType);
		}
        #endregion
        #region 正妹啦啦隊
		public bool IsStrategyTypeStrategy06 () 
		{
			return STRATEGYTYPE_STRATEGY06.Equals(strategyType);
		}
        #endregion
        #region 鋁製球棒
		public bool IsStrategyTypeStrategy07 () 
		{
			return STRATEGYTYPE_STRATEGY07.Equals(strategyType);
		}
        #endregion
        #region 飛毛腿
		public bool IsStrategyTypeStrategy08 () 
		{
			return STRATEGYTYPE_STRATEGY08.Equals(strategyType);
		}
        #endregion
        #region 強力揮擊
		public bool IsStrategyTypeStrategy09 () 
		{
			return STRATEGYTYPE_STRATEGY09.Equals(strategyType);
		}
        #endregion
        #region 偷換拖鞋
		public bool IsStrategyTypeStrategy11 () 
		{
			return STRATEGYTYPE_STRATEGY11.Equals(strategyType);
		}
        #endregion
        #region 一石二鳥
		public bool IsStrategyTypeStrategy12 () 
		{
			return STRATEGYTYPE_STRATEGY12.Equals(strategyType);
		}
        #endregion
        #region 以退為進
		public bool IsStrategyTypeStrategy13 () 
		{
			return STRATEGYTYPE_STRATEGY13.Equals(strategyType);
		}
        #endregion
        #region 防護妥當
		public bool IsStrategyTypeStrategy14 () 
		{
			return STRATEGYTYPE_STRATEGY14.Equals(strategyType);
		}
        #endregion
        #region 神明保佑
		public bool IsStrategyTypeStrategy15 () 
		{
			return STRATEGYTYPE_STRATEGY15.Equals(strategyType);
		}
        #endregion
        #region 火球再現
		public bool IsStrategyTypeStrategy16 () 
		{
			return STRATEGYTYPE_STRATEGY16.Equals(strategyType);
		}
        #endregion
        #region 能量飲料
		public bool IsStrategyTypeStrategy17 () 
		{
			return STRATEGYTYPE_STRATEGY17.Equals(strategyType);
		}
        #endregion

		/// <summary>
		/// Scans STRATEGYTYPE_NAMES in order and returns the English name for the current code, or
		/// null when the code is null or unknown. For example, "12" matches the eleventh row,
		/// because there is no 10, and returns "Strategy12".
		/// </summary>
		public string GetNameOfStrategyType()
		{
			string[][] names = STRATEGYTYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(strategyType)) 
				{
					return names[i][1];
				}
			}
			return null;
		}

        /// <summary>
        /// Only codes with a row in STRATEGYTYPE_NAMES pass, so adding a strategy needs a constant
        /// plus a row in both tables.
        /// </summary>
        public static bool IsValidStrategyType(string value)
        {
			string[][] names = STRATEGYTYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(value)) 
				{
					return true;
				}
			}
            return false;
        }

        public string GetCommentOfStrategyType()
        {
			return GetCommentOfStrategyType(strategyType);
        }

        /// <summary>
        /// Same scan over STRATEGYTYPE_COMMENTS, returning the paired display text, or null when
        /// nothing matches.
        /// </summary>
        public static string GetCommentOfStrategyType(string value)
        {
			string[][] comment = STRATEGYTYPE_COMMENTS;
			for (int i = 0; i < comment.Length; i++)
			{
				if (comment[i][0].Equals(value))
				{
					return comment[i][1];
				}
			}
			return null;
        }

		/// <summary>
		/// Rows hold the code and then the name; the lookups match index 0 and return index 1.
		/// </summary>
		private static readonly string[][] STRATEGYTYPE_NAMES = new string[][]
		{
            new string[]{STRATEGYTYPE_STRATEGY01, "Strategy01"},
            new string[]{STRATEGYTYPE_STRATEGY02, "Strategy02"},
            new string[]{STRATEGYTYPE_STRATEGY03, "Strategy03"},
            new string[]{STRATEGYTYPE_STRATEGY04, "Strategy04"},
            new string[]{STRATEGYTYPE_STRATEGY05, "Strategy05"},
            new string[]{STRATEGYTYPE_STRATEGY06, "Strategy06"},
            new string[]{STRATEGYTYPE_STRATEGY07, "Strategy07"},
            new string[]{STRATEGYTYPE_STRATEGY08, "Strategy08"},
            new string[]{STRATEGYTYPE_STRATEGY09, "Strategy09"},
            new string[]{STRATEGYTYPE_STRATEGY11, "Strategy11"},
            new string[]{STRATEGYTYPE_STRATEGY12, "Strategy12"},
            new string[]{STRATEGYTYPE_STRATEGY13, "Strategy13"},
            new string[]{STRATEGYTYPE_STRATEGY14, "Strategy14"},
            new string[]{STRATEGYTYPE_STRATEGY15, "Strategy15"},
            new string[]{STRATEGYTYPE_STRATEGY16, "Strategy16"},
            new string[]{STRATEGYTYPE_STRATEGY17, "Strategy17"}
		};
		/// <summary>
		/// Lists the same codes as STRATEGYTYPE_NAMES in the same order, so every valid code also
		/// has comment text.
		/// </summary>
		private static readonly string[][] STRATEGYTYPE_COMMENTS = new string[][]
		{
            new string[]{STRATEGYTYPE_STRATEGY01, "盜盜盜"},
            new string[]{STRATEGYTYPE_STRATEGY02, "強迫取分"},
            new string[]{STRATEGYTYPE_STRATEGY03, "壘包推進"},
            new string[]{STRATEGYTYPE_STRATEGY04, "選球眼"},
            new string[]{STRATEGYTYPE_STRATEGY05, "催眠術"},
            new string[]{STRATEGYTYPE_STRATEGY06, "正妹啦啦隊"},
            new string[]{STRATEGYTYPE_STRATEGY07, "鋁製球棒"},
            new string[]{STRATEGYTYPE_STRATEGY08, "飛毛腿"},
            new string[]{STRATEGYTYPE_STRATEGY09, "強力揮擊"},
            new string[]{STRATEGYTYPE_STRATEGY11, "偷換拖鞋"},
            new string[]{STRATEGYTYPE_STRATEGY12, "一石二鳥"},
            new string[]{STRATEGYTYPE_STRATEGY13, "以退為進"},
            new string[]{STRATEGYTYPE_STRATEGY14, "防護妥當"},
            new string[]{STRATEGYTYPE_STRATEGY15, "神明保佑"},
            new string[]{STRATEGYTYPE_STRATEGY16, "火球再現"},
            new string[]{STRATEGYTYPE_STRATEGY17, "能量飲料"}
		};
        #endregion
        #region Icon
        public string Icon{
			get {
				return icon;
			}
			set {
				icon = value;
			}
		}
        #endregion
        #region 顯示名稱
        public string Name{
			get {
				return name;
			}
			set {
				name = value;
			}
		}
        #endregion
        #region 描述
        public string Description{
			get {
				return description;
			}
			set {
				description = value;
			}
		}
        #endregion
        #region 等級限制
        public long LevelLimit{
			get {
				return levelLimit;
			}
			set {
				levelLimit = value;
			}
		}
        #endregion
        #region 排序
        public long Order{
			get {
				return order;
			}
			set {
				order = value;
			}
		}
        #endregion
    }
}
