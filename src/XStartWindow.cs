/*
 * Start screen that keeps its panel fully opaque on Awake and shows the bundle version with a
 * suffix. It reveals its button on Show, fades out before deactivating on Close, and the bottom
 * banner opens a web page.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Galtevio.Utils;

public class XStartWindow : MonoBehaviour
{
	public GameObject but;
    public UILabel Version;
	public float m_timeFadeOut = 0.4f;
	
	//-----
	
	public void Close()
	{
		TweenAlpha ta = TweenAlpha.Begin(gameObject, m_timeFadeOut, 0f);
		ta.AddOnFinished(OnFinished);
	}
	
	//-----
	
	public void Show()
	{
		but.SetActive(true);
	}
	
	//-----
	
	void Awake()
	{
		gameObject.GetComponent<UIPanel>().alpha = 1f;
        Version.text = SysUtils.BundleVersion() + "a";
	}
	
	//-----
	
	void OnFinished()
	{
		gameObject.SetActive(false);
	}

    //-----

    public void OnBottomBannerClick()
    {
        Application.OpenURL("https://www.facebook.com/examplegamestudio");
    }
}
