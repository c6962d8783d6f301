/*
 * Parses a response exactly as MailboxRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class DeleteMailRespVO : MailboxRespVO
{

	public DeleteMailRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
