/*
 * Draws one stat as two stacked progress bars and a text label; the second bar shows a buff or a
 * penalty.
 */
using UnityEngine;

public class PlayerProperties : MonoBehaviour 
{
    public enum BuffType
    {
        None = 0, // 沒有buff
        Minus = 1, // 扣分
        Plus = 2, // 正面
    }

	public UIProgressBar FirstBar;
	public UIProgressBar SecondBar;
	public UILabel PropertyValue;

	void Start () 
	{
	}

	void Update ()
	{
	}

	/// <summary>
	/// Here currentVal already includes the buff. With Plus, values 60, 10 and 100 put the first
	/// bar at 0.5 and the second at 0.6; with None the second bar is emptied. The label shows only
	/// current over max.
	/// </summary>
	public void SetPropertyData(int currentVal, int buffVal, int maxVal, BuffType buffType)
    {

        switch (buffType)
		{
            case BuffType.None:
                this.FirstBar.value = (float)currentVal / maxVal;
				this.SecondBar.value = 0;
				break;
            case BuffType.Minus:
                this.FirstBar.value = ((float)currentVal) / maxVal;
                this.SecondBar.value = (currentVal + (float)buffVal) / maxVal ;
				this.SecondBar.foregroundWidget.GetComponent<UISprite>().spriteName = "skillpointbox_009";
				break;
            case BuffType.Plus:
                this.FirstBar.value = (currentVal - (float)buffVal) / maxVal;
				this.SecondBar.value = (float)currentVal / maxVal;
				this.SecondBar.foregroundWidget.GetComponent<UISprite>().spriteName = "skillpointbox_010";
				break;
			default: break;
		}
		 
        this.PropertyValue.text = currentVal.ToString() + " / " + maxVal.ToString();
	}


    /// <summary>
    /// Here currentVal excludes the buff, and the buff's sign picks the case through checkBuffType.
    /// With 60, 10 and 100 the bars read 0.6 and 0.7 and the label reads "70 ([00ff00]+10[-]) /
    /// 100". With 40, -50 and 100 the label reads "0 ([ff0000]-50[-]) / 100".
    /// </summary>
    public void SetPropertyData(int currentVal, int buffVal, int maxVal)
    {
        string sign = string.Empty;
        
        switch (checkBuffType(buffVal))
        {
            case BuffType.None:
                this.FirstBar.value = (float)currentVal / maxVal;
                this.SecondBar.value = 0;
                sign = "[ffffff]+";
                break;
            case BuffType.Minus:
                this.FirstBar.value = (currentVal + (float)buffVal) / maxVal;
                this.SecondBar.value = ((float)currentVal)/ maxVal;
                this.SecondBar.foregroundWidget.GetComponent<UISprite>().spriteName = "skillpointbox_009";
                // No plus sign here, because a negative buffVal prints its own minus.
                sign = "[ff0000]";
                break;
            case BuffType.Plus:
                this.FirstBar.value =  (float)currentVal/ maxVal;
                this.SecondBar.value = (currentVal + (float)buffVal) / maxVal;
                this.SecondBar.foregroundWidget.GetComponent<UISprite>().spriteName = "skillpointbox_010";
                sign = "[00ff00]+";
                break;
            default: break;
        }

        //check value 技能扣分可能使數值小於0
        int checkValue = currentVal + buffVal;
        string currentShowValue =  (checkValue >= 0) ? (checkValue.ToString()) : ("0");
        this.PropertyValue.text = currentShowValue + " (" + sign + buffVal + "[-]) / " + maxVal.ToString() ;
    }

    private BuffType checkBuffType(int val)
    {
        if (val == 0)
        {
            return BuffType.None;
        }
        else if (val > 0)
        {
            return BuffType.Plus;
        }
        else
        {
            return BuffType.Minus;
        }
    }
   
}
