/*
 * Holds one shop product record as two-character codes, free-text strings and two 64-bit numbers,
 * and moves it in and out of a JsonObject. The JSON constructors run FromJSON, which assigns every
 * field from its key. ToJSON goes the other way and writes a string only when it is non-null and a
 * number only when it is non-zero. Copy, also used by the copy constructor, takes every field from
 * another instance through its properties. Store type, product type, currency and state each get
 * predicates, a name lookup, a validity check and a comment lookup, all of which scan the static
 * code tables at the end of the class.
 */
using System;

namespace ServerUtils.VO {
    /// <summary>
    /// 商品類別 <BR/>
    /// </summary>
    public class ProductVO : BaseVO {
        //=========================================
        // 定義欄位JSON名稱
        //=========================================
        /// <summary>PK - 產品編號 </summary>
        protected const string JSON_PRODUCTID = "ProductID";
        /// <summary>所屬隊伍 </summary>
        protected const string JSON_TEAMID = "TeamID";
        /// <summary>圖示 </summary>
        protected const string JSON_ICON = "Icon";
        /// <summary>商品名稱 </summary>
        protected const string JSON_PRODUCTNAME = "ProductName";
        /// <summary>商店種類 </summary>
        protected const string JSON_STORETYPE = "StoreType";
        /// <summary>商品種類 </summary>
        protected const string JSON_PRODUCTTYPE = "ProductType";
        /// <summary>商品ID </summary>
        protected const string JSON_THINGID = "ThingID";
        /// <summary>數量 </summary>
        protected const string JSON_COUNT = "Count";
        /// <summary>幣別 </summary>
        protected const string JSON_CURRENCY = "Currency";
        /// <summary>價錢 </summary>
        protected const string JSON_PRICE = "Price";
        /// <summary>狀態 </summary>
        protected const string JSON_STATE = "State";

        //=========================================
        // 定義欄位註解
        //=========================================
        /// <summary>PK - 產品編號 </summary>
        private const string COMMENT_PRODUCTID = "PK";
        /// <summary>所屬隊伍 </summary>
        private const string COMMENT_TEAMID = "TeamID";
        /// <summary>圖示 </summary>
        private const string COMMENT_ICON = "Icon";
        /// <summary>商品名稱 </summary>
        private const string COMMENT_PRODUCTNAME = "商品名稱";
        /// <summary>商店種類 </summary>
        private const string COMMENT_STORETYPE = "商店種類";
        /// <summary>商品種類 </summary>
        private const string COMMENT_PRODUCTTYPE = "商品種類";
        /// <summary>商品ID </summary>
        private const string COMMENT_THINGID = "商品ID";
        /// <summary>數量 </summary>
        private const string COMMENT_COUNT = "數量";
        /// <summary>幣別 </summary>
        private const string COMMENT_CURRENCY = "幣別";
        /// <summary>價錢 </summary>
        private const string COMMENT_PRICE = "價錢";
        /// <summary>狀態 </summary>
        private const string COMMENT_STATE = "狀態";

        //=========================================
        // 宣告欄位
        //=========================================
        /// <summary>PK - 產品編號 </summary>
        private string productID;
        /// <summary>所屬隊伍 </summary>
        private string teamID;
        /// <summary>圖示 </summary>
        private string icon;
        /// <summary>商品名稱 </summary>
        private string productName;
        /// <summary>商店種類 </summary>
        private string storeType;
        /// <summary>商品種類 </summary>
        private string productType;
        /// <summary>商品ID </summary>
        private string thingID;
        /// <summary>數量 </summary>
        private long count;
        /// <summary>幣別 </summary>
        private string currency;
        /// <summary>價錢 </summary>
        private long price;
        /// <summary>狀態 </summary>
        private string state;

        /// <summary>
        /// 完整建構子 - 新增模式
        /// </summary>
        public ProductVO() {
        }

