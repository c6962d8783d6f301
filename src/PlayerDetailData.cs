/*
 * Fills the player detail page from a PlayerVOExt: level, quality and talent text, four stat rows
 * drawn through PlayerDetailProperties, and the experience bar.
 */
using UnityEngine;

public class PlayerDetailData : MonoBehaviour 
{
	public UILabel LevelLabel;
	public UILabel QualityLabel;
	public UILabel TalentLabel;
	public PlayerDetailProperties SkillPropety;
	public PlayerDetailProperties PowerPropety;
	public PlayerDetailProperties AgilePropety;
	public PlayerDetailProperties SpiritPropety;
	public UIProgressBar ExpBar;
	public UILabel ExpBarLabel;

	void Start ()
	{
	}

	void Update ()
	{
	}

	public void SetPlayerData(PlayerVOExt vo)
    {
		// No separator, so level 7 reads "LV7".
		LevelLabel.text = "LV" + vo.Level;
        QualityLabel.text = vo.GetCommentOfPlayerQuality();
		TalentLabel.text = vo.GetCommentOfTalent();
        //球員頁數值顯示含道具buff加成效果
		SkillPropety.SetMainData((int)vo.SkillValue, (int)vo.SkillMax);
		PowerPropety.SetMainData((int)vo.PowerValue, (int)vo.PowerMax);
		AgilePropety.SetMainData((int)vo.AgileValue, (int)vo.AgileMax);
		SpiritPropety.SetMainData((int)vo.SpiritValue, (int)vo.SpiritMax);
		SkillPropety.SetBonusData((int)vo.SkillBuff, (int)vo.SkillBuffMax);
		PowerPropety.SetBonusData((int)vo.PowerBuff, (int)vo.PowerBuffMax);
		AgilePropety.SetBonusData((int)vo.AgileBuff, (int)vo.AgileBuffMax);
		SpiritPropety.SetBonusData((int)vo.SpiritBuff, (int)vo.SpiritBuffMax);
		// 球員頁面顯示總和數值時需要注意，基礎數值與加成需要分開計算再加在一起
        SkillPropety.SetTotalData((int)vo.SkillValue + (int)vo.SkillBuff);
        PowerPropety.SetTotalData((int)vo.PowerValue + (int)vo.PowerBuff);
        AgilePropety.SetTotalData((int)vo.AgileValue + (int)vo.AgileBuff);
        SpiritPropety.SetTotalData((int)vo.SpiritValue + (int)vo.SpiritBuff);

		// The bar shows a ratio, e.g. 30 of 120 fills 0.25, while the label shows only the current
		// experience, 30.
		ExpBar.value = (float)vo.Experience / (float)vo.ExperienceMax;
		ExpBarLabel.text = vo.Experience.ToString();
	}
}
