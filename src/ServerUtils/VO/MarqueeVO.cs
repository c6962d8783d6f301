/*
 * Holds a marquee ID and message and converts them to and from JSON, writing each key in ToJSON
 * only when its value is not null.
 */
using System;

namespace ServerUtils.VO
{
    public class MarqueeVO : BaseVO
    {
        protected const string JSON_MARQUEEID = "MarqueeID";
        protected const string JSON_MESSAGE = "Message";

        private const string COMMENT_MARQUEEID = "MarqueeID";
        private const string COMMENT_MESSAGE = "訊息";

	    private string marqueeID;
		private string message;

        public MarqueeVO()
        {
        }

        public MarqueeVO(MarqueeVO vo)
        {
            Copy(vo);
        }
        
        public MarqueeVO(string jsonText)
            : this(new JsonObject(jsonText))
        {
        }
        
        public MarqueeVO(JsonObject json)
        {
            FromJSON(json);
        }
        
        /// <summary>
        /// Only two string keys are read here; everything else in the JSON is ignored.
        /// </summary>
        protected void FromJSON(JsonObject json)
        {
            Int64 jsonNumber = 0L;
            this.marqueeID = json.OptString(JSON_MARQUEEID);
            this.message = json.OptString(JSON_MESSAGE);
        }

        /// <summary>
        /// A VO built with the empty constructor produces an empty JsonObject, since both fields
        /// are still null.
        /// </summary>
        public JsonObject ToJSON()
        {
            JsonObject json = new JsonObject();
            if (this.marqueeID != null) {
                json.Add(JSON_MARQUEEID, this.marqueeID);
            }
            if (this.message != null) {
                json.Add(JSON_MESSAGE, this.message);
            }
            return json;
        }
        
        // Copy the values from the parameter VO into this VO
        public void Copy(MarqueeVO vo)
        {
            // A null vo throws NullReferenceException when its properties are read.
            this.marqueeID = vo.MarqueeID;
            this.message = vo.Message;
        }
        
        /// <summary>
        /// The primary key is marqueeID, so it reads and writes the same field as MarqueeID.
        /// </summary>
        public string GetPrimaryKey()
        {
            return this.marqueeID;
        }

        public void SetPrimaryKey(string key)
        {
            this.marqueeID = key;
        }
        
        public string MarqueeID
        {
            get
            {
                return this.marqueeID;
            }
            set
            {
                this.marqueeID = value;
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
    }
}
