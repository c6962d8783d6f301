/*
 * Holds one team record as a value object and converts it to and from a JsonObject. Data comes in
 * through the constructors: text is parsed into a JsonObject, and FromJSON reads it key by key
 * into private fields, including three string lists, a nested list of PlayerVO records and an
 * optional nested UserVO. Copy instead takes every field from another TeamVO, sharing its lists
 * and nested objects. ToJSON walks the same fields in the same order and writes only strings that
 * are not null, numbers that are not zero and lists that exist, plus AccessTime every time. Coded
 * fields (team type, similar team, equipped strategies, VIP) are short strings checked against
 * constant tables by predicates, name lookups, validity tests and comment lookups.
 */
using System.Collections.Generic;

namespace ServerUtils.VO
{
	/// <summary>
	/// 球隊。
	/// </summary>
	public class TeamVO : BaseVO
	{
		// -------------------- JSON 格式使用 --------------------
		protected const string JSON_TEAMID = "TeamID";
		/// <summary>
		/// Each JSON_ key is used both by FromJSON to read and by ToJSON to write, so renaming a
		/// key changes the output name and stops data stored under the old name from being read, in
		/// one step.
		/// </summary>
		protected const string JSON_TEAMNAME = "TeamName";
		protected const string JSON_TEAMLOGO = "TeamLogo";
		protected const string JSON_USERID = "UserID";
		protected const string JSON_TEAMTYPE = "TeamType";
		protected const string JSON_LEVEL = "Level";
		protected const string JSON_EXPERIENCE = "Experience";
		protected const string JSON_EXPERIENCELIMIT = "ExperienceLimit";
		protected const string JSON_BATTLERANK = "BattleRank";
		/// <summary>
		/// SP1 to SP5 and RP1 to RP5 are ten separate string slots, each with its own key, field,
		/// FromJSON line, ToJSON line, Copy line and property. There is no array form, so adding or
		/// removing a slot means touching all six places.
		/// </summary>
		protected const string JSON_POSITIONSP1 = "PositionSP1";
		protected const string JSON_POSITIONSP2 = "PositionSP2";
		protected const string JSON_POSITIONSP3 = "PositionSP3";
		protected const string JSON_POSITIONSP4 = "PositionSP4";
		protected const string JSON_POSITIONSP5 = "PositionSP5";
		protected const string JSON_POSITIONRP1 = "PositionRP1";
		protected const string JSON_POSITIONRP2 = "PositionRP2";
		protected const string JSON_POSITIONRP3 = "PositionRP3";
		protected const string JSON_POSITIONRP4 = "PositionRP4";
		protected const string JSON_POSITIONRP5 = "PositionRP5";
		protected const string JSON_POSITIONCP = "PositionCP";
		protected const string JSON_POSITIONC = "PositionC";
		protected const string JSON_POSITION1B = "Position1B";
		protected const string JSON_POSITION2B = "Position2B";
		protected const string JSON_POSITION3B = "Position3B";
		protected const string JSON_POSITIONSS = "PositionSS";
		protected const string JSON_POSITIONRF = "PositionRF";
		protected const string JSON_POSITIONCF = "PositionCF";
		protected const string JSON_POSITIONLF = "PositionLF";
		protected const string JSON_POSITIONDH = "PositionDH";
		/// <summary>
		/// BatOrders, StrategyTypes and HavePlayers are the three keys whose values are JSON arrays
		/// of strings rather than single values; both FromJSON and ToJSON handle them with their
		/// own loops.
		/// </summary>
		protected const string JSON_BATORDERS = "BatOrders";
		protected const string JSON_TEAMPOWER = "TeamPower";
		protected const string JSON_TEAMABILITYPOWER = "TeamAbilityPower";
		protected const string JSON_TEAMABILITYSKILL = "TeamAbilitySkill";
		protected const string JSON_TEAMABILITYAGILE = "TeamAbilityAgile";
		protected const string JSON_TEAMABILITYSPIRIT = "TeamAbilitySpirit";
		protected const string JSON_SIMILARTEAM = "SimilarTeam";
		protected const string JSON_PLAYQUESTCODE = "PlayQuestCode";
		protected const string JSON_PLAYQUESTCODEMAX = "PlayQuestCodeMax";
		protected const string JSON_CREDITMONEY = "CreditMoney";
		protected const string JSON_GAMEMONEY = "GameMoney";
		protected const string JSON_HONOR = "Honor";
		protected const string JSON_REPUTATION = "Reputation";
		protected const string JSON_REWARDPOINT = "RewardPoint";
		protected const string JSON_GROWTHPOINT = "GrowthPoint";
		protected const string JSON_NEXTLEVELEXP = "NextLevelExp";
		/// <summary>
		/// NextLevelTime is read and written as a plain number with no time conversion, unlike
		/// AccessTime, which passes through the BaseVO conversion helpers in both directions.
		/// </summary>
		protected const string JSON_NEXTLEVELTIME = "NextLevelTime";
		/// <summary>
		/// The Daily keys come mostly in Cost and Left pairs for the same action;
		/// DailyPurchaseSilver is a third value beside its pair. Each is an independent long here,
		/// and no code in this class relates a cost to its remaining count.
		/// </summary>
		protected const string JSON_DAILYFASTGAMECOST = "DailyFastGameCost";
		protected const string JSON_DAILYFASTGAMELEFT = "DailyFastGameLeft";
		protected const string JSON_DAILYPVPCOST = "DailyPvpCost";
		protected const string JSON_DAILYPVPLEFT = "DailyPvpLeft";
		protected const string JSON_DAILYBOSSCOST = "DailyBossCost";
		protected const string JSON_DAILYBOSSLEFT = "DailyBossLeft";
		protected const string JSON_DAILYREFRESHPVPSTORECOST = "DailyRefreshPvpStoreCost";
		protected const string JSON_DAILYREFRESHPVPSTORELEFT = "DailyRefreshPvpStoreLeft";
		protected const string JSON_DAILYREFRESHSTORECOST = "DailyRefreshStoreCost";
		protected const string JSON_DAILYREFRESHSTORELEFT = "DailyRefreshStoreLeft";
		protected const string JSON_DAILYREFRESHTRADESTORECOST = "DailyRefreshTradeStoreCost";
		protected const string JSON_DAILYREFRESHTRADESTORELEFT = "DailyRefreshTradeStoreLeft";
		protected const string JSON_DAILYPURCHASESILVERCOST = "DailyPurchaseSilverCost";
		protected const string JSON_DAILYPURCHASESILVERLEFT = "DailyPurchaseSilverLeft";
		protected const string JSON_DAILYPURCHASESILVER = "DailyPurchaseSilver";
		protected const string JSON_DAILYSKIPGAMECOST = "DailySkipGameCost";
		protected const string JSON_DAILYSKIPGAMELEFT = "DailySkipGameLeft";
		protected const string JSON_STRATEGYTYPES = "StrategyTypes";
		protected const string JSON_STRATEGYCOUNT = "StrategyCount";
		protected const string JSON_SIGNATURE = "Signature";
		protected const string JSON_VIP = "Vip";
		protected const string JSON_HAVEPLAYERS = "HavePlayers";
		protected const string JSON_BACKPACKMAX = "BackpackMax";
		/// <summary>
		/// AccessTime is the only key that ToJSON writes without a null or zero check, so every
		/// serialized team carries it, even one whose DateTime was never set.
		/// </summary>
		protected const string JSON_ACCESSTIME = "AccessTime";
		protected const string JSON_SIGNUPCOUNT = "SignUpCount";
		protected const string JSON_SEEKCOUNT = "SeekCount";
		protected const string JSON_IDENTIFY = "Identify";
		/// <summary>
		/// PlayerList is an array of nested objects, each turned into a PlayerVO, and UserIDVo is a
		/// single nested object turned into a UserVO; both are parsed by those classes' own
		/// JsonObject constructors and written back by their own ToJSON.
		/// </summary>
		protected const string JSON_PLAYER_LIST = "PlayerList";
		protected const string JSON_USERID_VO = "UserIDVo";

		// -------------------- 資料欄位意義與常數 --------------------
		/// <summary>
		/// 玩家隊伍(User)。
		/// </summary>
		public const string TEAMTYPE_USER = "00";

		/// <summary>
		/// 聯賽隊伍(NPC)。
		/// </summary>
		public const string TEAMTYPE_NPC = "01";

		/// <summary>
		/// 總冠軍賽隊伍(Boss)。
		/// </summary>
		public const string TEAMTYPE_BOSS = "02";


		/// <summary>
		/// 無。
		/// </summary>
		public const string SIMILARTEAM_NONE = "00";

		/// <summary>
		/// 兄弟。
		/// </summary>
		public const string SIMILARTEAM_BROTHER = "01";

		/// <summary>
		/// 統一。
		/// </summary>
		public const string SIMILARTEAM_UNI = "02";

		/// <summary>
		/// Lamigo。
		/// </summary>
		public const string SIMILARTEAM_LAMIGO = "03";

		/// <summary>
		/// 義大。
		/// </summary>
		public const string SIMILARTEAM_EDA = "04";

		/// <summary>
		/// 紅色閃電。
		/// </summary>
		public const string SIMILARTEAM_CUBAN = "05";

		/// <summary>
		/// 東洋。
		/// </summary>
		public const string SIMILARTEAM_JAPAN = "06";

		/// <summary>
		/// 泡菜。
		/// </summary>
		public const string SIMILARTEAM_KOREA = "07";

		/// <summary>
		/// 洋基。
		/// </summary>
		public const string SIMILARTEAM_YANKEES = "08";

		/// <summary>
		/// 老虎。
		/// </summary>
		public const string SIMILARTEAM_TIGERS = "09";

		/// <summary>
		/// 遊騎兵。
		/// </summary>
		public const string SIMILARTEAM_RANGERS = "10";

		/// <summary>
		/// 金鶯。
		/// </summary>
		public const string SIMILARTEAM_ORIOLES = "11";

		/// <summary>
		/// 運動家。
		/// </summary>
		public const string SIMILARTEAM_ATHLETICS = "12";

		/// <summary>
		/// 光芒。
		/// </summary>
		public const string SIMILARTEAM_RAYS = "13";

		/// <summary>
		/// 天使。
		/// </summary>
		public const string SIMILARTEAM_ANGELS = "14";

		/// <summary>
		/// 藍鳥。
		/// </summary>
		public const string SIMILARTEAM_BLUEJAYS = "15";

		/// <summary>
		/// 國民。
		/// </summary>
		public const string SIMILARTEAM_NATIONALS = "16";

		/// <summary>
		/// 紅人。
		/// </summary>
		public const string SIMILARTEAM_REDS = "17";

		/// <summary>
		/// 巨人。
		/// </summary>
		public const string SIMILARTEAM_GIANTS = "18";

		/// <summary>
		/// 勇士。
		/// </summary>
		public const string SIMILARTEAM_BRAVES = "19";

		/// <summary>
		/// 紅雀。
		/// </summary>
		public const string SIMILARTEAM_CARDINALS = "20";

		/// <summary>
		/// 道奇。
		/// </summary>
		public const string SIMILARTEAM_DODGERS = "21";

		/// <summary>
		/// 釀酒人。
		/// </summary>
		public const string SIMILARTEAM_BREWERS = "22";

		/// <summary>
		/// 費城人。
		/// </summary>
		public const string SIMILARTEAM_PHILLIES = "23";

		/// <summary>
		/// 響尾蛇。
		/// </summary>
		public const string SIMILARTEAM_DIAMONDBACKS = "24";

		/// <summary>
		/// 白襪。
		/// </summary>
		public const string SIMILARTEAM_WHITESOX = "25";

		/// <summary>
		/// 海盜。
		/// </summary>
		public const string SIMILARTEAM_PIRATES = "26";

		/// <summary>
		/// 水手。
		/// </summary>
		public const string SIMILARTEAM_MARINERS = "27";

		/// <summary>
		/// 印地安人。
		/// </summary>
		public const string SIMILARTEAM_INDIANS = "28";

		/// <summary>
		/// 教士。
		/// </summary>
		public const string SIMILARTEAM_PADRES = "29";

		/// <summary>
		/// 大都會。
		/// </summary>
		public const string SIMILARTEAM_METS = "30";

		/// <summary>
		/// 皇家。
		/// </summary>
		public const string SIMILARTEAM_ROYALS = "31";

