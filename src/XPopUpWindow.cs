/*
 * Shows a confirmation popup with a localized title, a localized description, and OK and Cancel
 * buttons, and reports the answer through a delegate along with the caller's argument. Show works
 * only while the window is inactive. Close fades out, and OnFinished resets the frame position,
 * texts and press state before deactivating. When manual closing is requested, OK leaves the
 * window open with a loading indicator, and the caller must call Close.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class XPopUpWindow : MonoBehaviour
{
	public delegate void OnAns(bool YesOrNo, object arg);
	public OnAns m_onAnsDel;

	private XScalePopUpAnimator _m_scalePopUpAnimator;

	private bool _m_ans;
	private bool _m_manualluClose;
	private object _m_tempArg;

	private bool _m_isFinished;
	/// <summary>
	/// Press state is -1 after Cancel, 1 after OK and 0 otherwise. An OK after a Cancel, or a
	/// Cancel after an OK on an auto-closing window, is swallowed once and resets the state to 0.
	/// </summary>
	private int _m_pressEhanceFirst;

    public GameObject WindowFrame;
	public UILabel m_title;
	public UILabel m_des;
	public GameObject m_loadingFan;

	public UIButton m_okImgBut;
	public UIButton m_cancelImgBut;
	
	public AudioClip m_showupClip;

    private float bufferHeight;
	//-----

	public bool isFinsied {get{return _m_isFinished;}}
	
	//-----
	
	public void Show(string title, string desc, bool manuallyClose, OnAns del, object arg = null)
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);

            if (m_loadingFan != null)
                m_loadingFan.SetActive(false);
            
			_m_isFinished = false;
			m_okImgBut.isEnabled = true;
			m_cancelImgBut.isEnabled = true;

			m_title.text = Localization.Get(title);
			m_des.text = Localization.Get(desc);

            bufferHeight = m_des.height;

            // The frame is raised by half the description height; OnFinished puts it back at the
            // origin.
            WindowFrame.transform.localPosition += new Vector3(0, bufferHeight / 2);
			_m_manualluClose = manuallyClose;
			_m_tempArg = arg;

			// A null delegate keeps whichever one was set before.
			if (del != null) m_onAnsDel = del;

			_m_scalePopUpAnimator.FadeIn();

			if (m_showupClip != null) XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
		}
	}
	
	//-----
	
	public void Close()
	{
		if (m_loadingFan != null) m_loadingFan.SetActive(false);
		_m_scalePopUpAnimator.FadeOut(OnFinished);
	}
	
	//-----

	public void OnPressOK()
	{
        if (_m_pressEhanceFirst == -1)
        {
            _m_pressEhanceFirst = 0;
            return;
        }
        
        _m_pressEhanceFirst = 1;
        _m_ans = true;
		if (m_onAnsDel != null) m_onAnsDel(_m_ans, _m_tempArg);

		if (!_m_manualluClose)
		{
			m_okImgBut.isEnabled = false;
			m_cancelImgBut.isEnabled = false;
			Close();
		}
		else
		{
			m_loadingFan.SetActive(true);
		}
	}
	
	//-----
	
	public void OnPressCancel()
	{
        if(!_m_manualluClose && _m_pressEhanceFirst == 1)
        {
            _m_pressEhanceFirst = 0;
            return;
        }
        
        _m_pressEhanceFirst = -1;
        
		_m_ans = false;
		if (m_onAnsDel != null) m_onAnsDel(_m_ans, _m_tempArg);
		Close();
	}
	
	//-----
	
	void Awake()
	{
		_m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
		gameObject.SetActive(false);
	}
	
	//-----
	
	void OnFinished()
	{
        WindowFrame.transform.localPosition = new Vector3(0, 0);
		m_title.text = string.Empty;
		m_des.text = string.Empty;
		_m_isFinished = true;
        _m_pressEhanceFirst = 0;
		gameObject.SetActive(false);
	}
	
	//-----
}
