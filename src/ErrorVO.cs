using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The error a request reports: the server's error body, or an error the client makes itself
/// (code 0) when the request did not get through. toJSON().ToString() reads back through
/// ErrorVO(string).
/// </summary>
public class ErrorVO
{
	private const string JSON_ERRORCODE = "ErrorCode";
	private const string JSON_ERRORTEXT = "ErrorText";
	private const string JSON_ERRORMSG = "ErrorMsg";

	public long ErrorCode;
	public string ErrorText;
	/// <summary>
	/// The message shown to the user.
	/// </summary>
	public string ErrorMsg;

	/// <summary>
	/// Reads an error body. A body that is not a JSON object is kept whole as the message.
	/// </summary>
	public ErrorVO(string errorJson)
	{
		Dictionary<string, object> dict = Json.Deserialize(errorJson) as Dictionary<string, object>;
		if (dict == null)
		{
			ErrorMsg = errorJson;
			return;
		}
		JsonObject json = new JsonObject(dict);
		ErrorCode = json.OptLong(JSON_ERRORCODE);
		ErrorText = json.OptString(JSON_ERRORTEXT);
		ErrorMsg = json.OptString(JSON_ERRORMSG);
	}

	public ErrorVO(long code, string text, object msg)
	{
		ErrorCode = code;
		ErrorText = text;
		ErrorMsg = (msg == null) ? null : msg.ToString();
	}

	/// <summary>
	/// Null text or message is left out, and reads back as null.
	/// </summary>
	public JsonObject toJSON()
	{
		JsonObject json = new JsonObject();
		json.Add(JSON_ERRORCODE, ErrorCode);
		if (ErrorText != null)
		{
			json.Add(JSON_ERRORTEXT, ErrorText);
		}
		if (ErrorMsg != null)
		{
			json.Add(JSON_ERRORMSG, ErrorMsg);
		}
		return json;
	}
}
