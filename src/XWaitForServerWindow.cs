/*
 * Shows a wait popup with a minimum display time. Show activates it, fades it in and resets the
 * timer. Close only sets a flag, and Update starts the fade-out once closeDelay seconds have
 * passed since Show. CloseImmediate also advances the timer, so the next Update closes the popup.
 */
using UnityEngine;

public class XWaitForServerWindow : MonoBehaviour
{
	public AudioClip m_showupClip;
	public AudioClip m_closeClip;
	
	public Animation animat;
    private XScalePopUpAnimator _m_scalePopUpAnimator;
    private bool closeFlag;
	private float timer;
	/// <summary>
	/// Minimum number of seconds the popup stays up: with the default of 10, a Close call made 3
	/// seconds after Show takes effect at 10 seconds.
	/// </summary>
	public float closeDelay = 10f;
	
    public void Show()
    {
        // A Show call while the popup is visible neither resets the timer nor clears a pending
        // Close.
        if (!this.gameObject.activeSelf)
        {
			closeFlag = false;
			timer = 0.0f;
            gameObject.SetActive(true);
            _m_scalePopUpAnimator.FadeIn();
            
            if (m_showupClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
            }
			
			if(animat != null)
			{
				animat.Play();
			}
        }

    }
	
	public void Close()
	{
		closeFlag = true;
	}
	
	public void CloseImmediate()
	{
		closeFlag = true;
		// Adding closeDelay makes the timer reach the threshold on the next Update, whatever the
		// time since Show.
		timer += closeDelay;
	}

    void Awake()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        // Update runs only while the object is active, so the timer advances only between Show and
        // OnFinished.
        gameObject.SetActive(false);
    }
	
	void Update()
	{
		timer += Time.deltaTime;
		// FadeOut and the close clip are called once, because closeFlag is cleared when the
		// fade-out starts.
		if(closeFlag && timer >= closeDelay && gameObject.activeSelf)
		{
			closeFlag = false;
			_m_scalePopUpAnimator.FadeOut( new System.Action( OnFinished ) );
			
 			if (m_closeClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_closeClip);
            }
		}
	}
	
	void OnFinished()
	{
		gameObject.SetActive(false);
	}
}