		/// <summary>
		/// 紅襪。
		/// </summary>
		public const string SIMILARTEAM_REDSOX = "32";

		/// <summary>
		/// 小熊。
		/// </summary>
		public const string SIMILARTEAM_CUBS = "33";

		/// <summary>
		/// 雙城。
		/// </summary>
		public const string SIMILARTEAM_TWINS = "34";

		/// <summary>
		/// 洛磯。
		/// </summary>
		public const string SIMILARTEAM_ROCKIES = "35";

		/// <summary>
		/// 太空人。
		/// </summary>
		public const string SIMILARTEAM_ASTROS = "36";

		/// <summary>
		/// 馬林魚。
		/// </summary>
		public const string SIMILARTEAM_MARLINS = "37";

		/// <summary>
		/// 風車。
		/// </summary>
		public const string SIMILARTEAM_NEDERLAND = "38";

		/// <summary>
		/// 袋鼠。
		/// </summary>
		public const string SIMILARTEAM_AUSTRALIA = "39";

		/// <summary>
		/// 一代象。
		/// </summary>
		public const string SIMILARTEAM_CPBLBROTHER1 = "40";

		/// <summary>
		/// 強龍。
		/// </summary>
		public const string SIMILARTEAM_CPBLDRAGON = "41";

		/// <summary>
		/// 猛虎。
		/// </summary>
		public const string SIMILARTEAM_CPBLTIGER = "42";

		/// <summary>
		/// 中華。
		/// </summary>
		public const string SIMILARTEAM_CHINESE = "43";


		/// <summary>
		/// 盜盜盜。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY01 = "01";

		/// <summary>
		/// 強迫取分。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY02 = "02";

		/// <summary>
		/// 壘包推進。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY03 = "03";

		/// <summary>
		/// 選球眼。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY04 = "04";

		/// <summary>
		/// 催眠術。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY05 = "05";

		/// <summary>
		/// 正妹啦啦隊。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY06 = "06";

		/// <summary>
		/// 鋁製球棒。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY07 = "07";

		/// <summary>
		/// 飛毛腿。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY08 = "08";

		/// <summary>
		/// 強力揮擊。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY09 = "09";

		/// <summary>
		/// 偷換拖鞋。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY11 = "11";

		/// <summary>
		/// 一石二鳥。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY12 = "12";

		/// <summary>
		/// 以退為進。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY13 = "13";

		/// <summary>
		/// 防護妥當。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY14 = "14";

		/// <summary>
		/// 神明保佑。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY15 = "15";

		/// <summary>
		/// 火球再現。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY16 = "16";

		/// <summary>
		/// 能量飲料。
		/// </summary>
		public const string STRATEGYTYPES_STRATEGY17 = "17";


		/// <summary>
		/// Vip 0。
		/// </summary>
		public const string VIP_VIP0 = "00";

		/// <summary>
		/// Vip 1。
		/// </summary>
		public const string VIP_VIP1 = "01";

		/// <summary>
		/// Vip 2。
		/// </summary>
		public const string VIP_VIP2 = "02";

		/// <summary>
		/// Vip 3。
		/// </summary>
		public const string VIP_VIP3 = "03";

		/// <summary>
		/// Vip 4。
		/// </summary>
		public const string VIP_VIP4 = "04";

		/// <summary>
		/// Vip 5。
		/// </summary>
		public const string VIP_VIP5 = "05";

		/// <summary>
		/// Vip 6。
		/// </summary>
		public const string VIP_VIP6 = "06";

		/// <summary>
		/// Vip 7。
		/// </summary>
		public const string VIP_VIP7 = "07";

		/// <summary>
		/// Vip 8。
		/// </summary>
		public const string VIP_VIP8 = "08";

		/// <summary>
		/// Vip 9。
		/// </summary>
		public const string VIP_VIP9 = "09";

		/// <summary>
		/// Vip 10。
		/// </summary>
		public const string VIP_VIP10 = "10";

		// -------------------- 欄位的註解說明 --------------------
		private const string COMMENT_TEAMID = "PK";
		/// <summary>
		/// Private per-field descriptions paired by name with the JSON_ keys above; when a field is
		/// added or renamed, the matching COMMENT_ name has to be kept in step by hand.
		/// </summary>
		private const string COMMENT_TEAMNAME = "球隊名稱";
		private const string COMMENT_TEAMLOGO = "球隊圖示";
		private const string COMMENT_USERID = "UserID";
		private const string COMMENT_TEAMTYPE = "隊伍類型";
		private const string COMMENT_LEVEL = "等級";
		private const string COMMENT_EXPERIENCE = "經驗值";
		private const string COMMENT_EXPERIENCELIMIT = "該等級的經驗值上限";
		private const string COMMENT_BATTLERANK = "PVP排名";
		private const string COMMENT_POSITIONSP1 = "中繼投手";
		private const string COMMENT_POSITIONSP2 = "中繼投手";
		private const string COMMENT_POSITIONSP3 = "中繼投手";
		private const string COMMENT_POSITIONSP4 = "中繼投手";
		private const string COMMENT_POSITIONSP5 = "中繼投手";
		private const string COMMENT_POSITIONRP1 = "中繼投手";
		private const string COMMENT_POSITIONRP2 = "中繼投手";
		private const string COMMENT_POSITIONRP3 = "中繼投手";
		private const string COMMENT_POSITIONRP4 = "中繼投手";
		private const string COMMENT_POSITIONRP5 = "中繼投手";
		private const string COMMENT_POSITIONCP = "救援投手";
		private const string COMMENT_POSITIONC = "捕手";
		private const string COMMENT_POSITION1B = "一壘手";
		private const string COMMENT_POSITION2B = "二壘手";
		private const string COMMENT_POSITION3B = "三壘手";
		private const string COMMENT_POSITIONSS = "游擊手";
		private const string COMMENT_POSITIONRF = "右外野手";
		private const string COMMENT_POSITIONCF = "中外野手";
		private const string COMMENT_POSITIONLF = "左外野手";
		private const string COMMENT_POSITIONDH = "指定打擊";
		private const string COMMENT_BATORDERS = "棒次";
		private const string COMMENT_TEAMPOWER = "球隊戰力值";
		private const string COMMENT_TEAMABILITYPOWER = "球隊力量值";
		private const string COMMENT_TEAMABILITYSKILL = "球隊技能值";
		private const string COMMENT_TEAMABILITYAGILE = "球隊敏捷值";
		private const string COMMENT_TEAMABILITYSPIRIT = "球隊精神值";
		private const string COMMENT_SIMILARTEAM = "模擬的球隊";
		private const string COMMENT_PLAYQUESTCODE = "正在掛機中的關卡代碼";
		private const string COMMENT_PLAYQUESTCODEMAX = "最高通關關卡代碼";
		private const string COMMENT_CREDITMONEY = "商城幣";
		private const string COMMENT_GAMEMONEY = "遊戲幣";
		private const string COMMENT_HONOR = "榮譽值";
		private const string COMMENT_REPUTATION = "聲望值";
		private const string COMMENT_REWARDPOINT = "紅利點數";
		private const string COMMENT_GROWTHPOINT = "強化點數";
		private const string COMMENT_NEXTLEVELEXP = "升到下一等級還需經驗值";
		private const string COMMENT_NEXTLEVELTIME = "升到下一等級預估時間";
		private const string COMMENT_DAILYFASTGAMECOST = "快速比賽所需金球數";
		private const string COMMENT_DAILYFASTGAMELEFT = "快速比賽剩餘次數";
		private const string COMMENT_DAILYPVPCOST = "購買PVP次數所需金球數";
		private const string COMMENT_DAILYPVPLEFT = "每日PVP剩餘次數";
		private const string COMMENT_DAILYBOSSCOST = "購買挑戰Boss次數所需金球數";
		private const string COMMENT_DAILYBOSSLEFT = "每日挑戰 Boss 剩餘次數";
		private const string COMMENT_DAILYREFRESHPVPSTORECOST = "刷新PVP商店所需榮譽值";
		private const string COMMENT_DAILYREFRESHPVPSTORELEFT = "刷新PVP商店剩餘次數";
		private const string COMMENT_DAILYREFRESHSTORECOST = "刷新一般商店所需金球數";
		private const string COMMENT_DAILYREFRESHSTORELEFT = "刷新一般商店剩餘次數";
		private const string COMMENT_DAILYREFRESHTRADESTORECOST = "刷新交易商店所需紅利點數";
		private const string COMMENT_DAILYREFRESHTRADESTORELEFT = "刷新交易商店剩餘次數";
		private const string COMMENT_DAILYPURCHASESILVERCOST = "用金球購買銀球所需金球數";
		private const string COMMENT_DAILYPURCHASESILVERLEFT = "用金球購買銀球剩餘次數";
		private const string COMMENT_DAILYPURCHASESILVER = "用金球購買的銀球數";
		private const string COMMENT_DAILYSKIPGAMECOST = "略過比賽所需金球";
		private const string COMMENT_DAILYSKIPGAMELEFT = "略過比賽剩餘次數";
		private const string COMMENT_STRATEGYTYPES = "已裝備戰術";
		private const string COMMENT_STRATEGYCOUNT = "可使用的戰術數量";
		private const string COMMENT_SIGNATURE = "簽名檔";
		private const string COMMENT_VIP = "VIP";
		private const string COMMENT_HAVEPLAYERS = "曾經擁有的球員編號";
		private const string COMMENT_BACKPACKMAX = "背包上限";
		private const string COMMENT_ACCESSTIME = "存取時間";
		private const string COMMENT_SIGNUPCOUNT = "當月簽到次數";
		private const string COMMENT_SEEKCOUNT = "武將探尋次數";
		private const string COMMENT_IDENTIFY = "球隊 ID";


		// -------------------- 欄位 --------------------
		private string teamID;
		/// <summary>
		/// String fields start as null and stay null until FromJSON, Copy or a setter fills them;
		/// ToJSON writes a string only when it is not null, so a never-set string produces no key
		/// at all.
		/// </summary>
		private string teamName;
		private string teamLogo;
		private string userID;
		/// <summary>
		/// Holds a team-type code as plain text; nothing checks the value on assignment, so any
		/// string can sit here, and IsValidTeamType is the way to test it against the known codes.
		/// </summary>
		private string teamType;
		/// <summary>
		/// Numeric fields are long and start at 0. ToJSON treats 0 as absent, so a team whose
		/// level, money or counter really is 0 sends no key for it, and a reader of that output
		/// cannot tell 0 from missing.
		/// </summary>
		private long level;
		private long experience;
		private long experienceLimit;
		private long battleRank;
		/// <summary>
		/// The ten pitcher slots and the nine field slots each hold one string value; nothing here
		/// stops the same value from appearing in two slots or keeps the slots consistent with
		/// BatOrders.
		/// </summary>
		private string positionSP1;
		private string positionSP2;
		private string positionSP3;
		private string positionSP4;
		private string positionSP5;
		private string positionRP1;
		private string positionRP2;
		private string positionRP3;
		private string positionRP4;
		private string positionRP5;
		private string positionCP;
		private string positionC;
		private string position1B;
		private string position2B;
		private string position3B;
		private string positionSS;
		private string positionRF;
		private string positionCF;
		private string positionLF;
		private string positionDH;
		/// <summary>
		/// Stays null until an array is read or the property is set. FromJSON builds a fresh list
		/// each time it finds the key, in array order and keeping duplicates, so earlier holders of
		/// the old list are left unchanged.
		/// </summary>
		private List<string> batOrders;
		private long teamPower;
		private long teamAbilityPower;
		private long teamAbilitySkill;
		private long teamAbilityAgile;
		private long teamAbilitySpirit;
		/// <summary>
		/// A similar-team code as a two-character string; matching is exact, so "3" does not count
		/// as "03" for any of the predicates or lookups.
		/// </summary>
		private string similarTeam;
		private string playQuestCode;
		private string playQuestCodeMax;
		private long creditMoney;
		private long gameMoney;
		private long honor;
		private long reputation;
		private long rewardPoint;
		private long growthPoint;
		private long nextLevelExp;
		private long nextLevelTime;
		private long dailyFastGameCost;
		private long dailyFastGameLeft;
		private long dailyPvpCost;
		private long dailyPvpLeft;
		private long dailyBossCost;
		private long dailyBossLeft;
		private long dailyRefreshPvpStoreCost;
		private long dailyRefreshPvpStoreLeft;
		private long dailyRefreshStoreCost;
		private long dailyRefreshStoreLeft;
		private long dailyRefreshTradeStoreCost;
		private long dailyRefreshTradeStoreLeft;
		private long dailyPurchaseSilverCost;
		private long dailyPurchaseSilverLeft;
		private long dailyPurchaseSilver;
		private long dailySkipGameCost;
		private long dailySkipGameLeft;
		/// <summary>
		/// A list of strategy codes rather than one code, so several strategies can be equipped at
		/// once; every strategy predicate tests membership in this list, not equality with a single
		/// value.
		/// </summary>
		private List<string> strategyTypes;
		/// <summary>
		/// A separate count read and written on its own; no code in this class compares it with the
		/// number of entries in strategyTypes.
		/// </summary>
		private long strategyCount;
		private string signature;
		/// <summary>
		/// Stored as a code string, not a number, so comparisons are text comparisons: "10" matches
		/// VIP_VIP10 while "010" or "1" match nothing.
		/// </summary>
		private string vip;
		private List<string> havePlayers;
		private long backpackMax;
		/// <summary>
		/// A DateTime struct, so it is never null; FromJSON always assigns it from whatever number
		/// OptLong gives for the AccessTime key, passed through UnixToCSharpTime.
		/// </summary>
		private System.DateTime accessTime;
		private long signUpCount;
		private long seekCount;
		/// <summary>
		/// Kept apart from teamID: the primary-key methods read and write teamID only, and nothing
		/// in this class links the two values.
		/// </summary>
		private string identify;

