namespace ServerUtils.VO {
    /// <summary>
    /// 購買記錄類別 <BR/>
    /// </summary>
    public class PurchaseVO : BaseVO {

        //=========================================
        // 定義欄位JSON名稱
        //=========================================
        /// <summary>物品名稱 </summary>
        protected const string JSON_NAME = "Name";
        /// <summary>圖示 </summary>
        protected const string JSON_ICON = "Icon";
        /// <summary>可獲得金球數 </summary>
        protected const string JSON_GOLD = "Gold";
        /// <summary>額外贈送金球數 </summary>
        protected const string JSON_EXTRAGOLD = "ExtraGold";
        /// <summary>金額 </summary>
        protected const string JSON_PRICE = "Price";
        /// <summary>
        /// Discount has no label in the comment table, and its comment constant is an empty string.
        /// </summary>
        protected const string JSON_DISCOUNT = "Discount";

        //=========================================
        // 定義欄位註解
        //=========================================
        /// <summary>物品名稱 </summary>
        private const string COMMENT_NAME = "物品名稱";
        /// <summary>圖示 </summary>
        private const string COMMENT_ICON = "圖示";
        /// <summary>可獲得金球數 </summary>
        private const string COMMENT_GOLD = "可獲得金球數";
        /// <summary>額外贈送金球數 </summary>
        private const string COMMENT_EXTRAGOLD = "額外贈送金球數";
        /// <summary>金額 </summary>
        private const string COMMENT_PRICE = "金額";
        private const string COMMENT_DISCOUNT = "";

        //=========================================
        // 宣告欄位
        //=========================================
        /// <summary>物品名稱 </summary>
        private string name;
        /// <summary>圖示 </summary>
        private string icon;
        /// <summary>可獲得金球數 </summary>
        private long gold;
        /// <summary>額外贈送金球數 </summary>
        private long extraGold;
        /// <summary>金額 </summary>
        private long price;
        private long discount;

        /// <summary>
        /// 完整建構子 - 新增模式
        /// </summary>
        public PurchaseVO() {
        }

        /// <summary>
        /// 拷貝建構子 - 拷貝模式
        /// </summary>
        public PurchaseVO(PurchaseVO vo) {
            // Throws on a null vo; all six fields are taken from it.
            Copy(vo);
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PurchaseVO(string jsonText) : this(new JsonObject(jsonText)) {
        }

        /// <summary>
        /// JSON建構子 - 拷貝模式
        /// </summary>
        public PurchaseVO(JsonObject json) {
            // PurchaseVO has no primary key field, so unlike the other records it offers no key
            // accessors.
            FromJSON(json);
        }

        //=========================================
        // JSON序列化及反序列化
        //=========================================
        protected void FromJSON(JsonObject json) {
            // 欄位: Varchar
            this.name =  json.OptString(JSON_NAME);
            // 欄位: Varchar
            this.icon =  json.OptString(JSON_ICON);
            // 欄位: Int
            this.gold =  json.OptLong(JSON_GOLD);
            // 欄位: Int
            this.extraGold =  json.OptLong(JSON_EXTRAGOLD);
            // 欄位: Int
            this.price =  json.OptLong(JSON_PRICE);
            // 欄位: Int
            this.discount =  json.OptLong(JSON_DISCOUNT);
        }

        /// <summary>
        /// Null strings and zero numbers are both left out, so a pack with no extra gold or no
        /// discount has no such key.
        /// </summary>
        public JsonObject ToJSON() {
            JsonObject json = new JsonObject();

            if (name != null) {
                json.Add(JSON_NAME, name);
            }
            if (icon != null) {
                json.Add(JSON_ICON, icon);
            }
            // Gold, ExtraGold, Price and Discount all use the zero-means-absent rule.
            if (gold != 0) {
                json.Add(JSON_GOLD, gold);
            }
            if (extraGold != 0) {
                json.Add(JSON_EXTRAGOLD, extraGold);
            }
            if (price != 0) {
                json.Add(JSON_PRICE, price);
            }
            if (discount != 0) {
                json.Add(JSON_DISCOUNT, discount);
            }

            return json;
        }

        //=========================================
        // 拷貝狀態
        //=========================================
        public void Copy(PurchaseVO vo) {
            // Copies the six fields one by one; nothing here is shared mutable state.
            this.name = vo.Name;
            this.icon = vo.Icon;
            this.gold = vo.Gold;
            this.extraGold = vo.ExtraGold;
            this.price = vo.Price;
            this.discount = vo.Discount;
        }

        //=========================================
        // Getters and Setters
        //=========================================

        /// <summary>
        /// 物品名稱 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 64 <BR/>
        /// </summary>
        public string Name {
            get { return name; }
            set { this.name = value; }
        }
        /// <summary>
        /// 圖示 <BR/>
        /// 
        /// 語態: Varchar <BR/>
        /// 長度: 512 <BR/>
        /// </summary>
        public string Icon {
            get { return icon; }
            set { this.icon = value; }
        }
        /// <summary>
        /// 可獲得金球數 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public long Gold {
            get { return gold; }
            set { this.gold = value; }
        }
        /// <summary>
        /// 額外贈送金球數 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public long ExtraGold {
            get { return extraGold; }
            set { this.extraGold = value; }
        }
        /// <summary>
        /// 金額 <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public long Price {
            get { return price; }
            set { this.price = value; }
        }
        /// <summary>
        /// <BR/>
        /// 
        /// 語態: Int <BR/>
        /// 長度: 2,20 <BR/>
        /// </summary>
        public long Discount {
            get { return discount; }
            set { this.discount = value; }
        }


    }
}
