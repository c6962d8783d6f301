/*
 * Shows a popup that reports patch progress through a slider and a file-count label. Awake shrinks
 * the UI to one-hundredth scale, makes the panel transparent and deactivates the object. Show
 * reactivates it and tweens scale and alpha up. Close tweens both back down, and the object is
 * deactivated only when the iTween scale tween calls OnFinished on completion.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class XPatchingWindow : MonoBehaviour
{
	
	public UISlider m_progress;
	public UILabel m_fileCount;
	public Transform m_ui;
	public AudioClip m_showupClip;
	public AudioClip m_closeClip;
	public float m_timeFadeIn = 0.5f;
	public float m_timeFadeOut = 0.4f;
	
	//-----

	public float progress
	{
		set
		{
			m_progress.sliderValue = value;
		}
	}
	
	public string fileCount
	{
		set
		{
			m_fileCount.text = value;
		}
	}

	public void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			iTween.ScaleTo(m_ui.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", m_timeFadeIn, "easetype", "easeOutBack"));
			TweenAlpha.Begin(gameObject, m_timeFadeIn, 1f);
			if (m_showupClip != null) XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
		}
	}
	
	//-----
	
	public void Close()
	{
		// Close on an inactive window does nothing, so no OnFinished callback is scheduled.
		if (gameObject.activeSelf)
		{
			iTween.ScaleTo(m_ui.gameObject, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 0.01f), "time", m_timeFadeOut, "easetype", "easeInBack", "oncomplete", "OnFinished", "oncompletetarget", gameObject));
			TweenAlpha.Begin(gameObject, m_timeFadeOut, 0f);
		}
	}
	
	//-----
	
	void Awake()
	{
		m_ui.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		gameObject.GetComponent<UIPanel>().alpha = 0f;
		gameObject.SetActive(false);
	}
	
	//-----
	
	void OnFinished()
	{
		gameObject.SetActive(false);
	}
	
	//-----
}
