/*
 * Logs in and registers against a server API, and keeps the resulting auth token in both
 * PlayerPrefs and ApiUtils. Each public entry point builds form data, stores the caller's reply
 * delegate in a field for that flow, and starts an ApiUtils.CallApi coroutine. The matching
 * private callback parses the response, records login state and auth type, then invokes the stored
 * delegate. Login chooses a flow in priority order: Facebook when Params has "FBLogin", else a
 * saved token, else device-based fast registration when "FastLogin" is given. A second call of the
 * same flow before the first completes replaces the stored delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using Galtevio.Utils;
using ServerUtils.VO;


public class LoginManager : MonoBehaviour 
{

	// ===========================================================
	// Constants
	// ===========================================================
	private const string API_LOGINACCOUNT	= "loginaccount";
	/// <summary>
	/// Endpoint names passed to ApiUtils.CallApi; each is paired with one callback below.
	/// </summary>
	private const string API_AUTH			= "api/auth";
	private const string API_LOGINFACEBOOK	= "loginfacebook";
	private const string API_REGISTERACCOUNT= "registeraccount";
	private const string API_REGISTERFAST	= "registerfast";
	// ===========================================================
	// Fields
	// ===========================================================	
	
	private HttpStringDelegate _FastLoginReply;
	/// <summary>
	/// Each reply delegate is set when its request starts and read by the matching callback, which
	/// usually clears it after calling so a later response can't reach an earlier caller.
	/// </summary>
	private HttpStringDelegate _registerReply;
	private HttpStringDelegate _loginByAccountReply;
	private HttpStringDelegate _loginFastReply;
	private HttpStringDelegate _loginByAuthTokenReply;
	private HttpStringDelegate _loginByFacebookReply;
	
	/// <summary>
	/// Set to true only by the three login callbacks after a successful response; nothing here sets
	/// it back to false.
	/// </summary>
	private bool _blogin;
	public bool bLogin
	{
		get{return _blogin;}
	}
	
	/// <summary>
	/// The numeric values are persisted under "LastAuthType", so reordering members changes how
	/// saved values read back.
	/// </summary>
	public	enum authType
	{
		NONE = 0,
		FAST,
		ACCOUNT,
		FB,
	};
	
	/// <summary>
	/// Stays NONE until a login callback maps the server's user record through _GetAuthType.
	/// </summary>
	private authType _authType;

	/// <summary>
	/// Filled from the Facebook SDK after a successful Facebook login, then sent to the server as
	/// facebookid and accesstoken.
	/// </summary>
	public string FBToken = string.Empty;
	public string FBUserID = string.Empty;

	// ===========================================================
	// Methods for/from SuperClass/Interfaces
	// ===========================================================
		
	void Awake()
	{
	}
	
	void Start () 
	{
	}
	
	void OnDestroy()
	{
	}

	public authType AuthType
	{
		get{return _authType;}
	}

	private authType _lastAuthType = authType.FAST;

	public authType LastAuthType
	{
		get{
			// Falls back to FAST when nothing was saved, for example before any login has
			// completed on this device.
			return (PlayerPrefs.HasKey("LastAuthType")? (authType)PlayerPrefs.GetInt("LastAuthType") : authType.FAST);
		}
	}


	/// <summary>
	/// Checks device first, then account, then Facebook; a record matching none of them yields
	/// NONE.
	/// </summary>
	private authType _GetAuthType(UserVO uVo)
	{
		if(uVo.IsAuthTypeDevice())
		{
			return authType.FAST;
		}
		else if(uVo.IsAuthTypeAccount() )
		{
			return authType.ACCOUNT;
		}
		else if(uVo.IsAuthTypeFacebook() )
		{
			return authType.FB;
		}

		return authType.NONE;
	}
	
	// ===========================================================
	// Methods
	// ===========================================================
	public void Login(string apiName, Dictionary<string, string> Params, HttpStringDelegate reply)
	{
		// Facebook takes precedence; otherwise a stored token is reused, and "FastLogin" registers
		// the device only when no token is saved. If no branch matches, reply is never called.
		if(Params.ContainsKey("FBLogin") )
		{
			_loginByFacebookReply = reply;
			LoginToFacebook();
		}
		else if( PlayerPrefs.HasKey("authtoken") )
		{
			_FastLoginReply = reply;
			// Pushes the saved token to ApiUtils before the auth call; LoginByAuthToken then reads
			// the same token back from PlayerPrefs.
			SetAuthToken(PlayerPrefs.GetString("authtoken"));
  			LoginByAuthToken(_FastLoginReply);
		}
		else if(Params.ContainsKey("FastLogin") )
		{
			_FastLoginReply = reply;
            // _registerFastReply is passed in as the register reply, so regCB runs first and then
            // forwards the result to it.
            FastRegister("noname", _registerFastReply);
		}
	}

	/// <summary>
	/// Completes the fast-login path. On failure or an empty body it passes the result to the
	/// waiting caller and clears it. On success it stores the returned token, which regCB has
	/// already stored once, and forwards the result.
	/// </summary>
	private void _registerFastReply(bool isSuccess, string responseText, string errorText)
	{
		Debug.Log ("IsSuccess: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
		if(!isSuccess || string.IsNullOrEmpty(responseText)==true)
		{
			if(_FastLoginReply!=null)
			{
				_FastLoginReply(isSuccess, responseText, errorText);
				_FastLoginReply = null;
			}
			return;
		}

		// Demo for resolving responseText
		AuthRespVO authRespVo = new AuthRespVO();
		authRespVo.FromJSON ( responseText );

		UserVO userVo = authRespVo.UserVO;
		Debug.Log ("FastRegister Success!");
		Debug.Log ("UserID: " + userVo.UserID);
		Debug.Log ("Auth Token received: " + !string.IsNullOrEmpty(userVo.AuthToken));
		SetAuthToken(userVo.AuthToken);

		if(_FastLoginReply!=null)
			_FastLoginReply (isSuccess, responseText, errorText);
	}

	/// <summary>
	/// Register and FastRegister share _registerReply, so only the most recent register call's
	/// reply receives regCB's result.
	/// </summary>
	public void Register(string accountName, string password, string nickName, HttpStringDelegate reply )
	{
		Dictionary<string, string> formData = new Dictionary<string, string>();
		formData.Add("userid", accountName);
		formData.Add("password", password);
		formData.Add("name", nickName);
		_registerReply = reply;
		StartCoroutine( ApiUtils.CallApi(API_REGISTERACCOUNT, formData, regCB) );
	}
	
	public void FastRegister(string nickName, HttpStringDelegate reply)
	{
		Dictionary<string, string> formData = new Dictionary<string, string>();
		// The device identifier serves as the account id, so repeated calls on the same device
		// send the same userid.
		formData.Add("userid", SystemInfo.deviceUniqueIdentifier );
		formData.Add("password", "123");	//FastRegister designate a fixed PW for login
		formData.Add("name", nickName);
		_registerReply = reply;
		StartCoroutine( ApiUtils.CallApi(API_REGISTERFAST, formData, regCB) );
	}
	
	public void LoginByAccount(string accountName, string password, HttpStringDelegate reply)
	{
		Dictionary<string, string> formData = new Dictionary<string, string>();
		formData.Add("userid", accountName);
		formData.Add("password", password);		
		_loginByAccountReply = reply;
		StartCoroutine( ApiUtils.CallApi(API_LOGINACCOUNT, formData, loginCB) );
	}
	
	/// <summary>
	/// Sends the saved token under the "user" field; with no saved token, an empty string is sent.
	/// </summary>
	public void LoginByAuthToken(HttpStringDelegate reply)
	{
		string token = string.Empty;
		if(PlayerPrefs.HasKey("authtoken"))
		{
			token = PlayerPrefs.GetString("authtoken");		
		}
		
		Dictionary<string, string> formData = new Dictionary<string, string>();
		formData.Add("user", token);
		_loginByAuthTokenReply = reply;
		StartCoroutine( ApiUtils.CallApi(API_AUTH, formData, loginauthCB) );
	}
	
	public void LoginToFacebook()
	{
		// Load Util.FacebookMain
		FacebookMain.Instance.LoginCallback = _FBMainLogCB;
		FacebookMain.Instance.Login();
	}
	
	/// <summary>
	/// On SDK success it forwards the Facebook user id and access token to the server. On failure
	/// it reports straight to the Facebook reply without making a server call.
	/// </summary>
	private void _FBMainLogCB(bool success, string msg)
	{
		if(success)
		{
			FBToken = Facebook.instance.accessToken;
			FBUserID = FacebookMain.Instance.UserID;
			
			Dictionary<string, string> formData = new Dictionary<string, string>();
			formData.Add("facebookid", FBUserID);
			formData.Add("accesstoken", FBToken);
			
			StartCoroutine(ApiUtils.CallApi(API_LOGINFACEBOOK, formData, loginFBCB));
		}
		else
		{
			if(_loginByFacebookReply!=null)
				_loginByFacebookReply (false, string.Empty, "LoginToFacebook : fail.");
		}
	}
	
	private void loginCB(bool isSuccess, string responseText, string errorText)
	{ 
		Debug.Log ("IsSuccess: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
		
		// On failure or an empty body, nothing is stored, but the caller still receives the raw
		// result below.
		if(!isSuccess || string.IsNullOrEmpty(responseText)==true)
		{
		}
		else
		{
			// Demo for resolving responseText
			AuthRespVO authRespVo = new AuthRespVO();
			authRespVo.FromJSON ( responseText );
			
			UserVO userVo = authRespVo.UserVO;
			Debug.Log ("LoginByAccount Success!");
			Debug.Log ("UserID: " + userVo.UserID);
			
			//savetoPlayerPrefs
			PlayerPrefs.SetString("authtoken", userVo.AuthToken);
			_blogin = true;
			_authType = _GetAuthType(userVo);
			SetLastAuthType(_authType);
			SetAuthToken(userVo.AuthToken);
		}

		if(_loginByAccountReply!=null)
		{
			_loginByAccountReply(isSuccess, responseText, errorText);
			_loginByAccountReply = null;
		}
	}
	
	private void loginauthCB(bool isSuccess, string responseText, string errorText)
	{
		Debug.Log ("IsSuccess: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
		
		// Follows the same pattern as loginCB: failures skip the state changes but still reach the
		// caller.
		if(!isSuccess || string.IsNullOrEmpty(responseText)==true)
		{
		}
		else
		{
			// Demo for resolving responseText
			AuthRespVO authRespVo = new AuthRespVO();
			authRespVo.FromJSON ( responseText );
			
			UserVO userVo = authRespVo.UserVO;
			Debug.Log ("LoginByAuthToken Success!");
			Debug.Log ("Auth Token received: " + !string.IsNullOrEmpty(userVo.AuthToken));
			
			_blogin = true;
			_authType = _GetAuthType(userVo);
			SetAuthToken(userVo.AuthToken);
			SetLastAuthType(_authType);
		}

		if(_loginByAuthTokenReply!=null)
		{
			_loginByAuthTokenReply(isSuccess, responseText, errorText);
			_loginByAuthTokenReply = null;
		}
	}
	
	private void loginFBCB(bool isSuccess, string responseText, string errorText)
	{
		Debug.Log ("IsSucces: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
		
		// Only isSuccess is checked here, and the body is parsed with LoginFacebookRespVO rather
		// than AuthRespVO.
		if(isSuccess)
		{
			// Demo for resolving responseText
			LoginFacebookRespVO loginFbRespVo = new LoginFacebookRespVO();
			loginFbRespVo.FromJSON ( responseText );
			
			UserVO userVo = loginFbRespVo.UserVO;
			Debug.Log ("LoginByFacebook Success!");
			_blogin = true;
			_authType = _GetAuthType(userVo);
			SetAuthToken(userVo.AuthToken);
			SetLastAuthType(_authType);
		}

		if(_loginByFacebookReply!=null)
		{
			_loginByFacebookReply(isSuccess, responseText, errorText);
			_loginByFacebookReply = null;
		}
	}
	
	/// <summary>
	/// Shared by Register and FastRegister. On success it only stores the token, without setting
	/// bLogin or the auth type.
	/// </summary>
	private void regCB(bool isSuccess, string responseText, string errorText)
	{
		Debug.Log ("IsSuccess: " + isSuccess + ", ResponseText: " + responseText + ", ErrorText: " + errorText);
		
		if(!isSuccess || string.IsNullOrEmpty(responseText)==true)
		{
		}
		else
		{
			// Demo for resolving responseText
			AuthRespVO authRespVo = new AuthRespVO();
			authRespVo.FromJSON ( responseText );
			
			UserVO userVo = authRespVo.UserVO;
			SetAuthToken(userVo.AuthToken);
		}

		if(_registerReply!=null)
		{
			_registerReply(isSuccess, responseText, errorText);
			_registerReply = null;
		}
	}	
	
	/// <summary>
	/// Keeps PlayerPrefs and ApiUtils in step, so later calls and later launches use the same
	/// token.
	/// </summary>
	private void SetAuthToken(string token)
	{
		PlayerPrefs.SetString("authtoken", token);
		ApiUtils.SetAuthToken(token);
	}
	
	/// <summary>
	/// Clears both copies of the token; afterwards Login no longer takes the saved-token branch.
	/// </summary>
	public void RemoveAuthToken()
	{
		PlayerPrefs.DeleteKey("authtoken");
		ApiUtils.SetAuthToken(null);
	}
	
	private void SetLastAuthType(authType at)
	{
		PlayerPrefs.SetInt("LastAuthType",(int)at);
	}

	public void RemoveLastAuthType()
	{
		// Once the key is deleted, LastAuthType reports FAST again.
		PlayerPrefs.DeleteKey("LastAuthType");
	}
}