		// 查詢清單時帶出球員清單
		private List<PlayerVO> playerList = new List<PlayerVO>();

		// 跨資料針對 主KEY
		private UserVO userIDVo;


		// -------------------- 建構子 --------------------
		public TeamVO()
		{
		}

		/// <summary>
		/// Delegates to Copy, so the new object shares vo's three string lists, player list and
		/// UserVO instead of holding duplicates. The field initializer's empty player list is
		/// created first and then replaced by vo's list. A null vo throws at the first property
		/// read inside Copy.
		/// </summary>
		public TeamVO(TeamVO vo)
		{
			this.Copy(vo);
		}

		/// <summary>
		/// Parses the text into a JsonObject and chains to the JsonObject constructor, so text and
		/// object input go through the same FromJSON path with the same handling of missing keys.
		/// </summary>
		public TeamVO(string jsonText)
			: this(new JsonObject(jsonText))
		{
		}

		/// <summary>
		/// Field initializers run before this body, so playerList is already an empty list when
		/// FromJSON calls Clear and AddPlayer on it.
		/// </summary>
		public TeamVO(JsonObject json)
		{
			this.FromJSON(json);
		}

		// -------------------- JSON <=> VO --------------------
		private static readonly string[][] TEAMTYPE_NAMES = {
			new[] {TEAMTYPE_USER, "User"},
			new[] {TEAMTYPE_NPC, "NPC"},
			new[] {TEAMTYPE_BOSS, "Boss"}
		};
		/// <summary>
		/// Each row in these tables is a two-element array: [0] is the stored code and [1] the text
		/// returned for it. Lookups scan rows in order and stop at the first match, so a duplicated
		/// code would only ever return its first row.
		/// </summary>
		private static readonly string[][] TEAMTYPE_COMMENTS = {
			new[] {TEAMTYPE_USER, "玩家隊伍"},
			new[] {TEAMTYPE_NPC, "聯賽隊伍"},
			new[] {TEAMTYPE_BOSS, "總冠軍賽"}
		};
		/// <summary>
		/// Has 44 rows, codes "00" to "43", in the same order as SIMILARTEAM_COMMENTS. A new code
		/// needs a row in both tables; otherwise IsValidSimilarTeam and GetNameOfSimilarTeam would
		/// accept it while GetCommentOfSimilarTeam returns null.
		/// </summary>
		private static readonly string[][] SIMILARTEAM_NAMES = {
			new[] {SIMILARTEAM_NONE, "None"},
			new[] {SIMILARTEAM_BROTHER, "Brother"},
			new[] {SIMILARTEAM_UNI, "Uni"},
			new[] {SIMILARTEAM_LAMIGO, "Lamigo"},
			new[] {SIMILARTEAM_EDA, "EDA"},
			new[] {SIMILARTEAM_CUBAN, "Cuban"},
			new[] {SIMILARTEAM_JAPAN, "Japan"},
			new[] {SIMILARTEAM_KOREA, "Korea"},
			new[] {SIMILARTEAM_YANKEES, "Yankees"},
			new[] {SIMILARTEAM_TIGERS, "Tigers"},
			new[] {SIMILARTEAM_RANGERS, "Rangers"},
			new[] {SIMILARTEAM_ORIOLES, "Orioles"},
			new[] {SIMILARTEAM_ATHLETICS, "Athletics"},
			new[] {SIMILARTEAM_RAYS, "Rays"},
			new[] {SIMILARTEAM_ANGELS, "Angels"},
			new[] {SIMILARTEAM_BLUEJAYS, "BlueJays"},
			new[] {SIMILARTEAM_NATIONALS, "Nationals"},
			new[] {SIMILARTEAM_REDS, "Reds"},
			new[] {SIMILARTEAM_GIANTS, "Giants"},
			new[] {SIMILARTEAM_BRAVES, "Braves"},
			new[] {SIMILARTEAM_CARDINALS, "Cardinals"},
			new[] {SIMILARTEAM_DODGERS, "Dodgers"},
			new[] {SIMILARTEAM_BREWERS, "Brewers"},
			new[] {SIMILARTEAM_PHILLIES, "Phillies"},
			new[] {SIMILARTEAM_DIAMONDBACKS, "Diamondbacks"},
			new[] {SIMILARTEAM_WHITESOX, "WhiteSox"},
			new[] {SIMILARTEAM_PIRATES, "Pirates"},
			new[] {SIMILARTEAM_MARINERS, "Mariners"},
			new[] {SIMILARTEAM_INDIANS, "Indians"},
			new[] {SIMILARTEAM_PADRES, "Padres"},
			new[] {SIMILARTEAM_METS, "Mets"},
			new[] {SIMILARTEAM_ROYALS, "Royals"},
			new[] {SIMILARTEAM_REDSOX, "RedSox"},
			new[] {SIMILARTEAM_CUBS, "Cubs"},
			new[] {SIMILARTEAM_TWINS, "Twins"},
			new[] {SIMILARTEAM_ROCKIES, "Rockies"},
			new[] {SIMILARTEAM_ASTROS, "Astros"},
			new[] {SIMILARTEAM_MARLINS, "Marlins"},
			new[] {SIMILARTEAM_NEDERLAND, "Nederland"},
			new[] {SIMILARTEAM_AUSTRALIA, "Australia"},
			new[] {SIMILARTEAM_CPBLBROTHER1, "CpblBrother1"},
			new[] {SIMILARTEAM_CPBLDRAGON, "CpblDragon"},
			new[] {SIMILARTEAM_CPBLTIGER, "CpblTiger"},
			new[] {SIMILARTEAM_CHINESE, "Chinese"}
		};
		/// <summary>
		/// Read only by the static GetCommentOfSimilarTeam; validity is judged from
		/// SIMILARTEAM_NAMES, so a code present here but missing there would get a comment yet fail
		/// IsValidSimilarTeam.
		/// </summary>
		private static readonly string[][] SIMILARTEAM_COMMENTS = {
			new[] {SIMILARTEAM_NONE, "無"},
			new[] {SIMILARTEAM_BROTHER, "兄弟"},
			new[] {SIMILARTEAM_UNI, "統一"},
			new[] {SIMILARTEAM_LAMIGO, "Lamigo"},
			new[] {SIMILARTEAM_EDA, "義大"},
			new[] {SIMILARTEAM_CUBAN, "紅色閃電"},
			new[] {SIMILARTEAM_JAPAN, "東洋"},
			new[] {SIMILARTEAM_KOREA, "泡菜"},
			new[] {SIMILARTEAM_YANKEES, "洋基"},
			new[] {SIMILARTEAM_TIGERS, "老虎"},
			new[] {SIMILARTEAM_RANGERS, "遊騎兵"},
			new[] {SIMILARTEAM_ORIOLES, "金鶯"},
			new[] {SIMILARTEAM_ATHLETICS, "運動家"},
			new[] {SIMILARTEAM_RAYS, "光芒"},
			new[] {SIMILARTEAM_ANGELS, "天使"},
			new[] {SIMILARTEAM_BLUEJAYS, "藍鳥"},
			new[] {SIMILARTEAM_NATIONALS, "國民"},
			new[] {SIMILARTEAM_REDS, "紅人"},
			new[] {SIMILARTEAM_GIANTS, "巨人"},
			new[] {SIMILARTEAM_BRAVES, "勇士"},
			new[] {SIMILARTEAM_CARDINALS, "紅雀"},
			new[] {SIMILARTEAM_DODGERS, "道奇"},
			new[] {SIMILARTEAM_BREWERS, "釀酒人"},
			new[] {SIMILARTEAM_PHILLIES, "費城人"},
			new[] {SIMILARTEAM_DIAMONDBACKS, "響尾蛇"},
			new[] {SIMILARTEAM_WHITESOX, "白襪"},
			new[] {SIMILARTEAM_PIRATES, "海盜"},
			new[] {SIMILARTEAM_MARINERS, "水手"},
			new[] {SIMILARTEAM_INDIANS, "印地安人"},
			new[] {SIMILARTEAM_PADRES, "教士"},
			new[] {SIMILARTEAM_METS, "大都會"},
			new[] {SIMILARTEAM_ROYALS, "皇家"},
			new[] {SIMILARTEAM_REDSOX, "紅襪"},
			new[] {SIMILARTEAM_CUBS, "小熊"},
			new[] {SIMILARTEAM_TWINS, "雙城"},
			new[] {SIMILARTEAM_ROCKIES, "洛磯"},
			new[] {SIMILARTEAM_ASTROS, "太空人"},
			new[] {SIMILARTEAM_MARLINS, "馬林魚"},
			new[] {SIMILARTEAM_NEDERLAND, "風車"},
			new[] {SIMILARTEAM_AUSTRALIA, "袋鼠"},
			new[] {SIMILARTEAM_CPBLBROTHER1, "一代象"},
			new[] {SIMILARTEAM_CPBLDRAGON, "強龍"},
			new[] {SIMILARTEAM_CPBLTIGER, "猛虎"},
			new[] {SIMILARTEAM_CHINESE, "中華"}
		};
		/// <summary>
		/// Has 16 rows: codes "01" to "09" and "11" to "17". There is no row for "10", so
		/// IsValidStrategyTypes("10") returns false and no predicate tests for it.
		/// </summary>
		private static readonly string[][] STRATEGYTYPES_NAMES = {
			new[] {STRATEGYTYPES_STRATEGY01, "Strategy01"},
			new[] {STRATEGYTYPES_STRATEGY02, "Strategy02"},
			new[] {STRATEGYTYPES_STRATEGY03, "Strategy03"},
			new[] {STRATEGYTYPES_STRATEGY04, "Strategy04"},
			new[] {STRATEGYTYPES_STRATEGY05, "Strategy05"},
			new[] {STRATEGYTYPES_STRATEGY06, "Strategy06"},
			new[] {STRATEGYTYPES_STRATEGY07, "Strategy07"},
			new[] {STRATEGYTYPES_STRATEGY08, "Strategy08"},
			new[] {STRATEGYTYPES_STRATEGY09, "Strategy09"},
			new[] {STRATEGYTYPES_STRATEGY11, "Strategy11"},
			new[] {STRATEGYTYPES_STRATEGY12, "Strategy12"},
			new[] {STRATEGYTYPES_STRATEGY13, "Strategy13"},
			new[] {STRATEGYTYPES_STRATEGY14, "Strategy14"},
			new[] {STRATEGYTYPES_STRATEGY15, "Strategy15"},
			new[] {STRATEGYTYPES_STRATEGY16, "Strategy16"},
			new[] {STRATEGYTYPES_STRATEGY17, "Strategy17"}
		};
		/// <summary>
		/// Holds the same 16 codes as STRATEGYTYPES_NAMES, used by the static comment lookup;
		/// GetCommentOfStrategyTypes("10") finds no row and returns null.
		/// </summary>
		private static readonly string[][] STRATEGYTYPES_COMMENTS = {
			new[] {STRATEGYTYPES_STRATEGY01, "盜盜盜"},
			new[] {STRATEGYTYPES_STRATEGY02, "強迫取分"},
			new[] {STRATEGYTYPES_STRATEGY03, "壘包推進"},
			new[] {STRATEGYTYPES_STRATEGY04, "選球眼"},
			new[] {STRATEGYTYPES_STRATEGY05, "催眠術"},
			new[] {STRATEGYTYPES_STRATEGY06, "正妹啦啦隊"},
			new[] {STRATEGYTYPES_STRATEGY07, "鋁製球棒"},
			new[] {STRATEGYTYPES_STRATEGY08, "飛毛腿"},
			new[] {STRATEGYTYPES_STRATEGY09, "強力揮擊"},
			new[] {STRATEGYTYPES_STRATEGY11, "偷換拖鞋"},
			new[] {STRATEGYTYPES_STRATEGY12, "一石二鳥"},
			new[] {STRATEGYTYPES_STRATEGY13, "以退為進"},
			new[] {STRATEGYTYPES_STRATEGY14, "防護妥當"},
			new[] {STRATEGYTYPES_STRATEGY15, "神明保佑"},
			new[] {STRATEGYTYPES_STRATEGY16, "火球再現"},
			new[] {STRATEGYTYPES_STRATEGY17, "能量飲料"}
		};
		/// <summary>
		/// Has 11 rows, codes "00" to "10"; IsValidVip and GetNameOfVip both scan this table.
		/// </summary>
		private static readonly string[][] VIP_NAMES = {
			new[] {VIP_VIP0, "Vip0"},
			new[] {VIP_VIP1, "Vip1"},
			new[] {VIP_VIP2, "Vip2"},
			new[] {VIP_VIP3, "Vip3"},
			new[] {VIP_VIP4, "Vip4"},
			new[] {VIP_VIP5, "Vip5"},
			new[] {VIP_VIP6, "Vip6"},
			new[] {VIP_VIP7, "Vip7"},
			new[] {VIP_VIP8, "Vip8"},
			new[] {VIP_VIP9, "Vip9"},
			new[] {VIP_VIP10, "Vip10"}
		};
		/// <summary>
		/// Has a row for every code in VIP_NAMES, so GetCommentOfVip returns a non-null string for
		/// every code IsValidVip accepts and null only for unknown codes.
		/// </summary>
		private static readonly string[][] VIP_COMMENTS = {
			new[] {VIP_VIP0, ""},
			new[] {VIP_VIP1, ""},
			new[] {VIP_VIP2, ""},
			new[] {VIP_VIP3, ""},
			new[] {VIP_VIP4, ""},
			new[] {VIP_VIP5, ""},
			new[] {VIP_VIP6, ""},
			new[] {VIP_VIP7, ""},
			new[] {VIP_VIP8, ""},
			new[] {VIP_VIP9, ""},
			new[] {VIP_VIP10, ""}
		};

