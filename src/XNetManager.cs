/*
 * Holds one reusable request object per server API name; each request wraps a send function and a
 * chain of response listeners. Awake sets the server base address, adds the LoginManager,
 * registers every API and installs one shared handler that shows server errors in a dialog.
 * Callers look a request up with GetRequest and call send. The reply then passes through the
 * global listener, the error handler, the persistent pre-listeners, the caller's one-shot callback
 * and the persistent post-listeners, in that order. Login takes two steps: the login-process
 * request sends the login request and later replays its result, or waits for team creation when
 * the account is new.
 */
using UnityEngine;
using System.Collections.Generic;
using Galtevio.Utils;
using ServerUtils.VO;

public class XNetManager : MonoBehaviour
{

    /// <summary>
    /// Default server base; a GAME_SERVER_URL environment variable replaces it in Awake. The API_
    /// values below are the names passed to ApiUtils.CallApi and also the keys of the request
    /// table.
    /// </summary>
    public const string SERVERIP = "https://bsb.example/bsb2/";
    public const string API_LOGIN = "Login";
    public const string API_LOGINPROCESS = "LoginProcess";
    public const string API_CREATETEAM = "api/createteam";
    public const string API_CUPGAME = "api/quest";
    public const string API_OFFLINEGAME = "api/offlinegame2";
    public const string API_GAMESTATS = "api/gamestats";
    public const string API_QUESTLIST = "api/questlist";
    public const string API_PLAYQUEST = "api/playquest";
    public const string API_PLAYBOSS = "api/playboss";
    public const string API_SWITCHPLAYER = "api/switchplayer";
    public const string API_SWITCHBATTLEORDER = "api/switchbatterorder";
    public const string API_FASTGAME = "api/fastquestgame";
    public const string API_SETALLPITCHER = "api/setallpitcher";
    public const string API_SETALLFIELDER = "api/setallfielder";
    public const string API_GETBACKPACK = "api/getbackpack";
    public const string API_SELLBENCHPLAYER = "api/sellbenchplayer";
    public const string API_PVPOPPONENT = "api/pvpopponent";
    public const string API_PVP = "api/pvp";
    public const string API_PURCHASEPVPTIMES = "api/pvppurchasetimes";
    public const string API_PVPHISTORY = "api/pvphistory";
    public const string API_PVPSTORE = "api/pvpstore";
    public const string API_PVPREFRESHSTORE = "api/pvprefreshstore";
    public const string API_PVPPURCHASE = "api/pvppurchase";
    public const string API_PVPRANKING = "api/pvpranking";
    public const string API_STORE = "api/store";
    public const string API_PURCHASE = "api/purchase";
    public const string API_REFRESHSTORE = "api/refreshstore";
    public const string API_APPLYSTRATEGY = "api/applystrategy";
    public const string API_MAILBOX = "api/mailbox";
    public const string API_DELETEMAIL = "api/deletemail";
    public const string API_RECIEVEGIFT = "api/recievegift";
    public const string API_COMBINEDEBRIS = "api/combinedebris";
    public const string API_TRADEPLAYER = "api/tradeplayer";
    public const string API_PLAYERSTATS = "api/playerstats";
    public const string API_TEAMSTATS = "api/teamstats";
    public const string API_TASK = "api/task";
    public const string API_PLAYELITE = "api/playelite";
    public const string API_TASKREWARD = "api/taskreward";
    public const string API_SETTEAMNAME = "api/setteamname";
    public const string API_SETSIGNATURE = "api/setsignature";
    public const string API_SETTEAMLOGO = "api/setteamlogo";
    public const string API_LEVELUP = "api/levelup";
    public const string API_EVOLVE = "api/evolve";
    public const string API_CHATROMMPUBLIC = "api/chatroompublic";
    public const string API_CHATPUBLIC = "api/chatpublic";
    public const string API_BUFFINFO = "api/buffinfo";
    public const string API_BUFF = "api/buff";
    public const string API_BUFFCONFIRM = "api/buffconfirm";
    public const string API_GAMESET = "api/gameset";
    public const string API_GAMESKIP = "api/gameskip";
    public const string API_ELITELIST = "api/elitelist";
    public const string API_BACKPACKEXTEND = "api/backpackextend";
    public const string API_TRADESTORE = "api/tradestore";
    public const string API_TRADEREFRESHSTORE = "api/traderefreshstore";
    public const string API_TRADEPURCHASE = "api/tradepurchase";
    public const string API_MARQUEE = "api/marquee";
    public const string API_SIGNREWARD = "api/signreward";
    public const string API_PURCHASESILVER = "api/purchasesilver";
    public const string API_SEEK = "api/seek";
    public const string API_USEITEM = "api/useitem";

