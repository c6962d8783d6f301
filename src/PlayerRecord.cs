/*
 * Shows a stat sheet for either a fielder or a pitcher, using two areas of labels that are shown
 * or hidden by widget alpha. Awake hides both areas. Each SetData overload shows one area and
 * fills it, SetNullData shows one area filled with dashes, and SetLoading hides both again. The
 * hidden area keeps its old text.
 */
using UnityEngine;

public class PlayerRecord : MonoBehaviour 
{
	public GameObject FielderArea;
	public GameObject PitcherArea;
	public UILabel P_G;
	public UILabel P_GS;
	public UILabel P_W;
	public UILabel P_L;
	public UILabel P_SV;
	public UILabel P_IP;
	public UILabel P_ERA;
	public UILabel P_ER;
	public UILabel P_H;
	public UILabel P_HR;
	public UILabel P_BB;
	public UILabel P_SO;
	public UILabel F_G;
	public UILabel F_AVG;
	public UILabel F_AB;
	public UILabel F_R;
	public UILabel F_BB;
	public UILabel F_SO;
	public UILabel F_H;
	public UILabel F_Hit2B;
	public UILabel F_Hit3B;
	public UILabel F_HR;
	public UILabel F_RBI;
	public UILabel F_TB;
	public UILabel F_OBP;
	public UILabel F_SLG;
	public UILabel F_OPS;
	public UILabel F_SB;
	public UILabel F_CS;
	public UILabel F_E;

	private HittingStatsVOExt fielderData;
	private PitchingStatsVOExt pitcherData;
	/// <summary>
	/// Text shown for a stat with no value; checkValue and SetNullData both use it.
	/// </summary>
	private string defaultValue = "-";

	void Awake ()
	{
		// Both areas start invisible, so nothing shows until one of the setters picks a state.
		this.FielderArea.GetComponent<UIWidget>().alpha = 0;
		this.PitcherArea.GetComponent<UIWidget>().alpha = 0;
	}

	void Start () 
	{
	}

	void Update ()
	{
	}

	/// <summary>
	/// Stores the stats, shows only the fielder area and fills its eighteen labels.
	/// </summary>
	public void SetData(HittingStatsVOExt vo)
	{
		this.fielderData = vo;
		this.FielderArea.GetComponent<UIWidget>().alpha = 1;
		this.PitcherArea.GetComponent<UIWidget>().alpha = 0;
		this.F_G.text = checkValue(this.fielderData.G.ToString());
		// AVG, OBP, SLG and OPS are passed to checkValue as strings without ToString, so these are
		// the fields that show "-" when null or empty.
		this.F_AVG.text = checkValue(this.fielderData.AVG);
		this.F_AB.text = checkValue(this.fielderData.AB.ToString());
		this.F_R.text = checkValue(this.fielderData.R.ToString());
		this.F_BB.text = checkValue(this.fielderData.BB.ToString());
		this.F_SO.text = checkValue(this.fielderData.SO.ToString());
		this.F_H.text = checkValue(this.fielderData.H.ToString());
		this.F_Hit2B.text = checkValue(this.fielderData.Hit2B.ToString());
		this.F_Hit3B.text = checkValue(this.fielderData.Hit3B.ToString());
		this.F_HR.text = checkValue(this.fielderData.HR.ToString());
		this.F_RBI.text = checkValue(this.fielderData.RBI.ToString());
		this.F_TB.text = checkValue(this.fielderData.TB.ToString());
		this.F_OBP.text = checkValue(this.fielderData.OBP);
		this.F_SLG.text = checkValue(this.fielderData.SLG);
		this.F_OPS.text = checkValue(this.fielderData.OPS);
		this.F_SB.text = checkValue(this.fielderData.SB.ToString());
		this.F_CS.text = checkValue(this.fielderData.CS.ToString());
		this.F_E.text = checkValue(this.fielderData.E.ToString());
	}

