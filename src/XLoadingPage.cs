/*
 * A loading popup that hides itself in Awake and shows a progress bar with a percentage label.
 * Show and Close play a scale animation and optional sounds, and each acts only if the object is
 * in the opposite active state.
 */
using UnityEngine;

public class XLoadingPage : MonoBehaviour {
    public AudioClip m_showupClip;
    public AudioClip m_closeClip;

    private XScalePopUpAnimator _m_scalePopUpAnimator;

    public UIProgressBar pBar;
    public UILabel progressLabel;

	// Use this for initialization
	void Awake () {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        gameObject.SetActive(false);
	}

	/// <summary>
	/// value is a 0 to 1 fraction. For example, 0.456 gives 45.6, which the "0" format rounds to
	/// "46%".
	/// </summary>
	public void SetPrograss(float value){
		pBar.value = value;
		progressLabel.text = (value*100).ToString("0")+"%";
	}

    public void Show()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            _m_scalePopUpAnimator.FadeIn();
            if (m_showupClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
            }
        }
    }

    public void Close()
    {
        if (gameObject.activeSelf)
        {
            // Deactivation waits for OnFinished, so the fade-out can play while the object is
            // still active.
            _m_scalePopUpAnimator.FadeOut(OnFinished);
            if (m_closeClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_closeClip);
            }
        }
    }

    private void OnFinished()
    {
        gameObject.SetActive(false);
    }
}
