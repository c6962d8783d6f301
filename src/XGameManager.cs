/*
 * Holds the latest results of several game-related server requests for other components to read.
 * Each public method sends one request with the caller's callback, and some of them add a "gameid"
 * header. The handler that Start attached to that request parses the reply into a response VO and
 * stores a piece of it in a public field. Handlers do nothing when the request fails or the reply
 * is empty, so the fields keep their previous values. Fields change only for replies that arrive
 * after Start has attached the handlers.
 */
using Galtevio.Utils;
using ServerUtils.VO;
using System;
using System.Collections.Generic;
using UnityEngine;


public class XGameManager : MonoBehaviour
{
    public HittingStatsVO hittingStatsVO;
    public PitchingStatsVO pitchingStatsVO;
    public TeamStatsVO teamStatsVO;
    public TeamVO teamVO;
    public string currentGameID;
    public BaseGameResultRespVO gamelog;
    public string offlinegamelog;
    public GameStatsRespVO gamestats;
    public string fastgameresult;
    public List<string> GameLogList = new List<string>(); 
    public string gameReward=string.Empty;
    // Use this for initialization
    void Start()
    {
        XMain.instance.netMgr.GetRequest("api/quest").AddPrevDel(CupGameReply);
        XMain.instance.netMgr.GetRequest("api/offlinegame2").AddPrevDel(OfflineGameReply);
        XMain.instance.netMgr.GetRequest("api/gamestats").AddPrevDel(GameStatsReply);
        XMain.instance.netMgr.GetRequest("api/fastquestgame").AddPrevDel(FastGameReply);
        XMain.instance.netMgr.GetRequest("api/gameset").AddPrevDel(RequestGameSetReply);
        XMain.instance.netMgr.GetRequest("api/gameskip").AddPrevDel(RequestGameSkipReply);
    }


    public void CupGame(string ID, HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/quest").send(null, callBack);
    }
    private void CupGameReply(bool isSuccess, string responseText, string errorText)
    {
        if (!isSuccess || String.IsNullOrEmpty(responseText)) return;
        QuestRespVO vo =new QuestRespVO();
        vo.FromJSON(responseText);
        // The same QuestRespVO is stored as both gamelog and gamestats, so that one type serves as
        // a BaseGameResultRespVO and as a GameStatsRespVO. A later GameStatsReply replaces
        // gamestats but leaves gamelog.
        gamelog = vo;
        gamestats = vo;
        // currentGameID is read from the GameVO inside the parsed reply, and this is the only
        // place in this class that sets it.
        currentGameID = vo.GameVO.GameID;
    }

   
    public void OfflineGame(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/offlinegame2").send(null, callBack);
    }
    private void OfflineGameReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !String.IsNullOrEmpty(responseText))
        {
            OffLineGameRespVO vo = new OffLineGameRespVO();
            vo.FromJSON(responseText);
            // Only the GameResult text is kept, and the rest of the parsed reply is discarded.
            offlinegamelog = vo.GameResult;
        }
    }

    public void RequestGameStats(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/gamestats").send(null, callBack);
    }

    private void GameStatsReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !String.IsNullOrEmpty(responseText))
        {
            GameStatsRespVO vo = new GameStatsRespVO();
            vo.FromJSON(responseText);
            
            print("responseText : "+responseText);
            
            // This replaces gamestats, including a value that CupGameReply set.
            gamestats = vo;
        }
    }
    public void RequestFastGame(HttpStringDelegate callBack)
    {
        XMain.instance.netMgr.GetRequest("api/fastquestgame").send(null, callBack);
    }
    private void FastGameReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !String.IsNullOrEmpty(responseText))
        {
            FastQuestGameRespVO vo = new FastQuestGameRespVO();
            vo.FromJSON(responseText);

            print("responseText : " + responseText);

            // As with the offline game, only the GameResult text is stored.
            fastgameresult = vo.GameResult;
        }
    }

    public void RequestGameSet(string GameID, HttpStringDelegate callBack)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("gameid", GameID);
        XMain.instance.netMgr.GetRequest("api/gameset").send(header, callBack);
    }
    private void RequestGameSetReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess && !String.IsNullOrEmpty(responseText))
        {
            GameSetRespVO vo = new GameSetRespVO();
            vo.FromJSON(responseText);

            // A reply without a GameReward leaves gameReward at its previous value, which is an
            // empty string until a reward arrives.
            if (vo.GameReward !=null )
            {
                gameReward = vo.GameReward;
            }
            
        }
    }

    /// <summary>
    /// This request uses the same "gameid" header shape as RequestGameSet, and its reply handler
    /// leaves every field unchanged.
    /// </summary>
    public void RequestGameSkip(string GameID, HttpStringDelegate callBack)
    {
        Dictionary<string, string> header = new Dictionary<string, string>();
        header.Add("gameid", GameID);
        XMain.instance.netMgr.GetRequest("api/gameskip").send(header, callBack);
    }
    private void RequestGameSkipReply(bool isSuccess, string responseText, string errorText)
    {
        
    }
}
