/*
 * Holds one store listing for a team and converts it to and from a JsonObject. The listing has an
 * ID, a team, a store type code, and lists of product type codes, product IDs, counts, currency
 * codes and prices. Constructors either start empty, copy another instance through Copy, or parse
 * JSON text or an object through FromJSON, and ToJSON writes the same keys back. Code fields are
 * two-character strings matched against the public constants, and the paired static NAMES and
 * COMMENTS tables drive the name, comment and validity lookups. Product type and currency checks
 * test membership anywhere in a list, while the store type check compares one value.
 */
#pragma warning disable 109
using System;
using System.Collections.Generic;

namespace ServerUtils.VO
{
	public class StoreProductVO : BaseVO
	{
        #region JSON Key
        /// <summary>
        /// FromJSON and ToJSON both use these key names, so changing one changes the wire format in
        /// both directions.
        /// </summary>
        protected const string JSON_STOREPRODUCTID              = "StoreProductID";
        protected const string JSON_TEAMID                      = "TeamID";
        protected const string JSON_STORETYPE                   = "StoreType";
        protected const string JSON_PRODUCTTYPE                 = "ProductType";
        protected const string JSON_PRODUCTIDS                  = "ProductIds";
        protected const string JSON_COUNTS                      = "Counts";
        protected const string JSON_CURRENCYS                   = "Currencys";
        protected const string JSON_PRICES                      = "Prices";
        protected const string JSON_UPDATETIME                  = "UpdateTime";
        #endregion
        #region 商店種類 StoreType
        /// <summary>
        /// Store type codes; each one needs a row in STORETYPE_NAMES and in STORETYPE_COMMENTS
        /// before the lookup methods recognise it.
        /// </summary>
        public const string STORETYPE_STORE                     = "00";
        public const string STORETYPE_PVP                       = "01";
        public const string STORETYPE_TRADE                     = "02";
        #endregion
        #region 商品種類 ProductType
        /// <summary>
        /// Product type codes live in the productType list, so one listing can carry several of
        /// them, and each IsProductType check matches any entry.
        /// </summary>
        public const string PRODUCTTYPE_PLAYER                  = "01";
        public const string PRODUCTTYPE_ITEM                    = "02";
        public const string PRODUCTTYPE_PLAYERDEBRIS            = "03";
        public const string PRODUCTTYPE_GOLD                    = "04";
        public const string PRODUCTTYPE_SILVER                  = "05";
        #endregion
        #region 幣別 Currencys
        /// <summary>
        /// Currency codes live in the currencys list and are matched by membership, the same way as
        /// product types.
        /// </summary>
        public const string CURRENCYS_GOLD                      = "01";
        public const string CURRENCYS_SILVER                    = "02";
        public const string CURRENCYS_POINT                     = "03";
        public const string CURRENCYS_HONOR                     = "04";
        #endregion

		#region Comment
		// 說明
		private const string COMMENT_STOREPRODUCTID             = "PK";
		private const string COMMENT_TEAMID                     = "TeamID";
		private const string COMMENT_STORETYPE                  = "商店種類";
		private const string COMMENT_PRODUCTTYPE                = "商品種類";
		private const string COMMENT_PRODUCTIDS                 = "商品ID";
		private const string COMMENT_COUNTS                     = "數量";
		private const string COMMENT_CURRENCYS                  = "幣別";
		private const string COMMENT_PRICES                     = "價錢";
		private const string COMMENT_UPDATETIME                 = "UpdateTime";
		#endregion

        #region Field
        private string storeProductID;
        private string teamID;
        private string storeType;
        /// <summary>
        /// The list fields stay null until FromJSON finds an array for their key or a setter
        /// assigns one; ToJSON and the Is and GetName checks all treat null as absent.
        /// </summary>
        private List<string> productType;
        private List<string> productIds;
        private List<long> counts;
        private List<string> currencys;
        private List<long> prices;
        private DateTime updateTime;
        #endregion

