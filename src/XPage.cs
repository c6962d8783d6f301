/*
 * Base for pages that fade in and out: each direction keeps one pending completion callback, and
 * the page's XPageFader, when present, plays the animation and reports back through
 * OnPageFadeFinished.
 */
using UnityEngine;
using System;

public abstract class XPage : MonoBehaviour {
	private Action<XPage> _m_onFadeInFinishedDel;
	private Action<XPage> _m_onFadeOutFinishedDel;
	private XPageFader _m_pageFader;

	public XPageFader m_pFader{
		get{
			return _m_pageFader;
		}
	}
	
	public void FadeIn(Action<XPage> onFadeInFinishedCallback){
		// Starting a fade in discards a pending fade-out callback, so only the latest request's
		// callback runs.
		if(_m_onFadeOutFinishedDel != null){
			_m_onFadeOutFinishedDel = null;
		}
		_m_onFadeInFinishedDel = onFadeInFinishedCallback;
		if(_m_pageFader == null){
			_m_pageFader = GetComponent<XPageFader>();
		}
		if(_m_pageFader != null){
			_m_pageFader.Play(XPageFader.FadeType.FadeIn,OnPageFadeFinished);
		}else{
			// Without a fader the callback runs right away, before FadeIn returns.
			if(_m_onFadeInFinishedDel != null){
				_m_onFadeInFinishedDel.Invoke(this);
			}
			_m_onFadeInFinishedDel = null;
		}
	}
	
	public void FadeOut(Action<XPage> onFadeOutFinishedCallback){
		if(_m_onFadeInFinishedDel != null){
			_m_onFadeInFinishedDel = null;
		}
		_m_onFadeOutFinishedDel = onFadeOutFinishedCallback;
		if(_m_pageFader != null){
			_m_pageFader.Play(XPageFader.FadeType.FadeOut,OnPageFadeFinished);
		}else{
			if(_m_onFadeOutFinishedDel != null){
				_m_onFadeOutFinishedDel.Invoke(this);
			}
			_m_onFadeOutFinishedDel = null;
		}
	}
	
	#region private
	protected void Awake(){
		_m_pageFader = GetComponent<XPageFader>();
	}
	
	private void OnPageFadeFinished(XPageFader.FadeType fadeType){
		// FadeBack completes like FadeIn and FadeForward like FadeOut; each callback is cleared
		// after it runs, so it fires at most once.
		if(fadeType == XPageFader.FadeType.FadeIn){
			if(_m_onFadeInFinishedDel != null){
				_m_onFadeInFinishedDel.Invoke(this);
			}
			_m_onFadeInFinishedDel = null;
		}else if(fadeType == XPageFader.FadeType.FadeOut){
			if(_m_onFadeOutFinishedDel != null){
				_m_onFadeOutFinishedDel.Invoke(this);
			}
			_m_onFadeOutFinishedDel = null;
		}else if(fadeType == XPageFader.FadeType.FadeBack){
			if(_m_onFadeInFinishedDel != null){
				_m_onFadeInFinishedDel.Invoke(this);
			}
			_m_onFadeInFinishedDel = null;
		}else if(fadeType == XPageFader.FadeType.FadeForward){
			if(_m_onFadeOutFinishedDel != null){
				_m_onFadeOutFinishedDel.Invoke(this);
			}
			_m_onFadeOutFinishedDel = null;
		}
	}
	#endregion
	
}
