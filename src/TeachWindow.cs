/*
 * Shows a tutorial popup with a localized title and a description, sized to one of two preset
 * layouts. Show acts only while the object is inactive: it resizes the frame sprites, fills both
 * labels, then a coroutine fades the window in and sets the scrollbar. OK or Close runs the stored
 * endFunc at once and then fades out. OnFinished clears the text and hides the object, and Awake
 * hides it first, so Show is what activates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeachWindow : MonoBehaviour
{
	public UILabel m_title;
    public UITextList m_des;
    public UILabel largeLabel;
	public UILabel smallLabel;
    public UIButton m_okImgBut;
	public AudioClip m_showupClip;
	public AudioClip m_closeClip;
    public System.Action endFunc;
	[SerializeField]
	private UISprite border;
	[SerializeField]
	private UISprite shadow;
	[SerializeField]
	private UI2DSprite background;
	[SerializeField]
	private BoxCollider m_col;
    [SerializeField]
    private GameObject m_ScrollBar;
	[SerializeField]
	private GameObject largeObject;
	[SerializeField]
	private GameObject smallObject;
	[SerializeField]
	private Vector2 largeSize;
	[SerializeField]
	private Vector2 smallSize;

    private XScalePopUpAnimator _m_scalePopUpAnimator;
    private System.Object _m_tempArg;
    private OnOK _m_onOKDel;
    private Mode _m_mode;
    private float bufferHeight;

    public void Show(string title, string desc, System.Action endF = null, TeachMode tMode = TeachMode.Large)
    {
		XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "TeachWindowShow_" + title);
        if (!gameObject.activeSelf)
        {
			// Large shows the scrollbar and largeObject; Small hides the scrollbar and shows
			// smallObject. Border, shadow and background all take the same preset size.
			if (tMode == TeachMode.Large) {
				border.SetDimensions((int)largeSize.x, (int)largeSize.y);
				shadow.SetDimensions((int)largeSize.x, (int)largeSize.y);
				background.SetDimensions((int)largeSize.x, (int)largeSize.y);
				largeObject.SetActive(true);
				smallObject.SetActive(false);
				m_ScrollBar.SetActive(true);
			} else if (tMode == TeachMode.Small) {
				border.SetDimensions((int)smallSize.x, (int)smallSize.y);
				shadow.SetDimensions((int)smallSize.x, (int)smallSize.y);
				background.SetDimensions((int)smallSize.x, (int)smallSize.y);
				m_ScrollBar.SetActive(false);
				largeObject.SetActive(false);
				smallObject.SetActive(true);
			}
			gameObject.SetActive(true);
			// Both labels get the text, so whichever layout is active shows it.
			largeLabel.text = smallLabel.text = desc;

			// Show always sets OKThenClose, so OnPressOK closes the window.
			_m_mode = Mode.OKThenClose;
			m_ScrollBar.GetComponent<UIScrollBar>().value = 1;
			m_okImgBut.isEnabled = true;
            // Only the title goes through Localization; desc is shown as passed.
            m_title.text = Localization.Get(title);
            // endFunc is replaced on each Show, including by null.
            endFunc = endF;

			StartCoroutine("WaitForOneFrame");

			if (m_showupClip != null)
			{
				XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
			}
		}
    }

	/// <summary>
	/// The scrollbar is set to 1, the coroutine waits for the end of the frame and starts the
	/// fade-in, then waits for another frame end and sets the scrollbar to 0. The fade-in and the
	/// final value therefore land on later frames than Show itself.
	/// </summary>
	private IEnumerator WaitForOneFrame()
	{
		m_ScrollBar.GetComponent<UIScrollBar>().value = 1;

		yield return new WaitForEndOfFrame();

		_m_scalePopUpAnimator.FadeIn();

		yield return new WaitForEndOfFrame();

		m_ScrollBar.GetComponent<UIScrollBar>().value = 0;
	}

    public void Close()
    {
        // endFunc runs when closing begins, before the fade-out, not when it ends.
        if (endFunc != null)
            endFunc();
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    public void OnPressOK()
    {
        switch (_m_mode)
        {
            case Mode.OKThenClose:
                Close();
                break;
            case Mode.OKThenDoNothing:
                
                break;
        }
    }

	public enum TeachMode
	{
		Large,
		Small
	}

    void Awake()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when the fade-out completes. It clears the title and both labels and deactivates the
    /// object, which lets the next Show pass its activeSelf check.
    /// </summary>
    void OnFinished()
    {
        m_title.text = string.Empty;
        largeLabel.text = string.Empty;
		smallLabel.text = string.Empty;

        
        gameObject.SetActive(false);
    }

    public enum Mode
    {
        OKThenClose,
        OKThenDoNothing,
    }

    public delegate void OnOK(System.Object arg);
}
