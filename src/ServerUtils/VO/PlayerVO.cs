/*
 * Holds one player card's data and converts it to and from a JsonObject. The text, JsonObject and
 * PlayerVO constructors all end in FromJSON or Copy, which fill the private fields. ToJSON writes
 * the fields back under the same JSON_ keys. It leaves out null strings and zero numbers, but
 * always writes the two timestamps. Each coded string field (talent, bat hand, throw hand,
 * position, state, attach type, quality, group, next talent) has code constants, Is… predicates
 * and two lookup tables, one giving a short name and one a comment text. Nested hitting stats,
 * pitching stats and a team object become their own value objects and are written back through
 * their ToJSON.
 */
using System;
using System.Collections.Generic;
using ServerUtils;

namespace ServerUtils.VO
{
    /// <summary>
    /// Each instance holds the state of one card. FromJSON, ToJSON and Copy each list every field
    /// by hand, so a new field needs a JSON_ key and a line in all three, or it is dropped on load,
    /// on save or on copy.
    /// </summary>
    public class PlayerVO : BaseVO
    {
        /// <summary>
        /// Wire keys shared by FromJSON and ToJSON, so reading and writing always use the same
        /// name. Changing a value renames the key on both sides at once, and data stored under the
        /// old key is then no longer read. They are protected, so subclasses can address the same
        /// keys.
        /// </summary>
        protected const string JSON_PLAYERID                   = "PlayerID";
        protected const string JSON_TEMPLATECODE               = "TemplateCode";
        protected const string JSON_PLAYERCODE                 = "PlayerCode";
        protected const string JSON_PLAYERNAME                 = "PlayerName";
        protected const string JSON_TEAMID                     = "TeamID";
        protected const string JSON_LEVEL                      = "Level";
        protected const string JSON_EXPERIENCE                 = "Experience";
        protected const string JSON_EXPERIENCEMAX              = "ExperienceMax";
        protected const string JSON_TALENT                     = "Talent";
        protected const string JSON_ICON                       = "Icon";
        protected const string JSON_BATHAND                    = "BatHand";
        protected const string JSON_THROWHAND                  = "ThrowHand";
        protected const string JSON_POSITIONTYPE               = "PositionType";
        protected const string JSON_STAR                       = "Star";
        protected const string JSON_POWERVALUE                 = "PowerValue";
        protected const string JSON_POWERMAX                   = "PowerMax";
        protected const string JSON_POWERBUFF                  = "PowerBuff";
        protected const string JSON_POWERBUFFMAX               = "PowerBuffMax";
        protected const string JSON_SKILLVALUE                 = "SkillValue";
        protected const string JSON_SKILLMAX                   = "SkillMax";
        protected const string JSON_SKILLBUFF                  = "SkillBuff";
        protected const string JSON_SKILLBUFFMAX               = "SkillBuffMax";
        protected const string JSON_AGILEVALUE                 = "AgileValue";
        protected const string JSON_AGILEMAX                   = "AgileMax";
        protected const string JSON_AGILEBUFF                  = "AgileBuff";
        protected const string JSON_AGILEBUFFMAX               = "AgileBuffMax";
        protected const string JSON_SPIRITVALUE                = "SpiritValue";
        protected const string JSON_SPIRITMAX                  = "SpiritMax";
        protected const string JSON_SPIRITBUFF                 = "SpiritBuff";
        protected const string JSON_SPIRITBUFFMAX              = "SpiritBuffMax";
        protected const string JSON_STATE                      = "State";
        protected const string JSON_SELLPRICE                  = "SellPrice";
        protected const string JSON_CONTRACTTIME               = "ContractTime";
        protected const string JSON_SKILLTYPES                 = "SkillTypes";
        protected const string JSON_AVAILABLESKILLTYPES        = "AvailableSkillTypes";
        protected const string JSON_ATTACHTYPE                 = "AttachType";
        protected const string JSON_PLAYERQUALITY              = "PlayerQuality";
        protected const string JSON_GROUP                      = "Group";
        protected const string JSON_BUILDTIME                  = "BuildTime";
        protected const string JSON_NEXTLEVELSKILL             = "NextLevelSkill";
        protected const string JSON_NEXTLEVELPOWER             = "NextLevelPower";
        protected const string JSON_NEXTLEVELAGILE             = "NextLevelAgile";
        protected const string JSON_NEXTLEVELSPIRIT            = "NextLevelSpirit";
        protected const string JSON_NEXTLEVELGROWTHPOINT       = "NextLevelGrowthPoint";
        protected const string JSON_NEXTLEVELSILVER            = "NextLevelSilver";
        protected const string JSON_NEXTTALENT                 = "NextTalent";
        protected const string JSON_NEXTTALENTPOWER            = "NextTalentPower";
        protected const string JSON_NEXTTALENTSKILL            = "NextTalentSkill";
        protected const string JSON_NEXTTALENTAGILE            = "NextTalentAgile";
        protected const string JSON_NEXTTALENTSPIRIT           = "NextTalentSpirit";
        protected const string JSON_NEXTTALENTCHIPCOUNT        = "NextTalentChipCount";
        protected const string JSON_NEXTTALENTSILVER           = "NextTalentSilver";
        protected const string JSON_BUFFSILVER                 = "BuffSilver";
        protected const string JSON_SEEKBUZZ                   = "SeekBuzz";
        /// <summary>
        /// Keys for the two nested arrays. FromJSON turns their elements into HittingStatsVO and
        /// PitchingStatsVO, and ToJSON writes each element back through that object's own ToJSON.
        /// </summary>
        protected const string JSON_HITTINGSTATS_LIST		   = "HittingStatsList";
        protected const string JSON_PITCHINGSTATS_LIST		   = "PitchingStatsList";
        /// <summary>
        /// Carries a whole nested team object, separate from the plain TeamID string under
        /// JSON_TEAMID. The two are read and written independently, and no code here keeps them
        /// consistent with each other.
        /// </summary>
        protected const string JSON_TEAMID_VO                  = "TeamIDVo";
	    /// <summary>『資質類型』 - 等級 +0</summary>
	    public    const string TALENT_T0                       = "00";
	    /// <summary>『資質類型』 - 等級 +1</summary>
	    public    const string TALENT_T1                       = "01";
	    /// <summary>『資質類型』 - 等級 +2</summary>
	    public    const string TALENT_T2                       = "02";
	    /// <summary>『資質類型』 - 等級 +3</summary>
	    public    const string TALENT_T3                       = "03";
	    /// <summary>『資質類型』 - 等級 +4</summary>
	    public    const string TALENT_T4                       = "04";
	    /// <summary>『資質類型』 - 等級 +5</summary>
	    public    const string TALENT_T5                       = "05";
	    /// <summary>『資質類型』 - 等級 +6</summary>
	    public    const string TALENT_T6                       = "06";
	    /// <summary>『資質類型』 - 等級 +7</summary>
	    public    const string TALENT_T7                       = "07";
	    /// <summary>『打撃手類型』 - 左撃ち</summary>
	    public    const string BATHAND_LEFT                    = "01";
	    /// <summary>『打撃手類型』 - 右撃ち</summary>
	    public    const string BATHAND_RIGHT                   = "02";
	    /// <summary>『打撃手類型』 - 左右開弓</summary>
	    public    const string BATHAND_SWITCH                  = "03";
	    /// <summary>『投球手類型』 - 左投</summary>
	    public    const string THROWHAND_LEFT                  = "01";
	    /// <summary>『投球手類型』 - 右投</summary>
	    public    const string THROWHAND_RIGHT                 = "02";
	    /// <summary>『投手or野手類型』 - 投手</summary>
	    public    const string POSITIONTYPE_PITCHER            = "01";
	    /// <summary>『投手or野手類型』 - 野手</summary>
	    public    const string POSITIONTYPE_FIELDER            = "02";
	    /// <summary>『球員卡狀態類型』 - 未使用</summary>
	    public    const string STATE_UNUSED                    = "00";
	    /// <summary>『球員卡狀態類型』 - 使用中</summary>
	    public    const string STATE_USING                     = "01";
	    /// <summary>『球員卡狀態類型』 - 已賣出</summary>
	    public    const string STATE_SOLD                      = "03";
	    /// <summary>『球員卡狀態類型』 - 交易賣掉</summary>
	    public    const string STATE_TRADED                    = "04";
	    /// <summary>『掛載類型』 - 不可掛載</summary>
	    public    const string ATTACHTYPE_NONE                 = "00";
	    /// <summary>『掛載類型』 - 掛1次</summary>
	    public    const string ATTACHTYPE_ONE                  = "01";
	    /// <summary>『掛載類型』 - 重複掛載</summary>
	    public    const string ATTACHTYPE_MULTI                = "02";
	    /// <summary>『品種類型』 - 1品</summary>
	    public    const string PLAYERQUALITY_PQ1               = "01";
	    /// <summary>『品種類型』 - 2品</summary>
	    public    const string PLAYERQUALITY_PQ2               = "02";
	    /// <summary>『品種類型』 - 3品</summary>
	    public    const string PLAYERQUALITY_PQ3               = "03";
	    /// <summary>『品種類型』 - 4品</summary>
	    public    const string PLAYERQUALITY_PQ4               = "04";
	    /// <summary>『品種類型』 - 5品</summary>
	    public    const string PLAYERQUALITY_PQ5               = "05";
	    /// <summary>『品種類型』 - 6品</summary>
	    public    const string PLAYERQUALITY_PQ6               = "06";
	    /// <summary>『品種類型』 - 7品</summary>
	    public    const string PLAYERQUALITY_PQ7               = "07";
	    /// <summary>『品種類型』 - 8品</summary>
	    public    const string PLAYERQUALITY_PQ8               = "08";
	    /// <summary>『品種類型』 - 9品</summary>
	    public    const string PLAYERQUALITY_PQ9               = "09";
	    /// <summary>『陣営類型』 - 魏</summary>
	    public    const string GROUP_WEI                       = "00";
	    /// <summary>『陣営類型』 - 蜀</summary>
	    public    const string GROUP_SHU                       = "01";
	    /// <summary>『陣営類型』 - 吳</summary>
	    public    const string GROUP_WU                        = "02";
	    /// <summary>『陣営類型』 - 群</summary>
	    public    const string GROUP_JIUN                      = "03";
	    /// <summary>『進化後の資質類型』 - 等級 +0</summary>
	    public    const string NEXTTALENT_T0                   = "00";
	    /// <summary>『進化後の資質類型』 - 等級 +1</summary>
	    public    const string NEXTTALENT_T1                   = "01";
	    /// <summary>『進化後の資質類型』 - 等級 +2</summary>
	    public    const string NEXTTALENT_T2                   = "02";
	    /// <summary>『進化後の資質類型』 - 等級 +3</summary>
	    public    const string NEXTTALENT_T3                   = "03";
	    /// <summary>『進化後の資質類型』 - 等級 +4</summary>
	    public    const string NEXTTALENT_T4                   = "04";
	    /// <summary>『進化後の資質類型』 - 等級 +5</summary>
	    public    const string NEXTTALENT_T5                   = "05";
	    /// <summary>『進化後の資質類型』 - 等級 +6</summary>
	    public    const string NEXTTALENT_T6                   = "06";
	    /// <summary>『進化後の資質類型』 - 等級 +7</summary>
	    public    const string NEXTTALENT_T7                   = "07";
        private   const string COMMENT_PLAYERID                = "PlayerID";
        private   const string COMMENT_TEMPLATECODE            = "球員種類代號";
        private   const string COMMENT_PLAYERCODE              = "球員代號";
        private   const string COMMENT_PLAYERNAME              = "球員名稱";
        private   const string COMMENT_TEAMID                  = "歸屬球隊";
        private   const string COMMENT_LEVEL                   = "卡片等級";
        private   const string COMMENT_EXPERIENCE              = "經驗值";
        private   const string COMMENT_EXPERIENCEMAX           = "經驗值上限";
        private   const string COMMENT_TALENT                  = "資質";
        private   const string COMMENT_ICON                    = "大頭照";
        private   const string COMMENT_BATHAND                 = "打擊手";
        private   const string COMMENT_THROWHAND               = "投球手";
        private   const string COMMENT_POSITIONTYPE            = "投手或野手";
        private   const string COMMENT_STAR                    = "星等";
        private   const string COMMENT_POWERVALUE              = "力量值";
        private   const string COMMENT_POWERMAX                = "力量上限";
        private   const string COMMENT_POWERBUFF               = "力洗練值";
        private   const string COMMENT_POWERBUFFMAX            = "力洗練最大值";
        private   const string COMMENT_SKILLVALUE              = "技";
        private   const string COMMENT_SKILLMAX                = "技能上限";
        private   const string COMMENT_SKILLBUFF               = "技洗練值";
        private   const string COMMENT_SKILLBUFFMAX            = "技洗練最大值";
        private   const string COMMENT_AGILEVALUE              = "敏捷值";
        private   const string COMMENT_AGILEMAX                = "敏捷上限";
        private   const string COMMENT_AGILEBUFF               = "敏捷洗練值";
        private   const string COMMENT_AGILEBUFFMAX            = "敏捷洗練最大值";
        private   const string COMMENT_SPIRITVALUE             = "精神值";
        private   const string COMMENT_SPIRITMAX               = "精神上限";
        private   const string COMMENT_SPIRITBUFF              = "精神洗練值";
        private   const string COMMENT_SPIRITBUFFMAX           = "精神洗練最大值";
        private   const string COMMENT_STATE                   = "狀態";
        private   const string COMMENT_SELLPRICE               = "售價";
        private   const string COMMENT_CONTRACTTIME            = "合約到期日";
        private   const string COMMENT_SKILLTYPES              = "所擁有的技能代碼";
        private   const string COMMENT_AVAILABLESKILLTYPES     = "已解開的技能代碼";
        private   const string COMMENT_ATTACHTYPE              = "掛載類型";
        private   const string COMMENT_PLAYERQUALITY           = "品級";
        private   const string COMMENT_GROUP                   = "勢力";
        private   const string COMMENT_BUILDTIME               = "卡片建立時間";
        private   const string COMMENT_NEXTLEVELSKILL          = "下一等級技能值";
        private   const string COMMENT_NEXTLEVELPOWER          = "下一等級力量值";
        private   const string COMMENT_NEXTLEVELAGILE          = "下一等級敏捷值";
        private   const string COMMENT_NEXTLEVELSPIRIT         = "下一等級精神值";
        private   const string COMMENT_NEXTLEVELGROWTHPOINT    = "下一等級所需強化點";
        private   const string COMMENT_NEXTLEVELSILVER         = "升下一等級所需銀球";
        private   const string COMMENT_NEXTTALENT              = "進化後資質";
        private   const string COMMENT_NEXTTALENTPOWER         = "進化後力量值";
        private   const string COMMENT_NEXTTALENTSKILL         = "進化後技能值";
        private   const string COMMENT_NEXTTALENTAGILE         = "進化後敏捷值";
        private   const string COMMENT_NEXTTALENTSPIRIT        = "進化後精神值";
        private   const string COMMENT_NEXTTALENTCHIPCOUNT     = "進化所需武魂";
        private   const string COMMENT_NEXTTALENTSILVER        = "進化所需銀球";
        private   const string COMMENT_BUFFSILVER              = "洗練所需銀球";
        private   const string COMMENT_SEEKBUZZ                = "尋才時說的話";

