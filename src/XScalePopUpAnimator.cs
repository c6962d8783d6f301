/*
 * Pops a panel in and out by scaling m_target between 0.01 and 1 while fading the panel's alpha;
 * Awake starts it collapsed and transparent. Both tweens ignore time scale, so they still run
 * while the game is paused.
 */
using UnityEngine;


public class XScalePopUpAnimator : MonoBehaviour {

	public Transform m_target;
	public UIPanel m_panel;

	[System.Serializable]
	public class FadeInfo{
		public float m_time = 0.25f;
		public iTween.EaseType m_easeType = iTween.EaseType.easeOutBack;
	}
	public FadeInfo m_fadeIn;
	public FadeInfo m_fadeOut;


	public void FadeIn(){
		iTween.ScaleTo(m_target.gameObject, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", m_fadeIn.m_time, "easetype", m_fadeIn.m_easeType, 
                "ignoretimescale", true));

		TweenAlpha.Begin(m_panel.gameObject, m_fadeIn.m_time, 1.0f);
	}

	private System.Action _m_OnFinishedDel = null;

	public void FadeOut( System.Action onFinishedCallback){

        // Only one callback is held, so calling FadeOut again before completion replaces it.
        // OnFinished runs it once when the scale tween ends and then clears it.
        _m_OnFinishedDel = onFinishedCallback;

		iTween.ScaleTo(m_target.gameObject, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 0.01f), "time", m_fadeOut.m_time, "easetype", m_fadeOut.m_easeType
			, "ignoretimescale", true
			, "oncomplete", "OnFinished"
			, "oncompletetarget", this.gameObject ));
        

		TweenAlpha.Begin(m_panel.gameObject, m_fadeOut.m_time, 0.0f);
	}

	void Awake(){

		if( m_target != null){
			m_target.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		}

		if( m_panel != null ){
			m_panel.alpha = 0.0f;
		}

	}
		

    void OnFinished()
    {
        if( _m_OnFinishedDel != null )
            _m_OnFinishedDel();

        _m_OnFinishedDel = null;
	}
}
