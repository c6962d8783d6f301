/*
 * Turns a UniWebView component on the same GameObject into a bulletin popup, reachable through a
 * static Instance that Awake sets. Awake caches the web view and subscribes to its message,
 * load-begin and load-complete events, and OnDestroy unsubscribes from them. SetWebView configures
 * the view, clears loadSuccess and starts a load. The load-complete handler sets loadSuccess when
 * the load succeeds and passes the result on to LoadComplete. Show and Close do nothing until a
 * load has succeeded; after that they toggle the view, notify OnShow and run the popup animator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletinWindow : MonoBehaviour 
{
	public System.Action<UniWebView, string> LoadBegin;	//< 開始表單載入時所呼叫的代理函式。
	public System.Action<UniWebView, bool, string> LoadComplete;	//< 表單載入完畢時所呼叫的代理函式。
	public System.Action<bool> OnShow;
	public Vector2 frameOffset = Vector2.zero;
	bool loadSuccess = false;
	UniWebView webView;

	/// <summary>
	/// Awake assigns this field, so if several BulletinWindow objects wake, Instance refers to the
	/// last one.
	/// </summary>
	private static BulletinWindow _instance;
	public static BulletinWindow Instance
	{
		get{ return _instance; }
	}

	void Awake()
	{
		_instance = this;
		webView =  gameObject.GetComponent<UniWebView>();
		initial();
	}

	// Use this for initialization
	void Start () 
	{
	}

	public bool Active
	{
		get
		{
			return gameObject.activeSelf;
		}
	}

	void initial()
	{
		webView.OnReceivedMessage += ReceivedMessageDelegate;
		webView.OnLoadBegin += LoadBeginDelegate;
		webView.OnLoadComplete += LoadCompleteDelegate;
	}

	void OnDestroy()
	{
		webView.OnReceivedMessage -= ReceivedMessageDelegate;
		webView.OnLoadBegin -= LoadBeginDelegate;
		webView.OnLoadComplete -= LoadCompleteDelegate;
	}

	public void SetWebView(string url)
	{//https://developer.uniwebview.com/document/#expand
		// 背景透過。
		webView.backButtonEnable = false;
		webView.SetTransparentBackground(true);
		// Loading中不要顯示spinner
		webView.SetShowSpinnerWhenLoading(false);
		// 自動show。
		webView.autoShowWhenLoadComplete = false;

		// 先把畫面大小重設。
		SizeSetup ();

		webView.url = url;
		Debug.Log ("uniweb Load : "+url);

		// This is cleared before Load so that Show and Close stay inert until this page reports
		// success.
		loadSuccess = false;
		webView.Load();
	}

	// 開始表單載入時所呼叫的代理函式。
	void LoadBeginDelegate (UniWebView webView, string loadingUrl) 
	{
		if (LoadBegin != null) {
			LoadBegin.Invoke(webView, loadingUrl);
		}
	}

	// 表單載入完畢時所呼叫的代理函式。
	void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage) 
	{
		// A failed load leaves loadSuccess false, so a later Show call returns without showing
		// anything.
		if (success) {
			Debug.Log ("[WebView] Loading Complete");
			loadSuccess = true;
		} else {
			Debug.LogError ("[WebView] Loading Error, Error Message : " + errorMessage);
		}

		if (LoadComplete != null) {
			LoadComplete.Invoke(webView, success, errorMessage);
		}
	}

	public void SizeSetup()
	{
		// The scale is screen height over 1136, or over 960 on shorter screens. For example, a
		// height of 2272 gives s=2 and top=140, and a height of 800 gives s≈0.833 and
		// top=ceil(58.3)=59.
		float s = 0.19f;
		double indent = 0.1;
		if(Screen.height>=1136)
			s = Screen.height / 1136.0f;
		else 
			s = Screen.height / 960.0f;
		
		int top = System.Convert.ToInt32(Math.Ceiling(s * 70));
		int bottom = 0;
		int left = 0;
		int right = 0;

		webView.insets = new UniWebViewEdgeInsets (top, left, bottom, right);
	}

	public void Show()
	{
		if (!loadSuccess)
			return;
		
		if (this.OnShow != null) {
			this.OnShow(true);
		}
		Debug.Log ("uniweb show");
		webView.Show ();
		GetComponent<XScalePopUpAnimator> ().FadeIn ();
	}

	public void Close()
	{
		if (!loadSuccess)
			return;
		if (this.OnShow != null) {
			this.OnShow(false);
		}
		XMain.instance.SendAnalyticsEvent (XMain.AnalyticType.OnClick, "Close_BulletinWindow");
		webView.Hide ();
		GetComponent<XScalePopUpAnimator> ().FadeOut (null);
	}

	//<＜網頁接收到訊息時所呼叫的代理函式。
	void ReceivedMessageDelegate(UniWebView view, UniWebViewMessage message) 
	{
		Debug.Log(message.path);
		Debug.Log("scheme:" + message.scheme);
		Debug.Log("RAW:" + message.rawMessage);

		Debug.Log("args:");
		foreach(KeyValuePair<string,string> attribute in message.args) 
		{
			Debug.Log(attribute.Key + ":" + attribute.Value);
		}

		// Messages are dispatched by path: close hides the view, open may launch a URL, go reads a
		// scene name, and any other path throws NotSupportedException.
		if ("close".Equals(message.path)) 
		{
			view.Hide();
		} 
		else if ("open".Equals(message.path)) 
		{
			bool isContainUrlKey = message.args.ContainsKey("url");
			if (isContainUrlKey) 
			{
				string targetUrl = message.args["url"];
				// Only absolute http or https URLs reach Application.OpenURL, and anything else is
				// logged as ignored.
				if (IsBrowserUrl(targetUrl))
				{
					Application.OpenURL(targetUrl);
				}
				else
				{
					Debug.LogWarning("[WebView] Ignored open url: " + targetUrl);
				}
			}
		}
		else if ("go".Equals(message.path)) 
		{
			// 場景名稱。
			bool isContainSceneKey = message.args.ContainsKey("scene");
			if(isContainSceneKey)
			{
				string sceneName = message.args["scene"];
			}
		}
		else
		{
			throw new System.NotSupportedException("Unknown Path: " + message.path);
		}
	}

	private static bool IsBrowserUrl(string url)
	{
		Uri uri;
		// Null, empty, relative or unparsable strings return false, and so do absolute URIs with
		// other schemes, such as file.
		if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
			return false;
		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
	}
}
