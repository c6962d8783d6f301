/*
 * Draws one stat row: a main bar and a bonus bar, each with its value label, plus a total label.
 */
using UnityEngine;

public class PlayerDetailProperties : MonoBehaviour 
{
	public UIProgressBar MainValueBar;
	public UIProgressBar BonusValueBar;
	public UILabel MainValueLabel;
	public UILabel BonusValueLabel;
	public UILabel TotalValueLabel;

	void Start () 
	{
	}

	void Update ()
	{
	}

	public void SetMainData(int currentVal, int maxVal)
	{

		float setVal = 0;

		// A maximum of zero leaves the bar empty instead of dividing by zero; otherwise 30 of 120
		// gives 0.25.
		if( maxVal != 0 )
		{
			setVal = (float)currentVal / (float)maxVal;
		}

		this.MainValueBar.value = setVal;
		this.MainValueLabel.text = currentVal.ToString();
	}

	public void SetBonusData(int currentVal, int maxVal)
	{

		float setVal = 0;
		
		if( maxVal != 0 )
		{
			setVal = (float)currentVal / (float)maxVal;
		}

		this.BonusValueBar.value = setVal;
		this.BonusValueLabel.text = currentVal.ToString();
	}

	//單獨給球員數值詳情頁面的總計使用
    public void SetTotalData(int val)
	{
        this.TotalValueLabel.text = val.ToString();
	}
}
