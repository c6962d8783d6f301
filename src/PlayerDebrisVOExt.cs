using ServerUtils.VO;

/// <summary>
/// Player debris (card fragments) as the client shows them: the server's PlayerDebrisVO plus the
/// icon name and star text.
/// </summary>
public class PlayerDebrisVOExt : PlayerDebrisVO
{
	public PlayerDebrisVOExt() : base()
	{
	}

	public void SetValue(PlayerDebrisVO vo)
	{
		Copy(vo);
	}

	/// <summary>
	/// Sprite name in the character icon pack (OfflineData/CharIcon), e.g. "f601_icon".
	/// </summary>
	public string GetPlayerIcon()
	{
		return (Icon + "_icon").ToLower();
	}

	/// <summary>
	/// Star count as the item texts write it, e.g. "3星".
	/// </summary>
	public string GetStar
	{
		get { return Star.ToString() + "星"; }
	}
}
