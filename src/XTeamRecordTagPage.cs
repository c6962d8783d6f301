/*
 * Shows a team's game, pitching and hitting statistics in 24 labels. Start first writes the "-"
 * placeholder into every label. Only when GetMyTeamStats returns a value does it keep that value
 * in teamData and let refreshData overwrite each label. checkValue turns a null or empty string
 * into the placeholder, so a missing figure still reads "-".
 */
using UnityEngine;
using Galtevio.Utils;
using LitJson;
using ServerUtils.VO;
using System.Security.Cryptography;

public class XTeamRecordTagPage : XPage {
    public GameObject DisplayArea;

    public UILabel Record_G;
    public UILabel Record_WPCT;
    public UILabel Record_W;
    public UILabel Record_L;
    public UILabel Record_P_SV;
    public UILabel Record_P_IP;
    public UILabel Record_P_ERA;
    public UILabel Record_P_ER;
    public UILabel Record_P_H;
    public UILabel Record_P_HR;
    public UILabel Record_P_BB;
    public UILabel Record_P_SO;
    public UILabel Record_H_AVG;
    public UILabel Record_H_AB;
    public UILabel Record_H_R;
    public UILabel Record_H_RBI;
    public UILabel Record_H_BB;
    public UILabel Record_H_SO;
    public UILabel Record_H_H;
    public UILabel Record_H_HR;
    public UILabel Record_H_SLG;
    public UILabel Record_H_SB;
    public UILabel Record_H_CS;
    public UILabel Record_H_E;

    /// <summary>
    /// Set only in Start, from GetMyTeamStats; refreshData reads it and needs it to be non-null.
    /// </summary>
    TeamStatsVOExt teamData;

    /// <summary>
    /// The placeholder shown for any statistic that has no value.
    /// </summary>
    string defaultValue = "-";

    // Use this for initialization
    void Start ()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnEnter, "TeamRecordPage");

        // Runs before the stats check so the labels show the placeholder rather than their
        // editor-set text when no stats exist.
        setDefaultData();

        // GetMyTeamStats is called twice, once to test the result and once to keep it.
        if (XMain.instance.usrMgr.GetMyTeamStats() != null)
        {
            teamData = XMain.instance.usrMgr.GetMyTeamStats();
            refreshData();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void refreshData()
    {
        // Counts are turned into text with ToString first, so a count of 0 shows as 0, not the
        // placeholder; only empty text is replaced.
        Record_G.text = checkValue(teamData.G.ToString());
        // WPCT, IP, ERA, AVG and SLG are passed without ToString, so when one of them is null or
        // empty its label shows "-".
        Record_WPCT.text = checkValue(teamData.WPCT);
        Record_W.text = checkValue(teamData.W.ToString());
        Record_L.text = checkValue(teamData.L.ToString());
        Record_P_SV.text = checkValue(teamData.PitchingSV.ToString());
        Record_P_IP.text = checkValue(teamData.PitchingIP);
        Record_P_ERA.text = checkValue(teamData.PitchingERA);
        Record_P_ER.text = checkValue(teamData.PitchingER.ToString());
        Record_P_H.text = checkValue(teamData.PitchingH.ToString());
        Record_P_HR.text = checkValue(teamData.PitchingHR.ToString());
        Record_P_BB.text = checkValue(teamData.PitchingBB.ToString());
        Record_P_SO.text = checkValue(teamData.PitchingSO.ToString());
        Record_H_AVG.text = checkValue(teamData.HittingAVG);
        Record_H_AB.text = checkValue(teamData.HittingAB.ToString());
        Record_H_R.text = checkValue(teamData.HittingR.ToString());
        Record_H_RBI.text = checkValue(teamData.HittingRBI.ToString());
        Record_H_BB.text = checkValue(teamData.HittingBB.ToString());
        Record_H_SO.text = checkValue(teamData.HittingSO.ToString());
        Record_H_H.text = checkValue(teamData.HittingH.ToString());
        Record_H_HR.text = checkValue(teamData.HittingHR.ToString());
        Record_H_SLG.text = checkValue(teamData.HittingSLG);
        Record_H_SB.text = checkValue(teamData.HittingSB.ToString());
        Record_H_CS.text = checkValue(teamData.HittingCS.ToString());
        // Errors come from the fielding figures, though the label's name groups it with the
        // hitting ones.
        Record_H_E.text = checkValue(teamData.FieldingE.ToString());
    }

    void setDefaultData()
    {
        Record_G.text = defaultValue;
        Record_WPCT.text = defaultValue;
        Record_W.text = defaultValue;
        Record_L.text = defaultValue;
        Record_P_SV.text = defaultValue;
        Record_P_IP.text = defaultValue;
        Record_P_ERA.text = defaultValue;
        Record_P_ER.text = defaultValue;
        Record_P_H.text = defaultValue;
        Record_P_HR.text = defaultValue;
        Record_P_BB.text = defaultValue;
        Record_P_SO.text = defaultValue;
        Record_H_AVG.text = defaultValue;
        Record_H_AB.text = defaultValue;
        Record_H_R.text = defaultValue;
        Record_H_RBI.text = defaultValue;
        Record_H_BB.text = defaultValue;
        Record_H_SO.text = defaultValue;
        Record_H_H.text = defaultValue;
        Record_H_HR.text = defaultValue;
        Record_H_SLG.text = defaultValue;
        Record_H_SB.text = defaultValue;
        Record_H_CS.text = defaultValue;
        Record_H_E.text = defaultValue;
    }

    /// <summary>
    /// Both "" and null return "-", while ".250" is returned unchanged.
    /// </summary>
    string checkValue(string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return defaultValue;
        }
        else
        {
            return val;
        }
    }
}
