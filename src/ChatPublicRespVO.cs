/*
 * Parses a response exactly as BaseChatRespVO does, adding no fields.
 */
using ServerUtils.VO;

public class ChatPublicRespVO : BaseChatRespVO
{

	public ChatPublicRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		return base.FromJSON(jsonText);
	}



}