	    /** Constructor: PlayerVO */
	    public PlayerVO() : base()
	    {
	    }

	    /** Constructor: PlayerVO */
	    public PlayerVO(PlayerVO vo) : base()
	    {
	    	// Copy assigns the source's skill lists, stats lists and TeamVO by reference. The new
	    	// object therefore shares those objects with vo instead of owning copies of them. vo
	    	// must be non-null, because Copy reads its properties at once.
	    	this.Copy(vo);
	    }

	    /** Constructor: PlayerVO */
	    public PlayerVO(String jsonText) : this(new JsonObject(jsonText))
	    {
	    }

	    /** Constructor: PlayerVO */
	    public PlayerVO(JsonObject json) : base()
	    {
    		// Field initializers run before any constructor body, so hittingStatsList and
    		// pitchingStatsList already exist as empty lists here. FromJSON depends on that when
    		// it calls Clear on them.
    		this.FromJSON(json);
	    }

        /// <summary>
        /// Overwrites every scalar and string field with whatever OptString or OptLong returns for
        /// its key. skillTypes, availableSkillTypes and teamIDVo are replaced only when their key
        /// yields a non-null array or object. On a reused instance those three keep their old
        /// contents when the key is absent, while the stats lists are always cleared and rebuilt.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            // One scratch value serves both timestamps. It is overwritten before each use, so the
            // contract time never leaks into the build time.
            Int64 valueTime = 0;

		    this.playerID                   = json.OptString(JSON_PLAYERID);
		    this.templateCode               = json.OptString(JSON_TEMPLATECODE);
		    this.playerCode                 = json.OptString(JSON_PLAYERCODE);
		    this.playerName                 = json.OptString(JSON_PLAYERNAME);
		    this.teamID                     = json.OptString(JSON_TEAMID);
		    this.level                      = json.OptLong(JSON_LEVEL);
		    this.experience                 = json.OptLong(JSON_EXPERIENCE);
		    this.experienceMax              = json.OptLong(JSON_EXPERIENCEMAX);
		    this.talent                     = json.OptString(JSON_TALENT);
		    this.icon                       = json.OptString(JSON_ICON);
		    this.batHand                    = json.OptString(JSON_BATHAND);
		    this.throwHand                  = json.OptString(JSON_THROWHAND);
		    this.positionType               = json.OptString(JSON_POSITIONTYPE);
		    this.star                       = json.OptLong(JSON_STAR);
		    this.powerValue                 = json.OptLong(JSON_POWERVALUE);
		    this.powerMax                   = json.OptLong(JSON_POWERMAX);
		    this.powerBuff                  = json.OptLong(JSON_POWERBUFF);
		    this.powerBuffMax               = json.OptLong(JSON_POWERBUFFMAX);
		    this.skillValue                 = json.OptLong(JSON_SKILLVALUE);
		    this.skillMax                   = json.OptLong(JSON_SKILLMAX);
		    this.skillBuff                  = json.OptLong(JSON_SKILLBUFF);
		    this.skillBuffMax               = json.OptLong(JSON_SKILLBUFFMAX);
		    this.agileValue                 = json.OptLong(JSON_AGILEVALUE);
		    this.agileMax                   = json.OptLong(JSON_AGILEMAX);
		    this.agileBuff                  = json.OptLong(JSON_AGILEBUFF);
		    this.agileBuffMax               = json.OptLong(JSON_AGILEBUFFMAX);
		    this.spiritValue                = json.OptLong(JSON_SPIRITVALUE);
		    this.spiritMax                  = json.OptLong(JSON_SPIRITMAX);
		    this.spiritBuff                 = json.OptLong(JSON_SPIRITBUFF);
		    this.spiritBuffMax              = json.OptLong(JSON_SPIRITBUFFMAX);
		    this.state                      = json.OptString(JSON_STATE);
		    this.sellPrice                  = json.OptLong(JSON_SELLPRICE);
		    // The contract time arrives as a long and is turned into a DateTime by
		    // UnixToCSharpTime. ToJSON applies CSharpToUnixTime to reverse it, so the JSON side
		    // always carries a number and never a date string.
		    valueTime                       = json.OptLong(JSON_CONTRACTTIME);
            this.contractTime               = UnixToCSharpTime(valueTime);
            // A new list is built only when the array is present. Otherwise skillTypes keeps its
            // earlier value, which is null on a fresh object, and ToJSON then leaves the key out.
            // Elements are read by index with OptString, so their order is kept and duplicates
            // stay, for example ["A","A"] gives a two-entry list.
            JsonArray arrSkillTypes         = json.OptJsonArray(JSON_SKILLTYPES);
            if (arrSkillTypes != null) 
            {
    		    this.skillTypes = new System.Collections.Generic.List<string>();
                for (int i=0; i<arrSkillTypes.Count; i++)
                {
                    this.skillTypes.Add(arrSkillTypes.OptString(i));
                }
            }
            // Same handling as skillTypes. An absent key leaves the previous list, or null, in
            // place rather than an empty list.
            JsonArray arrAvailableSkillTypes = json.OptJsonArray(JSON_AVAILABLESKILLTYPES);
            if (arrAvailableSkillTypes != null) 
            {
    		    this.availableSkillTypes = new System.Collections.Generic.List<string>();
                for (int i=0; i<arrAvailableSkillTypes.Count; i++)
                {
                    this.availableSkillTypes.Add(arrAvailableSkillTypes.OptString(i));
                }
            }
		    this.attachType                 = json.OptString(JSON_ATTACHTYPE);
		    this.playerQuality              = json.OptString(JSON_PLAYERQUALITY);
		    this.group                      = json.OptString(JSON_GROUP);
		    // Same conversion as the contract time. valueTime is reassigned here, so the earlier
		    // contract value is not reused.
		    valueTime                       = json.OptLong(JSON_BUILDTIME);
            this.buildTime                  = UnixToCSharpTime(valueTime);
		    this.nextLevelSkill             = json.OptLong(JSON_NEXTLEVELSKILL);
		    this.nextLevelPower             = json.OptLong(JSON_NEXTLEVELPOWER);
		    this.nextLevelAgile             = json.OptLong(JSON_NEXTLEVELAGILE);
		    this.nextLevelSpirit            = json.OptLong(JSON_NEXTLEVELSPIRIT);
		    this.nextLevelGrowthPoint       = json.OptLong(JSON_NEXTLEVELGROWTHPOINT);
		    this.nextLevelSilver            = json.OptLong(JSON_NEXTLEVELSILVER);
		    this.nextTalent                 = json.OptString(JSON_NEXTTALENT);
		    this.nextTalentPower            = json.OptLong(JSON_NEXTTALENTPOWER);
		    this.nextTalentSkill            = json.OptLong(JSON_NEXTTALENTSKILL);
		    this.nextTalentAgile            = json.OptLong(JSON_NEXTTALENTAGILE);
		    this.nextTalentSpirit           = json.OptLong(JSON_NEXTTALENTSPIRIT);
		    this.nextTalentChipCount        = json.OptLong(JSON_NEXTTALENTCHIPCOUNT);
		    this.nextTalentSilver           = json.OptLong(JSON_NEXTTALENTSILVER);
		    this.buffSilver                 = json.OptLong(JSON_BUFFSILVER);
		    this.seekBuzz                   = json.OptString(JSON_SEEKBUZZ);
            // One array variable is reused for both stats arrays. Each read replaces it before it
            // is tested.
            JsonArray arrayElement			= null;
            
