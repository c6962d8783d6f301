/*
 * Holds one server entry with three strings (ID, code and name) and converts it to and from a
 * JsonObject under the keys in the JSON_ constants. Construction from text or a JsonObject goes
 * through FromJSON, and copying goes through Copy. ToJSON writes back only the fields that are
 * set.
 */
using ServerUtils.VO;

namespace ServerUtils.VO {
	/// <summary>
	/// 伺服器
	/// </summary>
	public class ServerVO : BaseVO {
		/// <summary>
		/// PK
		/// </summary>
		protected const string JSON_SERVERID = "ServerID";
		/// <summary>
		/// 伺服器代碼
		/// </summary>
		protected const string JSON_SERVERCODE = "ServerCode";
		/// <summary>
		/// 伺服器名稱
		/// </summary>
		protected const string JSON_SERVERNAME = "ServerName";
		/// <summary>
		/// PK
		/// </summary>
		private const string COMMENT_SERVERID = "PK";
		/// <summary>
		/// 伺服器代碼
		/// </summary>
		private const string COMMENT_SERVERCODE = "伺服器代碼";
		/// <summary>
		/// 伺服器名稱
		/// </summary>
		private const string COMMENT_SERVERNAME = "伺服器名稱";
		/// <summary>
		/// PK
		/// </summary>
		private string serverID;
		/// <summary>
		/// 伺服器代碼
		/// </summary>
		private string serverCode;
		/// <summary>
		/// 伺服器名稱
		/// </summary>
		private string serverName;
    
		public ServerVO() {
		}
    
		/// <summary>
		/// Copies field by field through Copy, so the new object shares the same string instances
		/// as vo. A null vo throws when Copy reads its properties.
		/// </summary>
		public ServerVO(ServerVO vo) {
			Copy(vo);
		}
    
		/// <summary>
		/// Parses the text into a JsonObject, then hands it to the JsonObject constructor.
		/// </summary>
		public ServerVO(string jsonText) : this(new JsonObject(jsonText)) {
		}
    
		public ServerVO(JsonObject json) {
			FromJSON(json);
		}
    
		/// <summary>
		/// Each field takes whatever OptString returns for its key; fields are set independently of
		/// one another.
		/// </summary>
		protected void FromJSON(JsonObject json) {
			serverID = json.OptString(JSON_SERVERID);
			serverCode = json.OptString(JSON_SERVERCODE);
			serverName = json.OptString(JSON_SERVERNAME);
		}
    
		/// <summary>
		/// Null fields are left out of the output instead of being written as null. For example, a
		/// server with only an ID set gives an object holding just "ServerID".
		/// </summary>
		public JsonObject ToJSON() {
			var json = new JsonObject();
			if (serverID != null) {
				json.Add(JSON_SERVERID, serverID);
			}
			if (serverCode != null) {
				json.Add(JSON_SERVERCODE, serverCode);
			}
			if (serverName != null) {
				json.Add(JSON_SERVERNAME, serverName);
			}
			return json;
		}
    
		/// <summary>
		/// Reads vo through its public properties and overwrites all three fields, including with
		/// nulls.
		/// </summary>
		public void Copy(ServerVO vo) {
			serverID = vo.ServerID;
			serverCode = vo.ServerCode;
			serverName = vo.ServerName;
		}
    
		/// <summary>
		/// The primary key is serverID itself, so setting the key also changes ServerID.
		/// </summary>
		public string GetPrimaryKey() {
			return serverID;
		}
    
		public void SetPrimaryKey(string key) {
			serverID = key;
		}
    
		public string ServerID {
			get {
				return serverID;
			}
			set {
				serverID = value;
			}
		}
		public string ServerCode {
			get {
				return serverCode;
			}
			set {
				serverCode = value;
			}
		}
		public string ServerName {
			get {
				return serverName;
			}
			set {
				serverName = value;
			}
		}
	}
}