        #region Constructor
        public StoreProductVO()
        {
        }

        public StoreProductVO(StoreProductVO vo)
        {
            // Copy assigns each list reference rather than cloning it, so this instance and vo
            // hold the same List objects and a change made through one is seen through the other.
            Copy(vo);
        }

		/// <summary>
		/// Parses the text into a JsonObject first and then defers to the JsonObject constructor.
		/// </summary>
		public StoreProductVO(string jsonText) : this(new JsonObject(jsonText))
		{
		}

		public StoreProductVO(JsonObject json)
		{
			FromJSON(json);
		}
		#endregion
		
		/// <summary>
		/// The three strings and the update time are assigned on every call, while each list is
		/// rebuilt only when its array is present.
		/// </summary>
		protected void FromJSON(JsonObject json)
		{
			long tempLong = 0;
			storeProductID   = json.OptString(JSON_STOREPRODUCTID);
			teamID   = json.OptString(JSON_TEAMID);
			storeType   = json.OptString(JSON_STORETYPE);
			{
				// Each array is read in its own block so the local name jsonArray can be reused;
				// when OptJsonArray returns null the field is left as it was, which from a
				// constructor means null.
				JsonArray jsonArray = json.OptJsonArray(JSON_PRODUCTTYPE);
                if (jsonArray != null)
                {
					productType = new List<string>();
					for (int i = 0; i < jsonArray.Count; i++)
					{
						// Elements are read by index, so the list keeps the element order of the
						// JSON array.
						productType.Add(jsonArray.OptString (i));
					}
				}
			}
			{
				JsonArray jsonArray = json.OptJsonArray(JSON_PRODUCTIDS);
                if (jsonArray != null)
                {
					productIds = new List<string>();
					for (int i = 0; i < jsonArray.Count; i++)
					{
						productIds.Add(jsonArray.OptString (i));
					}
				}
			}
			{
				JsonArray jsonArray = json.OptJsonArray(JSON_COUNTS);
                if (jsonArray != null)
                {
					// Counts and prices are read per element with OptLong, while the type, ID and
					// currency lists use OptString.
					counts = new List<long>();
					for (int i = 0; i < jsonArray.Count; i++)
					{
						counts.Add(jsonArray.OptLong (i));
					}
				}
			}
			{
				JsonArray jsonArray = json.OptJsonArray(JSON_CURRENCYS);
                if (jsonArray != null)
                {
					currencys = new List<string>();
					for (int i = 0; i < jsonArray.Count; i++)
					{
						currencys.Add(jsonArray.OptString (i));
					}
				}
			}
			{
				JsonArray jsonArray = json.OptJsonArray(JSON_PRICES);
                if (jsonArray != null)
                {
					prices = new List<long>();
					for (int i = 0; i < jsonArray.Count; i++)
					{
						prices.Add(jsonArray.OptLong (i));
					}
				}
			}
			// UpdateTime arrives as a Unix-time number and is turned into a DateTime by the BaseVO
			// helper; ToJSON applies the reverse helper.
			tempLong = json.OptLong(JSON_UPDATETIME);
			updateTime = UnixToCSharpTime(tempLong);

        }

