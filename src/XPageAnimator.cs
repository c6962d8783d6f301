using UnityEngine;


/// <summary>
/// Base for page animators: Play and Stop do nothing and isEnd reports false unless overridden.
/// OnTweenFinished calls the stored completion delegate once, then clears it.
/// </summary>
public abstract class XPageAnimator : MonoBehaviour
{
	protected OnFinished _m_onFinishedDel;
	
    public virtual bool isEnd(XPageFader.FadeType fadeType)
    {
        return false;
    }

    public virtual void Play(XPageFader.FadeType fadeType, OnFinished del)
    {
    }

    public virtual void Stop()
    {
    }

    protected void OnTweenFinished()
    {
		if (_m_onFinishedDel != null) 
		{
			_m_onFinishedDel();
		}
		_m_onFinishedDel = null;
    }

    public delegate void OnFinished();
}