    /// <summary>
    /// One instance per API is reused for every call. The listener lists persist across calls,
    /// while each send replaces the one-shot callback.
    /// </summary>
    public class request
    {
        /// <summary>
        /// A single slot, filled by send or SetOnceDel and cleared right after it fires, so a
        /// second send before the reply replaces any callback still waiting.
        /// </summary>
        Galtevio.Utils.HttpStringDelegate OnceDel;
        Galtevio.Utils.HttpStringDelegate prevDel;
        Galtevio.Utils.HttpStringDelegate postDel;

        public string ApiName = string.Empty;
        /// <summary>
        /// Performs the actual call and receives the API name, the parameters and the response
        /// method. Custom functions such as the login chain replace the default HTTP call.
        /// </summary>
        public System.Action<string, Dictionary<string, string>, Galtevio.Utils.HttpStringDelegate> func;

        /// <summary>
        /// When false, server errors skip the shared handler and reach only this request's own
        /// listeners.
        /// </summary>
        public bool EnableAutoErrorhandle = true;

        /// <summary>
        /// Static, so one handler serves every request; XNetManager assigns it in Awake.
        /// </summary>
        public static System.Action<bool, string, string> autoErrorHandler; // 錯誤類型處理

        public request()
        {
            func = GeneralAPICALL;
        }

        public request(System.Action<string, Dictionary<string, string>, Galtevio.Utils.HttpStringDelegate> func)
        {
            this.func = func;
        }

        /// <summary>
        /// Runs the HTTP coroutine on the XNetManager component, so XMain.instance must be set when
        /// send is called.
        /// </summary>
        void GeneralAPICALL(string apiName, Dictionary<string, string> Params, Galtevio.Utils.HttpStringDelegate del)
        {
            XMain.instance.netMgr.StartCoroutine(ApiUtils.CallApi(apiName, Params, del));
        }

        public void send(Dictionary<string, string> Params, Galtevio.Utils.HttpStringDelegate Oncedel)
        {
            // Stored before func runs, so even a reply delivered during the call finds the
            // callback.
            OnceDel = Oncedel;
            if(func != null)
                func(ApiName, Params, response);
        }

        /// <summary>
        /// XNetManager also calls this directly to replay a reply from another request. The order
        /// is fixed: global listener, error handler, pre-listeners, one-shot callback,
        /// post-listeners.
        /// </summary>
        public void response(bool isSuccess, string responseText, string errorText)
        {
            if(XMain.instance.netMgr.baseDel != null)
                XMain.instance.netMgr.baseDel(isSuccess, responseText, errorText);
            errorListener(isSuccess, responseText, errorText);
            if (prevDel != null)
                prevDel(isSuccess, responseText, errorText);

            if (OnceDel != null)
            {
                OnceDel(isSuccess, responseText, errorText);
                // Cleared after the callback returns, so it fires only once per send.
                OnceDel = null;
            }

            if (postDel != null)
                postDel(isSuccess, responseText, errorText);
        }

        public void AddPrevDel(Galtevio.Utils.HttpStringDelegate del)
        {
            prevDel += del;
        }

        public void RemovePrevDel(Galtevio.Utils.HttpStringDelegate del)
        {
            prevDel -= del;
        }

        public void AddPostDel(Galtevio.Utils.HttpStringDelegate del)
        {
            postDel += del;
        }

        public void RemovePostDel(Galtevio.Utils.HttpStringDelegate del)
        {
            postDel -= del;
        }

        /// <summary>
        /// Leaves the one-shot callback and the global listener in place.
        /// </summary>
        public void RemoveAllDel()
        {
            prevDel = null;
            postDel = null;
        }

        public void SetOnceDel(Galtevio.Utils.HttpStringDelegate del)
        {
            OnceDel = del;
        }

        public void errorListener(bool isSuccess, string responseText, string errorText)
        {
            // Only errorText decides; isSuccess is not checked, so a reply flagged successful that
            // carries error text still reaches the handler.
            if (!string.IsNullOrEmpty(errorText))
            {
                if (!EnableAutoErrorhandle)
                    return;
                if (autoErrorHandler != null)
                    autoErrorHandler(isSuccess, responseText, errorText);
            }
        }
    }