		/// <summary>
		/// Overwrites every scalar field on each call, whether or not its key is present, but
		/// replaces the three string lists and userIDVo only when their keys hold an array or
		/// object. playerList is emptied first and refilled. Being protected, it can be run again
		/// by a subclass on an existing object, where those rules decide what survives.
		/// </summary>
		protected void FromJSON(JsonObject json)
		{
			// Holds the raw AccessTime number between reading it and converting it to a DateTime.
			long longValue = 0;
			this.teamID = json.OptString(JSON_TEAMID);
			this.teamName = json.OptString(JSON_TEAMNAME);
			this.teamLogo = json.OptString(JSON_TEAMLOGO);
			this.userID = json.OptString(JSON_USERID);
			this.teamType = json.OptString(JSON_TEAMTYPE);
			this.level = json.OptLong(JSON_LEVEL);
			this.experience = json.OptLong(JSON_EXPERIENCE);
			this.experienceLimit = json.OptLong(JSON_EXPERIENCELIMIT);
			this.battleRank = json.OptLong(JSON_BATTLERANK);
			this.positionSP1 = json.OptString(JSON_POSITIONSP1);
			this.positionSP2 = json.OptString(JSON_POSITIONSP2);
			this.positionSP3 = json.OptString(JSON_POSITIONSP3);
			this.positionSP4 = json.OptString(JSON_POSITIONSP4);
			this.positionSP5 = json.OptString(JSON_POSITIONSP5);
			this.positionRP1 = json.OptString(JSON_POSITIONRP1);
			this.positionRP2 = json.OptString(JSON_POSITIONRP2);
			this.positionRP3 = json.OptString(JSON_POSITIONRP3);
			this.positionRP4 = json.OptString(JSON_POSITIONRP4);
			this.positionRP5 = json.OptString(JSON_POSITIONRP5);
			this.positionCP = json.OptString(JSON_POSITIONCP);
			this.positionC = json.OptString(JSON_POSITIONC);
			this.position1B = json.OptString(JSON_POSITION1B);
			this.position2B = json.OptString(JSON_POSITION2B);
			this.position3B = json.OptString(JSON_POSITION3B);
			this.positionSS = json.OptString(JSON_POSITIONSS);
			this.positionRF = json.OptString(JSON_POSITIONRF);
			this.positionCF = json.OptString(JSON_POSITIONCF);
			this.positionLF = json.OptString(JSON_POSITIONLF);
			this.positionDH = json.OptString(JSON_POSITIONDH);
			// A null result means no array under this key, and then batOrders keeps its current
			// value, which is null for a newly constructed object.
			JsonArray jSONArray = json.OptJsonArray(JSON_BATORDERS);
			if (jSONArray != null)
			{
				this.batOrders = new List<string>();
				// Elements are read by index in order, so an array ["3","1","2"] gives
				// batOrders[0] = "3", batOrders[1] = "1" and batOrders[2] = "2"; duplicates are
				// kept.
				for (int index = 0; index < jSONArray.Count; ++index)
					this.batOrders.Add(jSONArray.OptString(index));
			}
			this.teamPower = json.OptLong(JSON_TEAMPOWER);
			this.teamAbilityPower = json.OptLong(JSON_TEAMABILITYPOWER);
			this.teamAbilitySkill = json.OptLong(JSON_TEAMABILITYSKILL);
			this.teamAbilityAgile = json.OptLong(JSON_TEAMABILITYAGILE);
			this.teamAbilitySpirit = json.OptLong(JSON_TEAMABILITYSPIRIT);
			this.similarTeam = json.OptString(JSON_SIMILARTEAM);
			this.playQuestCode = json.OptString(JSON_PLAYQUESTCODE);
			this.playQuestCodeMax = json.OptString(JSON_PLAYQUESTCODEMAX);
			this.creditMoney = json.OptLong(JSON_CREDITMONEY);
			this.gameMoney = json.OptLong(JSON_GAMEMONEY);
			this.honor = json.OptLong(JSON_HONOR);
			this.reputation = json.OptLong(JSON_REPUTATION);
			this.rewardPoint = json.OptLong(JSON_REWARDPOINT);
			this.growthPoint = json.OptLong(JSON_GROWTHPOINT);
			this.nextLevelExp = json.OptLong(JSON_NEXTLEVELEXP);
			this.nextLevelTime = json.OptLong(JSON_NEXTLEVELTIME);
			this.dailyFastGameCost = json.OptLong(JSON_DAILYFASTGAMECOST);
			this.dailyFastGameLeft = json.OptLong(JSON_DAILYFASTGAMELEFT);
			this.dailyPvpCost = json.OptLong(JSON_DAILYPVPCOST);
			this.dailyPvpLeft = json.OptLong(JSON_DAILYPVPLEFT);
			this.dailyBossCost = json.OptLong(JSON_DAILYBOSSCOST);
			this.dailyBossLeft = json.OptLong(JSON_DAILYBOSSLEFT);
			this.dailyRefreshPvpStoreCost = json.OptLong(JSON_DAILYREFRESHPVPSTORECOST);
			this.dailyRefreshPvpStoreLeft = json.OptLong(JSON_DAILYREFRESHPVPSTORELEFT);
			this.dailyRefreshStoreCost = json.OptLong(JSON_DAILYREFRESHSTORECOST);
			this.dailyRefreshStoreLeft = json.OptLong(JSON_DAILYREFRESHSTORELEFT);
			this.dailyRefreshTradeStoreCost = json.OptLong(JSON_DAILYREFRESHTRADESTORECOST);
			this.dailyRefreshTradeStoreLeft = json.OptLong(JSON_DAILYREFRESHTRADESTORELEFT);
			this.dailyPurchaseSilverCost = json.OptLong(JSON_DAILYPURCHASESILVERCOST);
			this.dailyPurchaseSilverLeft = json.OptLong(JSON_DAILYPURCHASESILVERLEFT);
			this.dailyPurchaseSilver = json.OptLong(JSON_DAILYPURCHASESILVER);
			this.dailySkipGameCost = json.OptLong(JSON_DAILYSKIPGAMECOST);
			this.dailySkipGameLeft = json.OptLong(JSON_DAILYSKIPGAMELEFT);
			// The same local variable is reused for each of the three string arrays; each block
			// checks it again before use, so an absent StrategyTypes key cannot pick up the
			// BatOrders array.
			jSONArray = json.OptJsonArray(JSON_STRATEGYTYPES);
			if (jSONArray != null)
			{
				this.strategyTypes = new List<string>();
				for (int index = 0; index < jSONArray.Count; ++index)
					this.strategyTypes.Add(jSONArray.OptString(index));
			}
			this.strategyCount = json.OptLong(JSON_STRATEGYCOUNT);
			this.signature = json.OptString(JSON_SIGNATURE);
			this.vip = json.OptString(JSON_VIP);
			// Same pattern as the two lists before it: only an array present under HavePlayers
			// replaces havePlayers, and a fresh list is created so other holders of the old list
			// are left unchanged.
			jSONArray = json.OptJsonArray(JSON_HAVEPLAYERS);
			if (jSONArray != null)
			{
				this.havePlayers = new List<string>();
				for (int index = 0; index < jSONArray.Count; ++index)
					this.havePlayers.Add(jSONArray.OptString(index));
			}
			this.backpackMax = json.OptLong(JSON_BACKPACKMAX);
			longValue = json.OptLong(JSON_ACCESSTIME);
			// AccessTime is always assigned, unlike the lists, so a missing key still overwrites
			// any earlier time with the converted form of whatever OptLong gives.
			this.accessTime = UnixToCSharpTime(longValue);
			this.signUpCount = json.OptLong(JSON_SIGNUPCOUNT);
			this.seekCount = json.OptLong(JSON_SEEKCOUNT);
			this.identify = json.OptString(JSON_IDENTIFY);
			JsonArray playersJson = null;
			// Cleared before reading so a repeated call does not append to players from an earlier
			// read. If Copy made this list shared with another TeamVO, that team's list is emptied
			// too; if PlayerList was set to null, this call throws.
			this.playerList.Clear();
			playersJson = json.OptJsonArray(JSON_PLAYER_LIST);
			if (playersJson != null)
			{
				// The count is taken once before the loop; the loop only reads from the array, so
				// the count cannot change while it runs.
				int count = playersJson.Count;
				for (int i = 0; i < count; ++i)
				{
					// Entries for which OptJsonObject gives null are skipped, so an array of three
					// entries where only two come back as objects yields two players, in their
					// original order.
					JsonObject jsonObj = playersJson.OptJsonObject(i);
					if (jsonObj != null)
					{
						// Each player is built by PlayerVO's own JsonObject constructor and
						// appended through AddPlayer, which also ignores null.
						this.AddPlayer(new PlayerVO(jsonObj));
					}
				}
			}

			JsonObject jSONObject = null;
			// A missing or non-object UserIDVo entry leaves userIDVo as it was; nothing resets it
			// to null here.
			jSONObject = json.OptJsonObject(JSON_USERID_VO);
			if (jSONObject != null)
			{
				this.userIDVo = new UserVO(jSONObject);
			}
		}

