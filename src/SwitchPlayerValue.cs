/*
 * Writes a player's level, quality and talent comments, and the skill, power, agile and spirit
 * values, into labels. The level label gets an "LV" prefix, e.g. level 12 shows "LV12". Quality
 * and talent text come from the comment methods of PlayerVOExt, and the four stats are shown as
 * plain numbers.
 */
using UnityEngine;

public class SwitchPlayerValue : MonoBehaviour {

	#region 變數
	// GUI Var
	public UILabel PlayerLevel;
    public UILabel PlayerQuality;
    public UILabel PlayerTalent;
    public UILabel PlayerSkill;
    public UILabel PlayerPower;
    public UILabel PlayerAgile;
    public UILabel PlayerSpirit;
    #endregion

    #region 列舉
    #endregion

    #region Delegate
    #endregion

    #region Mono Method
    // Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
    #endregion

    #region GUI onClick
    #endregion

    #region 初始方法
    #endregion

    #region 一般方法
    public void SetData(PlayerVOExt vo)
    {
        PlayerLevel.text = "LV" + vo.Level.ToString();
        PlayerQuality.text = vo.GetCommentOfPlayerQuality();
        PlayerTalent.text = vo.GetCommentOfTalent();
        PlayerSkill.text = vo.SkillValue.ToString();
        PlayerPower.text = vo.PowerValue.ToString();
        PlayerAgile.text = vo.AgileValue.ToString();
        PlayerSpirit.text = vo.SpiritValue.ToString();
    }
    /// <summary>
    /// Fills every label from vo in the same way as SetData.
    /// </summary>
    public void SetDataWithCompare(PlayerVOExt vo, PlayerVOExt compare)
    {
        PlayerLevel.text = "LV" + vo.Level.ToString();
        PlayerQuality.text = vo.GetCommentOfPlayerQuality();
        PlayerTalent.text = vo.GetCommentOfTalent();
        PlayerSkill.text = vo.SkillValue.ToString();
        PlayerPower.text = vo.PowerValue.ToString();
        PlayerAgile.text = vo.AgileValue.ToString();
        PlayerSpirit.text = vo.SpiritValue.ToString();
    }
    #endregion
}
