/*
 * Fills a large player panel from a PlayerVOExt: group sprite, name, level, experience bar,
 * talent, quality, stat values and four skill slots. SetPlayerData also stores the player and a
 * callback, and OnDetailButtonClick later passes that stored player to the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCardPanel : MonoBehaviour
{
    public UILabel QualityLabel;
    public UILabel TalentLabel;
    public UILabel SkillLabel;
    public UILabel PowerLabel;
    public UILabel AgileLabel;
    public UILabel SpiritLabel;
    public UILabel StrengthLabel;
    public UILabel SkillSlot1;
    public UILabel SkillSlot2;
    public UILabel SkillSlot3;
    public UILabel SkillSlot4;
    public UISprite PlayerType;                // 球員分類    
    public UILabel NameLabel;                 // 姓名
    public UILabel LevelLabel;                // 等級
    public UIProgressBar ExpBar;          // 經驗值進度條
    public UILabel ExpLabel;                  // 經驗值


    private PlayerVOExt playerVO;

    public delegate void OnDetailButtonClickDelegate(PlayerVOExt playerID);

    private OnDetailButtonClickDelegate onDetailButtonClick;

    void Start()
    {
    }

    void Update()
    {
    }

    // 點選詳細
    public void OnDetailButtonClick()
    {
        // Does nothing before SetPlayerData has stored a callback, or when the stored callback is
        // null.
        if (onDetailButtonClick != null)
        {
            onDetailButtonClick(this.playerVO);
        }
    }

    public void SetPlayerData(PlayerVOExt vo, OnDetailButtonClickDelegate detailButton)
    {
        this.playerVO = vo;

        // 先蓋個數值上去看就好.. 反正頭像沒用
        if( vo.IsGroupWu() )
        {
            // The checks run in order and the first match wins. A player who matches none of the
            // four gets the same sprite as IsGroupJiun.
            PlayerType.spriteName = "playcard_l_03";
        }
        else if(vo.IsGroupShu())
        {
            PlayerType.spriteName = "playcard_l_04";
        }
        else if(vo.IsGroupWei())
        {
            PlayerType.spriteName = "playcard_l_05";
        }
        else if(vo.IsGroupJiun())
        {
            PlayerType.spriteName = "playcard_l_06";
        }
        else
        {
            PlayerType.spriteName = "playcard_l_06";
        }

        NameLabel.text = vo.PlayerName;
        LevelLabel.text = "LV." + vo.Level.ToString();
        // Float division gives the bar fill, e.g. 30 of 120 experience fills 0.25 of the bar and
        // the label reads "30/120".
        ExpBar.value = (float)vo.Experience / vo.ExperienceMax;
        ExpLabel.text = vo.Experience.ToString() + "/" + vo.ExperienceMax.ToString();
        this.TalentLabel.text = vo.GetCommentOfTalent();
        this.QualityLabel.text = vo.GetCommentOfPlayerQuality();
        this.PowerLabel.text = vo.PowerValue.ToString(); 
        this.SkillLabel.text = vo.SkillValue.ToString(); 
        this.AgileLabel.text = vo.AgileValue.ToString(); 
        this.SpiritLabel.text = vo.SpiritValue.ToString(); 
        this.StrengthLabel.text = vo.StrengthValue.ToString();
        List<string> playerSkill = new List<string>();
        // Always builds exactly four entries. The first skill types, up to four, are looked up by
        // key in usrMgr.SkillData for their names, and each slot left over shows "-". E.g. two
        // skill types give name, name, "-", "-"; any type past the fourth is not shown.
        if (vo.SkillTypes != null)
        {
            for (int i = 0; i < 4; i++)
            {
                if (i < vo.SkillTypes.Count)
                {
                    playerSkill.Add(XMain.instance.usrMgr.SkillData[vo.SkillTypes[i]].SkillName);
                }
                else
                {
                    playerSkill.Add("-");
                }
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                playerSkill.Add("-");
            }
        }
        this.SkillSlot1.text = playerSkill[0];
        this.SkillSlot2.text = playerSkill[1];
        this.SkillSlot3.text = playerSkill[2];
        this.SkillSlot4.text = playerSkill[3];

        this.onDetailButtonClick = detailButton != null ? detailButton : null;
    }
}
