/*
 * Parses a reply by letting BaseBackpackRespVO read the text, then turns the "Mailbox" array into
 * MailVO objects in array order.
 */
using ServerUtils;
using ServerUtils.VO;
using System.Collections.Generic;

/// <summary>
/// 信箱列表
/// </summary>
public class MailboxRespVO : BaseBackpackRespVO {
	/// <summary>
	/// 信箱列表
	/// </summary>
	public List<MailVO> Mailbox;

	public MailboxRespVO() {
	}

	public JsonObject FromJSON(string jsonText) {
		var json = base.FromJSON(jsonText);
		// If there is no array, Mailbox is null rather than empty. Null items are skipped, so the
		// list can be shorter than the array.
		var mailboxJson = json.OptJsonArray("Mailbox");
		if (mailboxJson == null) {
			Mailbox = null;
		} else {
			Mailbox = new List<MailVO>();
			for (int i = 0; i < mailboxJson.Count; i++) {
				var jsonItem = mailboxJson.OptJsonObject(i);
				if (jsonItem ==  null) {
					continue;
				}
				Mailbox.Add(new MailVO(jsonItem));
			}
		}
		return json;
	}
}
