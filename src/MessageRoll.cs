/*
 * Shows one message line, either an icon with text or plain text, and animates it. A new line
 * fades in while growing to 1.08 scale and then settles at 1. A time label instead pops at full
 * opacity and swaps in its text at the peak of the pop. SetReference caches the widget, the "icon"
 * and "label" children and the drag component on first use, so each public setter can run before
 * Start. iTween drives every change through the named onupdate and oncomplete callbacks.
 */
using UnityEngine;

using Galtevio.Utils;

public class MessageRoll : MonoBehaviour 
{
    private UIWidget widget;
    private UISprite icon;
    private UILabel label;
    private UIDragScrollView scrollView;

    private bool isPlaying = false;
    private string tempTimeLabel = string.Empty;

	/// <summary>
	/// Turns the icon back on, since the other setters hide it; the drag handler's scroll view is
	/// left as it was.
	/// </summary>
	public void SetIconLable(string iconName, string text, bool isNewLine)
    {
        SetReference();

        icon.gameObject.SetActive(true);
        icon.spriteName = iconName;
        this.label.text = text;

        if (isNewLine)
        {
            NewLine();
        }
    }

    public void SetLable(string text, bool isNewLine, UIScrollView scv)
    {
        SetReference();

        // Hides any icon that an earlier SetIconLable call turned on for this object.
        icon.gameObject.SetActive(false);
        this.label.text = text;

        scrollView.scrollView = scv;

        if (isNewLine)
        {
            NewLine();
        }
    }

    public void SetTimeLabel(string timeLabel)
    {
        SetReference();

        icon.gameObject.SetActive(false);
        // The text is not set here: it is stored and applied by SetTimeLabelNormal when the 0.3 s
        // grow to 1.08 completes, so the old text stays visible until the peak.
        tempTimeLabel = timeLabel;
        // Time labels do not fade; alpha is forced to 1 and only the scale pops.
        widget.alpha = 1f;

        transform.localScale = Vector3.one;

        iTween.ValueTo(gameObject, 
                       iTween.Hash("from", transform.localScale.x,
                                   "to", 1.08f,
                                   "time", 0.3f,
                                   "easetype", iTween.EaseType.easeInQuart,
                                   "onupdate", "OnTweenScaleUpdateCallback",
                                   "oncomplete", "SetTimeLabelNormal"));
    }

    private void NewLine()
    {
        // Both resets come before the tweens because each tween reads its start value from the
        // object, so a new line always goes from alpha 0 to 1 and from scale 1 to 1.08 in 0.3 s.
        widget.alpha = 0;
        transform.localScale = Vector3.one;

        iTween.ValueTo(gameObject,
                       iTween.Hash("from",widget.alpha,
                                   "to", 1.0f,
                                   "time",0.3f,
                                   "easetype", iTween.EaseType.easeInQuart,
                                   "onupdate", "OnTweenUpdateCallback"));

        iTween.ValueTo(gameObject,
                       iTween.Hash("from",transform.localScale.x,
                                   "to", 1.08f,
                                   "time",0.3f,
                                   "easetype",iTween.EaseType.easeInQuart,
                                   "onupdate","OnTweenScaleUpdateCallback",
                                   "oncomplete","SetNormal"));
    }

    /// <summary>
    /// Runs once, from the scale tween's oncomplete; it eases scale from 1.08 back to 1 over 0.2 s.
    /// </summary>
    private void SetNormal()
    {
        widget.alpha = 1;

        iTween.ValueTo(gameObject,
                       iTween.Hash("from",transform.localScale.x,
                                   "to", 1f,
                                   "time",0.2f,
                                   "easetype",iTween.EaseType.linear,
                                   "onupdate","OnTweenScaleUpdateCallback"));
    }

    private void SetTimeLabelNormal()
    {
        widget.alpha = 1;
        this.label.text = tempTimeLabel;

        iTween.ValueTo(gameObject, 
                       iTween.Hash("from",transform.localScale.x,
                                   "to", 1f,
                                   "time",0.2f,
                                   "easetype",iTween.EaseType.linear,
                                   "onupdate","OnTweenScaleUpdateCallback"));
    }

	// Use this for initialization
	void Start () 
    {
        SetReference();
	}

    /// <summary>
    /// 手按時，暫停按照先進者先出顯示
    /// 手放開，回復按照先進者先出顯示
    /// 初始化暫停時間為0
    /// </summary>
    private void OnPress(bool onPressed)
    {
        // NGUI sends true on press and false on release: a press sets the pause flag, the release
        // only clears the pressed flag, and both reset the pause timer to 0.
        if (onPressed)
        {
            XQuestPagePrefab.Instance.PauseScrollBarUpdate = true;
        }

        XQuestPagePrefab.Instance.OnPressedScrollBarUpdate = onPressed;
        XQuestPagePrefab.Instance.pauseScrollBarTimer = 0;
    }

    private void SetReference()
    {
        if (widget == null)
        {
            widget = transform.GetComponent<UIWidget>();
        }

        if (icon == null)
        {
            icon = transform.FindChild("icon").GetComponent<UISprite>();
        }

        if (label == null)
        {
            label = transform.FindChild("label").GetComponent<UILabel>();
        }

        if (scrollView == null)
        {
            scrollView = transform.GetComponent<UIDragScrollView>();
        }
    }

    private void OnTweenUpdateCallback(float alpha)
    {
        widget.alpha = alpha;
    }

    private void OnTweenScaleUpdateCallback(float scaleWord)
    {
        transform.localScale = new Vector3(scaleWord, scaleWord, scaleWord);
    }
}
