using ServerUtils.VO;

/// <summary>
/// An item of the backpack as the client keeps it.
/// </summary>
public class ItemVOExt : ItemVO
{
	public ItemVOExt() : base()
	{
	}

	/// <summary>
	/// Takes over every value of vo, as Copy does.
	/// </summary>
	public void SetValue(ItemVO vo)
	{
		Copy(vo);
	}
}
