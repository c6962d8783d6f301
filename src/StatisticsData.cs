/*
 * Drives a fading panel with two views: averaged game stats (info) and a baseball line score
 * (data) built from per-inning ScoreBoard entries. ShowData and CloseData only set flags, and
 * Update then tweens the panel alpha. The tween's finish callback sets playOnce back to true and
 * reapplies the cached stats. SetInningState selects the current inning and half. SetInningScore
 * adds to that half's counts and redraws the inning cells and the run, hit and error totals. Label
 * references are looked up lazily by child path before their first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StatisticsData : MonoBehaviour
{
	public enum InningState
	{
		Top,
		Bottom
	}

	public enum TeamType
	{
		Away,
		Home
	}

	public enum StatisticsState
	{
		Info,
		Data
	}

	public enum DataType
	{
		Run,
		Hit,
		Error,
		Name
	}

	private UILabel[] m_teamName = new UILabel[2];

	private UILabel m_games;

	private UILabel m_winrate;

	private UILabel m_exp;

	private UILabel m_time;

	private UILabel m_card;

	private UILabel m_ball;

	private UILabel m_total;

	/// <summary>
	/// Ten visible inning columns indexed [column, team], with team 0 away and 1 home; once innings
	/// reach 11 the tenth column shows the current inning.
	/// </summary>
	private UILabel[,] m_inning = new UILabel[10, 2];

	/// <summary>
	/// Header labels holding the inning number shown above each of the ten columns.
	/// </summary>
	private UILabel[] m_inningSet = new UILabel[10];

	private UILabel[] m_run = new UILabel[2];

	private UILabel[] m_hit = new UILabel[2];

	private UILabel[] m_error = new UILabel[2];

	public bool isShowing;

	/// <summary>
	/// One entry per inning, created on demand by GetInningData and summed for the totals.
	/// </summary>
	private List<ScoreBoard> m_score = new List<ScoreBoard>();

	/// <summary>
	/// Current inning, counted from 1.
	/// </summary>
	private int m_InningsCnt = 1;

	private StatisticsData.InningState m_Istate;

	private StatisticsData.StatisticsState m_state;

	private UIPanel m_panel;

	/// <summary>
	/// Last stats applied, reapplied whenever a fade finishes.
	/// </summary>
	public GameStatsRespVO respVO;

	public GameObject gameInfo;

	public GameObject gameData;

	/// <summary>
	/// True when no fade is pending; ShowData and CloseData clear it so that Update starts a fade.
	/// </summary>
	public bool playOnce = true;

	/// <summary>
	/// The panel starts invisible, on the info view, at the top of the first inning.
	/// </summary>
	private void Awake()
	{
		this.m_panel = base.transform.GetComponent<UIPanel>();
		this.m_panel.alpha = 0f;
		this.m_state = StatisticsData.StatisticsState.Info;
		this.m_Istate = StatisticsData.InningState.Top;
		this.m_InningsCnt = 1;
	}

	private void Update()
	{
		if (this.isShowing)
		{
			// This runs on every frame while playOnce is false, so a zero-time tween starts on
			// each such frame until OnTweenFinishCallback sets playOnce to true.
			if (!this.playOnce)
			{
				iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
				{
					"from",
					this.m_panel.alpha,
					"to",
					1f,
					"time",
					0f,
					"easetype",
					iTween.EaseType.easeInQuart,
					"onupdate",
					"OnTweenUpdateCallback",
					"oncomplete",
					"OnTweenFinishCallback"
				}));
			}
		}
		else if (!this.playOnce)
		{
			iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
			{
				"from",
				this.m_panel.alpha,
				"to",
				0f,
				"time",
				0f,
				"easetype",
				iTween.EaseType.easeInQuart,
				"onupdate",
				"OnTweenUpdateCallback",
				"oncomplete",
				"OnTweenFinishCallback"
			}));
		}
	}

	private void OnTweenUpdateCallback(float alphaValue)
	{
		this.m_panel.alpha = alphaValue;
	}

	private void OnTweenFinishCallback()
	{
		this.playOnce = true;
		if (this.respVO != null)
		{
			this.SetStatisticsData(this.respVO);
		}
	}

	private void OnClick()
	{
		this.CloseData();
	}

	/// <summary>
	/// Acts as a toggle: when showing, it closes; otherwise it activates the view matching m_state
	/// and fills the info labels from the game manager's stats.
	/// </summary>
	public void ShowData()
	{
		this.playOnce = false;
		if (this.isShowing)
		{
			this.CloseData();
		}
		else
		{
			if (this.m_state == StatisticsData.StatisticsState.Info)
			{
				this.gameInfo.SetActive(true);
				this.gameData.SetActive(false);
			}
			else if (this.m_state == StatisticsData.StatisticsState.Data)
			{
				this.gameInfo.SetActive(false);
				this.gameData.SetActive(true);
			}
			this.SetStatisticsData(XMain.instance.gameMgr.gamestats);
			this.isShowing = true;
		}
	}

	/// <summary>
	/// On failure nothing changes, and resp and error are not read. On success it switches views
	/// like ShowData but leaves isShowing as it is.
	/// </summary>
	private void RequestGameStatsReply(bool isSuccess, string resp, string error)
	{
		if (isSuccess)
		{
			if (this.m_state == StatisticsData.StatisticsState.Info)
			{
				this.gameInfo.SetActive(true);
				this.gameData.SetActive(false);
			}
			else if (this.m_state == StatisticsData.StatisticsState.Data)
			{
				this.gameInfo.SetActive(false);
				this.gameData.SetActive(true);
			}
			this.SetStatisticsData(XMain.instance.gameMgr.gamestats);
		}
	}

	public void CloseData()
	{
		this.playOnce = false;
		this.isShowing = false;
	}

	public void SetStatisticsData(GameStatsRespVO vo)
	{
		// The labels are resolved before the null check, so they are cached even when vo is null.
		this.SetInfoReference();
		if (vo == null)
		{
			return;
		}
		this.respVO = vo;
		this.m_games.text = vo.GameCountPerHour.ToString() + "/hr";
		// Rates are fractions scaled to percent: a WinRate of 0.537 gives 53.7, formatted with
		// "00" as "54%". An ItemRate of 0.005 gives 0.5, formatted with ".00" as ".50%" with no
		// leading zero.
		this.m_winrate.text = (vo.WinRate * 100f).ToString("00") + "%";
		this.m_exp.text = vo.ExpPerHour.ToString() + "/hr";
		this.m_time.text = vo.DurationPerGame.ToString() + "s";
		this.m_card.text = (vo.ItemRate * 100f).ToString(".00") + "%";
		this.m_ball.text = vo.SilverPerHour.ToString() + "/hr";
		string arg = TimeToString.ConvertMinuteToString(vo.NextLevelTime);
		// The localized template receives the next level (current level plus one), the exp needed
		// for it and the time text converted from minutes.
		string data = string.Format(Localization.Get("team_level_up_to"), (vo.TeamVO.Level + 1L).ToString(), vo.NextLevelExp.ToString(), arg);
		this.m_total.text = data;
	}

	/// <summary>
	/// Acts only when this toggle turns on, so the off event of the other toggle in the group is
	/// ignored.
	/// </summary>
	public void InfoToggle(UIToggle toggle)
	{
		if (toggle.value)
		{
			this.gameInfo.SetActive(true);
			this.gameData.SetActive(false);
			this.m_state = StatisticsData.StatisticsState.Info;
		}
	}

	public void DataToggle(UIToggle toggle)
	{
		if (toggle.value)
		{
			// The data labels may not have been resolved yet, so they are looked up before this
			// view is shown.
			this.SetDataReference();
			this.gameInfo.SetActive(false);
			this.gameData.SetActive(true);
			this.m_state = StatisticsData.StatisticsState.Data;
		}
	}

	/// <summary>
	/// Records the inning, makes sure an entry exists for it and refreshes the totals. Any istate
	/// other than exactly "Top" counts as Bottom.
	/// </summary>
	public void SetInningState(int innings, string istate)
	{
		this.m_InningsCnt = innings;
		this.GetInningData(this.m_InningsCnt);
		this.SetScoreBoardRun(this.GetGameRuns(), this.GetGameHit(), this.GetGameError());
		if (istate.Equals("Top"))
		{
			this.m_Istate = StatisticsData.InningState.Top;
		}
		else
		{
			this.m_Istate = StatisticsData.InningState.Bottom;
		}
	}

	/// <summary>
	/// Linear search by inning number. If the inning is missing, it appends a new entry and
	/// recurses once, which then finds it, so this path never creates duplicates.
	/// </summary>
	private ScoreBoard GetInningData(int innings)
	{
		foreach (ScoreBoard current in this.m_score)
		{
			if (current.Innings == innings)
			{
				return current;
			}
		}
		this.m_score.Add(new ScoreBoard().SetData(innings));
		return this.GetInningData(innings);
	}

	/// <summary>
	/// Sums over every stored inning; index 0 is away and index 1 is home.
	/// </summary>
	private int[] GetGameRuns()
	{
		int[] array = new int[2];
		foreach (ScoreBoard current in this.m_score)
		{
			array[0] += current.awayScore;
			array[1] += current.homeScore;
		}
		return array;
	}

	private int[] GetGameHit()
	{
		int[] array = new int[2];
		foreach (ScoreBoard current in this.m_score)
		{
			array[0] += current.awayHit;
			array[1] += current.homeHit;
		}
		return array;
	}

	private int[] GetGameError()
	{
		int[] array = new int[2];
		foreach (ScoreBoard current in this.m_score)
		{
			array[0] += current.awayError;
			array[1] += current.homeError;
		}
		return array;
	}

	/// <summary>
	/// In the top half the away team bats, so it receives the runs and hits and the error goes to
	/// home; the bottom half reverses this. For example, in the top of the 3rd, SetInningScore(2,
	/// 3, 1) adds 2 to inning 3's awayScore, 3 to awayHit and 1 to homeError.
	/// </summary>
	public void SetInningScore(int score, int hit, int error)
	{
		this.SetDataReference();
		if (this.m_Istate == StatisticsData.InningState.Top)
		{
			this.GetInningData(this.m_InningsCnt).awayScore += score;
			this.GetInningData(this.m_InningsCnt).awayHit += hit;
			this.GetInningData(this.m_InningsCnt).homeError += error;
		}
		else if (this.m_Istate == StatisticsData.InningState.Bottom)
		{
			this.GetInningData(this.m_InningsCnt).homeScore += score;
			this.GetInningData(this.m_InningsCnt).homeHit += hit;
			this.GetInningData(this.m_InningsCnt).awayError += error;
		}
		this.SetScoreBoard(this.m_InningsCnt);
		this.SetScoreBoardRun(this.GetGameRuns(), this.GetGameHit(), this.GetGameError());
	}

	private void SetScoreBoard(int innings)
	{
		// Only the half being played is written, so before inning 11 the other row keeps its earlier text.
		if (innings < 11)
		{
			if (this.m_Istate == StatisticsData.InningState.Top)
			{
				this.m_inning[innings - 1, 0].text = this.GetInningData(innings).awayScore.ToString();
			}
			else if (this.m_Istate == StatisticsData.InningState.Bottom)
			{
				this.m_inning[innings - 1, 1].text = this.GetInningData(innings).homeScore.ToString();
			}
			// Resets the headers to 1 through 10, which undoes any shifted numbering.
			for (int i = 1; i < 11; i++)
			{
				this.m_inningSet[i - 1].text = i.ToString();
			}
		}
		else if (innings >= 11)
		{
			// The window shows the last ten innings. For innings = 12, columns 0–8 show innings
			// 3–11 and column 9 shows inning 12. GetInningData creates blank entries for any of
			// these innings not seen before.
			for (int j = 0; j < 9; j++)
			{
				this.m_inning[j, 0].text = this.GetInningData(innings - 9 + j).awayScore.ToString();
				this.m_inning[j, 1].text = this.GetInningData(innings - 9 + j).homeScore.ToString();
				this.m_inningSet[j].text = (innings - 9 + j).ToString();
			}
			if (this.m_Istate == StatisticsData.InningState.Top)
			{
				this.m_inning[9, 0].text = this.GetInningData(innings).awayScore.ToString();
				// In the top half the home side has not batted yet, so its cell in the current
				// column is blanked.
				this.m_inning[9, 1].text = string.Empty;
			}
			else if (this.m_Istate == StatisticsData.InningState.Bottom)
			{
				this.m_inning[9, 1].text = this.GetInningData(innings).homeScore.ToString();
			}
			this.m_inningSet[9].text = innings.ToString();
		}
	}

	/// <summary>
	/// Each array must hold at least two values, away at 0 and home at 1, as the Get* sums return.
	/// </summary>
	private void SetScoreBoardRun(int[] score, int[] hit, int[] error)
	{
		this.SetGameData(StatisticsData.DataType.Run, score[0].ToString(), StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Run, score[1].ToString(), StatisticsData.TeamType.Home);
		this.SetGameData(StatisticsData.DataType.Hit, hit[0].ToString(), StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Hit, hit[1].ToString(), StatisticsData.TeamType.Home);
		this.SetGameData(StatisticsData.DataType.Error, error[0].ToString(), StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Error, error[1].ToString(), StatisticsData.TeamType.Home);
	}

	/// <summary>
	/// Routes a text value to the label for the given stat and team; Name writes the team title
	/// labels.
	/// </summary>
	public void SetGameData(StatisticsData.DataType dt, string d_value, StatisticsData.TeamType tp)
	{
		this.SetDataReference();
		switch (dt)
		{
		case StatisticsData.DataType.Run:
			if (tp == StatisticsData.TeamType.Away)
			{
				this.m_run[0].text = d_value;
				return;
			}
			if (tp == StatisticsData.TeamType.Home)
			{
				this.m_run[1].text = d_value;
				return;
			}
			break;
		case StatisticsData.DataType.Hit:
			if (tp == StatisticsData.TeamType.Away)
			{
				this.m_hit[0].text = d_value;
				return;
			}
			if (tp == StatisticsData.TeamType.Home)
			{
				this.m_hit[1].text = d_value;
				return;
			}
			break;
		case StatisticsData.DataType.Error:
			if (tp == StatisticsData.TeamType.Away)
			{
				this.m_error[0].text = d_value;
				return;
			}
			if (tp == StatisticsData.TeamType.Home)
			{
				this.m_error[1].text = d_value;
				return;
			}
			break;
		case StatisticsData.DataType.Name:
			if (tp == StatisticsData.TeamType.Away)
			{
				this.m_teamName[0].text = d_value;
				return;
			}
			if (tp == StatisticsData.TeamType.Home)
			{
				this.m_teamName[1].text = d_value;
				return;
			}
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Blanks the inning cells and totals and drops all per-inning data. Header numbers, team
	/// names, m_InningsCnt and m_Istate are left untouched.
	/// </summary>
	public void ClearData()
	{
		this.SetDataReference();
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				this.m_inning[i, j].text = string.Empty;
			}
		}
		this.SetGameData(StatisticsData.DataType.Run, string.Empty, StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Run, string.Empty, StatisticsData.TeamType.Home);
		this.SetGameData(StatisticsData.DataType.Hit, string.Empty, StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Hit, string.Empty, StatisticsData.TeamType.Home);
		this.SetGameData(StatisticsData.DataType.Error, string.Empty, StatisticsData.TeamType.Away);
		this.SetGameData(StatisticsData.DataType.Error, string.Empty, StatisticsData.TeamType.Home);
		this.m_score.Clear();
	}

	/// <summary>
	/// Each info label is looked up once under the GameInfo child and reused afterwards.
	/// </summary>
	private void SetInfoReference()
	{
		if (this.m_games == null)
		{
			this.m_games = base.transform.FindChild("GameInfo/games_label_avg").GetComponent<UILabel>();
		}
		if (this.m_winrate == null)
		{
			this.m_winrate = base.transform.FindChild("GameInfo/winrate_label_avg").GetComponent<UILabel>();
		}
		if (this.m_exp == null)
		{
			this.m_exp = base.transform.FindChild("GameInfo/exp_label_avg").GetComponent<UILabel>();
		}
		if (this.m_time == null)
		{
			this.m_time = base.transform.FindChild("GameInfo/time_label_avg").GetComponent<UILabel>();
		}
		if (this.m_card == null)
		{
			this.m_card = base.transform.FindChild("GameInfo/card_label_avg").GetComponent<UILabel>();
		}
		if (this.m_ball == null)
		{
			this.m_ball = base.transform.FindChild("GameInfo/sirverball_label_avg").GetComponent<UILabel>();
		}
		if (this.m_total == null)
		{
			this.m_total = base.transform.FindChild("GameInfo/previewData_label").GetComponent<UILabel>();
		}
	}

	private void SetDataReference()
	{
		// Child paths run from Inning1 to Inning10, matching array index plus one. A pair is
		// looked up again if either of its labels is missing.
		for (int i = 0; i < 10; i++)
		{
			if (this.m_inning[i, 0] == null || this.m_inning[i, 1] == null)
			{
				this.m_inning[i, 0] = base.transform.FindChild("GameData/data/Inning" + (i + 1).ToString() + "/away").GetComponent<UILabel>();
				this.m_inning[i, 1] = base.transform.FindChild("GameData/data/Inning" + (i + 1).ToString() + "/home").GetComponent<UILabel>();
			}
		}
		for (int j = 0; j < 10; j++)
		{
			if (this.m_inningSet[j] == null)
			{
				this.m_inningSet[j] = base.transform.FindChild("GameData/data/Inning" + (j + 1).ToString() + "/Inning").GetComponent<UILabel>();
			}
		}
		if (this.m_run[0] == null || this.m_run[1] == null)
		{
			this.m_run[0] = base.transform.FindChild("GameData/data/Run/away").GetComponent<UILabel>();
			this.m_run[1] = base.transform.FindChild("GameData/data/Run/home").GetComponent<UILabel>();
		}
		if (this.m_hit[0] == null || this.m_hit[1] == null)
		{
			this.m_hit[0] = base.transform.FindChild("GameData/data/Hit/away").GetComponent<UILabel>();
			this.m_hit[1] = base.transform.FindChild("GameData/data/Hit/home").GetComponent<UILabel>();
		}
		if (this.m_error[0] == null || this.m_error[1] == null)
		{
			this.m_error[0] = base.transform.FindChild("GameData/data/Error/away").GetComponent<UILabel>();
			this.m_error[1] = base.transform.FindChild("GameData/data/Error/home").GetComponent<UILabel>();
		}
		if (this.m_teamName[0] == null || this.m_teamName[1] == null)
		{
			this.m_teamName[0] = base.transform.FindChild("GameData/Title/awayName").GetComponent<UILabel>();
			this.m_teamName[1] = base.transform.FindChild("GameData/Title/homeName").GetComponent<UILabel>();
		}
	}

	/// <summary>
	/// Only sends a click analytics event; this method is separate from the ScoreBoard type.
	/// </summary>
	public void ScoreBoard()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "ScoreBoard");
	}

	public void StatisticsBoard()
	{
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "StatisticsBoard");
	}
}
