using System;

namespace ServerUtils.VO {
    /// <summary>
    /// 購買紀錄類別 <BR/>
    /// </summary>
    public class PurchaseLogVO : BaseVO {
        //=========================================
        // 定義欄位JSON名稱
        //=========================================
        /// <summary>PK </summary>
        protected const string JSON_PURCHASELOGID = "PurchaseLogID";
        /// <summary>
        /// Kept as a JSON key name like the others; Copy and ToJSON both carry it.
        /// </summary>
        protected const string JSON_TEAMID = "TeamID";
        protected const string JSON_USERID = "UserID";
        /// <summary>產品編號 </summary>
        protected const string JSON_PRODUCTCODE = "ProductCode";
        /// <summary>獲得的總金球數 </summary>
        protected const string JSON_POINT = "Point";
        /// <summary>狀態 </summary>
        protected const string JSON_STATE = "State";
        /// <summary>訂單編號 </summary>
        protected const string JSON_ORDERID = "OrderId";
        /// <summary>用戶付款金額 </summary>
        protected const string JSON_AMOUNT = "Amount";
        /// <summary>用戶付款金額 </summary>
        protected const string JSON_ORGAMOUNT = "OrgAmount";
        /// <summary>幣別 </summary>
        protected const string JSON_CURRENCY = "Currency";
        /// <summary>IP </summary>
        protected const string JSON_IP = "IP";
        /// <summary>訂單取消時間 </summary>
        protected const string JSON_CANCELTIME = "CancelTime";
        /// <summary>購買時間 </summary>
        protected const string JSON_BUILDTIME = "BuildTime";
        /// <summary>雜項 </summary>
        protected const string JSON_MEMO = "Memo";

        //=========================================
        // 定義欄位註解
        //=========================================
        /// <summary>PK </summary>
        private const string COMMENT_PURCHASELOGID = "PurchaseLogID";
        private const string COMMENT_TEAMID = "TeamID";
        private const string COMMENT_USERID = "UserID";
        /// <summary>產品編號 </summary>
        private const string COMMENT_PRODUCTCODE = "產品編號";
        /// <summary>獲得的總金球數 </summary>
        private const string COMMENT_POINT = "獲得的總金球數";
        /// <summary>狀態 </summary>
        private const string COMMENT_STATE = "狀態";
        /// <summary>訂單編號 </summary>
        private const string COMMENT_ORDERID = "訂單編號";
        /// <summary>用戶付款金額 </summary>
        private const string COMMENT_AMOUNT = "用戶付款金額";
        /// <summary>用戶付款金額 </summary>
        private const string COMMENT_ORGAMOUNT = "用戶付款金額";
        /// <summary>幣別 </summary>
        private const string COMMENT_CURRENCY = "幣別";
        /// <summary>IP </summary>
        private const string COMMENT_IP = "IP";
        /// <summary>訂單取消時間 </summary>
        private const string COMMENT_CANCELTIME = "訂單取消時間";
        /// <summary>購買時間 </summary>
        private const string COMMENT_BUILDTIME = "購買時間";
        /// <summary>雜項 </summary>
        private const string COMMENT_MEMO = "雜項";

        //=========================================
        // 宣告欄位
        //=========================================
        /// <summary>PK </summary>
        private string purchaseLogID;
        private string teamID;
        private string userID;
        /// <summary>產品編號 </summary>
        private string productCode;
        /// <summary>獲得的總金球數 </summary>
        private long point;
        /// <summary>狀態 </summary>
        private string state;
        /// <summary>訂單編號 </summary>
        private string orderId;
        /// <summary>用戶付款金額 </summary>
        private double amount;
        /// <summary>用戶付款金額 </summary>
        private double orgAmount;
        /// <summary>幣別 </summary>
        private string currency;
        /// <summary>IP </summary>
        private string iP;
        /// <summary>訂單取消時間 </summary>
        private DateTime cancelTime;
        /// <summary>購買時間 </summary>
        private DateTime buildTime;
        /// <summary>雜項 </summary>
        private string memo;

        /// <summary>
        /// 完整建構子 - 新增模式
        /// </summary>
        public PurchaseLogVO() {
        }

