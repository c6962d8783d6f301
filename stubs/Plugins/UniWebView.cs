// Replacement for UniWebView (UniWebView, UniWebViewMessage, UniWebViewEdgeInsets): a plain web-view stand-in written from this project's callers. It fetches the page over HTTP and reports the load; nothing is displayed. The host (or a test) delivers a tapped `uniwebview://` link through ReceiveLink.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	public override string ToString() { return "[top: " + top + ", left: " + left + ", bottom: " + bottom + ", right: " + right + "]"; }
}

/// <summary>A link the page asked the game to handle, as `scheme://path?key=value&amp;k2=v2`.</summary>
public class UniWebViewMessage
{
	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }

	public UniWebViewMessage(string rawMessage)
	{
		this.rawMessage = rawMessage;
		args = new Dictionary<string, string>();
		string rest = rawMessage ?? "";
		int sep = rest.IndexOf("://", StringComparison.Ordinal);
		scheme = sep >= 0 ? rest.Substring(0, sep) : "";
		rest = sep >= 0 ? rest.Substring(sep + 3) : rest;
		int q = rest.IndexOf('?');
		path = Uri.UnescapeDataString(q >= 0 ? rest.Substring(0, q) : rest);
		if (q < 0)
			return;
		foreach (string pair in rest.Substring(q + 1).Split('&'))
		{
			if (pair.Length == 0)
				continue;
			int eq = pair.IndexOf('=');
			string key = Uri.UnescapeDataString(eq >= 0 ? pair.Substring(0, eq) : pair);
			string val = eq >= 0 ? Uri.UnescapeDataString(pair.Substring(eq + 1)) : "";
			args[key] = val;
		}
	}
}

public class UniWebView : MonoBehaviour
{
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

	public event ReceivedMessageDelegate OnReceivedMessage;
	public event LoadBeginDelegate OnLoadBegin;
	public event LoadCompleteDelegate OnLoadComplete;

	static readonly List<UniWebView> s_live = new List<UniWebView>();

	/// <summary>The web view last loaded or shown (the one a tapped link goes to).</summary>
	public static UniWebView Current { get; private set; }
	public static IList<UniWebView> All { get { return s_live.AsReadOnly(); } }

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public bool backButtonEnable = true;
	public bool autoShowWhenLoadComplete = false;

	public bool IsShowing { get; private set; }
	public bool IsLoading { get; private set; }
	public bool TransparentBackground { get; private set; }
	public bool ShowSpinnerWhenLoading { get; private set; } = true;
	/// <summary>Body of the last page loaded.</summary>
	public string PageText { get; private set; }

	void Awake() { if (!s_live.Contains(this)) s_live.Add(this); }

	void OnDestroy()
	{
		s_live.Remove(this);
		if (Current == this)
			Current = s_live.Count > 0 ? s_live[s_live.Count - 1] : null;
	}

	public void SetTransparentBackground(bool transparent) { TransparentBackground = transparent; }
	public void SetShowSpinnerWhenLoading(bool show) { ShowSpinnerWhenLoading = show; }

	/// <summary>Loads <see cref="url"/>; like a real web view the result comes in a later frame.</summary>
	public void Load()
	{
		Current = this;
		IsLoading = true;
		if (gameObject.activeInHierarchy)
			StartCoroutine(LoadRoutine(url, true));
		else
		{
			IEnumerator run = LoadRoutine(url, false);
			while (run.MoveNext()) { }
		}
	}

	public void Load(string aUrl)
	{
		url = aUrl;
		Load();
	}

	IEnumerator LoadRoutine(string loadUrl, bool wait)
	{
		if (wait)
			yield return null;
		if (OnLoadBegin != null)
			OnLoadBegin(this, loadUrl);
		string error;
		try
		{
			WWW www = new WWW(loadUrl);
			error = www.error;
			PageText = string.IsNullOrEmpty(error) ? www.text : null;
		}
		catch (Exception e)
		{
			error = e.Message;
			PageText = null;
		}
		IsLoading = false;
		bool success = string.IsNullOrEmpty(error);
		if (OnLoadComplete != null)
			OnLoadComplete(this, success, success ? null : error);
		if (success && autoShowWhenLoadComplete)
			Show();
	}

	public void Show()
	{
		Current = this;
		IsShowing = true;
	}

	public void Hide()
	{
		IsShowing = false;
	}

	/// <summary>Delivers a link tapped in the page (e.g. `uniwebview://close`) as OnReceivedMessage.</summary>
	public void ReceiveLink(string rawMessage)
	{
		UniWebViewMessage message = new UniWebViewMessage(rawMessage);
		if (OnReceivedMessage != null)
			OnReceivedMessage(this, message);
	}
}
