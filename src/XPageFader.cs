/*
 * Plays a page's fade by starting every animator in the matching set and counting their
 * completions; when the count reaches zero, every delegate gathered by Play is invoked with the
 * fade type and the list is cleared.
 */
using UnityEngine;

[AddComponentMenu("CocosPlay/PageAnimator/PageFader")]
public class XPageFader : MonoBehaviour {
	public enum FadeType {
		FadeIn = 0,
		FadeOut,
		FadeBack,
		FadeForward
	};
	
	public delegate void OnFinished(FadeType fadeType);
	public OnFinished m_onFinishedDel;
	
	//管理Animators.即page上的所有animator
	public XPageAnimator[] m_pageFadeInAnimators; //表示page的淡入做的动画（基于uipanel或者是position等）
	public XPageAnimator[] m_pageFadeOutAnimators;
	
	private int _m_pageAnimatorCount = 0;
	
	private FadeType _m_curFadeType;


	public void Play(FadeType fadeType, OnFinished del){
		if(del != null){
			m_onFinishedDel += del;
		}
		_m_curFadeType = fadeType;

		// FadeIn and FadeBack use the fade-in set, FadeOut and FadeForward the fade-out set; with
		// three animators the delegates fire on the third finish, and with an empty set they fire
		// at once below.
		if(_m_curFadeType == FadeType.FadeIn || _m_curFadeType == FadeType.FadeBack){
			_m_pageAnimatorCount = m_pageFadeInAnimators.Length;
			foreach(XPageAnimator animator in m_pageFadeInAnimators){
				animator.Play(fadeType, OnPageAnimatorFinished);
			}
		}else if(_m_curFadeType == FadeType.FadeOut || _m_curFadeType == FadeType.FadeForward){
			_m_pageAnimatorCount = m_pageFadeOutAnimators.Length;
			foreach(XPageAnimator animator in m_pageFadeOutAnimators){
				animator.Play(fadeType, OnPageAnimatorFinished);
			}
		}
		if(_m_pageAnimatorCount == 0){
			if(m_onFinishedDel != null){
				m_onFinishedDel.Invoke(_m_curFadeType);
			}
			m_onFinishedDel = null;
		}
	}

	#region private
	private void OnPageAnimatorFinished(){
		_m_pageAnimatorCount -- ;
		if(_m_pageAnimatorCount == 0){
			if(m_onFinishedDel != null){
				m_onFinishedDel.Invoke(_m_curFadeType);
			}
			m_onFinishedDel = null;
		}
	}
	#endregion
}
