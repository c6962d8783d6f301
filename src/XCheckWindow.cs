/*
 * Shows a confirmation popup with a localized title, text and button label, and passes a
 * caller-supplied argument to an OK delegate. Show acts only while inactive and shifts the frame
 * up by half the description height. OnFinished runs when the fade-out ends: it puts the frame
 * back at the origin, clears the texts and the delegate, resets alignment and deactivates.
 */
using System;
using UnityEngine;

public class XCheckWindow : MonoBehaviour
{
    public GameObject WindowFrame;
    public UILabel m_title;
    public UILabel m_des;
    public UILabel m_okBut;
    public UIButton m_okImgBut;
    public AudioClip m_showupClip;
    public AudioClip m_closeClip;

    private XScalePopUpAnimator _m_scalePopUpAnimator;
    private System.Object _m_tempArg;
    private OnOK _m_onOKDel;
    private Mode _m_mode;
    private float bufferHeight;

    public void Show(string title, string desc, string okBut, OnOK del, System.Object arg, Mode mode = Mode.OKThenClose)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            _m_mode = mode;
			m_okImgBut.isEnabled = true;
            m_title.text = Localization.Get(title);
            m_des.text = Localization.Get(desc);
            m_okBut.text = Localization.Get(okBut);
            bufferHeight = m_des.height;

            // The height is read after the text is assigned. A description 120 units tall moves
            // the frame up by 60, and OnFinished sets the position to zero rather than
            // subtracting.
            WindowFrame.transform.localPosition += new Vector3(0, bufferHeight / 2, 0);
            _m_tempArg = arg;
            // The delegate is cleared when the window finishes closing, so a null delegate leaves
            // none set.
            if (del != null)
                _m_onOKDel = del;
            _m_scalePopUpAnimator.FadeIn();
            if (m_showupClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
            }
        }
    }

    public void Close()
    {
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    public void OnPressOK()
    {
        switch (_m_mode)
        {
            case Mode.OKThenClose:
                // The button is disabled before the delegate is called, and the delegate is
                // cleared after it runs, so a later press in the same Show finds none.
                m_okImgBut.isEnabled = false;
                if (_m_onOKDel != null)
                {
                    _m_onOKDel(_m_tempArg);
                }
                _m_onOKDel = null;
                Close();
                break;
            // In this mode the delegate is called on every press and the window stays open.
            case Mode.OKThenDoNothing:
                if (_m_onOKDel != null)
                {
                    _m_onOKDel(_m_tempArg);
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
        WindowFrame.transform.localPosition = new Vector3(0, 0, 0);
        m_title.text = string.Empty;
        m_des.text = string.Empty;
        m_okBut.text = string.Empty;
        _m_onOKDel = null;
        // Center alignment is restored here because Show does not set alignment.
        m_des.alignment = NGUIText.Alignment.Center;
        gameObject.SetActive(false);
    }

    public enum Mode
    {
        OKThenClose,
        OKThenDoNothing,
    }

    public delegate void OnOK(System.Object arg);
}
