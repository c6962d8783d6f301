using ServerUtils.VO;

/// <summary>
/// A store product as the shop pages show it, with the sprite of the currency it is paid in.
/// </summary>
public class ProductVOExt : ProductVO
{
	public ProductVOExt() : base()
	{
	}

	public void SetValue(ProductVO vo)
	{
		Copy(vo);
	}

	/// <summary>
	/// Sprite name of the price currency; empty for an unknown currency code.
	/// </summary>
	public string GetCurrencyIcon()
	{
		if (IsCurrencyGold())
			return "goldball";
		if (IsCurrencySilver())
			return "silverball";
		if (IsCurrencyRewardPoint())
			return "rewardpoint";
		if (IsCurrencyHonor())
			return "honorpoint";
		if (IsCurrencyReputation())
			return "reputation";
		return string.Empty;
	}
}
