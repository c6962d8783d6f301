using ServerUtils.VO;
using System.Collections.Generic;

public class BaseStoreRespVO : BaseBackpackRespVO
{
	public List<ProductVO> ProductList;

	public BaseStoreRespVO() : base()
	{
	}

	/// <summary>
	/// ProductList is read after all the backpack fields. A missing key gives null.
	/// </summary>
	public new JsonObject FromJSON(string jsonText)
	{
		JsonObject jsonObject = base.FromJSON(jsonText);
		JsonArray jsonArray1 = jsonObject.OptJsonArray("ProductList");
		if (jsonArray1 == null)
			ProductList = null;
		else
		{
			ProductList = new List<ProductVO>();
			for (int i = 0; i < jsonArray1.Count; i++)
			{
				JsonObject jsonObject2 = jsonArray1.OptJsonObject(i);
				if (jsonObject2 == null)
					continue;
				ProductList.Add(new ProductVO(jsonObject2));
			}
		}
		return jsonObject;
	}



}
