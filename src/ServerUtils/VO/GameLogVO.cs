using System;

namespace ServerUtils.VO
{
    /// <summary>
    /// One entry of a game's play-by-play log. The entry's fields are read by the game event
    /// classes from the log text, so this VO keeps the entry's JSON as it came and gives it back.
    /// </summary>
    public class GameLogVO : BaseVO
    {
        /// <summary>
        /// Kept as text, so later changes to the JsonObject that was read do not reach it.
        /// </summary>
        private string logText;

        public GameLogVO(JsonObject json)
        {
            FromJSON(json);
        }

        protected void FromJSON(JsonObject json)
        {
            this.logText = json.ToString();
        }

        /// <summary>
        /// A fresh JsonObject on each call, holding the same keys and values as the entry read.
        /// </summary>
        public JsonObject ToJSON()
        {
            return new JsonObject(this.logText);
        }
    }
}