    /// <summary>
    /// Filled in Awake; GetRequest throws KeyNotFoundException for a name that was not registered.
    /// </summary>
    private Dictionary<string, request> requests = new Dictionary<string, request>();

    public void AddApi(string apiname, XNetManager.request req)
    {
        req.ApiName = apiname;
        // Indexer assignment replaces any request already registered under the same name, and
        // ApiName is set to match the key.
        requests[apiname] = req;
    }

    public XNetManager.request GetRequest(string apiName)
    {
        return requests[apiName];
    }

    /// <summary>
    /// Receives every response from every request, before any request-specific listener.
    /// </summary>
    private Galtevio.Utils.HttpStringDelegate baseDel;
    public void AddBaseDel(Galtevio.Utils.HttpStringDelegate del)
    {
        baseDel += del;
    }
    public void RemoveBaseDel(Galtevio.Utils.HttpStringDelegate del)
    {
        baseDel -= del;
    }

    private LoginManager _loginMgr;
    public LoginManager LoginMgr
    {
        get
        {
            return _loginMgr;
        }
    }

    /// <summary>
    /// Called instead of completing the login when the login reply lacks a team or player list.
    /// </summary>
    public System.Action OnNewPlayer;
    void Awake()
    {
        // The LoginManager is added before the request table so that the login request can bind
        // LoginMgr.Login.
        ApiUtils.Initial(System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? SERVERIP);
        _loginMgr = gameObject.AddComponent<LoginManager>();

        // Two requests carry custom send functions. Login goes through LoginManager, and
        // login-process goes through LoginProcess below rather than a direct HTTP call.
        AddApi(API_LOGIN, new request(LoginMgr.Login));
        AddApi(API_LOGINPROCESS, new request(LoginProcess));
        AddApi(API_CREATETEAM, new request());
        AddApi(API_CUPGAME, new request());
        AddApi(API_OFFLINEGAME, new request());
        AddApi(API_GAMESTATS, new request());
        AddApi(API_QUESTLIST, new request());
        AddApi(API_PLAYQUEST, new request());
        AddApi(API_PLAYBOSS, new request());
        AddApi(API_SWITCHPLAYER, new request());
        AddApi(API_SWITCHBATTLEORDER, new request());
        AddApi(API_FASTGAME, new request()); // fast quest game request 
        AddApi(API_SETALLPITCHER, new request());
        AddApi(API_SETALLFIELDER, new request());
        AddApi(API_GETBACKPACK, new request());
        AddApi(API_SELLBENCHPLAYER, new request());
        AddApi(API_PVPOPPONENT, new request());
        AddApi(API_PVP, new request());
        AddApi(API_PURCHASEPVPTIMES, new request());
        AddApi(API_PVPHISTORY, new request());
        AddApi(API_PVPSTORE, new request());
        AddApi(API_PVPREFRESHSTORE, new request());
        AddApi(API_PVPPURCHASE, new request());
        AddApi(API_PVPRANKING, new request());
        AddApi(API_STORE, new request());
        AddApi(API_PURCHASE, new request());
        AddApi(API_REFRESHSTORE, new request());
        AddApi(API_APPLYSTRATEGY, new request());
        AddApi(API_MAILBOX, new request());
        AddApi(API_DELETEMAIL, new request());
        AddApi(API_RECIEVEGIFT, new request());
        AddApi(API_COMBINEDEBRIS, new request());
        AddApi(API_TRADEPLAYER, new request());
        AddApi(API_PLAYERSTATS, new request());
        AddApi(API_TEAMSTATS, new request());
        AddApi(API_TASK, new request());
        AddApi(API_PLAYELITE, new request());
        AddApi(API_TASKREWARD, new request());
        AddApi(API_SETTEAMNAME, new request());
        AddApi(API_SETSIGNATURE, new request());
        AddApi(API_SETTEAMLOGO, new request());
        AddApi(API_LEVELUP, new request());
        AddApi(API_EVOLVE, new request());
        AddApi(API_CHATROMMPUBLIC, new request());
        AddApi(API_CHATPUBLIC, new request());
        AddApi(API_BUFFINFO, new request());
        AddApi(API_BUFF, new request());
        AddApi(API_BUFFCONFIRM, new request());
        AddApi(API_GAMESET, new request());
        AddApi(API_GAMESKIP, new request());
        AddApi(API_ELITELIST, new request());
        AddApi(API_BACKPACKEXTEND, new request());
        AddApi(API_TRADESTORE, new request());
        AddApi(API_TRADEREFRESHSTORE, new request());
        AddApi(API_TRADEPURCHASE, new request());
        AddApi(API_SIGNREWARD, new request());
        AddApi(API_MARQUEE, new request());
        AddApi(API_PURCHASESILVER, new request());
        AddApi(API_SEEK, new request());
        AddApi(API_USEITEM, new request());

        // These six requests handle their own failures, so the shared error dialog is not shown
        // for them.
        GetRequest(API_LOGIN).EnableAutoErrorhandle = false;
        GetRequest(API_LOGINPROCESS).EnableAutoErrorhandle = false;
        GetRequest(API_PURCHASE).EnableAutoErrorhandle = false;
        GetRequest(API_PVPPURCHASE).EnableAutoErrorhandle = false;
        GetRequest(API_CREATETEAM).EnableAutoErrorhandle = false;
        GetRequest(API_OFFLINEGAME).EnableAutoErrorhandle = false;

        // Installed on the static field, so it applies to all requests, including ones added
        // later.
        request.autoErrorHandler = autoErrorhandler;

    }

