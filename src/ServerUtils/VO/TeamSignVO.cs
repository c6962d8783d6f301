/*
 * Records one team sign entry and converts it to and from a JsonObject. An entry has an ID, a
 * team, a completion state code and a reward time. Constructors start empty, copy another
 * instance, or parse JSON through FromJSON, and ToJSON writes the same keys back. The state is a
 * two-character code checked against STATE_NO, STATE_REACH and STATE_REWARD. The STATE_NAMES and
 * STATE_COMMENTS tables back the name, comment and validity lookups.
 */
#pragma warning disable 109
using System;

namespace ServerUtils.VO
{
	public class TeamSignVO : BaseVO
	{
        #region JSON Key
        protected const string JSON_TEAMSIGNID          = "TeamSignID";
        protected const string JSON_TEAMID              = "TeamID";
        protected const string JSON_STATE               = "State";
        protected const string JSON_REWARDTIME          = "RewardTime";
        #endregion
        #region 是否完成 State
        public const string STATE_NO                    = "00";
        public const string STATE_REACH                 = "01";
        public const string STATE_REWARD                = "02";
        #endregion

		#region Comment
		// 說明
		private const string COMMENT_TEAMSIGNID         = "TeamSignID";
		private const string COMMENT_TEAMID             = "球隊ID";
		private const string COMMENT_STATE              = "是否完成";
		private const string COMMENT_REWARDTIME         = "簽到時間";
		#endregion

        #region Field
        private string teamSignID;
        private string teamID;
        private string state;
        private DateTime rewardTime;
        #endregion

        #region Constructor
        public TeamSignVO()
        {
        }

        public TeamSignVO(TeamSignVO vo)
        {
            Copy(vo);
        }

		public TeamSignVO(string jsonText) : this(new JsonObject(jsonText))
		{
		}

		public TeamSignVO(JsonObject json)
		{
			FromJSON(json);
		}
		#endregion
		
		/// <summary>
		/// The three strings are read directly, while RewardTime arrives as a Unix-time number and
		/// goes through the BaseVO conversion, which ToJSON reverses.
		/// </summary>
		protected void FromJSON(JsonObject json)
		{
			long tempLong = 0;
			teamSignID   = json.OptString(JSON_TEAMSIGNID);
			teamID   = json.OptString(JSON_TEAMID);
			state   = json.OptString(JSON_STATE);
			tempLong = json.OptLong(JSON_REWARDTIME);
			rewardTime = UnixToCSharpTime(tempLong);

        }

        /// <summary>
        /// Null strings are left out, but RewardTime is a value type and is written on every call.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (teamSignID != null)
            {
                json.Add(JSON_TEAMSIGNID, teamSignID);
            }
            if (teamID != null)
            {
                json.Add(JSON_TEAMID, teamID);
            }
            if (state != null)
            {
                json.Add(JSON_STATE, state);
            }
			json.Add(JSON_REWARDTIME, CSharpToUnixTime(rewardTime));

            return json;
        }

        #region Copy
        /// <summary>
        /// Copies through the source's getters; vo must not be null.
        /// </summary>
        public void Copy(TeamSignVO vo)
        {
            teamSignID                   = vo.TeamSignID;
            teamID                   = vo.TeamID;
            state                   = vo.State;
            rewardTime                   = vo.RewardTime;
        }
        #endregion

        #region PrimaryKey
		/// <summary>
		/// TeamSignID is the primary key; SetPrimaryKey and the TeamSignID setter write the same
		/// field.
		/// </summary>
		public string GetPrimaryKey()
        {
            return teamSignID;
        }

		public void SetPrimaryKey(string key)
        {
            teamSignID = key;
        }
        #endregion

        #region 簽到序號
        public string TeamSignID{
			get {
				return teamSignID;
			}
			set {
				teamSignID = value;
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
        #region 是否完成
        public string State{
			get {
				return state;
			}
			set {
				state = value;
			}
		}
		// 是否完成的判斷
        #region 未完成
		public bool IsStateNo () 
		{
			// Equals is called on the constant, so a null state returns false instead of throwing.
			return STATE_NO.Equals(state);
		}
        #endregion
        #region 達成
		public bool IsStateReach () 
		{
			return STATE_REACH.Equals(state);
		}
        #endregion
        #region 已領取
		public bool IsStateReward () 
		{
			return STATE_REWARD.Equals(state);
		}
        #endregion

		/// <summary>
		/// Returns the English name for the current state, or null when the state is null or not in
		/// STATE_NAMES; for example, "01" returns "Reach".
		/// </summary>
		public string GetNameOfState()
		{
			string[][] names = STATE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(state)) 
				{
					return names[i][1];
				}
			}
			return null;
		}

        /// <summary>
        /// Accepts only codes that have a row in STATE_NAMES; null returns false.
        /// </summary>
        public static bool IsValidState(string value)
        {
			string[][] names = STATE_NAMES;
			for (int i = 0; i < names.Length; i++) 
			{
				if (names[i][0].Equals(value)) 
				{
					return true;
				}
			}
            return false;
        }

        public string GetCommentOfState()
        {
			return GetCommentOfState(state);
        }

        /// <summary>
        /// Looks up the paired text in STATE_COMMENTS and returns null when nothing matches.
        /// </summary>
        public static string GetCommentOfState(string value)
        {
			string[][] comment = STATE_COMMENTS;
			for (int i = 0; i < comment.Length; i++)
			{
				if (comment[i][0].Equals(value))
				{
					return comment[i][1];
				}
			}
			return null;
        }

		private static readonly string[][] STATE_NAMES = new string[][]
		{
            new string[]{STATE_NO, "No"},
            new string[]{STATE_REACH, "Reach"},
            new string[]{STATE_REWARD, "Reward"}
		};
		private static readonly string[][] STATE_COMMENTS = new string[][]
		{
            new string[]{STATE_NO, "尚未達成"},
            new string[]{STATE_REACH, "已達成"},
            new string[]{STATE_REWARD, "已領取"}
		};
        #endregion
        #region 簽到時間
        public DateTime RewardTime{
			get {
				return rewardTime;
			}
			set {
				rewardTime = value;
			}
		}
        #endregion
    }
}
