/*
 * Adds a product list on top of the full backpack parse, so a store response also carries team,
 * players, debris and items. Each non-null ProductList entry becomes a ProductVO.
 */
using ServerUtils.VO;
using System.Collections.Generic;

public class BaseStoreRespVO : BaseBackpackRespVO
{
	public List<ProductVO> ProductList;

	public BaseStoreRespVO() : base()
	{
	}

	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray productsJson = jsonObject.OptJsonArray("ProductList");
		if (productsJson == null)
			ProductList = null;
		else
		{
			ProductList = new List<ProductVO>();
			for (int i = 0; i < productsJson.Count; i++)
			{
				// A null entry is skipped, so the list can be shorter than the array.
				JsonObject productJson = productsJson.OptJsonObject(i);
				if (productJson == null)
					continue;
				ProductList.Add(new ProductVO(productJson));
			}
		}
		return jsonObject;
	}



}
