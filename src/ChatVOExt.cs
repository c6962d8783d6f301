using ServerUtils.VO;

/// <summary>
/// A chat line as the chat page shows it.
/// </summary>
public class ChatVOExt : ChatVO
{
	public ChatVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(ChatVO vo)
	{
		Copy(vo);
	}
}
