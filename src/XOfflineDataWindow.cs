/*
 * Shows a notice in two steps. Show opens it with a title sprite chosen by WindowType, the text
 * hidden and OK disabled; SetWindowText later fills the text, left-aligns it and enables OK. An
 * empty desc skips the window and calls the delegate at once. Pressing OK calls the delegate and
 * closes, and OnFinished clears the text and restores center alignment.
 */
using System;
using UnityEngine;

public class XOfflineDataWindow : MonoBehaviour
{
	public UISprite m_title;
    public UILabel m_des;
    public UIButton m_okImgBut;
	public AudioClip m_showupClip;
	public AudioClip m_closeClip;

    private XScalePopUpAnimator _m_scalePopUpAnimator;
    private System.Object _m_tempArg;
    private OnOK _m_onOKDel;
    private Mode _m_mode;

	public enum WindowType
	{
		OfflineData,
		FastGameData
	}

	public void Show(WindowType title, string desc, OnOK del = null)
	{
		// desc only decides whether the window opens. Its text is never displayed, because the
		// label is filled by SetWindowText.
		if (string.IsNullOrEmpty(desc))
		{
			if (del != null)
			{
				del();
			}
			return;
		}
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			_m_mode = Mode.OKThenClose;
			if (title == WindowType.OfflineData)
				m_title.spriteName = "announcement_002";
			else if (title == WindowType.FastGameData)
				m_title.spriteName = "announcement_005";
			
			// OK stays disabled until SetWindowText, so the delegate cannot be triggered by the
			// button before the text arrives.
			m_okImgBut.isEnabled = false;
			m_des.alignment = NGUIText.Alignment.Center;
			m_des.gameObject.SetActive(false);

			// A null del clears any delegate left from an earlier Show.
			if (del != null)
			{
				_m_onOKDel = del;
			}
			else
			{
				_m_onOKDel = null;
			}
			_m_scalePopUpAnimator.FadeIn();
			if (m_showupClip != null)
			{
				XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
			}
		}
	}

	public void SetWindowText(string windowText)
	{
		// Ignored while the window is inactive, for example after Show returned early on an empty
		// desc.
		if (!this.gameObject.activeSelf)
			return;

		m_des.alignment = NGUIText.Alignment.Left;
		m_des.text = windowText;
		m_okImgBut.isEnabled = true;
		m_des.gameObject.SetActive(true);
	}

    public void Close()
    {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "Close_OfflineDataWindow");
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    public void OnPressOK()
    {
        switch (_m_mode)
        {
            case Mode.OKThenClose:
                m_okImgBut.isEnabled = false;
                if (_m_onOKDel != null)
                {
                    _m_onOKDel();
                }
                _m_onOKDel = null;
                Close();
                break;
            case Mode.OKThenDoNothing:
                if (_m_onOKDel != null)
                {
                    _m_onOKDel();
                }
                break;
        }
    }

    void Awake()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        gameObject.SetActive(false);
    }

    void OnFinished()
    {
        m_des.text = string.Empty;
        m_des.alignment = NGUIText.Alignment.Center;
        gameObject.SetActive(false);
    }

    public enum Mode
    {
        OKThenClose,
        OKThenDoNothing,
    }

    public delegate void OnOK();
}
