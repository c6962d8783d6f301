/*
 * Moves a page's GameObject between two local positions for XPageFader: fade in and back go to
 * m_fadeIn.m_pos, fade out and forward go to m_fadeOut.m_pos, and the iTween completion invokes
 * and clears the stored callbacks.
 */
using UnityEngine;

[AddComponentMenu("CocosPlay/PageAnimator/PagePositionAnimator")]
public class XPagePositionAnimator : XPageAnimator {
	[System.Serializable]
	public class FadeStruct {
		public float m_delay = 0;
		public float m_time = 1;
		public Vector3 m_pos = Vector3.zero;
		
		public iTween.EaseType m_easeType = iTween.EaseType.linear;
	}
	
	#region outside variables setting
	public FadeStruct m_fadeIn;
	public FadeStruct m_fadeOut;

	public bool m_initial = true;
	
	private FadeStruct _m_temp;
	private bool _m_isFinished = true;
	#endregion
	
	#region Animator API
	public override bool isEnd (XPageFader.FadeType fadeType){
		if(fadeType == XPageFader.FadeType.FadeIn || fadeType == XPageFader.FadeType.FadeBack){
			// Compares local position with Unity's Vector3 equality, which allows a tiny
			// tolerance; any type other than FadeIn or FadeBack is checked against the fade-out
			// position.
			if(transform.localPosition == m_fadeIn.m_pos){
				return true;
			}else{
				return false;
			}
		}else{
			if(transform.localPosition == m_fadeOut.m_pos){
				return true;
			}else{
				return false;
			}
		}
	}
	

	public override void Play (XPageFader.FadeType fadeType, XPageAnimator.OnFinished del)
	{
		if(del != null){
			_m_onFinishedDel += del;
		}
		if(fadeType == XPageFader.FadeType.FadeIn || fadeType == XPageFader.FadeType.FadeBack){
			_m_temp = m_fadeIn;
		}else if(fadeType == XPageFader.FadeType.FadeOut || fadeType == XPageFader.FadeType.FadeForward){
			_m_temp = m_fadeOut;
		}
		_m_isFinished = true;
		//play the position-change-animation
		iTween.MoveTo(gameObject, iTween.Hash("position",_m_temp.m_pos, "time",_m_temp.m_time, "delay",_m_temp.m_delay, "easetype",_m_temp.m_easeType,"islocal", true, "oncomplete","OnFadeFinished","oncompletetarget",gameObject));
	}
	
	public override void Stop ()
	{
		iTween.Stop(gameObject);
	}
	#endregion

	#region private
	private void Awake(){
		// Placing the object at its fade-out position at wake gives the first fade in a fixed
		// start.
		if(m_initial){
			transform.localPosition = m_fadeOut.m_pos;
		}
	}

	
	private void OnFadeFinished (){
		_m_isFinished = false;
		if(_m_onFinishedDel != null){
			_m_onFinishedDel.Invoke();
		}
		_m_onFinishedDel = null;

	}
	#endregion
	
}
