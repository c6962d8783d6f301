using ServerUtils.VO;

/// <summary>
/// A mail as the mailbox shows it: the server's MailVO plus whether the user has opened it
/// (kept on the device by XMailManager, not by the server).
/// </summary>
public class MailVOExt : MailVO
{
	private XMailManager.MailState readState = XMailManager.MailState.NEW;

	public MailVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over the server values; the read state stays as it is.
	/// </summary>
	public void SetValue(MailVO vo)
	{
		Copy(vo);
	}

	public XMailManager.MailState ReadState
	{
		get { return readState; }
		set { readState = value; }
	}
}
