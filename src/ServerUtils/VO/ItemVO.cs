using System;

namespace ServerUtils.VO
{
	/// <summary>
	/// Value object for one inventory entry, keyed by ItemID. ItemType selects which currency,
	/// ticket, point or key the Count refers to.
	/// </summary>
	public class ItemVO : BaseVO
	{
		protected const string JSON_ITEMID	= "ItemID";
		protected const string JSON_ITEMTYPE	= "ItemType";
		protected const string JSON_ITEMNAME	= "ItemName";
		protected const string JSON_TEAMID	= "TeamID";
		protected const string JSON_ICON	= "Icon";
		protected const string JSON_COUNT	= "Count";
		protected const string JSON_ISUSABLE	= "IsUsable";
		/// <summary>
		/// Item type codes are two-digit strings from "01" to "16" with no "00"; each must appear
		/// in ITEMTYPE_NAMES and ITEMTYPE_COMMENTS for the lookups to know it.
		/// </summary>
		public const string ITEMTYPE_SILVER = "01"; // 銀球
		public const string ITEMTYPE_GOLD = "02"; // 金球
		public const string ITEMTYPE_TICKETBOSS = "03"; // BOSS挑戰券
		public const string ITEMTYPE_TICKETPVP = "04"; // 競技挑戰券
		public const string ITEMTYPE_REFRESHTICKETSTORETRADE = "05"; // 交易商店刷新券
		public const string ITEMTYPE_REFRESHTICKETSTOREPVP = "06"; // 競技商店刷新券
		public const string ITEMTYPE_REFRESHTICKETSTORE = "07"; // 一般商店刷新券
		public const string ITEMTYPE_EXP = "08"; // 經驗值
		public const string ITEMTYPE_POINTREWARD = "09"; // 紅利點
		public const string ITEMTYPE_POINTGROWTH = "10"; // 強化點
		public const string ITEMTYPE_HONOR = "11"; // 榮譽點
		public const string ITEMTYPE_REPUTATION = "12"; // 聲望點
		public const string ITEMTYPE_KEYGOLD = "13"; // 金鑰匙
		public const string ITEMTYPE_KEYSILVER = "14"; // 銀鑰匙
		public const string ITEMTYPE_KEYCOPPER = "15"; // 銅鑰匙
		public const string ITEMTYPE_SEEKTICKET = "16"; // 千里尋才券
		// isUsable的值(無註解,Client端自行代入語言)
		public const string ISUSABLE_NO = "00"; // 否
		/// <summary>
		/// isUsable is a string code, not a bool. Only "01" counts as usable in IsIsUsable, so
		/// null, "00" or any other text all read as not usable.
		/// </summary>
		public const string ISUSABLE_YES = "01"; // 是
		/// <summary>
		/// The COMMENT_ constants are not read by any method in this class.
		/// </summary>
		private const string COMMENT_ITEMID = "PK";
		private const string COMMENT_ITEMTYPE = "道具類型";
		private const string COMMENT_ITEMNAME = "道具名稱";
		private const string COMMENT_TEAMID = "TeamID";
		private const string COMMENT_ICON = "圖示";
		private const string COMMENT_COUNT = "數量";
		private const string COMMENT_ISUSABLE = "是否可以被使用";
		
		
		private string itemID;
		private string itemType;
		private string itemName;
		private string teamID;
		private string icon;
		private long count;
		private string isUsable;
		

		#region Constructor

		public ItemVO()
		{
		}
		
		/// <summary>
		/// Copy reads every property of vo, so a null vo throws here.
		/// </summary>
		public ItemVO( ItemVO vo )
		{
			Copy( vo );
		}
		
		public ItemVO( string jsonText ) : this( new JsonObject( jsonText ) )
		{
		}
		
		public ItemVO( JsonObject json )
		{
			FromJSON( json );
		}
		
		#endregion
		
		#region 下列code為 FromJSON() 的支援代碼
		
