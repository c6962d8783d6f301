using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads the game's asset bundles from UrlBase and hands out the assets in them by name.
/// UrlBase + "bundles.txt" lists the bundle files, one name a line.
/// </summary>
public class AssetBundleLoader
{
	private const string BUNDLE_LIST = "bundles.txt";

	private static AssetBundleLoader _m_instance;

	public static AssetBundleLoader Instance
	{
		get
		{
			if (_m_instance == null)
				_m_instance = new AssetBundleLoader();
			return _m_instance;
		}
	}

	/// <summary>
	/// Address of the folder holding bundles.txt and the bundles, ending with "/".
	/// </summary>
	public static string UrlBase { get; set; }

	/// <summary>
	/// Told the share of bundles loaded (0..1) after each bundle.
	/// </summary>
	public Action<float> AllBundleProgressListener;

	/// <summary>
	/// Loaded bundles by file name, in load order.
	/// </summary>
	private List<string> m_bundleNames = new List<string>();
	private Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();

	/// <summary>
	/// Carries the download coroutine, since the loader itself is not a component.
	/// </summary>
	private class Runner : MonoBehaviour
	{
	}

	private Runner m_runner;

	/// <summary>
	/// Fetches the bundle list, then every bundle on it not loaded yet, reporting progress after
	/// each; then calls onDone (may be null). Runs over the next frames; a bundle that fails to
	/// download is logged and skipped.
	/// </summary>
	public void LoadAllBundle(Action onDone)
	{
		if (m_runner == null)
		{
			GameObject go = new GameObject("AssetBundleLoader");
			UnityEngine.Object.DontDestroyOnLoad(go);
			m_runner = go.AddComponent<Runner>();
		}
		m_runner.StartCoroutine(loadAllBundle(onDone));
	}

	private IEnumerator loadAllBundle(Action onDone)
	{
		List<string> names = new List<string>();
		WWW listWWW = new WWW(UrlBase + BUNDLE_LIST);
		yield return listWWW;
		if (listWWW.isDone && string.IsNullOrEmpty(listWWW.error))
		{
			foreach (string line in listWWW.text.Split('\n'))
			{
				string name = line.Trim();
				if (name.Length > 0)
					names.Add(name);
			}
		}
		else
		{
			Debug.LogError("AssetBundleLoader: bundle list " + UrlBase + BUNDLE_LIST + " failed: " + listWWW.error);
		}

		int loaded = 0;
		foreach (string name in names)
		{
			if (!m_bundles.ContainsKey(name))
			{
				WWW www = new WWW(UrlBase + name);
				yield return www;
				AssetBundle bundle = (www.isDone && string.IsNullOrEmpty(www.error)) ? www.assetBundle : null;
				if (bundle != null)
				{
					m_bundles.Add(name, bundle);
					m_bundleNames.Add(name);
				}
				else
				{
					Debug.LogError("AssetBundleLoader: bundle " + name + " failed: " + www.error);
				}
			}
			loaded++;
			if (AllBundleProgressListener != null)
				AllBundleProgressListener((float)loaded / names.Count);
		}
		if (names.Count == 0 && AllBundleProgressListener != null)
			AllBundleProgressListener(1f);

		if (onDone != null)
			onDone();
	}

	/// <summary>
	/// Looks the asset up in the loaded bundles and answers cb(name, "ok", asset), or
	/// cb(name, "not found", null) when no bundle holds it.
	/// </summary>
	public void LoadTask(string name, Action<string, string, UnityEngine.Object> cb)
	{
		foreach (string bundleName in m_bundleNames)
		{
			AssetBundle bundle = m_bundles[bundleName];
			if (bundle.Contains(name))
			{
				UnityEngine.Object obj = bundle.Load(name);
				if (cb != null)
					cb(name, "ok", obj);
				return;
			}
		}
		if (cb != null)
			cb(name, "not found", null);
	}
}