        /// <summary>
        /// Builds a new JsonObject on each call; a null string or null list is left out entirely,
        /// while an empty list still produces an empty array.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (storeProductID != null)
            {
                json.Add(JSON_STOREPRODUCTID, storeProductID);
            }
            if (teamID != null)
            {
                json.Add(JSON_TEAMID, teamID);
            }
            if (storeType != null)
            {
                json.Add(JSON_STORETYPE, storeType);
            }
            if (productType != null)
            {
				JsonArray jsonArray = new JsonArray();
				for (int i = 0; i < productType.Count; i++)
				{
					jsonArray.Add(productType[i]);
				}
                json.Add(JSON_PRODUCTTYPE, jsonArray);
            }
            if (productIds != null)
            {
				JsonArray jsonArray = new JsonArray();
				for (int i = 0; i < productIds.Count; i++)
				{
					jsonArray.Add(productIds[i]);
				}
                json.Add(JSON_PRODUCTIDS, jsonArray);
            }
            if (counts != null)
            {
				JsonArray jsonArray = new JsonArray();
				for (int i = 0; i < counts.Count; i++)
				{
					jsonArray.Add(counts[i]);
				}
                json.Add(JSON_COUNTS, jsonArray);
            }
            if (currencys != null)
            {
				JsonArray jsonArray = new JsonArray();
				for (int i = 0; i < currencys.Count; i++)
				{
					jsonArray.Add(currencys[i]);
				}
                json.Add(JSON_CURRENCYS, jsonArray);
            }
            if (prices != null)
            {
				JsonArray jsonArray = new JsonArray();
				for (int i = 0; i < prices.Count; i++)
				{
					jsonArray.Add(prices[i]);
				}
                json.Add(JSON_PRICES, jsonArray);
            }
			// DateTime is a value type and cannot be null, so this key is written on every call,
			// even when updateTime was never set.
			json.Add(JSON_UPDATETIME, CSharpToUnixTime(updateTime));

            return json;
        }

        #region Copy
        /// <summary>
        /// Copies field by field through the source's public getters; vo must not be null, or the
        /// first getter call throws.
        /// </summary>
        public void Copy(StoreProductVO vo)
        {
            storeProductID                   = vo.StoreProductID;
            teamID                   = vo.TeamID;
            storeType                   = vo.StoreType;
            productType                   = vo.ProductType;
            productIds                   = vo.ProductIds;
            counts                   = vo.Counts;
            currencys                   = vo.Currencys;
            prices                   = vo.Prices;
            updateTime                   = vo.UpdateTime;
        }
        #endregion

        #region PrimaryKey
		/// <summary>
		/// The primary key is StoreProductID; SetPrimaryKey and the StoreProductID setter write the
		/// same field.
		/// </summary>
		public string GetPrimaryKey()
        {
            return storeProductID;
        }

		public void SetPrimaryKey(string key)
        {
            storeProductID = key;
        }
        #endregion

        #region 商店商品序號
        public string StoreProductID{
			get {
				return storeProductID;
			}
			set {
				storeProductID = value;
			}
		}
        #endregion
        #region 球隊ID
        public string TeamID{
			get {
				return teamID;
			}
			set {
				teamID = value;
			}
		}
        #endregion
        #region 商店種類
        public string StoreType{
			get {
				return storeType;
			}
			set {
				storeType = value;
			}
		}
		// 商店種類的判斷
        #region 商店
		public bool IsStoreTypeStore () 
		{
			// Equals is called on the constant rather than on the field, so a null storeType
			// returns false instead of throwing.
			return STORETYPE_STORE.Equals(storeType);
		}
        #endregion
        #region PVP商店
		public bool IsStoreTypePVP () 
		{
			return STORETYPE_PVP.Equals(storeType);
		}
        #endregion
        #region 交易商店
		public bool IsStoreTypeTrade () 
		{
			return STORETYPE_TRADE.Equals(storeType);
		}
        #endregion

