/*
 * Silver-ball shop page that shows the team's VIP level. SetReference looks each label up by child
 * path only while it is unset. SetData fills the labels and runs from Start after the wait window
 * is closed.
 */
using UnityEngine;

public class XShopSilverBallPage : XPage
{
	private UILabel vipLevel;

	private UILabel vipTimes;

	private UILabel sellSilverBallCount;

	private UILabel sellSilverBallPrice;

	private void Start()
	{
		XMain.instance.m_waitForServerWindow.Close();
		this.SetReference();
		this.SetData();
	}

	private void SetData()
	{
		this.SetReference();
		// Vip is parsed as an int and reformatted, so a non-numeric value throws FormatException.
		// A value such as "05" is shown as "5".
		this.vipLevel.text = int.Parse(XMain.instance.usrMgr.teamVO.Vip).ToString();
		this.vipTimes.text = "還沒給";
		this.sellSilverBallCount.text = "還沒給";
		this.sellSilverBallPrice.text = "還沒給";
	}

	private void SetReference()
	{
		if (this.vipLevel == null)
		{
			this.vipLevel = base.transform.FindChild("BottomBar/Info/vipLabel").GetComponent<UILabel>();
		}
		if (this.vipTimes == null)
		{
			this.vipTimes = base.transform.FindChild("BottomBar/Info/timesLabel").GetComponent<UILabel>();
		}
		if (this.sellSilverBallCount == null)
		{
			this.sellSilverBallCount = base.transform.FindChild("SilverItem/Name/Number").GetComponent<UILabel>();
		}
		if (this.sellSilverBallPrice == null)
		{
			this.sellSilverBallPrice = base.transform.FindChild("SilverItem/Price/Number").GetComponent<UILabel>();
		}
	}

	public void BuySilverBall()
	{
	}
}
