/*
 * Shows one team's ranking row from a ServerUtils.VO.TeamVO: its rank place, power, name and
 * level, each number after a localized caption. SetData calls SetReference before writing, and
 * SetReference finds and caches each child widget the first time, so a freshly made row works.
 */
using UnityEngine;

public class PvpRankRoll : MonoBehaviour
{

    private UISprite teamIcon = null;
    private UILabel teamID = null;
    private UILabel teamLevel = null;
    private UILabel teamPower = null;
    private UILabel rankPlace = null;
    private UILabel bonusLabel = null;
    private void SetReference()
    {
        if (teamIcon == null)
        {
            teamIcon = transform.FindChild("TeamIcon/TeamIcon").GetComponent<UISprite>();
        }
        if (teamID == null)
        {
            teamID = transform.FindChild("TeamID").GetComponent<UILabel>();
        }
        if (teamLevel == null)
        {
            teamLevel = transform.FindChild("TeamLevel").GetComponent<UILabel>();
        }
        if (teamPower == null)
        {
            teamPower = transform.FindChild("TeamPower").GetComponent<UILabel>();
        }
        if (rankPlace == null)
        {
            // The rank-place field is read from the child named RankLevel, and the bonus label
            // from the child named RankBonus.
            rankPlace = transform.FindChild("RankLevel").GetComponent<UILabel>();
        }
        if (bonusLabel == null)
        {
            bonusLabel = transform.FindChild("RankBonus").GetComponent<UILabel>();
        }
    }

    public void SetData(ServerUtils.VO.TeamVO vo)
    {
        SetReference();
        rankPlace.text = Localization.Get("rankplace") + " " + vo.BattleRank;
        teamPower.text = Localization.Get("player_card_strength") + " " + vo.TeamPower;
        teamID.text = vo.TeamName;
        // The caption comes from the "level" key, so a level of 7 shows as that caption, a space,
        // then 7.
        teamLevel.text = Localization.Get("level") + " " + vo.Level;
        bonusLabel.text = "當前獎勵 金球 0 榮譽 0 ";
    }
}