    void Start()
    {
        // Registered in Start, after Awake has built the table. A successful team creation is
        // replayed into the login-process request.
        GetRequest(API_CREATETEAM).AddPostDel(CreateTeamReply);
       
    }
   

    void printUMEvent()
    {

    }

    /// <summary>
    /// Parses errorText into an ErrorVO, logs its code, text and message, closes the wait window
    /// and shows the message in a one-button check window.
    /// </summary>
    void autoErrorhandler(bool isSuccess, string responseText, string errorText)
    {
        if (!string.IsNullOrEmpty(errorText))
        {
            ErrorVO errVO = new ErrorVO(errorText);
            Debug.LogError("ErrorCode: " + errVO.ErrorCode);
            Debug.LogError("ErrorText: " + errVO.ErrorText);
            Debug.LogError("ErrorMsg: " + errVO.ErrorMsg);

            XMain.instance.m_waitForServerWindow.Close();
            XMain.instance.m_checkWindow.Show("連線失敗", errVO.ErrorMsg, "確定", null, null, XCheckWindow.Mode.OKThenClose);
        }
    }

    /// <summary>
    /// Called as API_LOGIN's one-shot callback. A failure or empty text is passed straight to the
    /// login-process request's listeners. Otherwise, a reply whose TeamVO or PlayerVoList is null
    /// counts as a new player: OnNewPlayer runs and the login-process listeners are not called yet,
    /// so its stored one-shot callback keeps waiting.
    /// </summary>
    private void LoginReply(bool isSuccess, string responseText, string errorText)
    {
        Debug.Log("IsSucces: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
        
        if (!isSuccess || string.IsNullOrEmpty(responseText))
        {
            GetRequest(API_LOGINPROCESS).response(isSuccess, responseText, errorText);           
        }
        else
        {
            AuthRespVO authVO = new AuthRespVO();
            authVO.FromJSON(responseText);
            if(authVO.TeamVO == null || authVO.PlayerVoList == null)
            {
                if (OnNewPlayer != null)
                    OnNewPlayer();
            }
            else
                GetRequest(API_LOGINPROCESS).response(isSuccess, responseText, errorText);
        }
    }

    /// <summary>
    /// Completes a login that was held back for a new player. The create-team reply is replayed
    /// through the login-process request, which calls the callback stored by its send; a failed
    /// creation replays nothing.
    /// </summary>
    private void CreateTeamReply(bool isSuccess, string responseText, string errorText)
    {
        if (isSuccess)
        {
            GetRequest(API_LOGINPROCESS).response(isSuccess, responseText, errorText);
        }
    }

    /// <summary>
    /// Serves as the send function for API_LOGINPROCESS. apiName and del are ignored and Params go
    /// to the login request. The result comes back through LoginReply, which decides when to call
    /// the login-process response.
    /// </summary>
    public void LoginProcess(string apiName, Dictionary<string, string> Params, Galtevio.Utils.HttpStringDelegate del)
    {
        GetRequest(API_LOGIN).send(Params, LoginReply);
    }

}
