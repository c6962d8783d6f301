namespace ServerUtils.VO
{
	/// <summary>
	/// UserVO。</br>
	/// 使用者表
	/// </summary>
	public class UserVO : BaseVO
	{
		#region 欄位名稱

		/// <summary>
		/// JSON，欄位名稱，UserID
		/// </summary>
		protected const string JSON_USERID = "UserID";

		/// <summary>
		/// JSON，欄位名稱，UID
		/// </summary>
		protected const string JSON_UID = "UID";

		/// <summary>
		/// JSON，欄位名稱，AuthToken
		/// </summary>
		protected const string JSON_AUTHTOKEN = "AuthToken";

		/// <summary>
		/// JSON，欄位名稱，AuthType
		/// </summary>
		protected const string JSON_AUTHTYPE = "AuthType";

        /// <summary>
        /// JSON，欄位名稱，TeamList
        /// </summary>
        protected const string JSON_TEAM_LIST = "TeamList";

		#endregion

		#region 欄位說明

		/// <summary>
		/// 欄位說明，UserID
		/// </summary>
		private const string COMMENT_USERID = "UserID";

		/// <summary>
		/// 欄位說明，UID
		/// </summary>
		private const string COMMENT_UID = "各家認證的唯一識別代碼";

		/// <summary>
		/// 欄位說明，AuthToken
		/// </summary>
		private const string COMMENT_AUTHTOKEN = "認證 Token";

		/// <summary>
		/// 欄位說明，AuthType
		/// </summary>
		private const string COMMENT_AUTHTYPE = "登入類型";

		#endregion

		#region 資料型態

		/// <summary>
		/// 認證代碼使用 ASCII 碼，AuthType = 00 = 系統
		/// </summary>
		public const string AUTHTYPE_DEVICE = "00";

		/// <summary>
		/// 認證代碼使用 ASCII 碼，AuthType = 01 = 帳號
		/// </summary>
		public const string AUTHTYPE_ACCOUNT = "01";

		/// <summary>
		/// 認證代碼使用 ASCII 碼，AuthType = 02 = Facebook
		/// </summary>
		public const string AUTHTYPE_FACEBOOK = "02";

		/// <summary>
		/// 登入方式資料型態名稱
		/// </summary>
        private static readonly string[][] AUTHTYPE_NAMES = new string[][] 
	    {
			new string[] {AUTHTYPE_DEVICE, "Device"}, 
            new string[] {AUTHTYPE_ACCOUNT, "Account"}, 
            new string[] {AUTHTYPE_FACEBOOK, "Facebook"}
	    };

		/// <summary>
		/// 登入方式資料型態說明
		/// </summary>
        private static readonly string[][] AUTHTYPE_COMMENTS = new string[][] 
	    {
			new string[] {AUTHTYPE_DEVICE, "快速登入"}, 
            new string[] {AUTHTYPE_ACCOUNT, "帳號密碼"}, 
            new string[] {AUTHTYPE_FACEBOOK, ""}
	    };

		#endregion
		
		#region 欄位名稱變數區

        /// <summary>
        /// ID
        /// </summary>
        private string userID = null;
        /// <summary>
        /// 各家認證的唯一識別代碼
        /// </summary>
        private string uID = null;
        /// <summary>
        /// 認證 Token
        /// </summary>
        private string authToken = null;
        /// <summary>
        /// 登入類型
        /// </summary>
        private string authType = null;
        /// <summary>
        /// 使用者角色
        /// </summary>
        private System.Collections.Generic.List<TeamVO> teamList = new System.Collections.Generic.List<TeamVO>();

		#endregion

		#region 建構函數

        /// <summary>
        /// 系統初始化，此方法會被系統呼叫，當系統載入時
        /// </summary>
        public UserVO()
        {

        }

        /// <summary>
        /// 複製初始化的建構函數
        /// </summary>
        /// <param name='vo'>UserVO </param>
        public UserVO(UserVO vo)
        {
            // Copying goes through the same assignments that Copy uses, so this constructor shares
            // the source's team list rather than holding its own.
            Copy(vo);
        }

        /// <summary>
        /// JSON字串初始化的建構函數
        /// </summary>
        /// <param name='jsonText'>UserVO 之 JSON 字串</param>
        public UserVO(string jsonText)
            : this(new JsonObject(jsonText))
        {

        }

        /// <summary>
        /// JSON物件初始化的建構函數
        /// </summary>
        /// <param name='json'>UserVO 之 JSON 物件</param>
        public UserVO(JsonObject json)
        {
            // Fields missing from the JSON come back from OptString as whatever that helper
            // returns for an absent key; nothing here fills in defaults.
            FromJSON(json);
        }

		#endregion

        #region 檢查方法

        /// <summary>
        /// 由 JSON 格式資料初始化
        /// </summary>
        /// <param name='json'>JsonObject</param>
        protected void FromJSON(JsonObject json)
        {
            userID = json.OptString(JSON_USERID);
            uID = json.OptString(JSON_UID);
            authToken = json.OptString(JSON_AUTHTOKEN);
            authType = json.OptString(JSON_AUTHTYPE);
            JsonArray arrayTemp = null;
            // 使用者角色，清空
            TeamList.Clear();
            // A missing or non-array TeamList leaves the list empty, not null.
            arrayTemp = json.OptJsonArray(JSON_TEAM_LIST);
            if (arrayTemp != null)
            {
                int count = arrayTemp.Count;
                for (int index = 0; index < count; index++)
                {
                    JsonObject jo = arrayTemp.OptJsonObject(index);
                    // Entries that are not JSON objects are skipped, so the resulting count can be
                    // smaller than the array's Count.
                    if (jo != null)
                    {
                        AddTeam(new TeamVO(jo));
                    }
                }
            }
        }

        /// <summary>
        /// 建立 JSON 格式資料
        /// </summary>
        /// <returns>
        /// 此物件之 JSON 物件 (JsonValue)
        /// </returns>
        public JsonObject ToJSON()
        {
            JsonObject jo = new JsonObject();
            // Null fields are left out of the output rather than written as JSON null, so a round
            // trip keeps them absent.
            if (userID != null)
            {
                jo.Add(JSON_USERID, userID);
            }
            if (uID != null)
            {
                jo.Add(JSON_UID, uID);
            }
            if (authToken != null)
            {
                jo.Add(JSON_AUTHTOKEN, authToken);
            }
            if (authType != null)
            {
                jo.Add(JSON_AUTHTYPE, authType);
            }
            // 使用者角色
            if (teamList != null && teamList.Count > 0)
            {
                JsonArray jsonArray = new JsonArray();
                foreach (TeamVO vo in teamList)
                {
                    jsonArray.Add(vo.ToJSON());
                }
                jo.Add(JSON_TEAM_LIST, jsonArray);
            }
            return jo;
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <param name='vo'>UserVO </param>
        public void Copy(UserVO vo)
        {
            userID = vo.UserID;
            uID = vo.UID;
            authToken = vo.AuthToken;
            authType = vo.AuthType;
            // The list reference is shared, not duplicated: adding or clearing teams on either
            // object changes both.
            teamList = vo.teamList;
        }

        /// <summary>
        /// 取得 UserID。</br>
        /// <功能</br>
        /// 實作 BaseVO</br>
        /// </summary>
        /// <returns>Primary Key</returns>
        public string GetPrimaryKey() 
        {
            return userID;
        }

        /// <summary>
        /// 設定 UserID。</br>
        /// <功能</br>
        /// 實作 BaseVO</br>
        /// </summary>
        /// <param name="key">Primary Key</param>
        public void SetPrimaryKey(string key) 
        {
            userID = key;
        }

        #endregion

        #region 欄位變數存取函式

        /// <summary>
        /// 存取欄位 UserID
        /// </summary>
        /// <value>
        /// ID
        /// </value>
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// 存取欄位 UID
        /// </summary>
        /// <value>
        /// 各家認證的唯一識別代碼
        /// </value>
        public string UID
        {
            get { return uID; }
            set { uID = value; }
        }

        /// <summary>
        /// 存取欄位 AuthToken
        /// </summary>
        /// <value>
        /// 認證 Token
        /// </value>
        public string AuthToken
        {
            get { return authToken; }
            set { authToken = value; }
        }

        /// <summary>
        /// 存取欄位 AuthType
        /// </summary>
        /// <value>
        /// 登入類型
        /// </value>
        public string AuthType
        {
            get { return authType; }
            set { authType = value; }
        }

        /// <summary>
        /// 判斷目前登入方式資料型態是否為系統
        /// </summary>
        /// <returns>true: 是, false: 否</returns>
        public bool IsAuthTypeDevice()
        {
            // The constant is the receiver, so a null authType gives false instead of throwing.
            return AUTHTYPE_DEVICE.Equals(authType);
        }

        /// <summary>
        /// 判斷目前登入方式資料型態是否為帳號
        /// </summary>
        /// <returns>true: 是, false: 否</returns>
        public bool IsAuthTypeAccount()
        {
            return AUTHTYPE_ACCOUNT.Equals(authType);
        }

        /// <summary>
        /// 判斷目前登入方式資料型態是否為 Facebook
        /// </summary>
        /// <returns>true: 是, false: 否</returns>
        public bool IsAuthTypeFacebook()
        {
            return AUTHTYPE_FACEBOOK.Equals(authType);
        }

        /// <summary>
        /// 取得目前登入方式資料型態之名稱
        /// </summary>
        /// <returns>目前登入方式資料型態之名稱</returns>
        public string GetNameOfAuthType()
        {
            foreach (string[] names in AUTHTYPE_NAMES)
            {
                // The code is compared by exact string, so "0" does not match "00". An unknown or
                // null type falls through to null.
                if (names[0].Equals(authType))
                {
                    return names[1];
                }
            }
            return null;
        }

        /// <summary>
        /// 判斷目前登入方式資料型態是否為有效值
        /// </summary>
        /// <param name="value">登入方式資料型態</param>
        /// <returns>true: 是, false: 否</returns>
        public static bool IsValidAuthType(string value)
        {
            // A null value returns false here, because the constant calls Equals rather than the
            // value.
            foreach (string[] names in AUTHTYPE_NAMES)
            {
                if (names[0].Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 取得目前登入方式資料型態之說明
        /// </summary>
        /// <returns>目前登入方式資料型態之說明</returns>
        public string GetCommentOfAuthType()
        {
            return GetCommentOfAuthType(authType);
        }

        /// <summary>
        /// 取得登入方式資料型態之說明
        /// </summary>
        /// <param name="value">登入方式資料型態</param>
        /// <returns>登入方式資料型態之說明</returns>
        public static string GetCommentOfAuthType(string value)
        {
            foreach (string[] comments in AUTHTYPE_COMMENTS)
            {
                // The Facebook entry maps to an empty string, so callers get "" for that type and
                // null only for unknown types.
                if (comments[0].Equals(value))
                {
                    return comments[1];
                }
            }
            return null;
        }

        /// <summary>
        /// 存取欄位 TeamList
        /// </summary>
        /// <value>
        /// 使用者角色
        /// </value>
        public System.Collections.Generic.List<TeamVO> TeamList
        {
            get { return teamList; }
            set { teamList = value; }
        }

        /// <summary>
        /// 增加使用者角色
        /// </summary>
        /// <param name="vo">使用者角色</param>
        public void AddTeam(TeamVO vo)
        {
            // Null teams are ignored, so every element the list receives from here is non-null.
            if (vo != null)
            {
                teamList.Add(vo);
            }
        }

        #endregion

    }
}