            // Clearing first makes the list reflect only this json. If the key is absent, or
            // OptJsonArray returns null, the list ends up empty rather than keeping old entries,
            // which differs from how skillTypes is handled.
            this.hittingStatsList.Clear();
			arrayElement = json.OptJsonArray(JSON_HITTINGSTATS_LIST);
            if (arrayElement != null) {
				// The count is read once before the loop. Entries for which OptJsonObject returns
				// null are skipped, so the list can end up shorter than the array: an array of 3
				// with one such entry yields 2 stats.
				int size = arrayElement.Count;
            	for (int i=0; i < size; i++) {
            		JsonObject item = arrayElement.OptJsonObject(i);
            		if (item!=null){
		            	// The HittingStatsVO constructor always yields an object, so the null
		            	// check inside AddHittingStats never rejects one here. The entry is
		            	// appended, which keeps the array order.
		            	this.AddHittingStats(new HittingStatsVO(item));

            		}
            	}
            }

            // Handled the same way as the hitting stats: clear, read the array, skip null entries
            // and append the rest in order.
            this.pitchingStatsList.Clear();
			arrayElement = json.OptJsonArray(JSON_PITCHINGSTATS_LIST);
            if (arrayElement != null) {
				int size = arrayElement.Count;
            	for (int i=0; i < size; i++) {
            		JsonObject item = arrayElement.OptJsonObject(i);
            		if (item!=null){
		            	this.AddPitchingStats(new PitchingStatsVO(item));

            		}
            	}
            }



