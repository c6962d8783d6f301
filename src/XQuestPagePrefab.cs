/*
 * Runs the quest message page: it fetches a cup game result, turns its JSON game log into
 * GameEventObject steps and plays them one at a time in a coroutine, adding text rows to a
 * scrolling NGUI grid. The cycle goes GetNewGameLog, CupGameReply, PlayLog, PlayGameLog, then a
 * game-set request whose reply starts PlayWaitingLog, and that countdown calls GetNewGameLog
 * again. The replies to skip and app-resume move the shared logCnt index to cut the running
 * playback short. SetMessage keeps every message in dataList but reuses at most 50 row objects,
 * and it tweens the scroll bar with iTween.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Text.RegularExpressions;
using Galtevio.Utils;

public class XQuestPagePrefab : MonoBehaviour
{
    /// <summary>
    /// Awake sets this, and so does the Instance getter. Instance creates the page only while this
    /// is still null.
    /// </summary>
    private static XQuestPagePrefab instance;
    /*Control*/
    public UIScrollView gameScrollView = null;
    public UIGrid gameScrollGrid = null;

    /*Resource*/
    public GameObject messageRollPrefab = null;


    /*Controller*/
    public StatisticsData sData = null;
    public UILabel questMessageTitle = null;
    public GameObject questMessageBossIcon = null;
    public UILabel nextGameInfo = null;
    /// <summary>
    /// Awake hands this controller to every GameEventObject through a static field. Its Active flag
    /// follows whether the page is shown.
    /// </summary>
    public SceneController sceneController = null;
    public QuestInfo qusetInfo = null;

    public bool isGaming = false;
    /// <summary>
    /// Holds the result whose log is playing. The waiting countdown clears it, and it is compared
    /// with the server's current game when the app resumes.
    /// </summary>
    BaseGameResultRespVO nowGameData = null;

    public GameObject logBtn = null;
    public GameObject talkBtn = null;
    public GameObject logBoard = null;
    public GameObject talkBoard = null;

    [SerializeField]
    UILabel hidingLabel;

    /// <summary>
    /// Holds the events of the current game log. PlayGameLog iterates this same list, so logCnt
    /// indexes into it.
    /// </summary>
    List<GameEventObject> newFullData = new List<GameEventObject>();
    /// <summary>
    /// Holds every text passed to SetMessage, in order. Once it has more than 50 entries, the grid
    /// rows show a window of its last 50.
    /// </summary>
    List<string> dataList = new List<string>();
    bool startPlay = false;
    /// <summary>
    /// True from PlayLog until the log ends, and true again during the waiting countdown.
    /// GetNewGameLog sends no request while it is set.
    /// </summary>
    bool isPlaying = false;
    /// <summary>
    /// SkipGame checks this. It is set when log playback starts, and both the countdown and a
    /// successful skip clear it.
    /// </summary>
    bool isGameLogPlaying = false;
    /// <summary>
    /// Index of the event being played. Other handlers move it forward to shorten the running
    /// playback.
    /// </summary>
    int logCnt = 0;
    public enum EnemyType
    {
        Boss,
        User,
        NPC
    }

    private enum QuestMessageState
    {
        GameMessageState,
        WaitingMessageState
    }

    /// <summary>
    /// Set to GameMessageState when a log starts and to WaitingMessageState when the countdown
    /// starts. IsGameLogPlaying reads it.
    /// </summary>
    private QuestMessageState m_MessageState = QuestMessageState.GameMessageState;
    private EnemyType m_EnemyType = EnemyType.User;
    
    public static XQuestPagePrefab Instance
    {
        get
        {
            if (instance == null)
            {
                // Loads the prefab from Resources and places it under the lobby menu manager with
                // unit scale and zero local position. Awake on the new object also assigns
                // instance.
                instance = ((GameObject)Instantiate(Resources.Load("Prefabs/UI/QuestPagePrefab"))).GetComponent<XQuestPagePrefab>();
                instance.transform.parent = XLobby.instance.m_menuManager.transform;
                instance.transform.localScale = Vector3.one;
                instance.transform.localPosition = Vector3.zero;
            }
            return instance;
        }
    }

    /// <summary>
    /// Looks up the component again on every read and returns null when the object has no UIPanel.
    /// </summary>
    public UIPanel panel
    {
        get
        {
            if (this.transform.GetComponent<UIPanel>() != null)
            {
                return transform.GetComponent<UIPanel>();
            }
            else
            {
                return null;
            }
        }
    }

    public bool IsPlaying
    {
        get
        {
            return isPlaying;
        }
    }
    /// <summary>
    /// True whenever the panel's alpha is not exactly 0. IsShow uses the same test.
    /// </summary>
    public bool AnimationPlaying
    {
        get
        {
            if (panel.alpha == 0) return false;
            return true;
        }
    }
    /// <summary>
    /// Reads the message state, not the isGameLogPlaying field. So it stays true after a skip until
    /// the countdown begins.
    /// </summary>
    public bool IsGameLogPlaying
    {
        get
        { 
            if (m_MessageState == QuestMessageState.GameMessageState)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// The page starts hidden at alpha 0, with the scene controller initialized but inactive. The
    /// help window appears once per team: the per-team key is checked for being new, then stored as
    /// OLD so later loads skip it.
    /// </summary>
    void Awake()
    {
        instance = this;
        panel.alpha = 0;
        GameEventObject.sceneController = sceneController;
        sceneController.Initial();
        sceneController.Active = false;
        m_EnemyType = EnemyType.NPC;
        
        if (XMain.instance.stobjMgr.IsObjectNew(XMain.instance.usrMgr.teamVO.Identify + "_QuestPage"))
        {
            ExplainWindow();
            XMain.instance.stobjMgr.AddObjectMisc(XMain.instance.usrMgr.teamVO.Identify + "_QuestPage", StatusObjectManager.ObjectMisc.State.OLD);
        }
    }

    /// <summary>
    /// Opening and closing both call sData.CloseData, so the statistics panel is hidden whichever
    /// way the page changes.
    /// </summary>
    public void ShowQuestMessagePage()
    {
        sData.CloseData();
        sceneController.Active = true;
        panel.alpha = 1;
    }

    public void CloseQuestMessagePage()
    {
        sceneController.Active = false;
        sData.CloseData();
        panel.alpha = 0;
    }

    /// <summary>
    /// Snaps the scroll bar to 1 and ends the pause that Update watches.
    /// </summary>
    public void ReScroll()
    {
        gameScrollView.verticalScrollBar.value = 1.0f;
        PauseScrollBarUpdate = false;
    }


    /// <summary>
    /// Each element of the JSON array becomes one event through GameEventObject.CreateEvent, kept
    /// in array order. An empty array gives an empty list. The scene controller's speed is set
    /// after parsing.
    /// </summary>
    public List<GameEventObject> ParseGamelog(string jsonString)
    {
        List<GameEventObject> questData = new List<GameEventObject>();
        JsonArray gameLog = new JsonArray(jsonString);
        for (int i = 0; i < gameLog.Count; i++)
        {
            questData.Add(GameEventObject.CreateEvent(gameLog.OptJsonObject(i)));
        }
        sceneController.SetSpeed();
        return questData;
    }

    /// <summary>
    /// Shows the area name and copies both teams into the static GameEventObject fields and the
    /// info bar. It then parses the log, clears the next-game tip, records whether the player is
    /// the away team, and starts playback.
    /// </summary>
    public void PlayLog(BaseGameResultRespVO data)
    {
        // Set quest SceneName
        SetQuestAreaName(GetAreaName(data));

        if (data != null)
        {
            GameEventObject.AwayTeamVO = data.AwayTeamVO;
            GameEventObject.HomeTeamVO = data.HomeTeamVO;
            qusetInfo.SetAwayTeamInfo(data.AwayTeamVO.TeamName, data.AwayTeamVO.TeamLogo, data.AwayTeamVO.TeamType);
            qusetInfo.SetHomeTeamInfo(data.HomeTeamVO.TeamName, data.HomeTeamVO.TeamLogo, data.HomeTeamVO.TeamType);
             
            if (data.GameLogJSON != null)
            {
                newFullData = ParseGamelog(data.GameLogJSON);
            }
        }
        // Reset before the coroutine starts, because PlayGameLog begins at the current logCnt.
        logCnt = 0;
        ClearNextGameTip(data);
        // The player's side is decided by comparing TeamID.
        if (data.AwayTeamVO.TeamID == XMain.instance.usrMgr.teamVO.TeamID)
        {
            GameEventObject.isPlayerAwayTeam = true;
        }
        else
        {
            GameEventObject.isPlayerAwayTeam = false;
        }
        // StartCoroutine runs PlayGameLog up to its first yield before returning. So the first
        // event has already been played by the time isPlaying is set.
        StartCoroutine(PlayGameLog(newFullData));
        isPlaying = true;
    }

    /// <summary>
    /// Allows only one request at a time: nothing is sent while a log or countdown is in progress.
    /// The reply goes to CupGameReply.
    /// </summary>
    public void GetNewGameLog()
    {       
        if (!isPlaying)
        {
           XMain.instance.gameMgr.CupGame("", new HttpStringDelegate(CupGameReply));
        }
    }

    /// <summary>
    /// On success the game manager has already stored the result in gamelog. A null result starts
    /// the countdown instead of playback. On failure nothing further happens.
    /// </summary>
    private void CupGameReply(bool isSuccess, string resp, string error)
    {
     
        if (isSuccess)
        {       
            PlayCupGameLog(XMain.instance.gameMgr.gamelog);
            nowGameData = XMain.instance.gameMgr.gamelog;
        }
    }

    /// <summary>
    /// Fills the localized next-game template with the name and raises the label's depth to 100.
    /// </summary>
    public void SetNextGameTip(string name)
    {
        nextGameInfo.text = string.Format(Localization.Get("quest_nextgame"), name);
        nextGameInfo.depth = 100;
    }

    /// <summary>
    /// Only records the enemy type; no rows are removed.
    /// </summary>
    public void ClearMessageBoard(XQuestPagePrefab.EnemyType eType)
    {
        m_EnemyType = eType;
    }

    /// <summary>
    /// A null result means there is no game to show, so the page waits restTime seconds (10 by
    /// default) and then asks again.
    /// </summary>
    private void PlayCupGameLog(BaseGameResultRespVO data)
    {
        m_EnemyType = EnemyType.NPC;
        if (data == null)
        {
            StartCoroutine("PlayWaitingLog", restTime);
        }
        else
        {
            PlayLog(data);
        }
    }

    float restTime = 10f;
    float eachRollPlayTime = 1.0f;
    /// <summary>
    /// Returns the first case-insensitive regex match of rule in assetName. If nothing matches, it
    /// returns assetName unchanged.
    /// </summary>
    string ParesWord(string assetName, string rule)
    {
        Regex reg = new Regex(rule, RegexOptions.IgnoreCase);
        MatchCollection matches = reg.Matches(assetName);
        foreach (Match match in matches)
        {
            return match.Value;
        }
        return assetName;
    }

    #region Play Logic
    /// <summary>
    /// Once a scroll pause has run until pauseScrollBarTimer reaches 3 seconds, the view snaps back
    /// to the newest rows. The timer grows every frame and is not reset here.
    /// </summary>
    void Update()
    {
        if (PauseScrollBarUpdate && pauseScrollBarTimer >= 3.0f)
        {
            ReScroll();
        }
        
        pauseScrollBarTimer += Time.deltaTime;

    }

    #region PlayQuestLog
    /// <summary>
    /// Two blank rows open and close each game. Each event is played, held for its DisplayTime
    /// seconds, then ended. Because logCnt is read again after the wait, moving it makes OnPlayEnd
    /// run on the new index. Example: with 40 events and a skip during event 12, logCnt becomes 38,
    /// event 38 gets OnPlayEnd, and only event 39 plays after that.
    /// </summary>
    IEnumerator PlayGameLog(List<GameEventObject> fullData)
    {
        m_MessageState = QuestMessageState.GameMessageState;
        SetMessage("", 0);
        SetMessage("", 0);

        isGameLogPlaying = true;
        while (logCnt < fullData.Count)
        {
            fullData[logCnt].Play();
            yield return new WaitForSeconds(fullData[logCnt].DisplayTime);
            fullData[logCnt].OnPlayEnd();
            logCnt++;
        }
        isPlaying = false;
        // The game-set reply adds rewards and starts the countdown, which keeps the cycle going.
        XMain.instance.gameMgr.RequestGameSet(XMain.instance.gameMgr.currentGameID, new HttpStringDelegate(GameSetReply));
        logCnt = 0;
        SetMessage("", 0);
        SetMessage("", 0);
    }

    /// <summary>
    /// Counts down whole seconds from waitingTime to 0 inclusive, so 10 gives 11 ticks of one
    /// second each. Each tick updates the scene counter and the time label of the grid's last row.
    /// With roll 0, that row holds the newest message, which here is the first countdown text.
    /// </summary>
    IEnumerator PlayWaitingLog(float waitingTime)
    {
        isPlaying = true;
        isGameLogPlaying = false;
        m_MessageState = QuestMessageState.WaitingMessageState;
        nowGameData = null;
        SetMessage(Localization.Get("restTime") + (int)waitingTime + Localization.Get("second"), 0);
        float tempTime = waitingTime;
        while (waitingTime >= 0)
        {
            sceneController.SetCounter((int)waitingTime);

            string countDownStr = Localization.Get("restTime") + (int)waitingTime + Localization.Get("second");
            gameScrollGrid.GetChildList()[gameScrollGrid.GetChildList().Count - 1].GetComponent<MessageRoll>().SetTimeLabel(countDownStr);
            // If the run started from a value other than restTime and more than restTime remains,
            // the count is cut to restTime. Example: starting at 30 with restTime 10, the first
            // tick shows 30 and the next shows 9.
            if (tempTime != restTime && waitingTime > restTime)
            {
                tempTime = waitingTime = restTime;
            }
            waitingTime -= 1;
            yield return new WaitForSeconds(1);
        }
        // -1 goes to the scene counter when the wait ends, and restTime returns to 10 before the
        // next request.
        sceneController.SetCounter(-1);
        isPlaying = false;
        restTime = 10f;
        GetNewGameLog();
    }

    /// <summary>
    /// Stores the message in dataList and shows it, using at most 50 row objects. roll sets the
    /// tween time (0.1, 0.15 or 0.3 seconds per unit, so 0 means no duration). Once rows are
    /// reused, roll also sets how far above the last row the newest text goes.
    /// </summary>
    void SetMessage(string message, int roll)
    {
        dataList.Add(message);
        const int listLimit = 50;
        // While the history holds at most 50 messages, each new message gets a new row.
        if (dataList.Count <= listLimit)
        {
            if (gameScrollGrid.GetChildList().Count < listLimit)
            {
                GameObject roll2 = NGUITools.AddChild(gameScrollGrid.gameObject, messageRollPrefab);
                roll2.GetComponent<MessageRoll>().SetLable(dataList[dataList.Count - 1], true, gameScrollView);
                roll2.name = "MessageRoll" + (dataList.Count).ToString();
                gameScrollGrid.AddChild(roll2.transform);
               
                gameScrollView.ResetPosition();
                // With up to 14 rows the bar tweens to 0. With more rows, unless paused, the bar
                // is set to 1 - 1/(rows - 10) and ResetScrollView then tweens it to 1. For 20 rows
                // that value is 1 - 1/10 = 0.9.
                if (gameScrollGrid.GetChildList().Count <= 14)
                {
                    iTween.ValueTo(gameObject, iTween.Hash("from", gameScrollView.verticalScrollBar.value,
                    "to", 0.0f,
                    "time", 0.1f * roll,
                    "easetype", iTween.EaseType.linear,
                    "onupdate", "OnTweenUpdateCallback"));
                   
                }
                else if (!PauseScrollBarUpdate)
                {
                    gameScrollView.verticalScrollBar.value = 1.0f - (1.0f / (gameScrollGrid.GetChildList().Count - 10));

                    iTween.ValueTo(gameObject, iTween.Hash("from", gameScrollView.verticalScrollBar.value,
                    "to", 1.0f - (1.0f / (gameScrollGrid.GetChildList().Count - 10)),
                    "time", 0.15f * roll,
                    "easetype", iTween.EaseType.linear,
                    "onupdate", "OnTweenUpdateCallback",
                    "oncomplete", "ResetScrollView"));
                   
                }
            }
        }
        else
        {
            // After the 50th message, a press on the scroll bar stops all tweens and returns
            // before the rows are rewritten. The message then exists only in dataList.
            if (OnPressedScrollBarUpdate)
            {
                iTween.Stop(gameObject);
                return;
            }

            // With 50 rows the bar is set to 1 - 1/40 = 0.975 and tweened to 1. When paused, it
            // instead steps back one slot of 1/(rows - 10) and tweens forward by the same amount.
            if (!PauseScrollBarUpdate)
            {
                gameScrollView.verticalScrollBar.value = 1.0f - (1.0f / (gameScrollGrid.GetChildList().Count - 10));
                
                iTween.ValueTo(gameObject, iTween.Hash("from", gameScrollView.verticalScrollBar.value,
                "to", 1.0f,
                "time", 0.3f * roll,
                "easetype", iTween.EaseType.linear,
                "onupdate", "OnTweenUpdateCallback"));
                
            }
            else
            {
                float tmpSize = 1.0f / (gameScrollGrid.GetChildList().Count - 10);

                gameScrollView.verticalScrollBar.value -= tmpSize;
                
                iTween.ValueTo(gameObject, iTween.Hash("from", gameScrollView.verticalScrollBar.value,
                "to", gameScrollView.verticalScrollBar.value + tmpSize,
                "time", 0.3f * roll,
                "easetype", iTween.EaseType.linear,
                "onupdate", "OnTweenUpdateCallback"));
                
            }

            // Rows 0 to 48 take the 49 messages before the newest, oldest first. Then row
            // Count-1-roll gets the newest message: row 49 with roll 0, or row 47 with roll 2,
            // overwriting what the loop put there.
            for (int cnt = 0; cnt < listLimit; cnt++)
            {
                if (cnt == (listLimit-1))
                {
                    gameScrollGrid.GetChildList()[gameScrollGrid.GetChildList().Count - 1 - roll].GetComponent<MessageRoll>().SetLable(dataList[dataList.Count - 1], true, gameScrollView);
                }
                else
                {
                    gameScrollGrid.GetChildList()[cnt].GetComponent<MessageRoll>().SetLable(dataList[dataList.Count - listLimit + cnt], false, gameScrollView);
                }
            }
        }
    }

    #endregion

    #region Scroll Animation

    /// <summary>
    /// iTween's onupdate target: writes each tweened value into the scroll bar.
    /// </summary>
    void OnTweenUpdateCallback(float scrollValue)
    {
        gameScrollView.verticalScrollBar.value = scrollValue;
    }
    /// <summary>
    /// Runs when the settling tween completes and tweens the bar from its current value to 1 over
    /// 0.15 seconds.
    /// </summary>
    void ResetScrollView()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", gameScrollView.verticalScrollBar.value, "to", 1.0f,
                        "time", 0.15f, "easetype", iTween.EaseType.linear, "onupdate", "OnTweenUpdateCallback"));
    }

    #endregion
    #endregion

    #region NGUI Event CallBack

    /// <summary>
    /// Logs the click, then shows the statistics panel that opening or closing the page hides
    /// again.
    /// </summary>
    public void GetStatisticsData()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "GetStatisticsData");
        sData.ShowData();
    }

    void SetStatisticsData(GameStatsRespVO vo)
    {
        sData.SetStatisticsData(vo);
    }

    /// <summary>
    /// Puts the text on a hidden label to measure it, then divides its height by 30, truncating.
    /// Example: a 95-pixel height gives 3, so the text is added with roll 2 followed by 2 blank
    /// rows, spanning 3 rows. Under 30 pixels, nothing is added.
    /// </summary>
    public void SetLog(string gameLog)
    {
        hidingLabel.text = gameLog;
        int tmp = (int)hidingLabel.localSize.y / 30;
        if (tmp >= 1)
        {
            
            SetMessage(gameLog, tmp - 1);
            for (int i = 0; i < tmp - 1; i++)
            {
                SetMessage("", 0);
            }
        }
    }

    /// <summary>
    /// Builds the confirmation text from the fast-game duration, daily cost, VIP level and
    /// remaining uses. int.Parse throws a FormatException if Vip is not an integer string. The
    /// popup's boolean argument is true when no uses remain or credit is below the cost.
    /// </summary>
    public void FastGame()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "FastGame");
        string message = string.Format(Localization.Get("quest_fast_game_desc"), TimeToString.ConvertMinuteToString(XMain.instance.usrMgr.settingVO.FastGameDuration),
            XMain.instance.usrMgr.teamVO.DailyFastGameCost) + "\n" + string.Format(Localization.Get("quest_fast_game_vip_tip"), int.Parse(XMain.instance.usrMgr.teamVO.Vip).ToString(), XMain.instance.usrMgr.teamVO.DailyFastGameLeft);
        if (XMain.instance.usrMgr.teamVO.DailyFastGameLeft == 0 || XMain.instance.usrMgr.teamVO.CreditMoney < XMain.instance.usrMgr.teamVO.DailyFastGameCost)
        {
            XMain.instance.m_popUpWindow.Show("quest_fast_game_title", message, true, FastGameCheck);
        }
        else
        {
      
            XMain.instance.m_popUpWindow.Show("quest_fast_game_title", message, false, FastGameCheck);
        }
    }

    /// <summary>
    /// On confirmation, repeats both checks and shows a hint for each failure before asking the
    /// server for a fast game. Declining does nothing.
    /// </summary>
    private void FastGameCheck(bool isYes, object o)
    {
        if (isYes)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "FastGameCheck");
            if (XMain.instance.usrMgr.teamVO.DailyFastGameLeft == 0)
            {
                XMain.instance.hintMessage.ShowHint(Localization.Get("quest_fast_game_hint"));
                return;
            }

            if (XMain.instance.usrMgr.teamVO.CreditMoney < XMain.instance.usrMgr.teamVO.DailyFastGameCost)
            {
                XMain.instance.hintMessage.ShowHint(Localization.Get("quest_fast_game_hint2"));
                return;
            }
            XMain.instance.gameMgr.RequestFastGame(new HttpStringDelegate(RequestFastGameReply));
        }
    }

    /// <summary>
    /// Closes the popup and shows the fast-game result window without reading isSuccess.
    /// </summary>
    private void RequestFastGameReply(bool isSuccess, String resp, string error)
    {
        XMain.instance.m_popUpWindow.Close();
        XMain.instance.m_offlineDataWindow.Show(XOfflineDataWindow.WindowType.FastGameData, XMain.instance.gameMgr.fastgameresult);
        XMain.instance.m_offlineDataWindow.SetWindowText(XMain.instance.gameMgr.fastgameresult);
    }

    public void SwitchToQuestListPage()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SwitchToQuestListPage");
        XLobby.instance.m_menuManager.OnQuestListPage();
    }
    
    /// <summary>
    /// Uses the name of the quest being played if the quest manager knows it; otherwise the name is
    /// empty. Quest games hide the boss icon, and boss games show it and append " BOSS". Other game
    /// types leave the icon as it was.
    /// </summary>
    private string GetAreaName(BaseGameResultRespVO vo)
    {
        string questName = string.Empty;
        if (XMain.instance != null && XMain.instance.QuestMgr.GetQuest(XMain.instance.QuestMgr.PlayQuestCode) != null)
        {
            questName = XMain.instance.QuestMgr.GetQuest(XMain.instance.QuestMgr.PlayQuestCode).QuestName;
        }

        if (vo.GameVO.IsGameTypeQuest())
        {
            questMessageBossIcon.SetActive(false);
        }
        else if (vo.GameVO.IsGameTypeBoss())
        {
            questMessageBossIcon.SetActive(true);
            questName = questName + " BOSS";
        }
        return questName;
    }

    void SetQuestAreaName(string areaName)
    {
        questMessageTitle.text = areaName;
    }

    /// <summary>
    /// Empties the next-game text.
    /// </summary>
    void ClearNextGameTip(BaseGameResultRespVO data)
    {
     
        nextGameInfo.text = string.Empty;
    }
    #region 略過與時停

    /// <summary>
    /// Refuses with a hint unless isGameLogPlaying is set; a countdown or an earlier successful
    /// skip clears that flag. Otherwise it builds a confirmation like FastGame's, using the skip
    /// cost and remaining skips.
    /// </summary>
    public void SkipGame()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SkipGame");
        if (!isGameLogPlaying)
        {
            XMain.instance.hintMessage.ShowHint(Localization.Get("quest_speed_up_nogameplaying"));
            return;
        }
        string message = string.Format(Localization.Get("quest_speed_up_desc"), XMain.instance.usrMgr.teamVO.DailySkipGameCost.ToString()) + "\n" + string.Format(Localization.Get("quest_speed_up_vip_tip"), int.Parse(XMain.instance.usrMgr.teamVO.Vip).ToString(), XMain.instance.usrMgr.teamVO.DailySkipGameLeft);
        if (XMain.instance.usrMgr.teamVO.DailySkipGameLeft == 0 || XMain.instance.usrMgr.teamVO.CreditMoney < XMain.instance.usrMgr.teamVO.DailySkipGameCost)
        {
            XMain.instance.m_popUpWindow.Show("quest_speed_up_title", message, true, CheckSkipGameOnClick);
        }
        else
        {
            
            XMain.instance.m_popUpWindow.Show("quest_speed_up_title", message, false, CheckSkipGameOnClick);
        }
        
    }

    /// <summary>
    /// Runs the same two checks as FastGameCheck, but for skips. The request names the current game
    /// ID.
    /// </summary>
    private void CheckSkipGameOnClick(bool isYes, object o)
    {
        if (isYes)
        {
            XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "SkipGameCheck");
            if (XMain.instance.usrMgr.teamVO.DailySkipGameLeft == 0)
            {
                XMain.instance.hintMessage.ShowHint(Localization.Get("quest_skip_game_hint"));
                return;
            }

            if (XMain.instance.usrMgr.teamVO.CreditMoney < XMain.instance.usrMgr.teamVO.DailySkipGameCost)
            {
                XMain.instance.hintMessage.ShowHint(Localization.Get("quest_skip_game_hint2"));
                return;
            }
            XMain.instance.gameMgr.RequestGameSkip(XMain.instance.gameMgr.currentGameID, new HttpStringDelegate(SkipGameReply));
            
        }
    }

    /// <summary>
    /// Moving logCnt to Count-2 means that after its current wait, PlayGameLog ends event Count-2
    /// and plays only the last event. Clearing isGameLogPlaying makes a second skip be refused.
    /// </summary>
    private void SkipGameReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            print(resp);
            logCnt = newFullData.Count - 2;
            isGameLogPlaying = false;
            XMain.instance.hintMessage.ShowHint(Localization.Get("quest_speed_up_success"));
        }
    }
    #endregion

    #endregion


    #region 訊息頁增加故事脈絡
    /// <summary>
    /// Shows the log board through its widget alpha and deactivates the talk board. The buttons
    /// swap so only the button for the other view is visible, and TalkBtn does the reverse.
    /// </summary>
    public void LogBtn()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "LogBtn");
        logBtn.SetActive(false);
        logBoard.GetComponent<UIWidget>().alpha = 1;
        talkBtn.SetActive(true);
        talkBoard.SetActive(false);
    }

    public void TalkBtn()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "TalkBtn");
        logBtn.SetActive(true);
        logBoard.GetComponent<UIWidget>().alpha = 0;
        talkBtn.SetActive(false);
        talkBoard.SetActive(true);
    }
    #endregion
    #region 遊戲說明視窗
    /// <summary>
    /// Shows the help title and text from settings in the small teach window. Awake also calls this
    /// on a team's first visit.
    /// </summary>
    public void ExplainWindow()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "HelpGame");
        XMain.instance.m_teachWindow.Show(XMain.instance.usrMgr.settingVO.HelpTitleGame, XMain.instance.usrMgr.settingVO.HelpGame,null ,TeachWindow.TeachMode.Small);
    }
    #endregion
    #region 其他
    /// <summary>
    /// On success, adds the reward text. In every case it then adds two blank rows and starts the
    /// countdown, so the cycle continues even when the request fails.
    /// </summary>
    private void GameSetReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            
            SetLog(XMain.instance.gameMgr.gameReward);
        }
        SetMessage("", 0);
        SetMessage("", 0);
        StartCoroutine("PlayWaitingLog", restTime);
    }

    public bool IsShow
    {
        get 
        {
            if (panel.alpha == 0) return false;
            return true;
        }
    }
    #endregion
    /// <summary>
    /// Runs when the app returns from pause (pauseStatus false) and asks for both the current cup
    /// game and the offline results.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
     
        if (!pauseStatus)
        {
            XMain.instance.gameMgr.CupGame("", new HttpStringDelegate(CupGameOnApplicationPauseReply));
            XMain.instance.gameMgr.OfflineGame(new HttpStringDelegate(OfflineGameReply));
        }  
    }

    /// <summary>
    /// When this is set and pauseScrollBarTimer has reached 3 seconds, Update snaps the view back.
    /// SetMessage also reads it to choose its scroll tween.
    /// </summary>
    public bool PauseScrollBarUpdate = false;
    /// <summary>
    /// When set, and more than 50 messages exist, SetMessage stops tweens and leaves the rows
    /// untouched.
    /// </summary>
    public bool OnPressedScrollBarUpdate = false;
    public float pauseScrollBarTimer = 0;

    /// <summary>
    /// If a game was playing and the server now has no game or a different game ID, logCnt jumps to
    /// the last event. After the current wait, that event is ended, the loop exits, and the
    /// game-set request follows.
    /// </summary>
    private void CupGameOnApplicationPauseReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            if (nowGameData != null && (XMain.instance.gameMgr.gamelog == null || !XMain.instance.gameMgr.gamelog.GameVO.GameID.Equals(nowGameData.GameVO.GameID)))
            {
                logCnt = newFullData.Count - 1;
            }
        }
    }

    /// <summary>
    /// On success, shows the offline results window with the stored offline log.
    /// </summary>
    private void OfflineGameReply(bool isSuccess, string resp, string error)
    {
        if (isSuccess)
        {
            XMain.instance.m_offlineDataWindow.Show(XOfflineDataWindow.WindowType.OfflineData, XMain.instance.gameMgr.offlinegamelog);
            XMain.instance.m_offlineDataWindow.SetWindowText(XMain.instance.gameMgr.offlinegamelog);
        }
    }

    float idleTimer = 0f;
   

}
