/*
 * Fills one row of text widgets from a TeamVOExt with its name, level, team power and battle rank,
 * and puts a localized caption before power and rank. SetData calls SetReference first, which
 * finds each child widget by its path under this transform and caches it, so later calls reuse the
 * cached widgets.
 */
using UnityEngine;

public class PvpPlayerRoll : MonoBehaviour
{
    private UISprite teamIcon = null;
    private UILabel teamID = null;
    private UILabel teamLevel = null;
    private UILabel teamPower = null;
    private UILabel rankLevel = null;
    private UILabel rankBonus = null;

    private void SetReference()
    {
        if (teamIcon == null)
        {
            // The icon sits at a nested path, a TeamIcon child inside another TeamIcon child.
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
        if (rankLevel == null)
        {
            rankLevel = transform.FindChild("RankLevel").GetComponent<UILabel>();
        }
        if (rankBonus == null)
        {
            rankBonus = transform.FindChild("RankBonus").GetComponent<UILabel>();
        }
    }

    public void SetData(TeamVOExt vo)
    {
        SetReference();
        teamID.text = vo.TeamName;
        // The level prefix is a literal string, not a localization key, so it stays the same in
        // every language.
        teamLevel.text = "LV " + vo.Level;
        teamPower.text = Localization.Get("player_card_strength") + " " + vo.TeamPower;
        rankLevel.text = Localization.Get("pvp_rank_label") + " " + vo.BattleRank;
        rankBonus.text = "當前獎勵 金球 0 榮譽 0 ";
    }
}