        /// <summary>
        /// 拷貝建構子 - 拷貝模式
        /// </summary>
        public PurchaseLogVO(PurchaseLogVO vo) {
            // Throws on a null vo because every field is read from it.
            Copy(vo);
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PurchaseLogVO(String jsonText) : this(new JsonObject(jsonText)) {
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PurchaseLogVO(JsonObject json) {
            // FromJSON fills every field, including both times, even if the JSON lacks them.
            FromJSON(json);
        }

        //=========================================
        // JSON序列化及反序列化
        //=========================================
        protected void FromJSON(JsonObject json) {
            // Scratch holder for the two epoch values read below before they are converted to
            // DateTime.
            Int64 nValue = 0;

            // 取出來主鍵 ~ Begin
            // 欄位: Varchar
            this.purchaseLogID =  json.OptString(JSON_PURCHASELOGID);
            // 取出來主鍵 ~ End
            // 欄位: Varchar
            this.teamID =  json.OptString(JSON_TEAMID);
            // 欄位: Varchar
            this.userID =  json.OptString(JSON_USERID);
            // 欄位: Varchar
            this.productCode =  json.OptString(JSON_PRODUCTCODE);
            // 欄位: Int
            this.point =  json.OptLong(JSON_POINT);
            // 欄位: Varchar
            this.state =  json.OptString(JSON_STATE);
            // 欄位: Varchar
            this.orderId =  json.OptString(JSON_ORDERID);
            // 欄位: Double
            this.amount =  json.OptDouble(JSON_AMOUNT);
            // 欄位: Double
            this.orgAmount =  json.OptDouble(JSON_ORGAMOUNT);
            // 欄位: Varchar
            this.currency =  json.OptString(JSON_CURRENCY);
            // 欄位: Varchar
            this.iP =  json.OptString(JSON_IP);
            // 欄位: DateTime - Bigint
            nValue =  json.OptLong(JSON_CANCELTIME);
            // The stored number is turned into a DateTime by the base class helper; a missing
            // CancelTime key still passes through this conversion.
            this.cancelTime = this.UnixToCSharpTime(nValue);
            // 欄位: DateTime - Bigint
            nValue =  json.OptLong(JSON_BUILDTIME);
            // Converted the same way as CancelTime, so both times share one epoch rule.
            this.buildTime = this.UnixToCSharpTime(nValue);
            // 欄位: Varchar
            this.memo =  json.OptString(JSON_MEMO);
        }

        /// <summary>
        /// Strings are skipped when null and numbers when zero, but both times are always written.
        /// </summary>
        public JsonObject ToJSON() {
            JsonObject json = new JsonObject();

            // 塞入主鍵 ~ Begin
            if (purchaseLogID != null) {
                json.Add(JSON_PURCHASELOGID, purchaseLogID);
            }
            // 塞入主鍵 ~ End
            if (teamID != null) {
                json.Add(JSON_TEAMID, teamID);
            }
            if (userID != null) {
                json.Add(JSON_USERID, userID);
            }
            if (productCode != null) {
                json.Add(JSON_PRODUCTCODE, productCode);
            }
            // A Point of 0 is omitted, so a reader sees no Point key rather than 0.
            if (point != 0) {
                json.Add(JSON_POINT, point);
            }
            if (state != null) {
                json.Add(JSON_STATE, state);
            }
            if (orderId != null) {
                json.Add(JSON_ORDERID, orderId);
            }
            // Compared with 0d exactly: any non-zero amount, even a tiny fraction, is written;
            // exactly 0 is dropped.
            if (amount != 0d) {
                json.Add(JSON_AMOUNT, amount);
            }
            // OrgAmount follows the same zero rule as Amount, independently of it.
            if (orgAmount != 0d) {
                json.Add(JSON_ORGAMOUNT, orgAmount);
            }
            if (currency != null) {
                json.Add(JSON_CURRENCY, currency);
            }
            if (iP != null) {
                json.Add(JSON_IP, iP);
            }
            // Unlike the other fields, the times have no "unset" guard: a default DateTime is
            // still converted and written.
            Int64 nValue = 0;
            nValue = this.CSharpToUnixTime(this.cancelTime);
            // CancelTime is always present in the output even for orders that were never
            // cancelled.
            json.Add(JSON_CANCELTIME, nValue);
            nValue = this.CSharpToUnixTime(this.buildTime);
            json.Add(JSON_BUILDTIME, nValue);
            if (memo != null) {
                json.Add(JSON_MEMO, memo);
            }

            return json;
        }

        //=========================================
        // 拷貝狀態
        //=========================================
        public void Copy(PurchaseLogVO vo) {
            // A plain field copy; DateTime is a value type, so the times are copied rather than
            // shared.
            this.purchaseLogID = vo.PurchaseLogID;
            this.teamID = vo.TeamID;
            this.userID = vo.UserID;
            this.productCode = vo.ProductCode;
            this.point = vo.Point;
            this.state = vo.State;
            this.orderId = vo.OrderId;
            this.amount = vo.Amount;
            this.orgAmount = vo.OrgAmount;
            this.currency = vo.Currency;
            this.iP = vo.IP;
            this.cancelTime = vo.CancelTime;
            this.buildTime = vo.BuildTime;
            this.memo = vo.Memo;
        }

        /// <summary>
        /// PurchaseLogID is the primary key; GetPrimaryKey and the property read the same field.
        /// </summary>
        public String GetPrimaryKey() {
            return this.purchaseLogID;
        }

        public void SetPrimaryKey(String key) {
            this.purchaseLogID = key;
        }

        //=========================================
        // Getters and Setters
        //=========================================

        /// <summary>
        /// PK <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String PurchaseLogID {
            get { return purchaseLogID; }
            set { this.purchaseLogID = value; }
        }

        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String TeamID {
            get { return teamID; }
            set { this.teamID = value; }
        }
        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 15 <BR/>
        /// </summary>
        public String UserID {
            get { return userID; }
            set { this.userID = value; }
        }
        /// <summary>
        /// 產品編號 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 30 <BR/>
        /// </summary>
        public String ProductCode {
            get { return productCode; }
            set { this.productCode = value; }
        }
        /// <summary>
        /// 獲得的總金球數 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: <BR/>
        /// </summary>
        public Int64 Point {
            get { return point; }
            set { this.point = value; }
        }
        /// <summary>
        /// 狀態 <BR/>
        /// 01 Valid 已購買 <BR/>
        /// 00 Cancel 已取消 <BR/>
        /// 02 Request 購買中 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 2 <BR/>
        /// </summary>
        public String State {
            get { return state; }
            set { this.state = value; }
        }
        /// <summary>
        /// Uses the named constants; note "01" means Valid here while "00" means Cancel, unlike
        /// ProductVO where "00" is Invalid.
        /// </summary>
        public Boolean IsStateValid() {
            return STATE_VALID.Equals(this.state);
        }
        public Boolean IsStateCancel() {
            return STATE_CANCEL.Equals(this.state);
        }
        public Boolean IsStateRequest() {
            return STATE_REQUEST.Equals(this.state);
        }
        /// <summary>
        /// STATE_NAMES lists "01" before "00"; order does not matter since lookup is by exact code
        /// match.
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
        /// Null returns false, because the table code is the Equals receiver.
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
        /// Returns the label for a known code, e.g. "02" gives the in-progress label, and null
        /// otherwise.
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
        /// <summary>
        /// 訂單編號 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 16 <BR/>
        /// </summary>
        public String OrderId {
            get { return orderId; }
            set { this.orderId = value; }
        }
        /// <summary>
        /// 用戶付款金額 <BR/>
        /// 
        /// 語態: Double <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public Double Amount {
            get { return amount; }
            set { this.amount = value; }
        }
        /// <summary>
        /// 用戶付款金額 <BR/>
        /// 
        /// 語態: Double <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public Double OrgAmount {
            get { return orgAmount; }
            set { this.orgAmount = value; }
        }
        /// <summary>
        /// 幣別 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 10 <BR/>
        /// </summary>
        public String Currency {
            get { return currency; }
            set { this.currency = value; }
        }
        /// <summary>
        /// IP <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 255 <BR/>
        /// </summary>
        public String IP {
            get { return iP; }
            set { this.iP = value; }
        }
        /// <summary>
        /// 訂單取消時間 <BR/>
        /// 
        /// 語態: DateTime <BR/>
        /// 長度: <BR/>
        /// </summary>
        public DateTime CancelTime {
            get { return cancelTime; }
            set { this.cancelTime = value; }
        }
        /// <summary>
        /// 購買時間 <BR/>
        /// 
        /// 語態: DateTime <BR/>
        /// 長度: <BR/>
        /// </summary>
        public DateTime BuildTime {
            get { return buildTime; }
            set { this.buildTime = value; }
        }
        /// <summary>
        /// 雜項 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 255 <BR/>
        /// </summary>
        public String Memo {
            get { return memo; }
            set { this.memo = value; }
        }
        //=========================================
        // 枚舉定義
        //=========================================
        /// <summary>
        /// 狀態 <BR/>
        /// 已購買
        /// </summary>
        public const String STATE_VALID = "01";
        /// <summary>
        /// 狀態 <BR/>
        /// 已取消
        /// </summary>
        public const String STATE_CANCEL = "00";
        /// <summary>
        /// 狀態 <BR/>
        /// 購買中
        /// </summary>
        public const String STATE_REQUEST = "02";
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STATE_NAMES = new String[][] {
            new String[] { "01", "Valid" },
            new String[] { "00", "Cancel" },
            new String[] { "02", "Request" },
        };
        /// <summary>
        /// 狀態 <BR/>
        /// 
        /// </summary>
        private static readonly String[][] STATE_COMMENTS = new String[][] {
            new String[] { "01", "已購買" },
            new String[] { "00", "已取消" },
            new String[] { "02", "購買中" },
        };

    }
}