		/// <summary>
		/// Builds a new JsonObject on every call, adding keys in field order. The test for each
		/// value decides whether its key appears: not null for strings and lists, not zero for
		/// longs, non-empty for the player list, and always for AccessTime.
		/// </summary>
		public JsonObject ToJSON()
		{
			JsonObject jsonObj = new JsonObject();

			// A null string produces no key, so passing this output back to FromJSON reads the key
			// as missing.
			if (this.teamID != null) jsonObj.Add(JSON_TEAMID, this.teamID);
			if (this.teamName != null) jsonObj.Add(JSON_TEAMNAME, this.teamName);
			if (this.teamLogo != null) jsonObj.Add(JSON_TEAMLOGO, this.teamLogo);
			if (this.userID != null) jsonObj.Add(JSON_USERID, this.userID);
			if (this.teamType != null) jsonObj.Add(JSON_TEAMTYPE, this.teamType);
			// A Level of 0 writes no "Level" key, the same output as a level never set; the same
			// zero rule applies to every long field below.
			if (this.level != 0) jsonObj.Add(JSON_LEVEL, this.level);
			if (this.experience != 0) jsonObj.Add(JSON_EXPERIENCE, this.experience);
			if (this.experienceLimit != 0) jsonObj.Add(JSON_EXPERIENCELIMIT, this.experienceLimit);
			if (this.battleRank != 0) jsonObj.Add(JSON_BATTLERANK, this.battleRank);
			if (this.positionSP1 != null) jsonObj.Add(JSON_POSITIONSP1, this.positionSP1);
			if (this.positionSP2 != null) jsonObj.Add(JSON_POSITIONSP2, this.positionSP2);
			if (this.positionSP3 != null) jsonObj.Add(JSON_POSITIONSP3, this.positionSP3);
			if (this.positionSP4 != null) jsonObj.Add(JSON_POSITIONSP4, this.positionSP4);
			if (this.positionSP5 != null) jsonObj.Add(JSON_POSITIONSP5, this.positionSP5);
			if (this.positionRP1 != null) jsonObj.Add(JSON_POSITIONRP1, this.positionRP1);
			if (this.positionRP2 != null) jsonObj.Add(JSON_POSITIONRP2, this.positionRP2);
			if (this.positionRP3 != null) jsonObj.Add(JSON_POSITIONRP3, this.positionRP3);
			if (this.positionRP4 != null) jsonObj.Add(JSON_POSITIONRP4, this.positionRP4);
			if (this.positionRP5 != null) jsonObj.Add(JSON_POSITIONRP5, this.positionRP5);
			if (this.positionCP != null) jsonObj.Add(JSON_POSITIONCP, this.positionCP);
			if (this.positionC != null) jsonObj.Add(JSON_POSITIONC, this.positionC);
			if (this.position1B != null) jsonObj.Add(JSON_POSITION1B, this.position1B);
			if (this.position2B != null) jsonObj.Add(JSON_POSITION2B, this.position2B);
			if (this.position3B != null) jsonObj.Add(JSON_POSITION3B, this.position3B);
			if (this.positionSS != null) jsonObj.Add(JSON_POSITIONSS, this.positionSS);
			if (this.positionRF != null) jsonObj.Add(JSON_POSITIONRF, this.positionRF);
			if (this.positionCF != null) jsonObj.Add(JSON_POSITIONCF, this.positionCF);
			if (this.positionLF != null) jsonObj.Add(JSON_POSITIONLF, this.positionLF);
			if (this.positionDH != null) jsonObj.Add(JSON_POSITIONDH, this.positionDH);
			// A non-null list is written even when empty, giving "BatOrders": [], so an empty list
			// and a null list produce different output.
			if (this.batOrders != null)
			{
				JsonArray jSONArray = new JsonArray();
				for (int index = 0; index < this.batOrders.Count; ++index)
					jSONArray.Add(this.batOrders[index]);
				jsonObj.Add(JSON_BATORDERS, jSONArray);
			}
			if (this.teamPower != 0) jsonObj.Add(JSON_TEAMPOWER, this.teamPower);
			if (this.teamAbilityPower != 0) jsonObj.Add(JSON_TEAMABILITYPOWER, this.teamAbilityPower);
			if (this.teamAbilitySkill != 0) jsonObj.Add(JSON_TEAMABILITYSKILL, this.teamAbilitySkill);
			if (this.teamAbilityAgile != 0) jsonObj.Add(JSON_TEAMABILITYAGILE, this.teamAbilityAgile);
			if (this.teamAbilitySpirit != 0) jsonObj.Add(JSON_TEAMABILITYSPIRIT, this.teamAbilitySpirit);
			if (this.similarTeam != null) jsonObj.Add(JSON_SIMILARTEAM, this.similarTeam);
			if (this.playQuestCode != null) jsonObj.Add(JSON_PLAYQUESTCODE, this.playQuestCode);
			if (this.playQuestCodeMax != null) jsonObj.Add(JSON_PLAYQUESTCODEMAX, this.playQuestCodeMax);
			if (this.creditMoney != 0) jsonObj.Add(JSON_CREDITMONEY, this.creditMoney);
			if (this.gameMoney != 0) jsonObj.Add(JSON_GAMEMONEY, this.gameMoney);
			if (this.honor != 0) jsonObj.Add(JSON_HONOR, this.honor);
			if (this.reputation != 0) jsonObj.Add(JSON_REPUTATION, this.reputation);
			if (this.rewardPoint != 0) jsonObj.Add(JSON_REWARDPOINT, this.rewardPoint);
			if (this.growthPoint != 0) jsonObj.Add(JSON_GROWTHPOINT, this.growthPoint);
			if (this.nextLevelExp != 0) jsonObj.Add(JSON_NEXTLEVELEXP, this.nextLevelExp);
			if (this.nextLevelTime != 0) jsonObj.Add(JSON_NEXTLEVELTIME, this.nextLevelTime);
			if (this.dailyFastGameCost != 0) jsonObj.Add(JSON_DAILYFASTGAMECOST, this.dailyFastGameCost);
			if (this.dailyFastGameLeft != 0) jsonObj.Add(JSON_DAILYFASTGAMELEFT, this.dailyFastGameLeft);
			if (this.dailyPvpCost != 0) jsonObj.Add(JSON_DAILYPVPCOST, this.dailyPvpCost);
			if (this.dailyPvpLeft != 0) jsonObj.Add(JSON_DAILYPVPLEFT, this.dailyPvpLeft);
			if (this.dailyBossCost != 0) jsonObj.Add(JSON_DAILYBOSSCOST, this.dailyBossCost);
			if (this.dailyBossLeft != 0) jsonObj.Add(JSON_DAILYBOSSLEFT, this.dailyBossLeft);
			if (this.dailyRefreshPvpStoreCost != 0) jsonObj.Add(JSON_DAILYREFRESHPVPSTORECOST, this.dailyRefreshPvpStoreCost);
			if (this.dailyRefreshPvpStoreLeft != 0) jsonObj.Add(JSON_DAILYREFRESHPVPSTORELEFT, this.dailyRefreshPvpStoreLeft);
			if (this.dailyRefreshStoreCost != 0) jsonObj.Add(JSON_DAILYREFRESHSTORECOST, this.dailyRefreshStoreCost);
			if (this.dailyRefreshStoreLeft != 0) jsonObj.Add(JSON_DAILYREFRESHSTORELEFT, this.dailyRefreshStoreLeft);
			if (this.dailyRefreshTradeStoreCost != 0) jsonObj.Add(JSON_DAILYREFRESHTRADESTORECOST, this.dailyRefreshTradeStoreCost);
			if (this.dailyRefreshTradeStoreLeft != 0) jsonObj.Add(JSON_DAILYREFRESHTRADESTORELEFT, this.dailyRefreshTradeStoreLeft);
			if (this.dailyPurchaseSilverCost != 0) jsonObj.Add(JSON_DAILYPURCHASESILVERCOST, this.dailyPurchaseSilverCost);
			if (this.dailyPurchaseSilverLeft != 0) jsonObj.Add(JSON_DAILYPURCHASESILVERLEFT, this.dailyPurchaseSilverLeft);
			if (this.dailyPurchaseSilver != 0) jsonObj.Add(JSON_DAILYPURCHASESILVER, this.dailyPurchaseSilver);
			if (this.dailySkipGameCost != 0) jsonObj.Add(JSON_DAILYSKIPGAMECOST, this.dailySkipGameCost);
			if (this.dailySkipGameLeft != 0) jsonObj.Add(JSON_DAILYSKIPGAMELEFT, this.dailySkipGameLeft);
			if (this.strategyTypes != null)
			{
				JsonArray jSONArray = new JsonArray();
				for (int index = 0; index < this.strategyTypes.Count; ++index)
					jSONArray.Add(this.strategyTypes[index]);
				jsonObj.Add(JSON_STRATEGYTYPES, jSONArray);
			}
			if (this.strategyCount != 0) jsonObj.Add(JSON_STRATEGYCOUNT, this.strategyCount);
			if (this.signature != null) jsonObj.Add(JSON_SIGNATURE, this.signature);
			if (this.vip != null) jsonObj.Add(JSON_VIP, this.vip);
			if (this.havePlayers != null)
			{
				JsonArray jSONArray = new JsonArray();
				for (int index = 0; index < this.havePlayers.Count; ++index)
					jSONArray.Add(this.havePlayers[index]);
				jsonObj.Add(JSON_HAVEPLAYERS, jSONArray);
			}
			if (this.backpackMax != 0) jsonObj.Add(JSON_BACKPACKMAX, this.backpackMax);
			// Written without any check, so every output carries AccessTime, converted from the
			// DateTime by CSharpToUnixTime; a default DateTime is converted too.
			jsonObj.Add(JSON_ACCESSTIME, CSharpToUnixTime(this.accessTime));
			if (this.signUpCount != 0) jsonObj.Add(JSON_SIGNUPCOUNT, this.signUpCount);
			if (this.seekCount != 0) jsonObj.Add(JSON_SEEKCOUNT, this.seekCount);
			if (this.identify != null) jsonObj.Add(JSON_IDENTIFY, this.identify);

			// Unlike the three string lists, an empty player list writes no PlayerList key at all,
			// so an empty list and a null list produce the same output.
			if (this.playerList != null && this.playerList.Count != 0)
			{
				JsonArray playersJson = new JsonArray();
				foreach (PlayerVO playerVO in this.playerList)
				{
					// Each player is serialized through its own ToJSON and nested as an object in
					// the array, in list order.
					playersJson.Add(playerVO.ToJSON());
				}
				jsonObj.Add(JSON_PLAYER_LIST, playersJson);
			}
			// The nested UserVO is written only when present, through UserVO's own ToJSON.
			if (this.userIDVo != null) jsonObj.Add(JSON_USERID_VO, this.userIDVo.ToJSON());

			return jsonObj;
		}