		/// <summary>
		/// Scans STORETYPE_NAMES in order and returns the English name paired with the current
		/// code, or null when the code is null or not in the table.
		/// </summary>
		public string GetNameOfStoreType()
		{
			string[][] names = STORETYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(storeType)) 
				{
					return names[i][1];
				}
			}
			return null;
		}

        /// <summary>
        /// Checks a code against STORETYPE_NAMES, so adding a store type needs a row there as well
        /// as a constant; null returns false.
        /// </summary>
        public static bool IsValidStoreType(string value)
        {
			string[][] names = STORETYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(value)) 
				{
					return true;
				}
			}
            return false;
        }

        public string GetCommentOfStoreType()
        {
			return GetCommentOfStoreType(storeType);
        }

        /// <summary>
        /// Same scan as the name lookup, but over STORETYPE_COMMENTS; it returns the paired
        /// descriptive text, or null when nothing matches.
        /// </summary>
        public static string GetCommentOfStoreType(string value)
        {
			string[][] comment = STORETYPE_COMMENTS;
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
		/// Each row is a two-element array holding the code and then the name; the lookups compare
		/// index 0 and return index 1.
		/// </summary>
		private static readonly string[][] STORETYPE_NAMES = new string[][]
		{
            new string[]{STORETYPE_STORE, "Store"},
            new string[]{STORETYPE_PVP, "PVP"},
            new string[]{STORETYPE_TRADE, "Trade"}
		};
		private static readonly string[][] STORETYPE_COMMENTS = new string[][]
		{
            new string[]{STORETYPE_STORE, "商城"},
            new string[]{STORETYPE_PVP, "PVP商店"},
            new string[]{STORETYPE_TRADE, "交易商店"}
		};
        #endregion
        #region 商品種類
        public List<string> ProductType{
			get {
				return productType;
			}
			set {
				productType = value;
			}
		}
		// 商品種類的判斷
        #region 球員
		public bool IsProductTypePlayer () 
		{
			// Returns true when the code appears anywhere in the list, so a listing with several
			// types can pass several of these checks at once; a null list gives false.
			return productType != null && productType.Contains(PRODUCTTYPE_PLAYER);
		}
        #endregion
        #region 物品
		public bool IsProductTypeItem () 
		{
			return productType != null && productType.Contains(PRODUCTTYPE_ITEM);
		}
        #endregion
        #region 球員碎片
		public bool IsProductTypePlayerDebris () 
		{
			return productType != null && productType.Contains(PRODUCTTYPE_PLAYERDEBRIS);
		}
        #endregion
        #region 金幣
		public bool IsProductTypeGold () 
		{
			return productType != null && productType.Contains(PRODUCTTYPE_GOLD);
		}
        #endregion
        #region 銀幣
		public bool IsProductTypeSilver () 
		{
			return productType != null && productType.Contains(PRODUCTTYPE_SILVER);
		}
        #endregion

		/// <summary>
		/// Walks PRODUCTTYPE_NAMES in table order and returns the first name whose code is in the
		/// list, so list order does not matter. For example, if productType holds "05" and then
		/// "01", the "01" row is checked first and "Player" is returned.
		/// </summary>
		public string GetNameOfProductType()
		{
			string[][] names = PRODUCTTYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (productType != null && productType.Contains(names[i][0])) 
				{
					return names[i][1];
				}
			}
			return null;
		}

        /// <summary>
        /// Validates one code, not a list; any code without a row in PRODUCTTYPE_NAMES, including
        /// null, returns false.
        /// </summary>
        public static bool IsValidProductType(string value)
        {
			string[][] names = PRODUCTTYPE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(value)) 
				{
					return true;
				}
			}
            return false;
        }

        public string GetCommentOfProductType()
        {
			return string.Empty;
        }

        /// <summary>
        /// Scans PRODUCTTYPE_COMMENTS for one code; a known code returns string.Empty, as every row
        /// pairs with it, and an unknown code returns null.
        /// </summary>
        public static string GetCommentOfProductType(string value)
        {
			string[][] comment = PRODUCTTYPE_COMMENTS;
			for (int i = 0; i < comment.Length; i++)
			{
				if (comment[i][0].Equals(value))
				{
					return comment[i][1];
				}
			}
			return null;
        }

		private static readonly string[][] PRODUCTTYPE_NAMES = new string[][]
		{
            new string[]{PRODUCTTYPE_PLAYER, "Player"},
            new string[]{PRODUCTTYPE_ITEM, "Item"},
            new string[]{PRODUCTTYPE_PLAYERDEBRIS, "PlayerDebris"},
            new string[]{PRODUCTTYPE_GOLD, "Gold"},
            new string[]{PRODUCTTYPE_SILVER, "Silver"}
		};
		private static readonly string[][] PRODUCTTYPE_COMMENTS = new string[][]
		{
            new string[]{PRODUCTTYPE_PLAYER, string.Empty},
            new string[]{PRODUCTTYPE_ITEM, string.Empty},
            new string[]{PRODUCTTYPE_PLAYERDEBRIS, string.Empty},
            new string[]{PRODUCTTYPE_GOLD, string.Empty},
            new string[]{PRODUCTTYPE_SILVER, string.Empty}
		};
        #endregion
        #region 商品序號
        public List<string> ProductIds{
			get {
				return productIds;
			}
			set {
				productIds = value;
			}
		}
        #endregion
        #region 商品數量
        public List<long> Counts{
			get {
				return counts;
			}
			set {
				counts = value;
			}
		}
        #endregion
        #region 幣別
        public List<string> Currencys{
			get {
				return currencys;
			}
			set {
				currencys = value;
			}
		}
		// 幣別的判斷
        #region 金幣
		public bool IsCurrencysGold () 
		{
			// Uses the same membership rule as the product type checks: true if the code is any
			// entry of the list, false for a null list.
			return currencys != null && currencys.Contains(CURRENCYS_GOLD);
		}
        #endregion
        #region 銀幣
		public bool IsCurrencysSilver () 
		{
			return currencys != null && currencys.Contains(CURRENCYS_SILVER);
		}
        #endregion
        #region 點數
		public bool IsCurrencysPoint () 
		{
			return currencys != null && currencys.Contains(CURRENCYS_POINT);
		}
        #endregion
        #region 榮譽幣
		public bool IsCurrencysHonor () 
		{
			return currencys != null && currencys.Contains(CURRENCYS_HONOR);
		}
        #endregion

		/// <summary>
		/// Returns the name of the first CURRENCYS_NAMES row whose code is in the list, in table
		/// order. For example, a list holding "04" then "02" yields "Silver", because the "02" row
		/// comes before the "04" row.
		/// </summary>
		public string GetNameOfCurrencys()
		{
			string[][] names = CURRENCYS_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (currencys != null && currencys.Contains(names[i][0])) 
				{
					return names[i][1];
				}
			}
			return null;
		}

        /// <summary>
        /// Accepts exactly the codes that have a row in CURRENCYS_NAMES; null and unknown codes
        /// return false.
        /// </summary>
        public static bool IsValidCurrencys(string value)
        {
			string[][] names = CURRENCYS_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(value)) 
				{
					return true;
				}
			}
            return false;
        }

        public string GetCommentOfCurrencys()
        {
			return string.Empty;
        }

        /// <summary>
        /// A known code returns string.Empty, since every row pairs with it, and an unknown code
        /// returns null.
        /// </summary>
        public static string GetCommentOfCurrencys(string value)
        {
			string[][] comment = CURRENCYS_COMMENTS;
			for (int i = 0; i < comment.Length; i++)
			{
				if (comment[i][0].Equals(value))
				{
					return comment[i][1];
				}
			}
			return null;
        }

		private static readonly string[][] CURRENCYS_NAMES = new string[][]
		{
            new string[]{CURRENCYS_GOLD, "Gold"},
            new string[]{CURRENCYS_SILVER, "Silver"},
            new string[]{CURRENCYS_POINT, "Point"},
            new string[]{CURRENCYS_HONOR, "Honor"}
		};
		private static readonly string[][] CURRENCYS_COMMENTS = new string[][]
		{
            new string[]{CURRENCYS_GOLD, string.Empty},
            new string[]{CURRENCYS_SILVER, string.Empty},
            new string[]{CURRENCYS_POINT, string.Empty},
            new string[]{CURRENCYS_HONOR, string.Empty}
		};
        #endregion
        #region 價格
        public List<long> Prices{
			get {
				return prices;
			}
			set {
				prices = value;
			}
		}
        #endregion
        #region 修改日期
        public DateTime UpdateTime{
			get {
				return updateTime;
			}
			set {
				updateTime = value;
			}
		}
        #endregion
    }
}