		    // teamIDVo is replaced only when a nested object is present. Without the key it keeps
		    // its previous value, which is null on a fresh instance.
		    JsonObject valueTeamIDVo      = null;
            valueTeamIDVo               = json.OptJsonObject(JSON_TEAMID_VO);
            if (valueTeamIDVo != null) 
            {
    			this.teamIDVo               = new TeamVO(valueTeamIDVo);
            }
		}
	    /// <summary>
	    /// Builds a new JsonObject on each call and does not change this instance. Strings are
	    /// written only when non-null and longs only when non-zero. A real zero, such as a
	    /// sellPrice of 0, therefore gives no key at all, and a reader sees whatever OptLong yields
	    /// for a missing key.
	    /// </summary>
	    public  JsonObject ToJSON()
	    {
		    JsonObject json = new JsonObject();
		    if (this.playerID                   != null) { json.Add(JSON_PLAYERID,                  this.playerID); };
		    if (this.templateCode               != null) { json.Add(JSON_TEMPLATECODE,              this.templateCode); };
		    if (this.playerCode                 != null) { json.Add(JSON_PLAYERCODE,                this.playerCode); };
		    if (this.playerName                 != null) { json.Add(JSON_PLAYERNAME,                this.playerName); };
		    if (this.teamID                     != null) { json.Add(JSON_TEAMID,                    this.teamID); };
		    // Example of the zero rule: with level 0 and experience 120, only Experience appears
		    // in the output and Level is absent.
		    if (this.level                      != 0) { json.Add(JSON_LEVEL,                     this.level); };
		    if (this.experience                 != 0) { json.Add(JSON_EXPERIENCE,                this.experience); };
		    if (this.experienceMax              != 0) { json.Add(JSON_EXPERIENCEMAX,             this.experienceMax); };
		    if (this.talent                     != null) { json.Add(JSON_TALENT,                    this.talent); };
		    if (this.icon                       != null) { json.Add(JSON_ICON,                      this.icon); };
		    if (this.batHand                    != null) { json.Add(JSON_BATHAND,                   this.batHand); };
		    if (this.throwHand                  != null) { json.Add(JSON_THROWHAND,                 this.throwHand); };
		    if (this.positionType               != null) { json.Add(JSON_POSITIONTYPE,              this.positionType); };
		    if (this.star                       != 0) { json.Add(JSON_STAR,                      this.star); };
		    if (this.powerValue                 != 0) { json.Add(JSON_POWERVALUE,                this.powerValue); };
		    if (this.powerMax                   != 0) { json.Add(JSON_POWERMAX,                  this.powerMax); };
		    if (this.powerBuff                  != 0) { json.Add(JSON_POWERBUFF,                 this.powerBuff); };
		    if (this.powerBuffMax               != 0) { json.Add(JSON_POWERBUFFMAX,              this.powerBuffMax); };
		    if (this.skillValue                 != 0) { json.Add(JSON_SKILLVALUE,                this.skillValue); };
		    if (this.skillMax                   != 0) { json.Add(JSON_SKILLMAX,                  this.skillMax); };
		    if (this.skillBuff                  != 0) { json.Add(JSON_SKILLBUFF,                 this.skillBuff); };
		    if (this.skillBuffMax               != 0) { json.Add(JSON_SKILLBUFFMAX,              this.skillBuffMax); };
		    if (this.agileValue                 != 0) { json.Add(JSON_AGILEVALUE,                this.agileValue); };
		    if (this.agileMax                   != 0) { json.Add(JSON_AGILEMAX,                  this.agileMax); };
		    if (this.agileBuff                  != 0) { json.Add(JSON_AGILEBUFF,                 this.agileBuff); };
		    if (this.agileBuffMax               != 0) { json.Add(JSON_AGILEBUFFMAX,              this.agileBuffMax); };
		    if (this.spiritValue                != 0) { json.Add(JSON_SPIRITVALUE,               this.spiritValue); };
		    if (this.spiritMax                  != 0) { json.Add(JSON_SPIRITMAX,                 this.spiritMax); };
		    if (this.spiritBuff                 != 0) { json.Add(JSON_SPIRITBUFF,                this.spiritBuff); };
		    if (this.spiritBuffMax              != 0) { json.Add(JSON_SPIRITBUFFMAX,             this.spiritBuffMax); };
		    if (this.state                      != null) { json.Add(JSON_STATE,                     this.state); };
		    if (this.sellPrice                  != 0) { json.Add(JSON_SELLPRICE,                 this.sellPrice); };
            // DateTime cannot be null, so the null check used for the other fields cannot apply. A
            // contractTime that was never set is default(DateTime), and it is still converted and
            // written.
            json.Add(JSON_CONTRACTTIME, CSharpToUnixTime(this.contractTime));
            // A non-null list is written even when empty and produces []. Reading [] back gives an
            // empty list again, so empty and absent stay distinct through a round trip. The stats
            // lists below behave differently.
            if (this.skillTypes                 != null) 
            {
		        JsonArray arrSkillTypes         = new JsonArray();
				foreach(string skillTypes in this.skillTypes) 
				{
					 arrSkillTypes.Add(skillTypes);
				}
				json.Add(JSON_SKILLTYPES,           arrSkillTypes);
            }
            if (this.availableSkillTypes        != null) 
            {
		        JsonArray arrAvailableSkillTypes    = new JsonArray();
				foreach(string availableSkillTypes in this.availableSkillTypes) 
				{
					 arrAvailableSkillTypes.Add(availableSkillTypes);
				}
				json.Add(JSON_AVAILABLESKILLTYPES,  arrAvailableSkillTypes);
            }
		    if (this.attachType                 != null) { json.Add(JSON_ATTACHTYPE,                this.attachType); };
		    if (this.playerQuality              != null) { json.Add(JSON_PLAYERQUALITY,             this.playerQuality); };
		    if (this.group                      != null) { json.Add(JSON_GROUP,                     this.group); };
            // Always written, like the contract time, whether or not a build time was ever set.
            json.Add(JSON_BUILDTIME, CSharpToUnixTime(this.buildTime));
		    if (this.nextLevelSkill             != 0) { json.Add(JSON_NEXTLEVELSKILL,            this.nextLevelSkill); };
		    if (this.nextLevelPower             != 0) { json.Add(JSON_NEXTLEVELPOWER,            this.nextLevelPower); };
		    if (this.nextLevelAgile             != 0) { json.Add(JSON_NEXTLEVELAGILE,            this.nextLevelAgile); };
		    if (this.nextLevelSpirit            != 0) { json.Add(JSON_NEXTLEVELSPIRIT,           this.nextLevelSpirit); };
		    if (this.nextLevelGrowthPoint       != 0) { json.Add(JSON_NEXTLEVELGROWTHPOINT,      this.nextLevelGrowthPoint); };
		    if (this.nextLevelSilver            != 0) { json.Add(JSON_NEXTLEVELSILVER,           this.nextLevelSilver); };
		    if (this.nextTalent                 != null) { json.Add(JSON_NEXTTALENT,                this.nextTalent); };
		    if (this.nextTalentPower            != 0) { json.Add(JSON_NEXTTALENTPOWER,           this.nextTalentPower); };
		    if (this.nextTalentSkill            != 0) { json.Add(JSON_NEXTTALENTSKILL,           this.nextTalentSkill); };
		    if (this.nextTalentAgile            != 0) { json.Add(JSON_NEXTTALENTAGILE,           this.nextTalentAgile); };
		    if (this.nextTalentSpirit           != 0) { json.Add(JSON_NEXTTALENTSPIRIT,          this.nextTalentSpirit); };
		    if (this.nextTalentChipCount        != 0) { json.Add(JSON_NEXTTALENTCHIPCOUNT,       this.nextTalentChipCount); };
		    if (this.nextTalentSilver           != 0) { json.Add(JSON_NEXTTALENTSILVER,          this.nextTalentSilver); };
		    if (this.buffSilver                 != 0) { json.Add(JSON_BUFFSILVER,                this.buffSilver); };
		    if (this.seekBuzz                   != null) { json.Add(JSON_SEEKBUZZ,                  this.seekBuzz); };
            // Both null and empty lists are left out. Because FromJSON clears the list whenever
            // the key is absent, an empty list still reads back as empty. Items are written in
            // list order through each item's own ToJSON.
            if (hittingStatsList != null && hittingStatsList.Count != 0) { 
                JsonArray HittingStatsArray = new JsonArray();
                foreach (HittingStatsVO item in this.hittingStatsList) {
                    HittingStatsArray.Add(item.ToJSON());
                }
                json.Add(JSON_HITTINGSTATS_LIST, HittingStatsArray);
            }
            // Same rule as the hitting stats: an empty or null list writes no key, and the items
            // keep their order.
            if (pitchingStatsList != null && pitchingStatsList.Count != 0) { 
                JsonArray PitchingStatsArray = new JsonArray();
                foreach (PitchingStatsVO item in this.pitchingStatsList) {
                    PitchingStatsArray.Add(item.ToJSON());
                }
                json.Add(JSON_PITCHINGSTATS_LIST, PitchingStatsArray);
            }
            // The nested team is written only when present, as its own JsonObject and not as a
            // string.
            if (this.teamIDVo != null) { json.Add(JSON_TEAMID_VO, this.teamIDVo.ToJSON()); };
		    return json;
	    }
	    /// <summary>
	    /// Copies field by field from vo. Numbers and DateTimes become independent, and strings are
	    /// immutable, so sharing them is harmless. skillTypes, availableSkillTypes, both stats
	    /// lists and teamIDVo become the same objects as in vo, so an item added to a list through
	    /// either instance appears in both. If vo is null, the first property read throws a
	    /// NullReferenceException.
	    /// </summary>
	    public void Copy(PlayerVO vo)
	    {
		 this.playerID = vo.PlayerID;
         this.templateCode = vo.TemplateCode;
         this.playerCode = vo.PlayerCode;
         this.playerName = vo.PlayerName;
         this.teamID = vo.TeamID;
         this.level = vo.Level;
         this.experience = vo.Experience;
         this.experienceMax = vo.ExperienceMax;
         this.talent = vo.Talent;
         this.icon = vo.Icon;
         this.batHand = vo.BatHand;
         this.throwHand = vo.ThrowHand;
         this.positionType = vo.PositionType;
         this.star = vo.Star;
         this.powerValue = vo.PowerValue;
         this.powerMax = vo.PowerMax;
         this.powerBuff = vo.PowerBuff;
         this.powerBuffMax = vo.PowerBuffMax;
         this.skillValue = vo.SkillValue;
         this.skillMax = vo.SkillMax;
         this.skillBuff = vo.SkillBuff;
         this.skillBuffMax = vo.SkillBuffMax;
         this.agileValue = vo.AgileValue;
         this.agileMax = vo.AgileMax;
         this.agileBuff = vo.AgileBuff;
         this.agileBuffMax = vo.AgileBuffMax;
         this.spiritValue = vo.SpiritValue;
         this.spiritMax = vo.SpiritMax;
         this.spiritBuff = vo.SpiritBuff;
         this.spiritBuffMax = vo.SpiritBuffMax;
         this.state = vo.State;
         this.sellPrice = vo.SellPrice;
         this.contractTime = vo.ContractTime;
         // Reference assignment: after the copy, both instances hold the same List objects for the
         // two skill fields.
         this.skillTypes = vo.SkillTypes;
         this.availableSkillTypes = vo.AvailableSkillTypes;
         this.attachType = vo.AttachType;
         this.playerQuality = vo.PlayerQuality;
         this.group = vo.Group;
         this.buildTime = vo.BuildTime;
         this.nextLevelSkill = vo.NextLevelSkill;
         this.nextLevelPower = vo.NextLevelPower;
         this.nextLevelAgile = vo.NextLevelAgile;
         this.nextLevelSpirit = vo.NextLevelSpirit;
         this.nextLevelGrowthPoint = vo.NextLevelGrowthPoint;
         this.nextLevelSilver = vo.NextLevelSilver;
         this.nextTalent = vo.NextTalent;
         this.nextTalentPower = vo.NextTalentPower;
         this.nextTalentSkill = vo.NextTalentSkill;
         this.nextTalentAgile = vo.NextTalentAgile;
         this.nextTalentSpirit = vo.NextTalentSpirit;
         this.nextTalentChipCount = vo.NextTalentChipCount;
         this.nextTalentSilver = vo.NextTalentSilver;
         this.buffSilver = vo.BuffSilver;
         this.seekBuzz = vo.SeekBuzz;
         // Private fields of another PlayerVO can be read directly because access in C# is checked
         // per class. The result matches the public properties, which are plain pass-throughs.
         this.hittingStatsList = vo.hittingStatsList;
         this.pitchingStatsList = vo.pitchingStatsList;
         this.teamIDVo = vo.teamIDVo;
	    }
        /// <summary>
        /// Returns the same value as PlayerID. It is null when neither parsing nor a setter has
        /// supplied one.
        /// </summary>
        public  String GetPrimaryKey()
        {
            return this.playerID;
        }
        /// <summary>
        /// Has the same effect as setting PlayerID, and the key is written by ToJSON under
        /// JSON_PLAYERID. The value is not checked.
        /// </summary>
        public void SetPrimaryKey(String key)
        {
            this.playerID = key;
        }
	    /// <summary>球員ID</summary>
	    private   String             playerID;
	    /// <summary>球員種類代號</summary>
	    private   String             templateCode;
	    /// <summary>球員代號</summary>
	    private   String             playerCode;
	    /// <summary>球員名稱</summary>
	    private   String             playerName;
	    /// <summary>歸屬球隊</summary>
	    private   String             teamID;
	    /// <summary>卡片等級</summary>
	    private   long              level;
	    /// <summary>經驗值</summary>
	    private   long              experience;
	    /// <summary>經驗值上限</summary>
	    private   long              experienceMax;
	    /// <summary>資質</summary>
	    private   String             talent;
	    /// <summary>大頭照</summary>
	    private   String             icon;
	    /// <summary>打擊手</summary>
	    private   String             batHand;
	    /// <summary>投球手</summary>
	    private   String             throwHand;
	    /// <summary>投手或野手</summary>
	    private   String             positionType;
	    /// <summary>星等</summary>
	    private   long              star;
	    /// <summary>力量值</summary>
    	private   long              powerValue;
	    /// <summary>力量上限</summary>
	    private   long              powerMax;
	    /// <summary>力洗練值</summary>
	    private   long              powerBuff;
	    /// <summary>力洗練最大值</summary>
	    private   long              powerBuffMax;
	    /// <summary>技</summary>
	    private   long              skillValue;
	    /// <summary>技能上限</summary>
	    private   long              skillMax;
	    /// <summary>技洗練值</summary>
	    private   long              skillBuff;
	    /// <summary>技洗練最大值</summary>
	    private   long              skillBuffMax;
	    /// <summary>敏捷值</summary>
	    private   long              agileValue;
	    /// <summary>敏捷上限</summary>
	    private   long              agileMax;
	    /// <summary>敏捷洗練值</summary>
	    private   long              agileBuff;
	    /// <summary>敏捷洗練最大值</summary>
	    private   long              agileBuffMax;
	    /// <summary>精神值</summary>
	    private   long              spiritValue;
	    /// <summary>精神上限</summary>
	    private   long              spiritMax;
	    /// <summary>精神洗練值</summary>
	    private   long              spiritBuff;
	    /// <summary>精神洗練最大值</summary>
	    private   long              spiritBuffMax;
	    /// <summary>狀態</summary>
	    private   String             state;
	    /// <summary>售價</summary>
	    private   long              sellPrice;
	    /// <summary>合約到期日</summary>
	    private   DateTime          contractTime;
	    /// <summary>『skillTypes』 - 所擁有的技能代碼</summary>
	    private   System.Collections.Generic.List<string>      skillTypes;
	    /// <summary>『availableSkillTypes』 - 已解開的技能代碼</summary>
	    private   System.Collections.Generic.List<string>      availableSkillTypes;
	    /// <summary>掛載類型</summary>
	    private   String             attachType;
	    /// <summary>品級</summary>
	    private   String             playerQuality;
	    /// <summary>勢力</summary>
	    private   String             group;
	    /// <summary>卡片建立時間</summary>
	    private   DateTime          buildTime;
	    /// <summary>下一等級技能值</summary>
	    private   long              nextLevelSkill;
	    /// <summary>下一等級力量值</summary>
	    private   long              nextLevelPower;
	    /// <summary>下一等級敏捷值</summary>
	    private   long              nextLevelAgile;
	    /// <summary>下一等級精神值</summary>
	    private   long              nextLevelSpirit;
	    /// <summary>下一等級所需強化點</summary>
	    private   long              nextLevelGrowthPoint;
	    /// <summary>升下一等級所需銀球</summary>
	    private   long              nextLevelSilver;
	    /// <summary>進化後資質</summary>
	    private   String             nextTalent;
	    /// <summary>進化後力量值</summary>
	    private   long              nextTalentPower;
	    /// <summary>進化後技能值</summary>
	    private   long              nextTalentSkill;
	    /// <summary>進化後敏捷值</summary>
	    private   long              nextTalentAgile;
	    /// <summary>進化後精神值</summary>
	    private   long              nextTalentSpirit;
	    /// <summary>進化所需武魂</summary>
	    private   long              nextTalentChipCount;
	    /// <summary>進化所需銀球</summary>
	    private   long              nextTalentSilver;
	    /// <summary>洗練所需銀球</summary>
	    private   long              buffSilver;
	    /// <summary>尋才時說的話</summary>
	    private   String             seekBuzz;
	    /** 『hittingStatsList』 - 打擊數據 */
        private   System.Collections.Generic.List <HittingStatsVO>              hittingStatsList     = new System.Collections.Generic.List <HittingStatsVO>();
	    /** 『pitchingStatsList』 - 投球數據 */
        private   System.Collections.Generic.List <PitchingStatsVO>              pitchingStatsList     = new System.Collections.Generic.List <PitchingStatsVO>();
	    /** 『teamIDVo』 - 主隊 */
        private   TeamVO                teamIDVo;

