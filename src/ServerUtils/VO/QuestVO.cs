/*
 * Holds one quest's six string fields, fills them from a JsonObject, writes them back with null
 * fields left out, and copies them from another QuestVO. Type, state and boss state are
 * two-character codes; each has Is checks, a name lookup and a comment lookup that scan small pair
 * tables. Every lookup returns null or false for a code not in its table, including a null code.
 */
using System;

namespace ServerUtils.VO {
	public class QuestVO : BaseVO {
		/// <summary>
		/// JSON key names shared by FromJSON and ToJSON, so a renamed key changes both reading and
		/// writing.
		/// </summary>
		protected const string JSON_QUESTNAME = "QuestName";
		protected const string JSON_QUESTTYPE = "QuestType";
		protected const string JSON_QUESTCODE = "QuestCode";
		protected const string JSON_QUESTICON = "QuestIcon";
		protected const string JSON_STATE     = "State";
		protected const string JSON_BOSSSTATE = "BossState";

		/// <summary>
		/// Codes are compared as exact strings, so "1" does not match "01".
		/// </summary>
		public const string QUESTTYPE_NORMAL  = "00";
		public const string QUESTTYPE_ELITE   = "01";

		public const string STATE_PLAYING     = "00";
		public const string STATE_PLAYABLE    = "01";
		public const string STATE_UNPLAYABLE  = "02";

		public const string BOSSSTATE_CLEAR   = "00";
		public const string BOSSSTATE_UNCLEAR = "01";

		const string COMMENT_QUESTNAME = "關卡名稱";
		const string COMMENT_QUESTTYPE = "關卡類型";
		const string COMMENT_QUESTCODE = "關卡代碼";
		const string COMMENT_QUESTICON = "關卡圖示";
		const string COMMENT_STATE     = "關卡狀態";
		const string COMMENT_BOSSSTATE = "Boss狀態";

		/// <summary>
		/// Each field stays null until FromJSON, Copy or a setter assigns it.
		/// </summary>
		string questName;
		string questType;
		string questCode;
		string questIcon;
		string state;
		string bossState;


		public QuestVO() {
			// do nothing
		}

		/// <summary>
		/// Copy reads vo's properties, so a null vo throws NullReferenceException.
		/// </summary>
		public QuestVO(QuestVO vo) {
			Copy (vo);
		}

		/// <summary>
		/// Parses the text into a JsonObject and delegates to the JsonObject constructor.
		/// </summary>
		public QuestVO(string jsonText) : this(new JsonObject(jsonText)) {
		}

		public QuestVO(JsonObject json) {
			FromJSON(json);
		}

		/// <summary>
		/// Overwrites all six fields on each call with whatever OptString returns for its key.
		/// </summary>
		protected void FromJSON(JsonObject json) {
			questName = json.OptString (JSON_QUESTNAME);
			questType = json.OptString (JSON_QUESTTYPE);
			questCode = json.OptString (JSON_QUESTCODE);
			questIcon = json.OptString (JSON_QUESTICON);
			state     = json.OptString (JSON_STATE);
			bossState = json.OptString (JSON_BOSSSTATE);
		}

		/// <summary>
		/// A null field is left out instead of being written as null, so a QuestVO with only
		/// QuestCode set produces an object with that single key.
		/// </summary>
		public JsonObject ToJSON() {
			JsonObject json = new JsonObject();

			if (questName != null) {
				json.Add (JSON_QUESTNAME, questName);
			}
			if (questType != null) {
				json.Add (JSON_QUESTTYPE, questType);
			}
			if (questCode != null) {
				json.Add (JSON_QUESTCODE, questCode);
			}
			if (questIcon != null) {
				json.Add (JSON_QUESTICON, questIcon);
			}
			if (state != null) {
				json.Add (JSON_STATE, state);
			}
			if (bossState != null) {
				json.Add (JSON_BOSSSTATE, bossState);
			}

			return json;
		}

		/// <summary>
		/// Copies references field by field through the public properties; strings are immutable,
		/// so later changes to vo do not reach this instance.
		/// </summary>
		public void Copy(QuestVO vo) {
			questName = vo.QuestName;
			questType = vo.QuestType;
			questCode = vo.QuestCode;
			questIcon = vo.QuestIcon;
			state     = vo.State;
			bossState = vo.BossState;
		}

		public string QuestName {
			get { return questName; }
			set { questName = value; }
		}

		public string QuestType {
			get { return questType; }
			set { questType = value; }
		}
		/// <summary>
		/// The constant is the receiver of Equals, so a null questType yields false instead of
		/// throwing.
		/// </summary>
		public bool IsQuestTypeNormal() {
			return (QuestVO.QUESTTYPE_NORMAL.Equals (questType));
		}
		public bool IsQuestTypeElite() {
			return (QuestVO.QUESTTYPE_ELITE.Equals (questType));
		}
		/// <summary>
		/// Code-to-name pairs; GetNameOfQuestType and IsValidQuestType both scan this table, so
		/// adding a type here updates both.
		/// </summary>
		static readonly string[][] QUESTTYPE_NAMES = new string[][] {
			new string[]{QUESTTYPE_NORMAL, "Normal"},
			new string[]{QUESTTYPE_ELITE, "Elite"}
		};
		/// <summary>
		/// Linear scan returning the second element of the first matching pair; for questType "01"
		/// the result is "Elite".
		/// </summary>
		public string GetNameOfQuestType() {
			foreach (string[] pair in QUESTTYPE_NAMES) {
				if (pair[0].Equals (questType)) {
					return pair[1];
				}
			}
			return null;
		}

