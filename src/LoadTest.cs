/*
 * Start prints the persistent data path, points AssetBundleLoader at a local bundle folder and
 * calls LoadAllBundle with a null callback. Done queues load tasks for several bundle names, some
 * of them repeated, and each task reports to finished, which prints the name and the result.
 */
using UnityEngine;

public class LoadTest : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		print (Application.persistentDataPath);
		AssetBundleLoader.UrlBase = "file://F:/AssetbundleTool/Assets/BuildTool/BuiltAssetBundles/";
		AssetBundleLoader.Instance.LoadAllBundle(null);
	}

	void Done()
	{
		print ("update assetinfo done");

		AssetBundleLoader.Instance.LoadTask("a1", finished);
		AssetBundleLoader.Instance.LoadTask("a2", finished);
		AssetBundleLoader.Instance.LoadTask("a3", finished);
		AssetBundleLoader.Instance.LoadTask("4g", finished);
		AssetBundleLoader.Instance.LoadTask("a2", finished);
		AssetBundleLoader.Instance.LoadTask("b3", finished);
		AssetBundleLoader.Instance.LoadTask("4g", finished);
		AssetBundleLoader.Instance.LoadTask("f2", finished);
		AssetBundleLoader.Instance.LoadTask("f4", finished);
	}

	void finished(string name, string result, Object obj)
	{
		print (name + " " + result);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