	    /** 取得球員ID */
	    public String PlayerID
        {
		    // Plain pass-through with no checks. GetPrimaryKey and SetPrimaryKey reach the same
		    // field.
		    get { return this.playerID; }
		    set { this.playerID = value; }
	    }
	    /** 取得球員種類代號 */
	    public String TemplateCode
        {
		    get { return this.templateCode; }
		    set { this.templateCode = value; }
	    }
	    /** 取得球員代號 */
	    public String PlayerCode
        {
		    get { return this.playerCode; }
		    set { this.playerCode = value; }
	    }
	    /** 取得球員名稱 */
	    public String PlayerName
        {
		    get { return this.playerName; }
		    set { this.playerName = value; }
	    }
	    /** 取得歸屬球隊 */
	    public String TeamID
        {
		    // Holds only the team identifier string. The nested team object lives separately in
		    // TeamIDVo.
		    get { return this.teamID; }
		    set { this.teamID = value; }
	    }
	    /** 取得卡片等級 */
	    public long Level
        {
		    // The setter accepts any long, including negative values. A value of 0 is dropped from
		    // the output of ToJSON.
		    get { return this.level; }
		    set { this.level = value; }
	    }
	    /** 取得經驗值 */
	    public long Experience
        {
		    get { return this.experience; }
		    set { this.experience = value; }
	    }
	    /** 取得經驗值上限 */
	    public long ExperienceMax
        {
		    // Nothing here keeps Experience at or below ExperienceMax. Both are independent
		    // fields.
		    get { return this.experienceMax; }
		    set { this.experienceMax = value; }
	    }
	    /** 取得資質 */
	    public String Talent
        {
		    // Stores the raw code as given. The setter does not check it against the table, so
		    // IsValidTalent is the way to test whether a value is one of the eight codes from "00"
		    // to "07".
		    get { return this.talent; }
		    set { this.talent = value; }
	    }
	    /** 檢查資質類型是否為「00」(等級 +0) */
	    public bool IsTalentT0()
        {
		    // Equals is called on the constant rather than on talent, so a null talent gives false
		    // instead of throwing. The comparison is ordinal and exact, so "0" or " 00" do not
		    // match "00".
		    return PlayerVO.TALENT_T0.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「01」(等級 +1) */
	    public bool IsTalentT1()
        {
		    return PlayerVO.TALENT_T1.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「02」(等級 +2) */
	    public bool IsTalentT2()
        {
		    return PlayerVO.TALENT_T2.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「03」(等級 +3) */
	    public bool IsTalentT3()
        {
		    return PlayerVO.TALENT_T3.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「04」(等級 +4) */
	    public bool IsTalentT4()
        {
		    return PlayerVO.TALENT_T4.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「05」(等級 +5) */
	    public bool IsTalentT5()
        {
		    return PlayerVO.TALENT_T5.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「06」(等級 +6) */
	    public bool IsTalentT6()
        {
		    return PlayerVO.TALENT_T6.Equals(this.talent);
	    }
	    /** 檢查資質類型是否為「07」(等級 +7) */
	    public bool IsTalentT7()
        {
		    // The eight predicates differ only in the constant they compare against. At most one
		    // can be true for a given talent value.
		    return PlayerVO.TALENT_T7.Equals(this.talent);
	    }
	    /// <summary>
	    /// Rows of {code, name}. GetNameOfTalent and IsValidTalent both scan this table, so adding
	    /// a row gives the code a name and also makes it valid. Lookups take the first matching
	    /// row, so a repeated code would always return its earlier name.
	    /// </summary>
	    private static readonly string[][] TALENT_NAMES = new string[][] {
	    		new string[] { TALENT_T0,        "T0" },
	    		new string[] { TALENT_T1,        "T1" },
	    		new string[] { TALENT_T2,        "T2" },
	    		new string[] { TALENT_T3,        "T3" },
	    		new string[] { TALENT_T4,        "T4" },
	    		new string[] { TALENT_T5,        "T5" },
	    		new string[] { TALENT_T6,        "T6" },
	    		new string[] { TALENT_T7,        "T7" }};

    	/** 取得資質類型之名稱 */
    	public String GetNameOfTalent()
        {
    		// Linear scan over eight rows. For example, a talent of "05" matches row index 5 and
    		// returns "T5". An unknown code or a null talent matches no row and falls through to
    		// null.
    		for (int i=0; i < TALENT_NAMES.Length; i++) {
    			if (TALENT_NAMES[i][0].Equals(this.talent)) {
    				return TALENT_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的資質類型是否有效 */
    	public static bool IsValidTalent(String value)
        {
    		// Validity means being listed in TALENT_NAMES, not in TALENT_COMMENTS. For example,
    		// "07" gives true, while "08" and null give false.
    		for (int i=0; i < TALENT_NAMES.Length; i++) {
    			if (TALENT_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment text for each code, kept apart from the names. A code that appears in only one
	    /// of the two tables would be valid yet have no comment, or the reverse.
	    /// </summary>
	    private static readonly string[][] TALENT_COMMENTS = new string[][] {
	    		new string[] { TALENT_T0,   	 "+0" },
	    		new string[] { TALENT_T1,   	 "+1" },
	    		new string[] { TALENT_T2,   	 "+2" },
	    		new string[] { TALENT_T3,   	 "+3" },
	    		new string[] { TALENT_T4,   	 "+4" },
	    		new string[] { TALENT_T5,   	 "+5" },
	    		new string[] { TALENT_T6,   	 "+6" },
	    		new string[] { TALENT_T7,   	 "+7" }
    	};

    	/** 取得指定的資質類型之註釋文字 */
    	public String GetCommentOfTalent()
        {
    		// Delegates to the static overload with the current talent, so both return the same
    		// text for the same code.
    		return GetCommentOfTalent(this.talent);
    	}

    	/** 取得指定的資質類型之註釋文字 */
    	public static String GetCommentOfTalent(String value)
        {
            // For example, "03" returns "+3". A null value makes Equals return false on every row,
            // so the method returns null rather than throwing.
            for (int i=0; i < TALENT_COMMENTS.Length; i++) {
                if (TALENT_COMMENTS[i][0].Equals(value)) {
                    return TALENT_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得大頭照 */
	    public String Icon
        {
		    // Plain pass-through. The value is written only when non-null.
		    get { return this.icon; }
		    set { this.icon = value; }
	    }
	    /** 取得打擊手 */
	    public String BatHand
        {
		    // Stores the raw code without checks. IsValidBatHand tests it against the three codes
		    // "01" to "03".
		    get { return this.batHand; }
		    set { this.batHand = value; }
	    }
	    /** 檢查打撃手類型是否為「01」(左撃ち) */
	    public bool IsBatHandLeft()
        {
		    // The same code strings are reused across fields: "01" also means left in ThrowHand
		    // and pitcher in PositionType. A code only has meaning inside the field it is stored
		    // in.
		    return PlayerVO.BATHAND_LEFT.Equals(this.batHand);
	    }
	    /** 檢查打撃手類型是否為「02」(右撃ち) */
	    public bool IsBatHandRight()
        {
		    return PlayerVO.BATHAND_RIGHT.Equals(this.batHand);
	    }
	    /** 檢查打撃手類型是否為「03」(左右開弓) */
	    public bool IsBatHandSwitch()
        {
		    return PlayerVO.BATHAND_SWITCH.Equals(this.batHand);
	    }
	    /// <summary>
	    /// Three rows of {code, name}. GetNameOfBatHand and IsValidBatHand both scan this table.
	    /// </summary>
	    private static readonly string[][] BATHAND_NAMES = new string[][] {
	    		new string[] { BATHAND_LEFT,     "Left" },
	    		new string[] { BATHAND_RIGHT,    "Right" },
	    		new string[] { BATHAND_SWITCH,   "Switch" }};

    	/** 取得打擊手類型之名稱 */
    	public String GetNameOfBatHand()
        {
    		// For example, a batHand of "03" returns "Switch". A null or unknown code returns
    		// null.
    		for (int i=0; i < BATHAND_NAMES.Length; i++) {
    			if (BATHAND_NAMES[i][0].Equals(this.batHand)) {
    				return BATHAND_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的打擊手類型是否有效 */
    	public static bool IsValidBatHand(String value)
        {
    		// Checks only against BATHAND_NAMES. For example, "04" and null both give false.
    		for (int i=0; i < BATHAND_NAMES.Length; i++) {
    			if (BATHAND_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment texts in the same order as the names. Each static comment lookup scans only its
	    /// own table.
	    /// </summary>
	    private static readonly string[][] BATHAND_COMMENTS = new string[][] {
	    		new string[] { BATHAND_LEFT,     		"左打" },
	    		new string[] { BATHAND_RIGHT,    		"右打" },
	    		new string[] { BATHAND_SWITCH,   		"左右開弓" }
    	};

    	/** 取得指定的打擊手類型之註釋文字 */
    	public String GetCommentOfBatHand()
        {
    		// Uses the current batHand, so the result matches calling the static overload with
    		// BatHand.
    		return GetCommentOfBatHand(this.batHand);
    	}

    	/** 取得指定的打擊手類型之註釋文字 */
    	public static String GetCommentOfBatHand(String value)
        {
            // Returns null when no row matches, and also for a null value.
            for (int i=0; i < BATHAND_COMMENTS.Length; i++) {
                if (BATHAND_COMMENTS[i][0].Equals(value)) {
                    return BATHAND_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得投球手 */
	    public String ThrowHand
        {
		    // Stores the raw code without checks. Only two codes are defined here, so "03", which
		    // is valid for BatHand, is not valid for ThrowHand.
		    get { return this.throwHand; }
		    set { this.throwHand = value; }
	    }
	    /** 檢查投球手類型是否為「01」(左投) */
	    public bool IsThrowHandLeft()
        {
		    // Null-safe because the constant is the receiver of Equals.
		    return PlayerVO.THROWHAND_LEFT.Equals(this.throwHand);
	    }
	    /** 檢查投球手類型是否為「02」(右投) */
	    public bool IsThrowHandRight()
        {
		    return PlayerVO.THROWHAND_RIGHT.Equals(this.throwHand);
	    }
	    /// <summary>
	    /// Two rows. Any other value, including "03", finds no name.
	    /// </summary>
	    private static readonly string[][] THROWHAND_NAMES = new string[][] {
	    		new string[] { THROWHAND_LEFT,   "Left" },
	    		new string[] { THROWHAND_RIGHT,  "Right" }};

    	/** 取得投球手類型之名稱 */
    	public String GetNameOfThrowHand()
        {
    		// For example, "02" returns "Right", and "03" returns null.
    		for (int i=0; i < THROWHAND_NAMES.Length; i++) {
    			if (THROWHAND_NAMES[i][0].Equals(this.throwHand)) {
    				return THROWHAND_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的投球手類型是否有效 */
    	public static bool IsValidThrowHand(String value)
        {
    		// For example, IsValidThrowHand("03") is false even though IsValidBatHand("03") is
    		// true.
    		for (int i=0; i < THROWHAND_NAMES.Length; i++) {
    			if (THROWHAND_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment texts for the two throwing codes. An unknown code gets no text.
	    /// </summary>
	    private static readonly string[][] THROWHAND_COMMENTS = new string[][] {
	    		new string[] { THROWHAND_LEFT,   		"左投" },
	    		new string[] { THROWHAND_RIGHT,  		"右投" }
    	};

    	/** 取得指定的投球手類型之註釋文字 */
    	public String GetCommentOfThrowHand()
        {
    		// Delegates with the current throwHand.
    		return GetCommentOfThrowHand(this.throwHand);
    	}

    	/** 取得指定的投球手類型之註釋文字 */
    	public static String GetCommentOfThrowHand(String value)
        {
            // Same first-match scan, and null when nothing matches.
            for (int i=0; i < THROWHAND_COMMENTS.Length; i++) {
                if (THROWHAND_COMMENTS[i][0].Equals(value)) {
                    return THROWHAND_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得投手或野手 */
	    public String PositionType
        {
		    // Stores the raw code. The two defined values are "01" and "02", and any other string
		    // is kept as it is.
		    get { return this.positionType; }
		    set { this.positionType = value; }
	    }
	    /** 檢查投手or野手類型是否為「01」(投手) */
	    public bool IsPositionTypePitcher()
        {
		    // Returns false for null or for any code other than "01".
		    return PlayerVO.POSITIONTYPE_PITCHER.Equals(this.positionType);
	    }
	    /** 檢查投手or野手類型是否為「02」(野手) */
	    public bool IsPositionTypeFielder()
        {
		    return PlayerVO.POSITIONTYPE_FIELDER.Equals(this.positionType);
	    }
	    /// <summary>
	    /// Two rows of {code, name} shared by the name lookup and the validity check.
	    /// </summary>
	    private static readonly string[][] POSITIONTYPE_NAMES = new string[][] {
	    		new string[] { POSITIONTYPE_PITCHER, "Pitcher" },
	    		new string[] { POSITIONTYPE_FIELDER, "Fielder" }};

    	/** 取得投手or野手類型之名稱 */
    	public String GetNameOfPositionType()
        {
    		// For example, "02" returns "Fielder". An empty string or null returns null.
    		for (int i=0; i < POSITIONTYPE_NAMES.Length; i++) {
    			if (POSITIONTYPE_NAMES[i][0].Equals(this.positionType)) {
    				return POSITIONTYPE_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的投手or野手類型是否有效 */
    	public static bool IsValidPositionType(String value)
        {
    		// True only for "01" or "02".
    		for (int i=0; i < POSITIONTYPE_NAMES.Length; i++) {
    			if (POSITIONTYPE_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Short comment text for each position code.
	    /// </summary>
	    private static readonly string[][] POSITIONTYPE_COMMENTS = new string[][] {
	    		new string[] { POSITIONTYPE_PITCHER, 		"投" },
	    		new string[] { POSITIONTYPE_FIELDER, 		"野" }
    	};

    	/** 取得指定的投手or野手類型之註釋文字 */
    	public String GetCommentOfPositionType()
        {
    		// Delegates with the current positionType.
    		return GetCommentOfPositionType(this.positionType);
    	}

    	/** 取得指定的投手or野手類型之註釋文字 */
    	public static String GetCommentOfPositionType(String value)
        {
            // Returns the first matching comment, or null.
            for (int i=0; i < POSITIONTYPE_COMMENTS.Length; i++) {
                if (POSITIONTYPE_COMMENTS[i][0].Equals(value)) {
                    return POSITIONTYPE_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得星等 */
	    public long Star
        {
		    // Plain long. A value of 0 is left out of the output of ToJSON.
		    get { return this.star; }
		    set { this.star = value; }
	    }
	    /** 取得力量值 */
	    public long PowerValue
        {
		    // Each stat (power, skill, agile, spirit) has four independent fields: Value, Max,
		    // Buff and BuffMax. Nothing here checks that Value stays within Max or Buff within
		    // BuffMax, and each is serialized on its own under the zero rule.
		    get { return this.powerValue; }
		    set { this.powerValue = value; }
	    }
	    /** 取得力量上限 */
	    public long PowerMax
        {
		    get { return this.powerMax; }
		    set { this.powerMax = value; }
	    }
	    /** 取得力洗練值 */
	    public long PowerBuff
        {
		    get { return this.powerBuff; }
		    set { this.powerBuff = value; }
	    }
	    /** 取得力洗練最大值 */
	    public long PowerBuffMax
        {
		    get { return this.powerBuffMax; }
		    set { this.powerBuffMax = value; }
	    }
	    /** 取得技 */
	    public long SkillValue
        {
		    // Same pass-through pattern as the power fields, under the skill keys.
		    get { return this.skillValue; }
		    set { this.skillValue = value; }
	    }
	    /** 取得技能上限 */
	    public long SkillMax
        {
		    get { return this.skillMax; }
		    set { this.skillMax = value; }
	    }
	    /** 取得技洗練值 */
	    public long SkillBuff
        {
		    get { return this.skillBuff; }
		    set { this.skillBuff = value; }
	    }
	    /** 取得技洗練最大值 */
	    public long SkillBuffMax
        {
		    get { return this.skillBuffMax; }
		    set { this.skillBuffMax = value; }
	    }
	    /** 取得敏捷值 */
	    public long AgileValue
        {
		    // Same pass-through pattern, under the agile keys.
		    get { return this.agileValue; }
		    set { this.agileValue = value; }
	    }
	    /** 取得敏捷上限 */
	    public long AgileMax
        {
		    get { return this.agileMax; }
		    set { this.agileMax = value; }
	    }
	    /** 取得敏捷洗練值 */
	    public long AgileBuff
        {
		    get { return this.agileBuff; }
		    set { this.agileBuff = value; }
	    }
	    /** 取得敏捷洗練最大值 */
	    public long AgileBuffMax
        {
		    get { return this.agileBuffMax; }
		    set { this.agileBuffMax = value; }
	    }
	    /** 取得精神值 */
	    public long SpiritValue
        {
		    // Same pass-through pattern, under the spirit keys.
		    get { return this.spiritValue; }
		    set { this.spiritValue = value; }
	    }
	    /** 取得精神上限 */
	    public long SpiritMax
        {
		    get { return this.spiritMax; }
		    set { this.spiritMax = value; }
	    }
	    /** 取得精神洗練值 */
	    public long SpiritBuff
        {
		    get { return this.spiritBuff; }
		    set { this.spiritBuff = value; }
	    }
	    /** 取得精神洗練最大值 */
	    public long SpiritBuffMax
        {
		    get { return this.spiritBuffMax; }
		    set { this.spiritBuffMax = value; }
	    }
	    /** 取得狀態 */
	    public String State
        {
		    // Stores the raw state code. IsValidState decides whether it is one of the four listed
		    // codes.
		    get { return this.state; }
		    set { this.state = value; }
	    }
	    /** 檢查球員卡狀態類型是否為「00」(未使用) */
	    public bool IsStateUnused()
        {
		    // For example, a state of "00" gives true, while null or "0" give false.
		    return PlayerVO.STATE_UNUSED.Equals(this.state);
	    }
	    /** 檢查球員卡狀態類型是否為「01」(使用中) */
	    public bool IsStateUsing()
        {
		    return PlayerVO.STATE_USING.Equals(this.state);
	    }
	    /** 檢查球員卡狀態類型是否為「03」(已賣出) */
	    public bool IsStateSold()
        {
		    return PlayerVO.STATE_SOLD.Equals(this.state);
	    }
	    /** 檢查球員卡狀態類型是否為「04」(交易賣掉) */
	    public bool IsStateTraded()
        {
		    // Each state predicate tests one code. The four codes are "00", "01", "03" and "04",
		    // with no "02".
		    return PlayerVO.STATE_TRADED.Equals(this.state);
	    }
	    /// <summary>
	    /// Four rows of {code, name}. There is no row for "02", so that value has no name and is
	    /// not valid.
	    /// </summary>
	    private static readonly string[][] STATE_NAMES = new string[][] {
	    		new string[] { STATE_UNUSED,     "Unused" },
	    		new string[] { STATE_USING,      "Using" },
	    		new string[] { STATE_SOLD,       "Sold" },
	    		new string[] { STATE_TRADED,     "Traded" }};

    	/** 取得球員卡狀態類型之名稱 */
    	public String GetNameOfState()
        {
    		// For example, "04" returns "Traded", while "02" returns null.
    		for (int i=0; i < STATE_NAMES.Length; i++) {
    			if (STATE_NAMES[i][0].Equals(this.state)) {
    				return STATE_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的球員卡狀態類型是否有效 */
    	public static bool IsValidState(String value)
        {
    		// For example, IsValidState("02") is false, and IsValidState("03") is true.
    		for (int i=0; i < STATE_NAMES.Length; i++) {
    			if (STATE_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment texts in the same order as STATE_NAMES. Both tables must list the same codes for
	    /// the lookups to agree.
	    /// </summary>
	    private static readonly string[][] STATE_COMMENTS = new string[][] {
	    		new string[] { STATE_UNUSED,     		"未使用" },
	    		new string[] { STATE_USING,      		"現役球員" },
	    		new string[] { STATE_SOLD,       		"已賣出" },
	    		new string[] { STATE_TRADED,     		"交易賣掉" }
    	};

    	/** 取得指定的球員卡狀態類型之註釋文字 */
    	public String GetCommentOfState()
        {
    		// Delegates with the current state.
    		return GetCommentOfState(this.state);
    	}

    	/** 取得指定的球員卡狀態類型之註釋文字 */
    	public static String GetCommentOfState(String value)
        {
            // Returns the matching comment, or null for an unknown or null state.
            for (int i=0; i < STATE_COMMENTS.Length; i++) {
                if (STATE_COMMENTS[i][0].Equals(value)) {
                    return STATE_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得售價 */
	    public long SellPrice
        {
		    // A price of 0 is left out by ToJSON, the same as a missing one.
		    get { return this.sellPrice; }
		    set { this.sellPrice = value; }
	    }
	    /** 取得合約到期日 */
	    public DateTime ContractTime
        {
		    // Holds a DateTime converted from a long on load and back to a long on save. It is
		    // never null.
		    get { return this.contractTime; }
		    set { this.contractTime = value; }
	    }
	    /** 取skillTypes */
	    public System.Collections.Generic.List<string> SkillTypes
        {
		    // Returns the live list rather than a copy. Changes made by a caller reach this
		    // instance, its ToJSON output, and any PlayerVO that shares the list through Copy.
		    get { return this.skillTypes; }
		    set { this.skillTypes = value; }
	    }
	    /** 取availableSkillTypes */
	    public System.Collections.Generic.List<string> AvailableSkillTypes
        {
		    // Same ownership as SkillTypes. It may also be null when the key was never read.
		    get { return this.availableSkillTypes; }
		    set { this.availableSkillTypes = value; }
	    }
	    /** 取得掛載類型 */
	    public String AttachType
        {
		    // Stores the raw code. Three codes are defined, from "00" to "02".
		    get { return this.attachType; }
		    set { this.attachType = value; }
	    }
	    /** 檢查掛載類型是否為「00」(不可掛載) */
	    public bool IsAttachTypeNone()
        {
		    // A null attachType gives false here, just as an unknown code does.
		    return PlayerVO.ATTACHTYPE_NONE.Equals(this.attachType);
	    }
	    /** 檢查掛載類型是否為「01」(掛1次) */
	    public bool IsAttachTypeOne()
        {
		    return PlayerVO.ATTACHTYPE_ONE.Equals(this.attachType);
	    }
	    /** 檢查掛載類型是否為「02」(重複掛載) */
	    public bool IsAttachTypeMulti()
        {
		    return PlayerVO.ATTACHTYPE_MULTI.Equals(this.attachType);
	    }
	    /// <summary>
	    /// Three rows of {code, name} shared by GetNameOfAttachType and IsValidAttachType.
	    /// </summary>
	    private static readonly string[][] ATTACHTYPE_NAMES = new string[][] {
	    		new string[] { ATTACHTYPE_NONE,  "None" },
	    		new string[] { ATTACHTYPE_ONE,   "One" },
	    		new string[] { ATTACHTYPE_MULTI, "Multi" }};

    	/** 取得掛載類型之名稱 */
    	public String GetNameOfAttachType()
        {
    		// For example, "01" returns "One". Unknown codes return null.
    		for (int i=0; i < ATTACHTYPE_NAMES.Length; i++) {
    			if (ATTACHTYPE_NAMES[i][0].Equals(this.attachType)) {
    				return ATTACHTYPE_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的掛載類型是否有效 */
    	public static bool IsValidAttachType(String value)
        {
    		// Unlike PlayerQuality, "00" is a valid code for this field.
    		for (int i=0; i < ATTACHTYPE_NAMES.Length; i++) {
    			if (ATTACHTYPE_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment text for each attach code.
	    /// </summary>
	    private static readonly string[][] ATTACHTYPE_COMMENTS = new string[][] {
	    		new string[] { ATTACHTYPE_NONE,  		"不可掛載" },
	    		new string[] { ATTACHTYPE_ONE,   		"掛一次" },
	    		new string[] { ATTACHTYPE_MULTI, 		"重複掛載" }
    	};

    	/** 取得指定的掛載類型之註釋文字 */
    	public String GetCommentOfAttachType()
        {
    		// Delegates with the current attachType.
    		return GetCommentOfAttachType(this.attachType);
    	}

    	/** 取得指定的掛載類型之註釋文字 */
    	public static String GetCommentOfAttachType(String value)
        {
            // First-match scan that returns null when no row matches.
            for (int i=0; i < ATTACHTYPE_COMMENTS.Length; i++) {
                if (ATTACHTYPE_COMMENTS[i][0].Equals(value)) {
                    return ATTACHTYPE_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得品級 */
	    public String PlayerQuality
        {
		    // Stores the raw quality code. The nine defined codes run from "01" to "09".
		    get { return this.playerQuality; }
		    set { this.playerQuality = value; }
	    }
	    /** 檢查品種類型是否為「01」(1品) */
	    public bool IsPlayerQualityPQ1()
        {
		    // Each quality predicate compares against a single code. "00" matches none of them.
		    return PlayerVO.PLAYERQUALITY_PQ1.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「02」(2品) */
	    public bool IsPlayerQualityPQ2()
        {
		    return PlayerVO.PLAYERQUALITY_PQ2.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「03」(3品) */
	    public bool IsPlayerQualityPQ3()
        {
		    return PlayerVO.PLAYERQUALITY_PQ3.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「04」(4品) */
	    public bool IsPlayerQualityPQ4()
        {
		    return PlayerVO.PLAYERQUALITY_PQ4.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「05」(5品) */
	    public bool IsPlayerQualityPQ5()
        {
		    return PlayerVO.PLAYERQUALITY_PQ5.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「06」(6品) */
	    public bool IsPlayerQualityPQ6()
        {
		    return PlayerVO.PLAYERQUALITY_PQ6.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「07」(7品) */
	    public bool IsPlayerQualityPQ7()
        {
		    return PlayerVO.PLAYERQUALITY_PQ7.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「08」(8品) */
	    public bool IsPlayerQualityPQ8()
        {
		    return PlayerVO.PLAYERQUALITY_PQ8.Equals(this.playerQuality);
	    }
	    /** 檢查品種類型是否為「09」(9品) */
	    public bool IsPlayerQualityPQ9()
        {
		    return PlayerVO.PLAYERQUALITY_PQ9.Equals(this.playerQuality);
	    }
	    /// <summary>
	    /// Nine rows, with no "00" row. A quality of "00" therefore has no name and is not valid.
	    /// </summary>
	    private static readonly string[][] PLAYERQUALITY_NAMES = new string[][] {
	    		new string[] { PLAYERQUALITY_PQ1,"PQ1" },
	    		new string[] { PLAYERQUALITY_PQ2,"PQ2" },
	    		new string[] { PLAYERQUALITY_PQ3,"PQ3" },
	    		new string[] { PLAYERQUALITY_PQ4,"PQ4" },
	    		new string[] { PLAYERQUALITY_PQ5,"PQ5" },
	    		new string[] { PLAYERQUALITY_PQ6,"PQ6" },
	    		new string[] { PLAYERQUALITY_PQ7,"PQ7" },
	    		new string[] { PLAYERQUALITY_PQ8,"PQ8" },
	    		new string[] { PLAYERQUALITY_PQ9,"PQ9" }};

    	/** 取得品種類型之名稱 */
    	public String GetNameOfPlayerQuality()
        {
    		// For example, "09" returns "PQ9", while "00" and "10" return null.
    		for (int i=0; i < PLAYERQUALITY_NAMES.Length; i++) {
    			if (PLAYERQUALITY_NAMES[i][0].Equals(this.playerQuality)) {
    				return PLAYERQUALITY_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的品種類型是否有效 */
    	public static bool IsValidPlayerQuality(String value)
        {
    		// For example, IsValidPlayerQuality("00") is false and IsValidPlayerQuality("05") is
    		// true.
    		for (int i=0; i < PLAYERQUALITY_NAMES.Length; i++) {
    			if (PLAYERQUALITY_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// The comment for each code is just its digit, for example "07" gives "7".
	    /// </summary>
	    private static readonly string[][] PLAYERQUALITY_COMMENTS = new string[][] {
	    		new string[] { PLAYERQUALITY_PQ1,		"1" },
	    		new string[] { PLAYERQUALITY_PQ2,		"2" },
	    		new string[] { PLAYERQUALITY_PQ3,		"3" },
	    		new string[] { PLAYERQUALITY_PQ4,		"4" },
	    		new string[] { PLAYERQUALITY_PQ5,		"5" },
	    		new string[] { PLAYERQUALITY_PQ6,		"6" },
	    		new string[] { PLAYERQUALITY_PQ7,		"7" },
	    		new string[] { PLAYERQUALITY_PQ8,		"8" },
	    		new string[] { PLAYERQUALITY_PQ9,		"9" }
    	};

    	/** 取得指定的品種類型之註釋文字 */
    	public String GetCommentOfPlayerQuality()
        {
    		// Delegates with the current playerQuality.
    		return GetCommentOfPlayerQuality(this.playerQuality);
    	}

    	/** 取得指定的品種類型之註釋文字 */
    	public static String GetCommentOfPlayerQuality(String value)
        {
            // Returns the digit text, or null for an unmatched or null value.
            for (int i=0; i < PLAYERQUALITY_COMMENTS.Length; i++) {
                if (PLAYERQUALITY_COMMENTS[i][0].Equals(value)) {
                    return PLAYERQUALITY_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得勢力 */
	    public String Group
        {
		    // Stores the raw group code. Four codes are defined, from "00" to "03".
		    get { return this.group; }
		    set { this.group = value; }
	    }
	    /** 檢查陣営類型是否為「00」(魏) */
	    public bool IsGroupWei()
        {
		    // Here "00" is a real group code, unlike in PlayerQuality.
		    return PlayerVO.GROUP_WEI.Equals(this.group);
	    }
	    /** 檢查陣営類型是否為「01」(蜀) */
	    public bool IsGroupShu()
        {
		    return PlayerVO.GROUP_SHU.Equals(this.group);
	    }
	    /** 檢查陣営類型是否為「02」(吳) */
	    public bool IsGroupWu()
        {
		    return PlayerVO.GROUP_WU.Equals(this.group);
	    }
	    /** 檢查陣営類型是否為「03」(群) */
	    public bool IsGroupJiun()
        {
		    return PlayerVO.GROUP_JIUN.Equals(this.group);
	    }
	    /// <summary>
	    /// Four rows of {code, name} shared by the name lookup and the validity check.
	    /// </summary>
	    private static readonly string[][] GROUP_NAMES = new string[][] {
	    		new string[] { GROUP_WEI,       "Wei" },
	    		new string[] { GROUP_SHU,       "Shu" },
	    		new string[] { GROUP_WU,        "Wu" },
	    		new string[] { GROUP_JIUN,      "Jiun" }};

    	/** 取得陣営類型之名稱 */
    	public String GetNameOfGroup()
        {
    		// For example, "02" returns "Wu", and null returns null.
    		for (int i=0; i < GROUP_NAMES.Length; i++) {
    			if (GROUP_NAMES[i][0].Equals(this.group)) {
    				return GROUP_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的陣営類型是否有效 */
    	public static bool IsValidGroup(String value)
        {
    		// True only for "00" through "03".
    		for (int i=0; i < GROUP_NAMES.Length; i++) {
    			if (GROUP_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Comment text for each group code, in the same order as the names.
	    /// </summary>
	    private static readonly string[][] GROUP_COMMENTS = new string[][] {
	    		new string[] { GROUP_WEI,        		"魏" },
	    		new string[] { GROUP_SHU,        		"蜀" },
	    		new string[] { GROUP_WU,         		"吳" },
	    		new string[] { GROUP_JIUN,       		"群" }
    	};

    	/** 取得指定的陣営類型之註釋文字 */
    	public String GetCommentOfGroup()
        {
    		// Delegates with the current group.
    		return GetCommentOfGroup(this.group);
    	}

    	/** 取得指定的陣営類型之註釋文字 */
    	public static String GetCommentOfGroup(String value)
        {
            // Returns the matching comment text, or null.
            for (int i=0; i < GROUP_COMMENTS.Length; i++) {
                if (GROUP_COMMENTS[i][0].Equals(value)) {
                    return GROUP_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得卡片建立時間 */
	    public DateTime BuildTime
        {
		    // Converted from a long on load and always written back as a long, even when it was
		    // never set.
		    get { return this.buildTime; }
		    set { this.buildTime = value; }
	    }
	    /** 取得下一等級技能值 */
	    public long NextLevelSkill
        {
		    // The next-level values are independent longs. Each one is left out of the output when
		    // it is 0.
		    get { return this.nextLevelSkill; }
		    set { this.nextLevelSkill = value; }
	    }
	    /** 取得下一等級力量值 */
	    public long NextLevelPower
        {
		    get { return this.nextLevelPower; }
		    set { this.nextLevelPower = value; }
	    }
	    /** 取得下一等級敏捷值 */
	    public long NextLevelAgile
        {
		    get { return this.nextLevelAgile; }
		    set { this.nextLevelAgile = value; }
	    }
	    /** 取得下一等級精神值 */
	    public long NextLevelSpirit
        {
		    get { return this.nextLevelSpirit; }
		    set { this.nextLevelSpirit = value; }
	    }
	    /** 取得下一等級所需強化點 */
	    public long NextLevelGrowthPoint
        {
		    // Written only when non-zero, so a requirement of 0 and a missing value look alike in
		    // the JSON.
		    get { return this.nextLevelGrowthPoint; }
		    set { this.nextLevelGrowthPoint = value; }
	    }
	    /** 取得升下一等級所需銀球 */
	    public long NextLevelSilver
        {
		    get { return this.nextLevelSilver; }
		    set { this.nextLevelSilver = value; }
	    }
	    /** 取得進化後資質 */
	    public String NextTalent
        {
		    // Stores the raw code. It uses the same eight codes as Talent but is checked against
		    // its own tables.
		    get { return this.nextTalent; }
		    set { this.nextTalent = value; }
	    }
	    /** 檢查進化後的資質類型是否為「00」(等級 +0) */
	    public bool IsNextTalentT0()
        {
		    // Null-safe comparison against the constant, as in the Talent predicates.
		    return PlayerVO.NEXTTALENT_T0.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「01」(等級 +1) */
	    public bool IsNextTalentT1()
        {
		    return PlayerVO.NEXTTALENT_T1.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「02」(等級 +2) */
	    public bool IsNextTalentT2()
        {
		    return PlayerVO.NEXTTALENT_T2.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「03」(等級 +3) */
	    public bool IsNextTalentT3()
        {
		    return PlayerVO.NEXTTALENT_T3.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「04」(等級 +4) */
	    public bool IsNextTalentT4()
        {
		    return PlayerVO.NEXTTALENT_T4.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「05」(等級 +5) */
	    public bool IsNextTalentT5()
        {
		    return PlayerVO.NEXTTALENT_T5.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「06」(等級 +6) */
	    public bool IsNextTalentT6()
        {
		    return PlayerVO.NEXTTALENT_T6.Equals(this.nextTalent);
	    }
	    /** 檢查進化後的資質類型是否為「07」(等級 +7) */
	    public bool IsNextTalentT7()
        {
		    return PlayerVO.NEXTTALENT_T7.Equals(this.nextTalent);
	    }
	    /// <summary>
	    /// Holds the same codes and names as TALENT_NAMES but is a separate table. A code added to
	    /// one table and not the other is valid for one field only.
	    /// </summary>
	    private static readonly string[][] NEXTTALENT_NAMES = new string[][] {
	    		new string[] { NEXTTALENT_T0,    "T0" },
	    		new string[] { NEXTTALENT_T1,    "T1" },
	    		new string[] { NEXTTALENT_T2,    "T2" },
	    		new string[] { NEXTTALENT_T3,    "T3" },
	    		new string[] { NEXTTALENT_T4,    "T4" },
	    		new string[] { NEXTTALENT_T5,    "T5" },
	    		new string[] { NEXTTALENT_T6,    "T6" },
	    		new string[] { NEXTTALENT_T7,    "T7" }};

    	/** 取得進化後的資質類型之名稱 */
    	public String GetNameOfNextTalent()
        {
    		// For example, "06" returns "T6", and unknown or null codes return null.
    		for (int i=0; i < NEXTTALENT_NAMES.Length; i++) {
    			if (NEXTTALENT_NAMES[i][0].Equals(this.nextTalent)) {
    				return NEXTTALENT_NAMES[i][1];
    			}
    		}
    		return null;
    	}

    	/** 所指定的進化後的資質類型是否有效 */
    	public static bool IsValidNextTalent(String value)
        {
    		// True only for the eight listed codes, from "00" to "07".
    		for (int i=0; i < NEXTTALENT_NAMES.Length; i++) {
    			if (NEXTTALENT_NAMES[i][0].Equals(value)) {
    				return true;
    			}
    		}
    		return false;
    	}

	    /// <summary>
	    /// Same texts as TALENT_COMMENTS, for example "02" gives "+2".
	    /// </summary>
	    private static readonly string[][] NEXTTALENT_COMMENTS = new string[][] {
	    		new string[] { NEXTTALENT_T0,   		    "+0" },
	    		new string[] { NEXTTALENT_T1,   		    "+1" },
	    		new string[] { NEXTTALENT_T2,   		    "+2" },
	    		new string[] { NEXTTALENT_T3,   		    "+3" },
	    		new string[] { NEXTTALENT_T4,   		    "+4" },
	    		new string[] { NEXTTALENT_T5,   		    "+5" },
	    		new string[] { NEXTTALENT_T6,   		    "+6" },
	    		new string[] { NEXTTALENT_T7,   		    "+7" }
    	};

    	/** 取得指定的進化後的資質類型類型之註釋文字 */
    	public String GetCommentOfNextTalent()
        {
    		// Delegates with the current nextTalent.
    		return GetCommentOfNextTalent(this.nextTalent);
    	}

    	/** 取得指定的進化後的資質類型類型之註釋文字 */
    	public static String GetCommentOfNextTalent(String value)
        {
            // First-match scan that returns null when nothing matches.
            for (int i=0; i < NEXTTALENT_COMMENTS.Length; i++) {
                if (NEXTTALENT_COMMENTS[i][0].Equals(value)) {
                    return NEXTTALENT_COMMENTS[i][1];
                }
            }
            return null;
    	}

	    /** 取得進化後力量值 */
	    public long NextTalentPower
        {
		    // Power value after evolution. Like the other evolution numbers, it is written only
		    // when non-zero.
		    get { return this.nextTalentPower; }
		    set { this.nextTalentPower = value; }
	    }
	    /** 取得進化後技能值 */
	    public long NextTalentSkill
        {
		    get { return this.nextTalentSkill; }
		    set { this.nextTalentSkill = value; }
	    }
	    /** 取得進化後敏捷值 */
	    public long NextTalentAgile
        {
		    get { return this.nextTalentAgile; }
		    set { this.nextTalentAgile = value; }
	    }
	    /** 取得進化後精神值 */
	    public long NextTalentSpirit
        {
		    get { return this.nextTalentSpirit; }
		    set { this.nextTalentSpirit = value; }
	    }
	    /** 取得進化所需武魂 */
	    public long NextTalentChipCount
        {
		    // A plain count. It is not linked to any other field here.
		    get { return this.nextTalentChipCount; }
		    set { this.nextTalentChipCount = value; }
	    }
	    /** 取得進化所需銀球 */
	    public long NextTalentSilver
        {
		    get { return this.nextTalentSilver; }
		    set { this.nextTalentSilver = value; }
	    }
	    /** 取得洗練所需銀球 */
	    public long BuffSilver
        {
		    // The silver cost for the Buff values. It is left out of the output when 0.
		    get { return this.buffSilver; }
		    set { this.buffSilver = value; }
	    }
	    /** 取得尋才時說的話 */
	    public String SeekBuzz
        {
		    // Free text that is read and written as it is, and left out when null.
		    get { return this.seekBuzz; }
		    set { this.seekBuzz = value; }
	    }
	    /** 取hittingStatsList */
	    public System.Collections.Generic.List<HittingStatsVO> HittingStatsList
        {
		    // The getter returns the live list. The setter replaces it outright, and a null
		    // assigned here makes the Clear in FromJSON and the Add in AddHittingStats throw,
		    // although ToJSON tolerates a null list.
		    get { return this.hittingStatsList; }
		    set { this.hittingStatsList = value; }
	    }
    	/// <summary>
    	/// Ignores a null argument and appends anything else, duplicates included. ToJSON writes
    	/// the items in the order they were added.
    	/// </summary>
    	public void AddHittingStats(HittingStatsVO vo) 
		{
			if(vo != null)
        		this.hittingStatsList.Add(vo);
        }
	    /** 取pitchingStatsList */
	    public System.Collections.Generic.List<PitchingStatsVO> PitchingStatsList
        {
		    // Same ownership rules as HittingStatsList: the list is live and may be shared through
		    // Copy.
		    get { return this.pitchingStatsList; }
		    set { this.pitchingStatsList = value; }
	    }
    	/// <summary>
    	/// Ignores a null argument and appends at the end, with no check for duplicates.
    	/// </summary>
    	public void AddPitchingStats(PitchingStatsVO vo) 
		{
			if(vo != null)
        		this.pitchingStatsList.Add(vo);
        }
	    /** 取teamIDVo */
	    public TeamVO TeamIDVo
        {
		    // Plain pass-through. ToJSON writes the team object only when it is non-null, and
		    // FromJSON replaces it only when the key holds an object.
		    get { return this.teamIDVo; }
		    set { this.teamIDVo = value; }
	    }
    }
}