		/// <summary>
		/// Static, so a code can be checked before it is stored in any instance.
		/// </summary>
		public static bool IsValidQuestType(string value) {
			foreach (string[] pair in QUESTTYPE_NAMES) {
				if (pair[0].Equals (value)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A separate table from the names, so a type added to one must also be added to the other.
		/// </summary>
		static readonly string[][] QUESTTYPE_COMMENTS = new string[][] {
			new string[]{QUESTTYPE_NORMAL, "一般關或是BOSS關"},
			new string[]{QUESTTYPE_ELITE, "精英關"}
		};
		/// <summary>
		/// Delegates to the static overload with this instance's questType.
		/// </summary>
		public string GetCommentOfQuestType() {
			return GetCommentOfQuestType (questType);
		}

		public static string GetCommentOfQuestType(string value) {
			foreach (string[] pair in QUESTTYPE_COMMENTS) {
				if (pair[0].Equals (value)) {
					return pair[1];
				}
			}
			return null;
		}

		public string QuestCode {
			get { return questCode; }
			set { questCode = value; }
		}

		public string QuestIcon {
			get { return questIcon; }
			set { questIcon = value; }
		}

		public string State {
			get { return state; }
			set { state = value; }
		}
		public bool IsStatePlaying() {
			return (QuestVO.STATE_PLAYING.Equals (state));
		}
		public bool IsStatePlayable() {
			return (QuestVO.STATE_PLAYABLE.Equals (state));
		}
		public bool IsStateUnplayable() {
			return (QuestVO.STATE_UNPLAYABLE.Equals (state));
		}
		/// <summary>
		/// Three codes here, one more than the type and boss-state tables.
		/// </summary>
		static readonly string[][] STATE_NAMES = new string[][] {
			new string[]{STATE_PLAYING, "Playing"},
			new string[]{STATE_PLAYABLE, "Playable"},
			new string[]{STATE_UNPLAYABLE, "Unplayable"}
		};
		/// <summary>
		/// Returns null when state is null or not one of the three codes.
		/// </summary>
		public string GetNameOfState() {
			foreach (string[] pair in STATE_NAMES) {
				if (pair[0].Equals (state)) {
					return pair[1];
				}
			}
			return null;
		}

		public static bool IsValidState(string value) {
			foreach (string[] pair in STATE_NAMES) {
				if (pair[0].Equals (value)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Must list the same codes as STATE_NAMES for every state to get a comment.
		/// </summary>
		static readonly string[][] STATE_COMMENTS = new string[][] {
			new string[]{ STATE_PLAYING, "掛機中"},
			new string[]{STATE_PLAYABLE, "可重打"},
			new string[]{STATE_UNPLAYABLE, "尚未解鎖"}
		};
		public string GetCommentOfState() {
			return GetCommentOfState (state);
		}
			
		/// <summary>
		/// Static lookup shared by the instance overload; an unknown code returns null.
		/// </summary>
		public static string GetCommentOfState(string value) {
			foreach (string[] pair in STATE_COMMENTS) {
				if (pair[0].Equals (value)) {
					return pair[1];
				}
			}
			return null;
		}

		public string BossState {
			get { return bossState; }
			set { bossState = value; }
		}
		/// <summary>
		/// A null bossState makes both checks false, so neither Clear nor Unclear can be assumed.
		/// </summary>
		public bool IsBossStateClear() {
			return (QuestVO.BOSSSTATE_CLEAR.Equals (bossState));
		}
		public bool IsBossStateUnclear() {
			return (QuestVO.BOSSSTATE_UNCLEAR.Equals (bossState));
		}
		static readonly string[][] BOSSSTATE_NAMES = new string[][] {
			new string[]{BOSSSTATE_CLEAR, "Clear"},
			new string[]{BOSSSTATE_UNCLEAR, "Unclear"}
		};
		public string GetNameOfBossState() {
			foreach (string[] pair in BOSSSTATE_NAMES) {
				if (pair[0].Equals (bossState)) {
					return pair[1];
				}
			}
			return null;
		}

		public static bool IsValidBossState(string value) {
			foreach (string[] pair in BOSSSTATE_NAMES) {
				if (pair[0].Equals (value)) {
					return true;
				}
			}
			return false;
		}

		static readonly string[][] BOSSSTATE_COMMENTS = new string[][] {
			new string[]{BOSSSTATE_CLEAR, "已通關"},
			new string[]{BOSSSTATE_UNCLEAR, "未通關"}
		};
		public string GetCommentOfBossState() {
			return GetCommentOfBossState (bossState);
		}
			
		/// <summary>
		/// Same scan as the other comment lookups, over BOSSSTATE_COMMENTS.
		/// </summary>
		public static string GetCommentOfBossState(string value) {
			foreach (string[] pair in BOSSSTATE_COMMENTS) {
				if (pair[0].Equals (value)) {
					return pair[1];
				}
			}
			return null;
		}
		
	}
}