		// ItemType的名稱
		private static readonly string[][] ITEMTYPE_NAMES = new string[][] {
			new string[] { ITEMTYPE_SILVER, "Silver" },
			new string[] { ITEMTYPE_GOLD, "Gold" },
			new string[] { ITEMTYPE_TICKETBOSS, "TicketBoss" },
			new string[] { ITEMTYPE_TICKETPVP, "TicketPvp" },
			new string[] { ITEMTYPE_REFRESHTICKETSTORETRADE, "RefreshTicketStoreTrade" },
			new string[] { ITEMTYPE_REFRESHTICKETSTOREPVP, "RefreshTicketStorePvp" },
			new string[] { ITEMTYPE_REFRESHTICKETSTORE, "RefreshTicketStore" },
			new string[] { ITEMTYPE_EXP, "Exp" },
			new string[] { ITEMTYPE_POINTREWARD, "PointReward" },
			new string[] { ITEMTYPE_POINTGROWTH, "PointGrowth" },
			new string[] { ITEMTYPE_HONOR, "Honor" },
			new string[] { ITEMTYPE_REPUTATION, "Reputation" },
			new string[] { ITEMTYPE_KEYGOLD, "KeyGold" },
			new string[] { ITEMTYPE_KEYSILVER, "KeySilver" },
			new string[] { ITEMTYPE_KEYCOPPER, "KeyCopper" },
			new string[] { ITEMTYPE_SEEKTICKET, "SeekTicket" },
		};
		
		// ItemType的註解
		private static readonly string[][] ITEMTYPE_COMMENTS = new string[][] {
			new string[] { ITEMTYPE_SILVER, "銀球" },
			new string[] { ITEMTYPE_GOLD, "金球" },
			new string[] { ITEMTYPE_TICKETBOSS, "BOSS挑戰券" },
			new string[] { ITEMTYPE_TICKETPVP, "競技挑戰券" },
			new string[] { ITEMTYPE_REFRESHTICKETSTORETRADE, "交易商店刷新券" },
			new string[] { ITEMTYPE_REFRESHTICKETSTOREPVP, "競技商店刷新券" },
			new string[] { ITEMTYPE_REFRESHTICKETSTORE, "一般商店刷新券" },
			new string[] { ITEMTYPE_EXP, "經驗值" },
			new string[] { ITEMTYPE_POINTREWARD, "紅利點" },
			new string[] { ITEMTYPE_POINTGROWTH, "強化點" },
			new string[] { ITEMTYPE_HONOR, "榮譽點" },
			new string[] { ITEMTYPE_REPUTATION, "聲望點" },
			new string[] { ITEMTYPE_KEYGOLD, "金鑰匙" },
			new string[] { ITEMTYPE_KEYSILVER, "銀鑰匙" },
			new string[] { ITEMTYPE_KEYCOPPER, "銅鑰匙" },
			new string[] { ITEMTYPE_SEEKTICKET, "千里尋才券" },
		};
		
		// isUsable的名稱
		private static readonly string[][] ISUSABLE_NAMES = new string[][] {
			new string[] { ISUSABLE_NO, "No" },
			new string[] { ISUSABLE_YES, "Yes" },			
		};
		
		// isUsable的註解
		private static readonly string[][] ISUSABLE_COMMENTS = new string[][] {
			new string[] { ISUSABLE_NO, string.Empty },
			new string[] { ISUSABLE_YES, string.Empty },
		};
		
		/// <summary>
		/// Fields whose keys are missing get the OptString and OptLong defaults, replacing anything
		/// already held.
		/// </summary>
		protected void FromJSON( JsonObject json )
		{
			itemID = json.OptString( JSON_ITEMID );
			itemType = json.OptString( JSON_ITEMTYPE );
			itemName = json.OptString( JSON_ITEMNAME );
			teamID = json.OptString( JSON_TEAMID );
			icon = json.OptString( JSON_ICON );
			count = json.OptLong( JSON_COUNT );
			isUsable = json.OptString( JSON_ISUSABLE );
		}
		#endregion
		
		#region 下列code為 ToJSON() 的支援代碼
		/// <summary>
		/// A zero Count is omitted from the output, just like a missing one, and FromJSON restores
		/// it to the same default.
		/// </summary>
		public JsonObject ToJSON()
		{
			JsonObject json = new JsonObject();
			if ( this.itemID != null )
			{
				json.Add( JSON_ITEMID, this.itemID );
			}
			if ( this.itemType != null )
			{
				json.Add( JSON_ITEMTYPE, this.itemType );
			}
			if ( this.itemName != null )
			{
				json.Add( JSON_ITEMNAME, this.itemName );
			}
			if ( this.teamID != null )
			{
				json.Add( JSON_TEAMID, this.teamID );
			}
			if ( this.icon != null )
			{
				json.Add( JSON_ICON, this.icon );
			}
			// An item with zero quantity therefore sends no Count key at all.
			if ( this.count != 0 )
			{
				json.Add( JSON_COUNT, this.count );
			}
			if ( this.isUsable != null )
			{
				json.Add( JSON_ISUSABLE, this.isUsable );
			}
			return json;
		}
		#endregion
		