		/// <summary>
		/// Reads every value through vo's public properties, except playerList and userIDVo, which
		/// are read from vo's fields. Strings, longs and the DateTime end up equal; the lists and
		/// the UserVO end up as the same instances in both objects. A null vo throws at the first
		/// line.
		/// </summary>
		public void Copy(TeamVO vo)
		{
			this.teamID = vo.TeamID;
			this.teamName = vo.TeamName;
			this.teamLogo = vo.TeamLogo;
			this.userID = vo.UserID;
			this.teamType = vo.TeamType;
			this.level = vo.Level;
			this.experience = vo.Experience;
			this.experienceLimit = vo.ExperienceLimit;
			this.battleRank = vo.BattleRank;
			this.positionSP1 = vo.PositionSP1;
			this.positionSP2 = vo.PositionSP2;
			this.positionSP3 = vo.PositionSP3;
			this.positionSP4 = vo.PositionSP4;
			this.positionSP5 = vo.PositionSP5;
			this.positionRP1 = vo.PositionRP1;
			this.positionRP2 = vo.PositionRP2;
			this.positionRP3 = vo.PositionRP3;
			this.positionRP4 = vo.PositionRP4;
			this.positionRP5 = vo.PositionRP5;
			this.positionCP = vo.PositionCP;
			this.positionC = vo.PositionC;
			this.position1B = vo.Position1B;
			this.position2B = vo.Position2B;
			this.position3B = vo.Position3B;
			this.positionSS = vo.PositionSS;
			this.positionRF = vo.PositionRF;
			this.positionCF = vo.PositionCF;
			this.positionLF = vo.PositionLF;
			this.positionDH = vo.PositionDH;
			// Assigns the list reference, so both teams hold one list: an element added through
			// either object's BatOrders shows up in both, and in both ToJSON outputs.
			this.batOrders = vo.BatOrders;
			this.teamPower = vo.TeamPower;
			this.teamAbilityPower = vo.TeamAbilityPower;
			this.teamAbilitySkill = vo.TeamAbilitySkill;
			this.teamAbilityAgile = vo.TeamAbilityAgile;
			this.teamAbilitySpirit = vo.TeamAbilitySpirit;
			this.similarTeam = vo.SimilarTeam;
			this.playQuestCode = vo.PlayQuestCode;
			this.playQuestCodeMax = vo.PlayQuestCodeMax;
			this.creditMoney = vo.CreditMoney;
			this.gameMoney = vo.GameMoney;
			this.honor = vo.Honor;
			this.reputation = vo.Reputation;
			this.rewardPoint = vo.RewardPoint;
			this.growthPoint = vo.GrowthPoint;
			this.nextLevelExp = vo.NextLevelExp;
			this.nextLevelTime = vo.NextLevelTime;
			this.dailyFastGameCost = vo.DailyFastGameCost;
			this.dailyFastGameLeft = vo.DailyFastGameLeft;
			this.dailyPvpCost = vo.DailyPvpCost;
			this.dailyPvpLeft = vo.DailyPvpLeft;
			this.dailyBossCost = vo.DailyBossCost;
			this.dailyBossLeft = vo.DailyBossLeft;
			this.dailyRefreshPvpStoreCost = vo.DailyRefreshPvpStoreCost;
			this.dailyRefreshPvpStoreLeft = vo.DailyRefreshPvpStoreLeft;
			this.dailyRefreshStoreCost = vo.DailyRefreshStoreCost;
			this.dailyRefreshStoreLeft = vo.DailyRefreshStoreLeft;
			this.dailyRefreshTradeStoreCost = vo.DailyRefreshTradeStoreCost;
			this.dailyRefreshTradeStoreLeft = vo.DailyRefreshTradeStoreLeft;
			this.dailyPurchaseSilverCost = vo.DailyPurchaseSilverCost;
			this.dailyPurchaseSilverLeft = vo.DailyPurchaseSilverLeft;
			this.dailyPurchaseSilver = vo.DailyPurchaseSilver;
			this.dailySkipGameCost = vo.DailySkipGameCost;
			this.dailySkipGameLeft = vo.DailySkipGameLeft;
			// StrategyTypes is shared the same way as BatOrders, so equipping a strategy on one
			// team's list also changes the strategy predicates of the copy.
			this.strategyTypes = vo.StrategyTypes;
			this.strategyCount = vo.StrategyCount;
			this.signature = vo.Signature;
			this.vip = vo.Vip;
			// HavePlayers is likewise shared by reference between the two objects after Copy.
			this.havePlayers = vo.HavePlayers;
			this.backpackMax = vo.BackpackMax;
			// DateTime is a value type, so this copies the time itself; changing one object's
			// AccessTime later does not affect the other.
			this.accessTime = vo.AccessTime;
			this.signUpCount = vo.SignUpCount;
			this.seekCount = vo.SeekCount;
			this.identify = vo.Identify;

			// Shares vo's player list: AddPlayer on either object adds to both, and FromJSON on
			// either object clears both before refilling.
			this.playerList = vo.playerList;

			// Shares the same UserVO instance; changes made through one team's UserIDVo are seen
			// through the other.
			this.userIDVo = vo.userIDVo;
		}

		// -------------------- 取得主KEY --------------------
		public string GetPrimaryKey()
		{
			// Returns the same field as the TeamID property, so setting one is seen through the
			// other.
			return this.teamID;
		}

		public void SetPrimaryKey(string key)
		{
			// Writes teamID directly; SetPrimaryKey(null) makes ToJSON omit the TeamID key.
			this.teamID = key;
		}

		// -------------------- 屬性：getter/setter --------------------
		/// <summary>
		/// 球隊編號。
		/// </summary>
		public string TeamID
		{
			// Backed by the same field as GetPrimaryKey and SetPrimaryKey.
			get { return this.teamID; }
			set { this.teamID = value; }
		}

		/// <summary>
		/// 球隊名稱。
		/// </summary>
		public string TeamName
		{
			get { return this.teamName; }
			set { this.teamName = value; }
		}

		/// <summary>
		/// 球隊圖示。
		/// </summary>
		public string TeamLogo
		{
			get { return this.teamLogo; }
			set { this.teamLogo = value; }
		}

		/// <summary>
		/// UserID。
		/// </summary>
		public string UserID
		{
			get { return this.userID; }
			// Kept apart from UserIDVo; nothing here checks that this string matches the nested
			// UserVO.
			set { this.userID = value; }
		}