	/// <summary>
	/// Mirrors the hitting overload for the pitcher area's twelve labels; IP and ERA are passed as
	/// strings without ToString.
	/// </summary>
	public void SetData(PitchingStatsVOExt vo)
	{
		this.pitcherData = vo;
		this.FielderArea.GetComponent<UIWidget>().alpha = 0;
		this.PitcherArea.GetComponent<UIWidget>().alpha = 1;

		this.P_G.text = checkValue(this.pitcherData.G.ToString());
		this.P_GS.text = checkValue(this.pitcherData.GS.ToString());
		this.P_W.text = checkValue(this.pitcherData.W.ToString());
		this.P_L.text = checkValue(this.pitcherData.L.ToString());
		this.P_SV.text = checkValue(this.pitcherData.SV.ToString());
		this.P_IP.text = checkValue(this.pitcherData.IP);
		this.P_ERA.text = checkValue(this.pitcherData.ERA);
		this.P_ER.text = checkValue(this.pitcherData.ER.ToString());
		this.P_H.text = checkValue(this.pitcherData.H.ToString());
		this.P_HR.text = checkValue(this.pitcherData.HR.ToString());
		this.P_BB.text = checkValue(this.pitcherData.BB.ToString());
		this.P_SO.text = checkValue(this.pitcherData.SO.ToString());
	}

	/// <summary>
	/// For a player with no record: shows the area that matches isPitcher and puts "-" in each of
	/// its labels without reading any stats.
	/// </summary>
	public void SetNullData(bool isPitcher)
	{
		if(isPitcher)
		{
			this.FielderArea.GetComponent<UIWidget>().alpha = 0;
			this.PitcherArea.GetComponent<UIWidget>().alpha = 1;

			this.P_G.text = this.defaultValue;
			this.P_GS.text = this.defaultValue;
			this.P_W.text = this.defaultValue;
			this.P_L.text = this.defaultValue;
			this.P_SV.text = this.defaultValue;
			this.P_IP.text = this.defaultValue;
			this.P_ERA.text = this.defaultValue;
			this.P_ER.text = this.defaultValue;
			this.P_H.text = this.defaultValue;
			this.P_HR.text = this.defaultValue;
			this.P_BB.text = this.defaultValue;
			this.P_SO.text = this.defaultValue;
		}
		else
		{
			this.FielderArea.GetComponent<UIWidget>().alpha = 1;
			this.PitcherArea.GetComponent<UIWidget>().alpha = 0;
			this.F_G.text = this.defaultValue;
			this.F_AVG.text = this.defaultValue;
			this.F_AB.text = this.defaultValue;
			this.F_R.text = this.defaultValue;
			this.F_BB.text = this.defaultValue;
			this.F_SO.text = this.defaultValue;
			this.F_H.text = this.defaultValue;
			this.F_Hit2B.text = this.defaultValue;
			this.F_Hit3B.text = this.defaultValue;
			this.F_HR.text = this.defaultValue;
			this.F_RBI.text = this.defaultValue;
			this.F_TB.text = this.defaultValue;
			this.F_OBP.text = this.defaultValue;
			this.F_SLG.text = this.defaultValue;
			this.F_OPS.text = this.defaultValue;
			this.F_SB.text = this.defaultValue;
			this.F_CS.text = this.defaultValue;
			this.F_E.text = this.defaultValue;
		}
	}

	/// <summary>
	/// Hides both areas without touching any label text; the next SetData or SetNullData makes one
	/// area visible again.
	/// </summary>
	public void SetLoading()
	{
		this.FielderArea.GetComponent<UIWidget>().alpha = 0;
		this.PitcherArea.GetComponent<UIWidget>().alpha = 0;
	}

	/// <summary>
	/// Maps null or empty text to defaultValue and returns anything else unchanged, e.g. "0.312"
	/// stays "0.312" and "" becomes "-".
	/// </summary>
	private string checkValue(string val)
	{
		if(string.IsNullOrEmpty(val))
		{
			return this.defaultValue;
		}

		return val;
	}


}