		#region 下列code為 Copy() 與 SetPrimaryKey() 的支援代碼
		/// <summary>
		/// 複製 vo 的所有欄位（包含 primary key）。<br>
		/// </summary>
		public void Copy( ItemVO vo )
		{
			this.itemID = vo.ItemID;
			this.itemType = vo.ItemType;
			this.itemName = vo.ItemName;
			this.teamID = vo.TeamID;
			this.icon = vo.Icon;
			this.count = vo.Count;
			this.isUsable = vo.IsUsable;
		}
		
		public string GetPrimaryKey() 
		{
			return this.itemID;
		}
		
		public void SetPrimaryKey( string key ) 
		{
			this.itemID = key;
		}
		#endregion
		
		#region Properties

		public string ItemID 
		{
			get { return this.itemID; }
			set { this.itemID = value; }
		}

		public string ItemType 
		{
			get { return this.itemType; }
			set { this.itemType = value; }
		}

		/// <summary>
		/// 是否為 銀球 類型。(EX: 判斷 itemType=="01" 是否成立)
		/// </summary>
		public bool IsItemTypeSilver()
		{
			return ITEMTYPE_SILVER.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 金球 類型。(EX: 判斷 itemType=="02" 是否成立)
		/// </summary>
		public bool IsItemTypeGold()
		{
			return ITEMTYPE_GOLD.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 BOSS挑戰券 類型。(EX: 判斷 itemType=="03" 是否成立)
		/// </summary>
		public bool IsItemTypeTicketBoss()
		{
			return ITEMTYPE_TICKETBOSS.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 競技挑戰券 類型。(EX: 判斷 itemType=="04" 是否成立)
		/// </summary>
		public bool IsItemTypeTicketPvp()
		{
			return ITEMTYPE_TICKETPVP.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 交易商店刷新券 類型。(EX: 判斷 itemType=="05" 是否成立)
		/// </summary>
		public bool IsItemTypeRefreshTicketStoreTrade()
		{
			return ITEMTYPE_REFRESHTICKETSTORETRADE.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 競技商店刷新券 類型。(EX: 判斷 itemType=="06" 是否成立)
		/// </summary>
		public bool IsItemTypeRefreshTicketStorePvp()
		{
			return ITEMTYPE_REFRESHTICKETSTOREPVP.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 一般商店刷新券 類型。(EX: 判斷 itemType=="07" 是否成立)
		/// </summary>
		public bool IsItemTypeRefreshTicketStore()
		{
			return ITEMTYPE_REFRESHTICKETSTORE.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 經驗值 類型。(EX: 判斷 itemType=="08" 是否成立)
		/// </summary>
		public bool IsItemTypeExp()
		{
			return ITEMTYPE_EXP.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 紅利點 類型。(EX: 判斷 itemType=="09" 是否成立)
		/// </summary>
		public bool IsItemTypePointReward()
		{
			return ITEMTYPE_POINTREWARD.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 強化點 類型。(EX: 判斷 itemType=="10" 是否成立)
		/// </summary>
		public bool IsItemTypePointGrowth()
		{
			return ITEMTYPE_POINTGROWTH.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 榮譽點 類型。(EX: 判斷 itemType=="11" 是否成立)
		/// </summary>
		public bool IsItemTypeHonor()
		{
			return ITEMTYPE_HONOR.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 聲望點 類型。(EX: 判斷 itemType=="12" 是否成立)
		/// </summary>
		public bool IsItemTypeReputation()
		{
			return ITEMTYPE_REPUTATION.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 金鑰匙 類型。(EX: 判斷 itemType=="13" 是否成立)
		/// </summary>
		public bool IsItemTypeKeyGold()
		{
			return ITEMTYPE_KEYGOLD.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 銀鑰匙 類型。(EX: 判斷 itemType=="14" 是否成立)
		/// </summary>
		public bool IsItemTypeKeySilver()
		{
			return ITEMTYPE_KEYSILVER.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 銅鑰匙 類型。(EX: 判斷 itemType=="15" 是否成立)
		/// </summary>
		public bool IsItemTypeKeyCopper()
		{
			return ITEMTYPE_KEYCOPPER.Equals( this.itemType );
		}

		/// <summary>
		/// 是否為 千里尋才券 類型。(EX: 判斷 itemType=="16" 是否成立)
		/// </summary>
		public bool IsItemTypeSeekTicket()
		{
			return ITEMTYPE_SEEKTICKET.Equals( this.itemType );
		}

		/// <summary>
		/// 目前 itemType 屬性的名稱
		/// </summary>
		public string GetNameOfItemType()
		{
			foreach ( string[] pair in ITEMTYPE_NAMES )
			{
				if ( pair[0].Equals( this.itemType ) )
				{
					return pair[1];
				}
			}
			return null;
		}
		
		/// <summary>
		/// 指定 value 是否為 itemType 合理值。
		/// </summary>
		public static bool IsValidItemType( string value )
		{
			foreach ( string[] pair in ITEMTYPE_NAMES )
			{
				if ( pair[0].Equals( value ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 目前 itemType 屬性的註解 (中文)
		/// </summary>
		public string GetCommentOfItemType()
		{
			return GetCommentOfItemType( this.itemType );
		}
		
		/// <summary>
		/// 指定 value 的 itemType 合理值的註解。
		/// </summary>
		public static string GetCommentOfItemType( string value )
		{
			// ITEMTYPE_COMMENTS is separate from ITEMTYPE_NAMES. A code present only in the names
			// table passes IsValidItemType but returns null here.
			foreach ( string[] pair in ITEMTYPE_COMMENTS )
			{
				if ( pair[0].Equals( value ) )
				{
					return pair[1];
				}
			}
			return null;
		}

		public string ItemName 
		{
			get { return this.itemName; }
			set { this.itemName = value; }
		}

		public string TeamID 
		{
			get { return this.teamID; }
			set { this.teamID = value; }
		}

		public string Icon 
		{
			get { return this.icon; }
			set { this.icon = value; }
		}

		public long Count 
		{
			get { return this.count; }
			set { this.count = value; }
		}

		public string IsUsable 
		{
			get { return this.isUsable; }
			set { this.isUsable = value; }
		}

		/// <summary>
		/// 目前 isUsable 屬性的名稱
		/// </summary>
		public string GetNameOfIsUsable()
		{
			// Unknown or null isUsable gives null, not "No".
			foreach ( string[] pair in ISUSABLE_NAMES )
			{
				if ( pair[0].Equals( this.isUsable ) )
				{
					return pair[1];
				}
			}
			return null;
		}
		
		/// <summary>
		/// 指定 value 是否為 isUsable 合理值。
		/// </summary>
		public static bool IsValidIsUsable( string value )
		{
			foreach ( string[] pair in ISUSABLE_NAMES )
			{
				if ( pair[0].Equals( value ) )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 目前 isUsable 屬性的註解
		/// </summary>
		public string GetCommentOfIsUsable()
		{
			return GetCommentOfIsUsable( this.isUsable );
		}
		
		/// <summary>
		/// 指定 value 的 isUsable 合理值的註解。
		/// </summary>
		public static string GetCommentOfIsUsable( string value )
		{
			// Both known codes map to string.Empty, so a valid value returns "" while an unknown
			// one returns null. Callers can tell the two apart only by checking for null, because
			// labels for these values are supplied on the client side.
			foreach ( string[] pair in ISUSABLE_COMMENTS )
			{
				if ( pair[0].Equals( value ) )
				{
					return pair[1];
				}
			}
			return null;
		}

		/// <summary>
		/// 目前 isUsable 屬性 是否為 是 這個值。
		/// </summary>
		public bool IsIsUsable()
		{
			return ISUSABLE_YES.Equals( this.isUsable );
		}

		/// <summary>
		/// 依 value 設定 isUsable 屬性的值為 是 或 否。
		/// </summary>
		public void SetUsable( bool value )
		{
			if ( value )
			{
				this.isUsable = ISUSABLE_YES;
			} else {
				this.isUsable = ISUSABLE_NO;
			}
		}
		#endregion
	}
}
