using System;

namespace ServerUtils.VO
{
    /// <summary>
    /// One line of the public chat room: who wrote it, the text and when it was written.
    /// </summary>
    public class ChatVO : BaseVO
    {
        protected const string JSON_CHATID = "ChatID";
        protected const string JSON_TEAMNAME = "TeamName";
        protected const string JSON_MESSAGE = "Message";
        protected const string JSON_BUILDTIME = "BuildTime";

        private string chatID;
        private string teamName;
        private string message;
        /// <summary>
        /// Carried in JSON as Unix time in milliseconds through the BaseVO converters.
        /// </summary>
        private DateTime buildTime;

        public ChatVO()
        {
        }

        public ChatVO(JsonObject json)
        {
            FromJSON(json);
        }

        /// <summary>
        /// Absent keys leave the strings null; BuildTime is always converted.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            Int64 jsonNumber = 0L;
            this.chatID = json.OptString(JSON_CHATID);
            this.teamName = json.OptString(JSON_TEAMNAME);
            this.message = json.OptString(JSON_MESSAGE);
            jsonNumber = json.OptLong(JSON_BUILDTIME);
            this.buildTime = UnixToCSharpTime(jsonNumber);
        }

        // Copy the values from the parameter VO into this VO
        public void Copy(ChatVO vo)
        {
            this.chatID = vo.ChatID;
            this.teamName = vo.TeamName;
            this.message = vo.Message;
            this.buildTime = vo.BuildTime;
        }

        public string ChatID
        {
            get
            {
                return this.chatID;
            }
            set
            {
                this.chatID = value;
            }
        }

        public string TeamName
        {
            get
            {
                return this.teamName;
            }
            set
            {
                this.teamName = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public DateTime BuildTime
        {
            get
            {
                return this.buildTime;
            }
            set
            {
                this.buildTime = value;
            }
        }
    }
}