		/// <summary>
		/// 隊伍類型。
		/// </summary>
		public string TeamType
		{
			get { return this.teamType; }
			// Accepts any string with no check against TEAMTYPE_ codes; a later
			// IsValidTeamType(TeamType) call is how to test the value.
			set { this.teamType = value; }
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「玩家隊伍」。
		/// </summary>
		public bool IsTeamTypeUser()
		{
			// The constant is on the left of Equals, so a null teamType returns false instead of
			// throwing; "00" returns true, while "0" or " 00" return false.
			return TEAMTYPE_USER.Equals(this.teamType);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「聯賽隊伍」。
		/// </summary>
		public bool IsTeamTypeNPC()
		{
			// Exact string comparison with "01"; null or any other text gives false.
			return TEAMTYPE_NPC.Equals(this.teamType);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「總冠軍賽隊伍」。
		/// </summary>
		public bool IsTeamTypeBoss()
		{
			// Exact string comparison with "02"; at most one of the three team-type predicates can
			// be true for a given value.
			return TEAMTYPE_BOSS.Equals(this.teamType);
		}

		/// <summary>
		/// 取得「球隊隊伍」的內部名稱。
		/// </summary>
		public string GetNameOfTeamType()
		{
			foreach (string[] pair in TEAMTYPE_NAMES)
			{
				// Scans TEAMTYPE_NAMES in order; teamType "02" returns "Boss", while null or an
				// unknown code falls through to null.
				if (pair[0].Equals(this.teamType)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 判斷 "文字" 是否為「球隊隊伍」的有效內容值。
		/// </summary>
		public static bool IsValidTeamType(string value)
		{
			foreach (string[] pair in TEAMTYPE_NAMES)
			{
				// Only the codes in TEAMTYPE_NAMES are valid: "02" gives true, "2" gives false,
				// and null gives false because the row code is on the left of Equals.
				if (pair[0].Equals(value)) return true;
			}
			return false;
		}

		/// <summary>
		/// 取得「球隊隊伍」值的說明(如果有的話)。
		/// </summary>
		public string GetCommentOfTeamType()
		{
			// Passes the field to the static overload, so an unset or unknown teamType yields
			// null.
			return GetCommentOfTeamType(this.teamType);
		}

		/// <summary>
		/// 取得 "文字" 對應到「球隊隊伍」值的說明(如果有的話)。
		/// </summary>
		public static string GetCommentOfTeamType(string value)
		{
			foreach (string[] pair in TEAMTYPE_COMMENTS)
			{
				// Uses TEAMTYPE_COMMENTS, not TEAMTYPE_NAMES; the two tables hold the same three
				// codes, so valid codes find a row in each.
				if (pair[0].Equals(value)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 等級。
		/// </summary>
		public long Level
		{
			// Zero here means no Level key in ToJSON output.
			get { return this.level; }
			set { this.level = value; }
		}

		/// <summary>
		/// 經驗值。
		/// </summary>
		public long Experience
		{
			get { return this.experience; }
			set { this.experience = value; }
		}

		/// <summary>
		/// 該等級的經驗值上限。
		/// </summary>
		public long ExperienceLimit
		{
			get { return this.experienceLimit; }
			// ExperienceLimit, Experience and NextLevelExp are stored separately; no code in this
			// class derives one from the others or keeps them consistent.
			set { this.experienceLimit = value; }
		}

		/// <summary>
		/// PVP排名。
		/// </summary>
		public long BattleRank
		{
			get { return this.battleRank; }
			// Serialized only when non-zero, so a rank of 0 is not sent.
			set { this.battleRank = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionSP1
		{
			get { return this.positionSP1; }
			// Each pitcher slot setter stores the string as given; nothing checks it against
			// PlayerList or against the other slots.
			set { this.positionSP1 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionSP2
		{
			get { return this.positionSP2; }
			set { this.positionSP2 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionSP3
		{
			get { return this.positionSP3; }
			set { this.positionSP3 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionSP4
		{
			get { return this.positionSP4; }
			set { this.positionSP4 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionSP5
		{
			get { return this.positionSP5; }
			set { this.positionSP5 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionRP1
		{
			get { return this.positionRP1; }
			set { this.positionRP1 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionRP2
		{
			get { return this.positionRP2; }
			set { this.positionRP2 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionRP3
		{
			get { return this.positionRP3; }
			set { this.positionRP3 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionRP4
		{
			get { return this.positionRP4; }
			set { this.positionRP4 = value; }
		}

		/// <summary>
		/// 中繼投手。
		/// </summary>
		public string PositionRP5
		{
			get { return this.positionRP5; }
			set { this.positionRP5 = value; }
		}

		/// <summary>
		/// 救援投手。
		/// </summary>
		public string PositionCP
		{
			get { return this.positionCP; }
			// Same rule as the other slots: a null value drops the PositionCP key from ToJSON
			// output.
			set { this.positionCP = value; }
		}

		/// <summary>
		/// 捕手。
		/// </summary>
		public string PositionC
		{
			get { return this.positionC; }
			set { this.positionC = value; }
		}

		/// <summary>
		/// 一壘手。
		/// </summary>
		public string Position1B
		{
			get { return this.position1B; }
			set { this.position1B = value; }
		}

		/// <summary>
		/// 二壘手。
		/// </summary>
		public string Position2B
		{
			get { return this.position2B; }
			set { this.position2B = value; }
		}

		/// <summary>
		/// 三壘手。
		/// </summary>
		public string Position3B
		{
			get { return this.position3B; }
			set { this.position3B = value; }
		}

		/// <summary>
		/// 游擊手。
		/// </summary>
		public string PositionSS
		{
			get { return this.positionSS; }
			set { this.positionSS = value; }
		}

		/// <summary>
		/// 右外野手。
		/// </summary>
		public string PositionRF
		{
			get { return this.positionRF; }
			set { this.positionRF = value; }
		}

		/// <summary>
		/// 中外野手。
		/// </summary>
		public string PositionCF
		{
			get { return this.positionCF; }
			set { this.positionCF = value; }
		}

		/// <summary>
		/// 左外野手。
		/// </summary>
		public string PositionLF
		{
			get { return this.positionLF; }
			set { this.positionLF = value; }
		}

		/// <summary>
		/// 指定打擊。
		/// </summary>
		public string PositionDH
		{
			get { return this.positionDH; }
			// Last of the field slots; like the others it is written to JSON only when not null.
			set { this.positionDH = value; }
		}

		/// <summary>
		/// 棒次。
		/// </summary>
		public List<string> BatOrders
		{
			// Returns the stored list itself, so a caller that adds to or removes from it changes
			// this team and its next ToJSON output.
			get { return this.batOrders; }
			// Setting null removes the BatOrders key from ToJSON; setting an empty list writes an
			// empty array.
			set { this.batOrders = value; }
		}

		/// <summary>
		/// 球隊戰力值。
		/// </summary>
		public long TeamPower
		{
			get { return this.teamPower; }
			// Stored independently of the four ability values; nothing in this class sums or
			// checks them against each other.
			set { this.teamPower = value; }
		}

		/// <summary>
		/// 球隊力量值。
		/// </summary>
		public long TeamAbilityPower
		{
			get { return this.teamAbilityPower; }
			set { this.teamAbilityPower = value; }
		}

		/// <summary>
		/// 球隊技能值。
		/// </summary>
		public long TeamAbilitySkill
		{
			get { return this.teamAbilitySkill; }
			set { this.teamAbilitySkill = value; }
		}

		/// <summary>
		/// 球隊敏捷值。
		/// </summary>
		public long TeamAbilityAgile
		{
			get { return this.teamAbilityAgile; }
			set { this.teamAbilityAgile = value; }
		}

		/// <summary>
		/// 球隊精神值。
		/// </summary>
		public long TeamAbilitySpirit
		{
			get { return this.teamAbilitySpirit; }
			set { this.teamAbilitySpirit = value; }
		}

		/// <summary>
		/// 模仿的球隊。
		/// </summary>
		public string SimilarTeam
		{
			get { return this.similarTeam; }
			// Accepts any string; IsValidSimilarTeam tests whether it is one of the 44 known
			// codes.
			set { this.similarTeam = value; }
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「無」。
		/// </summary>
		public bool IsSimilarTeamNone()
		{
			// Tests for the "00" code, not for an unset field: a null similarTeam returns false
			// here, just as it does for every other similar-team predicate.
			return SIMILARTEAM_NONE.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「兄弟」。
		/// </summary>
		public bool IsSimilarTeamBrother()
		{
			// Each similar-team predicate compares one constant with the field by exact text, so
			// at most one of them is true at a time.
			return SIMILARTEAM_BROTHER.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「統一」。
		/// </summary>
		public bool IsSimilarTeamUni()
		{
			return SIMILARTEAM_UNI.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Lamigo」。
		/// </summary>
		public bool IsSimilarTeamLamigo()
		{
			return SIMILARTEAM_LAMIGO.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「義大」。
		/// </summary>
		public bool IsSimilarTeamEDA()
		{
			return SIMILARTEAM_EDA.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「紅色閃電」。
		/// </summary>
		public bool IsSimilarTeamCuban()
		{
			return SIMILARTEAM_CUBAN.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「東洋」。
		/// </summary>
		public bool IsSimilarTeamJapan()
		{
			return SIMILARTEAM_JAPAN.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「泡菜」。
		/// </summary>
		public bool IsSimilarTeamKorea()
		{
			return SIMILARTEAM_KOREA.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「洋基」。
		/// </summary>
		public bool IsSimilarTeamYankees()
		{
			return SIMILARTEAM_YANKEES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「老虎」。
		/// </summary>
		public bool IsSimilarTeamTigers()
		{
			return SIMILARTEAM_TIGERS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「遊騎兵」。
		/// </summary>
		public bool IsSimilarTeamRangers()
		{
			// Same pattern: "10" returns true, and "010" returns false.
			return SIMILARTEAM_RANGERS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「金鶯」。
		/// </summary>
		public bool IsSimilarTeamOrioles()
		{
			return SIMILARTEAM_ORIOLES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「運動家」。
		/// </summary>
		public bool IsSimilarTeamAthletics()
		{
			return SIMILARTEAM_ATHLETICS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「光芒」。
		/// </summary>
		public bool IsSimilarTeamRays()
		{
			return SIMILARTEAM_RAYS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「天使」。
		/// </summary>
		public bool IsSimilarTeamAngels()
		{
			return SIMILARTEAM_ANGELS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「藍鳥」。
		/// </summary>
		public bool IsSimilarTeamBlueJays()
		{
			return SIMILARTEAM_BLUEJAYS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「國民」。
		/// </summary>
		public bool IsSimilarTeamNationals()
		{
			return SIMILARTEAM_NATIONALS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「紅人」。
		/// </summary>
		public bool IsSimilarTeamReds()
		{
			return SIMILARTEAM_REDS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「巨人」。
		/// </summary>
		public bool IsSimilarTeamGiants()
		{
			return SIMILARTEAM_GIANTS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「勇士」。
		/// </summary>
		public bool IsSimilarTeamBraves()
		{
			return SIMILARTEAM_BRAVES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「紅雀」。
		/// </summary>
		public bool IsSimilarTeamCardinals()
		{
			return SIMILARTEAM_CARDINALS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「道奇」。
		/// </summary>
		public bool IsSimilarTeamDodgers()
		{
			return SIMILARTEAM_DODGERS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「釀酒人」。
		/// </summary>
		public bool IsSimilarTeamBrewers()
		{
			return SIMILARTEAM_BREWERS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「費城人」。
		/// </summary>
		public bool IsSimilarTeamPhillies()
		{
			return SIMILARTEAM_PHILLIES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「響尾蛇」。
		/// </summary>
		public bool IsSimilarTeamDiamondbacks()
		{
			return SIMILARTEAM_DIAMONDBACKS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「白襪」。
		/// </summary>
		public bool IsSimilarTeamWhiteSox()
		{
			return SIMILARTEAM_WHITESOX.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「海盜」。
		/// </summary>
		public bool IsSimilarTeamPirates()
		{
			return SIMILARTEAM_PIRATES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「水手」。
		/// </summary>
		public bool IsSimilarTeamMariners()
		{
			return SIMILARTEAM_MARINERS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「印地安人」。
		/// </summary>
		public bool IsSimilarTeamIndians()
		{
			return SIMILARTEAM_INDIANS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「教士」。
		/// </summary>
		public bool IsSimilarTeamPadres()
		{
			return SIMILARTEAM_PADRES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「大都會」。
		/// </summary>
		public bool IsSimilarTeamMets()
		{
			return SIMILARTEAM_METS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「皇家」。
		/// </summary>
		public bool IsSimilarTeamRoyals()
		{
			return SIMILARTEAM_ROYALS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「紅襪」。
		/// </summary>
		public bool IsSimilarTeamRedSox()
		{
			return SIMILARTEAM_REDSOX.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「小熊」。
		/// </summary>
		public bool IsSimilarTeamCubs()
		{
			return SIMILARTEAM_CUBS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「雙城」。
		/// </summary>
		public bool IsSimilarTeamTwins()
		{
			return SIMILARTEAM_TWINS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「洛磯」。
		/// </summary>
		public bool IsSimilarTeamRockies()
		{
			return SIMILARTEAM_ROCKIES.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「太空人」。
		/// </summary>
		public bool IsSimilarTeamAstros()
		{
			return SIMILARTEAM_ASTROS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「馬林魚」。
		/// </summary>
		public bool IsSimilarTeamMarlins()
		{
			return SIMILARTEAM_MARLINS.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「風車」。
		/// </summary>
		public bool IsSimilarTeamNederland()
		{
			return SIMILARTEAM_NEDERLAND.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「袋鼠」。
		/// </summary>
		public bool IsSimilarTeamAustralia()
		{
			return SIMILARTEAM_AUSTRALIA.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「一代象」。
		/// </summary>
		public bool IsSimilarTeamCpblBrother1()
		{
			return SIMILARTEAM_CPBLBROTHER1.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「強龍」。
		/// </summary>
		public bool IsSimilarTeamCpblDragon()
		{
			return SIMILARTEAM_CPBLDRAGON.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「猛虎」。
		/// </summary>
		public bool IsSimilarTeamCpblTiger()
		{
			return SIMILARTEAM_CPBLTIGER.Equals(this.similarTeam);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「中華」。
		/// </summary>
		public bool IsSimilarTeamChinese()
		{
			// Last predicate, for code "43", the highest code in the similar-team tables.
			return SIMILARTEAM_CHINESE.Equals(this.similarTeam);
		}

		/// <summary>
		/// 取得「模仿的球隊」的內部名稱。
		/// </summary>
		public string GetNameOfSimilarTeam()
		{
			foreach (string[] pair in SIMILARTEAM_NAMES)
			{
				// Scans SIMILARTEAM_NAMES in order and returns the first matching name; "00" gives
				// "None", and null or an unlisted code gives null.
				if (pair[0].Equals(this.similarTeam)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 判斷 "文字" 是否為「模仿的球隊」的有效內容值。
		/// </summary>
		public static bool IsValidSimilarTeam(string value)
		{
			foreach (string[] pair in SIMILARTEAM_NAMES)
			{
				// Accepts only the codes "00" to "43" as written in the table; "44", "7" and null
				// all give false.
				if (pair[0].Equals(value)) return true;
			}
			return false;
		}

		/// <summary>
		/// 取得「模仿的球隊」值的說明(如果有的話)。
		/// </summary>
		public string GetCommentOfSimilarTeam()
		{
			// Passes the field to the static overload, which reads SIMILARTEAM_COMMENTS.
			return GetCommentOfSimilarTeam(this.similarTeam);
		}

		/// <summary>
		/// 取得 "文字" 對應到「模仿的球隊」值的說明(如果有的話)。
		/// </summary>
		public static string GetCommentOfSimilarTeam(string value)
		{
			foreach (string[] pair in SIMILARTEAM_COMMENTS)
			{
				// Returns the text paired with the code in SIMILARTEAM_COMMENTS, or null when no
				// row matches.
				if (pair[0].Equals(value)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 正在掛機中的關卡代碼。
		/// </summary>
		public string PlayQuestCode
		{
			// A plain string; nothing here compares it with PlayQuestCodeMax.
			get { return this.playQuestCode; }
			set { this.playQuestCode = value; }
		}

		/// <summary>
		/// 最高通關關卡代碼。
		/// </summary>
		public string PlayQuestCodeMax
		{
			get { return this.playQuestCodeMax; }
			set { this.playQuestCodeMax = value; }
		}

		/// <summary>
		/// 商城幣。
		/// </summary>
		public long CreditMoney
		{
			get { return this.creditMoney; }
			// The setter takes any long, negative values included; ToJSON writes every non-zero
			// value.
			set { this.creditMoney = value; }
		}

		/// <summary>
		/// 遊戲幣。
		/// </summary>
		public long GameMoney
		{
			get { return this.gameMoney; }
			// Same zero rule as the other money fields: 0 is not written.
			set { this.gameMoney = value; }
		}

		/// <summary>
		/// 榮譽值。
		/// </summary>
		public long Honor
		{
			get { return this.honor; }
			set { this.honor = value; }
		}

		/// <summary>
		/// 聲望值。
		/// </summary>
		public long Reputation
		{
			get { return this.reputation; }
			set { this.reputation = value; }
		}

		/// <summary>
		/// 紅利點數。
		/// </summary>
		public long RewardPoint
		{
			get { return this.rewardPoint; }
			set { this.rewardPoint = value; }
		}

		/// <summary>
		/// 強化點數。
		/// </summary>
		public long GrowthPoint
		{
			get { return this.growthPoint; }
			set { this.growthPoint = value; }
		}

		/// <summary>
		/// 升到下一等級需要的經驗值。
		/// </summary>
		public long NextLevelExp
		{
			get { return this.nextLevelExp; }
			set { this.nextLevelExp = value; }
		}

		/// <summary>
		/// 升到下一等級所需時間。
		/// </summary>
		public long NextLevelTime
		{
			get { return this.nextLevelTime; }
			// A plain long written as is, with no DateTime conversion; only AccessTime goes
			// through a time conversion.
			set { this.nextLevelTime = value; }
		}

		/// <summary>
		/// 快速比賽消耗金球。
		/// </summary>
		public long DailyFastGameCost
		{
			get { return this.dailyFastGameCost; }
			// Daily values are independent longs; nothing here lowers a Left count when a Cost is
			// paid.
			set { this.dailyFastGameCost = value; }
		}

		/// <summary>
		/// 快速比賽剩餘次數。
		/// </summary>
		public long DailyFastGameLeft
		{
			get { return this.dailyFastGameLeft; }
			// A remaining count of 0 is not written by ToJSON, the same output as a count never
			// set.
			set { this.dailyFastGameLeft = value; }
		}

		/// <summary>
		/// 購買PVP次數所需金球。
		/// </summary>
		public long DailyPvpCost
		{
			get { return this.dailyPvpCost; }
			set { this.dailyPvpCost = value; }
		}

		/// <summary>
		/// 每日PVP剩餘次數。
		/// </summary>
		public long DailyPvpLeft
		{
			get { return this.dailyPvpLeft; }
			set { this.dailyPvpLeft = value; }
		}

		/// <summary>
		/// 購買挑戰Boss次數所需金球。
		/// </summary>
		public long DailyBossCost
		{
			get { return this.dailyBossCost; }
			set { this.dailyBossCost = value; }
		}

		/// <summary>
		/// 每日挑戰 Boss 剩餘次數 。
		/// </summary>
		public long DailyBossLeft
		{
			get { return this.dailyBossLeft; }
			set { this.dailyBossLeft = value; }
		}

		/// <summary>
		/// 刷新PVP商店所需榮譽值。
		/// </summary>
		public long DailyRefreshPvpStoreCost
		{
			get { return this.dailyRefreshPvpStoreCost; }
			// Stored and written like the other costs: only when non-zero.
			set { this.dailyRefreshPvpStoreCost = value; }
		}

		/// <summary>
		/// 刷新PVP商店剩餘次數。
		/// </summary>
		public long DailyRefreshPvpStoreLeft
		{
			get { return this.dailyRefreshPvpStoreLeft; }
			set { this.dailyRefreshPvpStoreLeft = value; }
		}

		/// <summary>
		/// 刷新一般商店消耗金球。
		/// </summary>
		public long DailyRefreshStoreCost
		{
			get { return this.dailyRefreshStoreCost; }
			set { this.dailyRefreshStoreCost = value; }
		}

		/// <summary>
		/// 刷新一般商店剩餘次數。
		/// </summary>
		public long DailyRefreshStoreLeft
		{
			get { return this.dailyRefreshStoreLeft; }
			set { this.dailyRefreshStoreLeft = value; }
		}

		/// <summary>
		/// 刷新交易商店所需紅利點數。
		/// </summary>
		public long DailyRefreshTradeStoreCost
		{
			get { return this.dailyRefreshTradeStoreCost; }
			set { this.dailyRefreshTradeStoreCost = value; }
		}

		/// <summary>
		/// 刷新交易商店剩餘次數。
		/// </summary>
		public long DailyRefreshTradeStoreLeft
		{
			get { return this.dailyRefreshTradeStoreLeft; }
			set { this.dailyRefreshTradeStoreLeft = value; }
		}

		/// <summary>
		/// 用金球購買銀球所需金球。
		/// </summary>
		public long DailyPurchaseSilverCost
		{
			get { return this.dailyPurchaseSilverCost; }
			set { this.dailyPurchaseSilverCost = value; }
		}

		/// <summary>
		/// 用金球購買銀球剩餘次數。
		/// </summary>
		public long DailyPurchaseSilverLeft
		{
			get { return this.dailyPurchaseSilverLeft; }
			set { this.dailyPurchaseSilverLeft = value; }
		}

		/// <summary>
		/// 用金球購買的銀球數。
		/// </summary>
		public long DailyPurchaseSilver
		{
			get { return this.dailyPurchaseSilver; }
			// Stands beside its Cost and Left pair; all three are read, written and copied on
			// their own.
			set { this.dailyPurchaseSilver = value; }
		}

		/// <summary>
		/// 略過比賽需要金球。
		/// </summary>
		public long DailySkipGameCost
		{
			get { return this.dailySkipGameCost; }
			set { this.dailySkipGameCost = value; }
		}

		/// <summary>
		/// 略過比賽剩餘次數。
		/// </summary>
		public long DailySkipGameLeft
		{
			get { return this.dailySkipGameLeft; }
			set { this.dailySkipGameLeft = value; }
		}

		/// <summary>
		/// 已裝備戰術。
		/// </summary>
		public List<string> StrategyTypes
		{
			// Returns the live list, so changes made by a caller immediately affect the strategy
			// predicates and GetNameOfStrategyTypes.
			get { return this.strategyTypes; }
			set { this.strategyTypes = value; }
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「盜盜盜」。
		/// </summary>
		public bool IsStrategyTypesStrategy01()
		{
			// A null list gives false without throwing; with ["01","07"] this predicate and the
			// one for "07" both return true.
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY01);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「強迫取分」。
		/// </summary>
		public bool IsStrategyTypesStrategy02()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY02);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「壘包推進」。
		/// </summary>
		public bool IsStrategyTypesStrategy03()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY03);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「選球眼」。
		/// </summary>
		public bool IsStrategyTypesStrategy04()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY04);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「催眠術」。
		/// </summary>
		public bool IsStrategyTypesStrategy05()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY05);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「正妹啦啦隊」。
		/// </summary>
		public bool IsStrategyTypesStrategy06()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY06);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「鋁製球棒」。
		/// </summary>
		public bool IsStrategyTypesStrategy07()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY07);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「飛毛腿」。
		/// </summary>
		public bool IsStrategyTypesStrategy08()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY08);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「強力揮擊」。
		/// </summary>
		public bool IsStrategyTypesStrategy09()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY09);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「偷換拖鞋」。
		/// </summary>
		public bool IsStrategyTypesStrategy11()
		{
			// The predicate for "11" follows the one for "09"; the tables have no "10" code, so
			// there is no predicate for it.
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY11);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「一石二鳥」。
		/// </summary>
		public bool IsStrategyTypesStrategy12()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY12);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「以退為進」。
		/// </summary>
		public bool IsStrategyTypesStrategy13()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY13);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「防護妥當」。
		/// </summary>
		public bool IsStrategyTypesStrategy14()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY14);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「神明保佑」。
		/// </summary>
		public bool IsStrategyTypesStrategy15()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY15);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「火球再現」。
		/// </summary>
		public bool IsStrategyTypesStrategy16()
		{
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY16);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「能量飲料」。
		/// </summary>
		public bool IsStrategyTypesStrategy17()
		{
			// Like every strategy predicate, tests membership: the list may hold "17" together
			// with other codes and this still returns true.
			return this.strategyTypes != null && this.strategyTypes.Contains(STRATEGYTYPES_STRATEGY17);
		}

		/// <summary>
		/// 取得「已裝備戰術」的內部名稱。
		/// </summary>
		public string GetNameOfStrategyTypes()
		{
			foreach (string[] pair in STRATEGYTYPES_NAMES)
			{
				// Returns the name of the first table row whose code is in the list, in table
				// order, not list order: with ["05","02"] the result is "Strategy02". A null list,
				// an empty list or one with only unknown codes gives null.
				if (this.strategyTypes != null && this.strategyTypes.Contains(pair[0])) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 判斷 "文字" 是否為「已裝備戰術」的有效內容值。
		/// </summary>
		public static bool IsValidStrategyTypes(string value)
		{
			foreach (string[] pair in STRATEGYTYPES_NAMES)
			{
				// Checks a single code, not a list; "10" gives false because the table skips it.
				if (pair[0].Equals(value)) return true;
			}
			return false;
		}

		/// <summary>
		/// 取得「已裝備戰術」值的說明(如果有的話)。
		/// </summary>
		public string GetCommentOfStrategyTypes()
		{
			return "";
		}

		/// <summary>
		/// 取得 "文字" 對應到「已裝備戰術」值的說明(如果有的話)。
		/// </summary>
		public static string GetCommentOfStrategyTypes(string value)
		{
			foreach (string[] pair in STRATEGYTYPES_COMMENTS)
			{
				// Looks up one code in STRATEGYTYPES_COMMENTS; "09" gives that row's text and "10"
				// gives null.
				if (pair[0].Equals(value)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 可使用的戰術數量。
		/// </summary>
		public long StrategyCount
		{
			get { return this.strategyCount; }
			// Stored separately from StrategyTypes; setting it does not resize or trim the list.
			set { this.strategyCount = value; }
		}

		/// <summary>
		/// 簽名檔。
		/// </summary>
		public string Signature
		{
			get { return this.signature; }
			// Free text written when not null; nothing here limits its length.
			set { this.signature = value; }
		}

		/// <summary>
		/// VIP。
		/// </summary>
		public string Vip
		{
			get { return this.vip; }
			// Accepts any string; IsValidVip tests it against the codes "00" to "10".
			set { this.vip = value; }
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip0」。
		/// </summary>
		public bool IsVipVip0()
		{
			// Compares text, so "00" is true, and "0" or null are false.
			return VIP_VIP0.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip1」。
		/// </summary>
		public bool IsVipVip1()
		{
			return VIP_VIP1.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip2」。
		/// </summary>
		public bool IsVipVip2()
		{
			return VIP_VIP2.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip3」。
		/// </summary>
		public bool IsVipVip3()
		{
			return VIP_VIP3.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip4」。
		/// </summary>
		public bool IsVipVip4()
		{
			return VIP_VIP4.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip5」。
		/// </summary>
		public bool IsVipVip5()
		{
			return VIP_VIP5.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip6」。
		/// </summary>
		public bool IsVipVip6()
		{
			return VIP_VIP6.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip7」。
		/// </summary>
		public bool IsVipVip7()
		{
			return VIP_VIP7.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip8」。
		/// </summary>
		public bool IsVipVip8()
		{
			return VIP_VIP8.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip9」。
		/// </summary>
		public bool IsVipVip9()
		{
			return VIP_VIP9.Equals(this.vip);
		}

		/// <summary>
		/// 判斷目前的資料欄位是否為「Vip10」。
		/// </summary>
		public bool IsVipVip10()
		{
			// Requires exactly "10"; a numeric-looking "010" does not match.
			return VIP_VIP10.Equals(this.vip);
		}

		/// <summary>
		/// 取得「VIP」的內部名稱。
		/// </summary>
		public string GetNameOfVip()
		{
			foreach (string[] pair in VIP_NAMES)
			{
				// Scans VIP_NAMES; "03" gives "Vip3", and null or an unknown code gives null.
				if (pair[0].Equals(this.vip)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 判斷 "文字" 是否為「VIP」的有效內容值。
		/// </summary>
		public static bool IsValidVip(string value)
		{
			foreach (string[] pair in VIP_NAMES)
			{
				// Valid codes are exactly the 11 in VIP_NAMES; null gives false.
				if (pair[0].Equals(value)) return true;
			}
			return false;
		}

		/// <summary>
		/// 取得「VIP」值的說明(如果有的話)。
		/// </summary>
		public string GetCommentOfVip()
		{
			// Passes the field to the static overload that reads VIP_COMMENTS.
			return GetCommentOfVip(this.vip);
		}

		/// <summary>
		/// 取得 "文字" 對應到「VIP」值的說明(如果有的話)。
		/// </summary>
		public static string GetCommentOfVip(string value)
		{
			foreach (string[] pair in VIP_COMMENTS)
			{
				// Returns the paired comment for a listed code, or null when no row matches.
				if (pair[0].Equals(value)) return pair[1];
			}
			return null;
		}

		/// <summary>
		/// 曾經擁有的球員編號。
		/// </summary>
		public List<string> HavePlayers
		{
			// Returns the live list; after Copy it may be the same list another TeamVO holds.
			get { return this.havePlayers; }
			set { this.havePlayers = value; }
		}

		/// <summary>
		/// 背包上限。
		/// </summary>
		public long BackpackMax
		{
			get { return this.backpackMax; }
			// A plain long; nothing here compares it with the number of players in PlayerList.
			set { this.backpackMax = value; }
		}

		/// <summary>
		/// 存取時間。
		/// </summary>
		public System.DateTime AccessTime
		{
			get { return this.accessTime; }
			// Any DateTime is accepted; it is converted back to a number by CSharpToUnixTime on
			// every ToJSON call.
			set { this.accessTime = value; }
		}

		/// <summary>
		/// 當月簽到次數。
		/// </summary>
		public long SignUpCount
		{
			get { return this.signUpCount; }
			// A count of 0 is not written by ToJSON.
			set { this.signUpCount = value; }
		}

		/// <summary>
		/// 武將探尋次數。
		/// </summary>
		public long SeekCount
		{
			get { return this.seekCount; }
			// Same zero rule: 0 produces no SeekCount key.
			set { this.seekCount = value; }
		}

		/// <summary>
		/// 球隊 ID。
		/// </summary>
		public string Identify
		{
			get { return this.identify; }
			// Separate from TeamID and the primary key; written only when not null.
			set { this.identify = value; }
		}

		/// <summary>
		/// 球員存放清單。
		/// </summary>
		public List<PlayerVO> PlayerList
		{
			get
			{
				// Returns the list itself, so callers may add players directly, bypassing the null
				// check in AddPlayer.
				return this.playerList;
			}
			set
			{
				// Null is accepted; ToJSON copes with it, but AddPlayer and FromJSON then throw
				// because they call Add and Clear on the list.
				this.playerList = value;
			}
		}

		/// <summary>
		/// 加入球員到球員存放清單。
		/// </summary>
		/// <param name="vo"></param>
		public void AddPlayer(PlayerVO vo)
		{
			if (vo != null)
			{
				// Null players are ignored; there is no duplicate check, so adding one PlayerVO
				// twice makes it appear twice in the PlayerList output.
				this.playerList.Add(vo);
			}
		}

		/// <summary>
		/// 指向 Table User 主KEY
		/// </summary>
		public UserVO UserIDVo
		{
			get
			{
				return this.userIDVo;
			}
			set
			{
				// Replaces the nested UserVO without touching the UserID string; a null value
				// drops UserIDVo from ToJSON output.
				this.userIDVo = value;
			}
		}
	}
}
