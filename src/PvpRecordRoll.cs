/*
 * Shows one PVP log entry: whether the attack won, how the attacker's rank moved, the defending
 * team's name and power, and the entry's build time. SetReference finds and caches the child
 * widgets the first time, and SetData runs it before filling them.
 */
using UnityEngine;

public class PvpRecordRoll : MonoBehaviour
{

    private UITexture teamIcon = null;
    private UILabel teamID = null;
    private UILabel teamLevel = null;
    private UILabel teamPower = null;
    private UILabel win_or_lose = null;
    private UILabel rankPlace = null;
    private UILabel timeLabel = null;
    private void SetReference()
    {
        if (teamIcon == null)
        {
            teamIcon = transform.FindChild("TeamIcon").GetComponent<UITexture>();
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
        if (win_or_lose == null)
        {
            // The child named WinLoseIcon is read as a UILabel, so the result shows as text.
            win_or_lose = transform.FindChild("WinLoseIcon").GetComponent<UILabel>();
        }
        if (rankPlace == null)
        {
            rankPlace = transform.FindChild("RankPlace").GetComponent<UILabel>();
        }
        if (timeLabel == null)
        {
            timeLabel = transform.FindChild("Time").GetComponent<UILabel>();
        }
    }

    public void SetData(ServerUtils.VO.PvpLogVO vo)
    {
        SetReference();
        if (vo.IsIsAttackWin())
        {
            win_or_lose.text = Localization.Get("pvp_win_label");
        }
        else
        {
            win_or_lose.text = Localization.Get("pvp_lose_label");
        }
        // An unchanged rank leaves the label blank. A move from 12 to 8 shows "12", then the text
        // of the backpack_card_next_btn key, then "8".
        if (vo.AttackBeforeRank == vo.AttackAfterRank)
        {
            rankPlace.text = string.Empty;
        }
        else
        {
            rankPlace.text = vo.AttackBeforeRank + Localization.Get("backpack_card_next_btn") + vo.AttackAfterRank;
        }

        teamPower.text = Localization.Get("player_card_strength") + " " + vo.DefenseTeamPower;
        teamID.text = vo.DefenseTeamName;
        teamLevel.text = "LV ?";
        // The time text is whatever ToString gives for BuildTime, with no format applied here.
        timeLabel.text = vo.BuildTime.ToString();
    }
}
