/*
 * Fills a bar of team stat labels from XMain.instance.usrMgr.teamVO, and shows "-" in the labels
 * while that object is null. Data is read once in Start; later changes show only when RefreshData
 * is called again.
 */
using UnityEngine;

public class MiniTeamInfoBar : MonoBehaviour {
    public UILabel Level;
    public UILabel TeamPower;
    public UILabel SilverBall;
    public UILabel GoldBall;
    public UILabel GrowthPoint;
    public UILabel RewardPoint;
    public UILabel Honor;
    public UILabel Reputation;
    public UILabel VipLevel;

	void Start() {
        RefreshData();
	}
	
	void Update() {
	
	}

    public void RefreshData() {
        // The null check runs on every call, so the bar falls back to placeholders whenever teamVO
        // becomes null again.
        if (XMain.instance.usrMgr.teamVO == null) {
            setDefault();
        }
        else {
            // Labels whose GameObject is inactive in the hierarchy are skipped. They keep their
            // old text until RefreshData runs while they are active.
            if (Level.gameObject.activeInHierarchy) {
                Level.text = XMain.instance.usrMgr.teamVO.Level.ToString();
            }

            if (TeamPower.gameObject.activeInHierarchy) {
                TeamPower.text = XMain.instance.usrMgr.teamVO.TeamPower.ToString();
            }

            if (SilverBall.gameObject.activeInHierarchy) {
                // SilverBall shows GameMoney and GoldBall shows CreditMoney.
                SilverBall.text = XMain.instance.usrMgr.teamVO.GameMoney.ToString();
            }

            if (GoldBall.gameObject.activeInHierarchy) {
                GoldBall.text = XMain.instance.usrMgr.teamVO.CreditMoney.ToString();
            }

            if (GrowthPoint.gameObject.activeInHierarchy) {
                GrowthPoint.text = XMain.instance.usrMgr.teamVO.GrowthPoint.ToString();
            }

            if (RewardPoint.gameObject.activeInHierarchy) {
                RewardPoint.text = XMain.instance.usrMgr.teamVO.RewardPoint.ToString();
            }

            if (Honor.gameObject.activeInHierarchy) {
                Honor.text = XMain.instance.usrMgr.teamVO.Honor.ToString();
            }

            if (Reputation.gameObject.activeInHierarchy) {
                Reputation.text = XMain.instance.usrMgr.teamVO.Reputation.ToString();
            }

            if (VipLevel.gameObject.activeInHierarchy) {
                // Vip is assigned as it is, with no ToString call, unlike the other values.
                VipLevel.text = XMain.instance.usrMgr.teamVO.Vip;
            }
        }

    }

    private void setDefault() {
        // This uses the same active check as RefreshData, so hidden labels are not reset to the
        // placeholder.
        if (Level.gameObject.activeInHierarchy) {
            Level.text = "-";
        }

        if (TeamPower.gameObject.activeInHierarchy) {
            TeamPower.text = "-";
        }

        if (SilverBall.gameObject.activeInHierarchy) {
            SilverBall.text = "-";
        }

        if (GoldBall.gameObject.activeInHierarchy) {
            GoldBall.text = "-";
        }

        if (GrowthPoint.gameObject.activeInHierarchy) {
            GrowthPoint.text = "-";
        }

        if (RewardPoint.gameObject.activeInHierarchy) {
            RewardPoint.text = "-";
        }

        if (Honor.gameObject.activeInHierarchy) {
            Honor.text = "-";
        }

        if (Reputation.gameObject.activeInHierarchy) {
            Reputation.text = "-";
        }

        if (VipLevel.gameObject.activeInHierarchy) {
            VipLevel.text = "-";
        }
    }
}
