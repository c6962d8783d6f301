/*
 * Moves a page's local position for four fade types using iTween. Play picks the XFadeStruct for
 * the type, stops running tweens on the object and starts a MoveTo to that struct's end. On
 * completion iTween calls OnTweenFinished, which records the end in _m_lastPos and fires then
 * clears the delegate. isEnd compares _m_lastPos with a type's end point.
 */
using System;
using UnityEngine;

public class XPageMoveAnimator : XPageAnimator
{
    [Serializable]
    public class XFadeStruct
    {
		public float m_delay;
		
        public Vector3 begin;
        public Vector3 end;
        public float m_duration = 1.0f;
        public iTween.EaseType m_easeType = iTween.EaseType.linear;        
    }
    public XFadeStruct m_fadeIn;
    public XFadeStruct m_fadeOut;
	public XFadeStruct m_fadeBack;
	public XFadeStruct m_fadeForward;

    /// <summary>
    /// Holds the struct chosen by the last Play; a fadeType matching no branch leaves the previous
    /// choice.
    /// </summary>
    XFadeStruct _m_temp;

	/// <summary>
	/// Seeded with the starting local position in Awake and changed only when a tween completes, so
	/// a Stop keeps the last completed end.
	/// </summary>
	Vector3 _m_lastPos = Vector3.zero;

    public override bool isEnd(XPageFader.FadeType fadeType)
    {
		// Unity's Vector3 == compares approximately, so tiny float differences still count as the
		// same end.
		if( fadeType == XPageFader.FadeType.FadeIn)
		{
			if( _m_lastPos == m_fadeIn.end )
			{
				return true;
			}
			return false;
		}
		else if(fadeType == XPageFader.FadeType.FadeOut)
		{
			if( _m_lastPos == m_fadeOut.end )
			{
				return true;
			}
			return false;
		}
		else if(fadeType == XPageFader.FadeType.FadeBack)
		{
			if( _m_lastPos == m_fadeBack.end )
			{
				return true;
			}
			return false;
		}
		else if(fadeType == XPageFader.FadeType.FadeForward)
		{
			if( _m_lastPos == m_fadeForward.end )
			{
				return true;
			}
			return false;
		}
		return false;
    }

    public override void Play(XPageFader.FadeType fadeType, OnFinished del)
    {
		if(del != null)
		{
			// Delegates combine: a second Play before completion keeps the first callback, and
			// both fire when the new tween finishes.
			_m_onFinishedDel += del;
		}

		if (fadeType == XPageFader.FadeType.FadeIn)
        {
            _m_temp = m_fadeIn;
        }
        else if (fadeType == XPageFader.FadeType.FadeOut)
        {
            _m_temp = m_fadeOut;
        }
		else if (fadeType == XPageFader.FadeType.FadeBack)
		{
			_m_temp = m_fadeBack;
		}
		else if (fadeType == XPageFader.FadeType.FadeForward)
		{
			_m_temp = m_fadeForward;
		}

        if (_m_temp != null)
        {
            iTween.Stop(gameObject);
			// islocal moves localPosition, matching what Awake recorded; the oncomplete string
			// must keep naming OnTweenFinished.
			iTween.MoveTo(gameObject, iTween.Hash("position", _m_temp.end, "easetype", _m_temp.m_easeType, "time", _m_temp.m_duration, "delay", _m_temp.m_delay, "oncompletetarget", gameObject, "oncomplete", "OnTweenFinished", "islocal", true));
        }
        else
        {
			// 沒有設置參數 直接回呼 完成函式
			if (_m_onFinishedDel != null)
			{
				_m_onFinishedDel();
			}
			_m_onFinishedDel = null;
        }
    }

    public override void Stop()
    {
        iTween.Stop(gameObject);
    }

    void Awake()
    {
		_m_lastPos = transform.localPosition;
    }

    /// <summary>
    /// Hides the base method with new to record the reached end before firing and clearing the
    /// delegate.
    /// </summary>
    protected new void OnTweenFinished()
    {
        if (_m_temp != null)
        {
            _m_lastPos = _m_temp.end;
        }
		if (_m_onFinishedDel != null)
		{
			_m_onFinishedDel();
		}
		_m_onFinishedDel = null;
    }
}
