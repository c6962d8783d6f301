/*
 * Fades a UIPanel's alpha for XPageFader: Play tweens from the current alpha to the in or out
 * target, each tween update writes the panel alpha, and completion invokes and clears the stored
 * callbacks.
 */
using UnityEngine;
using System;

[AddComponentMenu("CocosPlay/PageAnimator/PagePanelAlphaAnimator")]
public class XPagePanelAlphaAnimator : XPageAnimator {

	[System.Serializable]
	public class XFadeStruct {
		public float m_delay = 0;
		public float m_time = 1;
		public float m_aplha = 1;
		public iTween.EaseType m_easeType = iTween.EaseType.linear;
	}
	
	public XFadeStruct m_fadeIn;
	public XFadeStruct m_fadeOut;
	
	public bool m_initial = true;
	
	private UIPanel _m_panel;
	
	private float _m_lastAlpha = -1;
	
	private XFadeStruct _m_temp;
	
	#region API
	public override bool isEnd(XPageFader.FadeType fadeType){
		// With no UIPanel it reports done, matching Play, which then calls the callback directly.
		if(_m_panel != null){
			if(fadeType == XPageFader.FadeType.FadeOut || fadeType == XPageFader.FadeType.FadeForward){
				if(_m_panel.alpha == m_fadeOut.m_aplha){
					return true;
				}else{
					return false;
				}
			}else if(fadeType == XPageFader.FadeType.FadeIn || fadeType == XPageFader.FadeType.FadeBack){
				if(_m_panel.alpha == m_fadeIn.m_aplha){
					return true;
				}else{
					return false;
				}
			}
		}
		return true;
	}
	
	
	
	public override void Play(XPageFader.FadeType fadeType, OnFinished del){
		if(_m_panel != null){
			if(del != null){
				_m_onFinishedDel += del;
			}
			if(fadeType == XPageFader.FadeType.FadeIn || fadeType == XPageFader.FadeType.FadeBack){
				_m_temp = m_fadeIn;
			}else if(fadeType ==XPageFader.FadeType.FadeOut ||fadeType == XPageFader.FadeType.FadeForward){
				_m_temp = m_fadeOut;
			}
			// iTween calls OnTweenUpdateCallback and OnTweenFinished by name on this GameObject,
			// so renaming them stops the updates or the completion report; starting from the
			// current alpha lets an interrupted fade continue from where it stopped.
			iTween.ValueTo(gameObject, iTween.Hash ("from", _m_panel.alpha , "to",_m_temp.m_aplha, "time",_m_temp.m_time, "delay",_m_temp.m_delay, "easetype",_m_temp.m_easeType, "oncompletetarget",gameObject, "oncomplete","OnTweenFinished","onupdatetarget",gameObject,"onupdate","OnTweenUpdateCallback"));
		}else{
			if(del != null){
				del.Invoke();
			}
		}
	}
	
	public override void Stop(){
		iTween.Stop(gameObject);
	}
	#endregion
	
	#region private
	private void Awake(){
		_m_panel = GetComponent<UIPanel>();
		// Starts the panel at its fade-out alpha, so the page begins in its faded-out state until
		// its first fade in.
		if(m_initial){
			_m_panel.alpha = m_fadeOut.m_aplha;
		}
	}

	
	protected void OnTweenFinished(){
		if(_m_temp != null){
			_m_lastAlpha = _m_temp.m_aplha;
		}
		if(_m_onFinishedDel != null){
			_m_onFinishedDel.Invoke();
		}
		_m_onFinishedDel = null;
	}
	
	private void OnTweenUpdateCallback(float alpha){ 
		_m_panel.alpha = alpha;
	}
	#endregion
}