        /// <summary>
        /// 拷貝建構子 - 拷貝模式
        /// </summary>
        public ProductVO(ProductVO vo) {
            // Copy reads vo.ProductID before it assigns anything, so passing null throws a
            // NullReferenceException and leaves this instance untouched.
            Copy(vo);
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public ProductVO(String jsonText) : this(new JsonObject(jsonText)) {
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public ProductVO(JsonObject json) {
            // Every field is assigned here from its key, so whatever OptString or OptLong yields
            // for a missing key becomes that field's value.
            FromJSON(json);
        }

        //=========================================
        // JSON序列化及反序列化
        //=========================================
        protected void FromJSON(JsonObject json) {
            // 取出來主鍵 ~ Begin
            // 欄位: Varchar
            this.productID =  json.OptString(JSON_PRODUCTID);
            // 取出來主鍵 ~ End
            // 欄位: Varchar
            this.teamID =  json.OptString(JSON_TEAMID);
            // 欄位: Varchar
            this.icon =  json.OptString(JSON_ICON);
            // 欄位: Varchar
            this.productName =  json.OptString(JSON_PRODUCTNAME);
            // 欄位: Varchar
            this.storeType =  json.OptString(JSON_STORETYPE);
            // 欄位: Varchar
            this.productType =  json.OptString(JSON_PRODUCTTYPE);
            // 欄位: Varchar
            this.thingID =  json.OptString(JSON_THINGID);
            // 欄位: Int
            this.count =  json.OptLong(JSON_COUNT);
            // 欄位: Varchar
            this.currency =  json.OptString(JSON_CURRENCY);
            // 欄位: Int
            this.price =  json.OptLong(JSON_PRICE);
            // 欄位: Varchar
            this.state =  json.OptString(JSON_STATE);
        }

        /// <summary>
        /// Builds a new JsonObject on each call, so later edits to the result do not reach this
        /// instance. Count and Price are left out when zero, so a product with Count 0 and Price 0
        /// produces JSON without either key.
        /// </summary>
        public JsonObject ToJSON() {
            JsonObject json = new JsonObject();

            // 塞入主鍵 ~ Begin
            if (productID != null) {
                // The primary key follows the same null rule as the other strings, so an instance
                // with no ProductID produces JSON without the ProductID entry.
                json.Add(JSON_PRODUCTID, productID);
            }
            // 塞入主鍵 ~ End
            if (teamID != null) {
                json.Add(JSON_TEAMID, teamID);
            }
            if (icon != null) {
                json.Add(JSON_ICON, icon);
            }
            if (productName != null) {
                json.Add(JSON_PRODUCTNAME, productName);
            }
            if (storeType != null) {
                json.Add(JSON_STORETYPE, storeType);
            }
            if (productType != null) {
                json.Add(JSON_PRODUCTTYPE, productType);
            }
            if (thingID != null) {
                json.Add(JSON_THINGID, thingID);
            }
            // Zero counts as unset for Count, so an offer of zero units cannot be told apart from
            // one whose Count was never given once it is written out.
            if (count != 0) {
                json.Add(JSON_COUNT, count);
            }
            if (currency != null) {
                json.Add(JSON_CURRENCY, currency);
            }
            // Price follows the same rule, so a product priced at 0 is written without a Price
            // key.
            if (price != 0) {
                json.Add(JSON_PRICE, price);
            }
            if (state != null) {
                json.Add(JSON_STATE, state);
            }

            // Nothing here keeps a reference to the returned object; the caller owns it.
            return json;
        }

        //=========================================
        // 拷貝狀態
        //=========================================
        public void Copy(ProductVO vo) {
            // Fields are taken through the public properties. Strings are immutable, so sharing
            // their references still leaves the two instances independent.
            this.productID = vo.ProductID;
            this.teamID = vo.TeamID;
            this.icon = vo.Icon;
            this.productName = vo.ProductName;
            this.storeType = vo.StoreType;
            this.productType = vo.ProductType;
            this.thingID = vo.ThingID;
            // Count and Price are value types and are copied outright.
            this.count = vo.Count;
            this.currency = vo.Currency;
            this.price = vo.Price;
            this.state = vo.State;
        }

        /// <summary>
        /// GetPrimaryKey and SetPrimaryKey read and write the same field as the ProductID property,
        /// so the key can be changed through either path.
        /// </summary>
        public String GetPrimaryKey() {
            return this.productID;
        }

        public void SetPrimaryKey(String key) {
            this.productID = key;
        }

        //=========================================
        // Getters and Setters
        //=========================================

        /// <summary>
        /// PK - 產品編號 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String ProductID {
            get { return productID; }
            set { this.productID = value; }
        }

        /// <summary>
        /// 所屬隊伍 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String TeamID {
            get { return teamID; }
            set { this.teamID = value; }
        }
        /// <summary>
        /// 圖示 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 512 <BR/>
        /// </summary>
        public String Icon {
            get { return icon; }
            set { this.icon = value; }
        }
        /// <summary>
        /// 商品名稱 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 64 <BR/>
        /// </summary>
        public String ProductName {
            get { return productName; }
            set { this.productName = value; }
        }
        /// <summary>
        /// 商店種類 <BR/>
        /// 00 Store 商城 <BR/>
        /// 01 PVP PVP商店 <BR/>
        /// 02 Trade 交易商店 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String StoreType {
            // StoreType stores any string as given. The setter does not check it against
            // STORETYPE_NAMES, so IsValidStoreType is the way to test a value first.
            get { return storeType; }
            set { this.storeType = value; }
        }
        /// <summary>
        /// Each predicate calls Equals on the literal rather than on the field, so a null storeType
        /// yields false instead of throwing.
        /// </summary>
        public Boolean IsStoreTypeStore() {
            return ("00").Equals(this.storeType);
        }
        public Boolean IsStoreTypePVP() {
            return ("01").Equals(this.storeType);
        }
        public Boolean IsStoreTypeTrade() {
            return ("02").Equals(this.storeType);
        }
        /// <summary>
        /// Scans STORETYPE_NAMES from the front and returns the second column of the first row
        /// whose code equals storeType. For example, "01" matches the second row and returns "PVP",
        /// while an unknown or null code passes every row and returns null.
        /// </summary>
        public String GetNameOfStoreType() {
            String[][] ary = STORETYPE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(this.storeType)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// Same scan as GetNameOfStoreType, but against a supplied value, returning true on the
        /// first matching code: "02" gives true, and "03" or null gives false.
        /// </summary>
        public static Boolean IsValidStoreType(String value) {
            String[][] ary = STORETYPE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Delegates to the static overload with the current field, so the instance and static
        /// lookups always agree.
        /// </summary>
        public String GetCommentOfStoreType() {
            return GetCommentOfStoreType(this.storeType);
        }
        /// <summary>
        /// Looks in STORETYPE_COMMENTS rather than STORETYPE_NAMES. Both tables list the same three
        /// codes, so a code that passes IsValidStoreType also finds a row here; any other value
        /// returns null.
        /// </summary>
        public static String GetCommentOfStoreType(String value) {
            String[][] ary = STORETYPE_COMMENTS;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// 商品種類 <BR/>
        /// 01 Player <BR/>
        /// 02 Item <BR/>
        /// 03 PlayerDebris <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String ProductType {
            get { return productType; }
            // The product type setter stores any string unchecked, like the other coded fields.
            set { this.productType = value; }
        }
        /// <summary>
        /// ProductType codes start at "01", unlike StoreType, which starts at "00", so "00" is not
        /// a product type and IsValidProductType("00") is false.
        /// </summary>
        public Boolean IsProductTypePlayer() {
            return ("01").Equals(this.productType);
        }
        public Boolean IsProductTypeItem() {
            return ("02").Equals(this.productType);
        }
        public Boolean IsProductTypePlayerDebris() {
            return ("03").Equals(this.productType);
        }
        /// <summary>
        /// Same first-match scan over PRODUCTTYPE_NAMES: "03" returns "PlayerDebris", and anything
        /// outside "01" to "03", null included, returns null.
        /// </summary>
        public String GetNameOfProductType() {
            String[][] ary = PRODUCTTYPE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(this.productType)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// True only for the three codes listed in PRODUCTTYPE_NAMES.
        /// </summary>
        public static Boolean IsValidProductType(String value) {
            String[][] ary = PRODUCTTYPE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return true;
                }
            }
            return false;
        }
        public String GetCommentOfProductType() {
            return GetCommentOfProductType(this.productType);
        }
        /// <summary>
        /// Uses PRODUCTTYPE_COMMENTS, whose codes match PRODUCTTYPE_NAMES row for row, so a valid
        /// product type always finds a row here.
        /// </summary>
        public static String GetCommentOfProductType(String value) {
            String[][] ary = PRODUCTTYPE_COMMENTS;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// 商品ID <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String ThingID {
            get { return thingID; }
            set { this.thingID = value; }
        }
        /// <summary>
        /// 數量 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 Count {
            // Count accepts any Int64, negative values included. ToJSON is the only place that
            // treats a value specially, dropping it when it is zero.
            get { return count; }
            set { this.count = value; }
        }
        /// <summary>
        /// 幣別 <BR/>
        /// 01 Gold 金幣 <BR/>
        /// 02 Silver 銀幣 <BR/>
        /// 03 RewardPoint 儲值幣 <BR/>
        /// 04 Honor 榮譽點數 <BR/>
        /// 05 Reputation 聲望 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String Currency {
            // Currency codes run from "01" to "05". The setter stores any string without checking
            // it against CURRENCY_NAMES.
            get { return currency; }
            set { this.currency = value; }
        }
        public Boolean IsCurrencyGold() {
            return ("01").Equals(this.currency);
        }
        public Boolean IsCurrencySilver() {
            return ("02").Equals(this.currency);
        }
        public Boolean IsCurrencyRewardPoint() {
            return ("03").Equals(this.currency);
        }
        /// <summary>
        /// Compares against CURRENCY_HONOR, which holds "04", so it gives the same result as the
        /// literal comparisons in the other currency predicates.
        /// </summary>
        public Boolean IsCurrencyHonor() {
            return CURRENCY_HONOR.Equals(this.currency);
        }
        public Boolean IsCurrencyReputation() {
            return ("05").Equals(this.currency);
        }
        /// <summary>
        /// Returns the first match in CURRENCY_NAMES. For example, currency "05" is matched on the
        /// fifth row and returns "Reputation", while "00" matches nothing and returns null.
        /// </summary>
        public String GetNameOfCurrency() {
            String[][] ary = CURRENCY_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(this.currency)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// Accepts exactly the five codes in CURRENCY_NAMES.
        /// </summary>
        public static Boolean IsValidCurrency(String value) {
            String[][] ary = CURRENCY_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return true;
                }
            }
            return false;
        }
        public String GetCommentOfCurrency() {
            return GetCommentOfCurrency(this.currency);
        }
        /// <summary>
        /// CURRENCY_COMMENTS lists the same five codes in the same order as CURRENCY_NAMES, so a
        /// valid currency always finds a row here.
        /// </summary>
        public static String GetCommentOfCurrency(String value) {
            String[][] ary = CURRENCY_COMMENTS;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// 價錢 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 Price {
            // Price accepts any Int64 without a range check.
            get { return price; }
            set { this.price = value; }
        }
        /// <summary>
        /// 狀態 <BR/>
        /// 00 Invalid <BR/>
        /// 01 Valid <BR/>
        /// 02 Purchased <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String State {
            // State codes are "00" to "02". As with the other coded fields, the setter does not
            // validate.
            get { return state; }
            set { this.state = value; }
        }
        /// <summary>
        /// The three state predicates test against the same literals held by STATE_INVALID,
        /// STATE_VALID and STATE_PURCHASED.
        /// </summary>
        public Boolean IsStateInvalid() {
            return ("00").Equals(this.state);
        }
        public Boolean IsStateValid() {
            return ("01").Equals(this.state);
        }
        public Boolean IsStatePurchased() {
            return ("02").Equals(this.state);
        }
        /// <summary>
        /// Scans STATE_NAMES: state "02" returns "Purchased", and a null or unlisted state returns
        /// null.
        /// </summary>
        public String GetNameOfState() {
            String[][] ary = STATE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(this.state)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        /// <summary>
        /// True for "00", "01" and "02" only.
        /// </summary>
        public static Boolean IsValidState(String value) {
            String[][] ary = STATE_NAMES;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return true;
                }
            }
            return false;
        }
        public String GetCommentOfState() {
            return GetCommentOfState(this.state);
        }
        /// <summary>
        /// Uses STATE_COMMENTS, which lists the same three codes as STATE_NAMES, so a state that
        /// passes IsValidState always finds a row here.
        /// </summary>
        public static String GetCommentOfState(String value) {
            String[][] ary = STATE_COMMENTS;
            for (int i=0; i<ary.Length; i++) {
                if (ary[i][0].Equals(value)) {
                    return ary[i][1];
                }
            }
            return null;
        }
        //=========================================
        // 枚舉定義
        //=========================================
        /// <summary>
        /// 商店種類 <BR/>
        /// 
        /// </summary>
        public const String STORETYPE_STORE = "00";
        /// <summary>
        /// 商店種類 <BR/>
        /// 
        /// </summary>
        public const String STORETYPE_PVP = "01";
        /// <summary>
        /// 商店種類 <BR/>
        /// 
        /// </summary>
        public const String STORETYPE_TRADE = "02";
        /// <summary>
        /// 商店種類 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STORETYPE_NAMES = new String[][] {
            new String[] { "00", "Store" },
            new String[] { "01", "PVP" },
            new String[] { "02", "Trade" },
        };
        /// <summary>
        /// 商店種類 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STORETYPE_COMMENTS = new String[][] {
            new String[] { "00", "商城" },
            new String[] { "01", "PVP商店" },
            new String[] { "02", "交易商店" },
        };

        /// <summary>
        /// 商品種類 <BR/>
        /// 
        /// </summary>
        public const String PRODUCTTYPE_PLAYER = "01";
        /// <summary>
        /// 商品種類 <BR/>
        /// 
        /// </summary>
        public const String PRODUCTTYPE_ITEM = "02";
        /// <summary>
        /// 商品種類 <BR/>
        /// 
        /// </summary>
        public const String PRODUCTTYPE_PLAYERDEBRIS = "03";
        /// <summary>
        /// 商品種類 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] PRODUCTTYPE_NAMES = new String[][] {
            new String[] { "01", "Player" },
            new String[] { "02", "Item" },
            new String[] { "03", "PlayerDebris" },
        };
        /// <summary>
        /// 商品種類 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] PRODUCTTYPE_COMMENTS = new String[][] {
            new String[] { "01", "" },
            new String[] { "02", "" },
            new String[] { "03", "" },
        };

        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        public const String CURRENCY_GOLD = "01";
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        public const String CURRENCY_SILVER = "02";
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        public const String CURRENCY_REWARDPOINT = "03";
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        public const String CURRENCY_HONOR = "04";
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        public const String CURRENCY_REPUTATION = "05";
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] CURRENCY_NAMES = new String[][] {
            new String[] { "01", "Gold" },
            new String[] { "02", "Silver" },
            new String[] { "03", "RewardPoint" },
            new String[] { "04", "Honor" },
            new String[] { "05", "Reputation" },
        };
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] CURRENCY_COMMENTS = new String[][] {
            new String[] { "01", "" },
            new String[] { "02", "" },
            new String[] { "03", "" },
            new String[] { "04", "" },
            new String[] { "05", "" },
        };

        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        public const String STATE_INVALID = "00";
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        public const String STATE_VALID = "01";
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        public const String STATE_PURCHASED = "02";
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STATE_NAMES = new String[][] {
            new String[] { "00", "Invalid" },
            new String[] { "01", "Valid" },
            new String[] { "02", "Purchased" },
        };
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STATE_COMMENTS = new String[][] {
            new String[] { "00", "" },
            new String[] { "01", "" },
            new String[] { "02", "" },
        };

    }
}
