/*
 * Fills a chat line's label and binds its drag handler to a scroll view. For a new line it also
 * plays a pop-in: the widget fades in while growing to 1.08 scale, then shrinks back to 1.
 * SetReference caches the widget, the child "label" and the drag component on first use, so the
 * public setter works even before Start. iTween delivers tween values through the named onupdate
 * and oncomplete callbacks, and a press sets the pause flags and timer on
 * XQuestPagePrefab.Instance.
 */
using UnityEngine;

using Galtevio.Utils;

public class ChatRoll : MonoBehaviour
{
    private UIWidget widget;
    private UILabel label;
    private UIDragScrollView scrollView;

    private bool isPlaying = false;
    private string tempTimeLabel = string.Empty;

    /// <summary>
    /// References are resolved first because this can be called before Start; scv becomes the
    /// scroll view that NGUI drags when this line is dragged.
    /// </summary>
    public void SetLable(string text, bool isNewLine, UIScrollView scv)
    {
        SetReference();

        this.label.text = text;

        scrollView.scrollView = scv;

        if (isNewLine)
        {
            NewLine();
        }
    }

    private void NewLine()
    {
        // Both resets must come before the tweens, which read widget.alpha and localScale.x as
        // their start values, so the line always fades 0 to 1 and grows 1 to 1.08 over 0.3 s.
        widget.alpha = 0;
        transform.localScale = Vector3.one;

        iTween.ValueTo(gameObject,
                       iTween.Hash("from", widget.alpha,
                                   "to", 1.0f,
                                   "time", 0.3f,
                                   "easetype", iTween.EaseType.easeInQuart,
                                   "onupdate", "OnTweenUpdateCallback"));

        // Only this tween has oncomplete, so SetNormal runs once, after 0.3 s, at scale 1.08.
        iTween.ValueTo(gameObject,
                       iTween.Hash("from", transform.localScale.x,
                                   "to", 1.08f,
                                   "time", 0.3f,
                                   "easetype", iTween.EaseType.easeInQuart,
                                   "onupdate", "OnTweenScaleUpdateCallback",
                                   "oncomplete", "SetNormal"));
    }

    /// <summary>
    /// Forces alpha to 1, then eases scale from its current value (1.08 after NewLine) back to 1
    /// over 0.2 s, so the whole pop takes about 0.5 s.
    /// </summary>
    private void SetNormal()
    {
        widget.alpha = 1;

        iTween.ValueTo(gameObject,
                       iTween.Hash("from", transform.localScale.x,
                                   "to", 1f,
                                   "time", 0.2f,
                                   "easetype", iTween.EaseType.linear,
                                   "onupdate", "OnTweenScaleUpdateCallback"));
    }

    /// <summary>
    /// Applies the stored tempTimeLabel text, then shrinks back to 1 the same way SetNormal does.
    /// </summary>
    private void SetTimeLabelNormal()
    {
        widget.alpha = 1;
        this.label.text = tempTimeLabel;

        iTween.ValueTo(gameObject,
                       iTween.Hash("from", transform.localScale.x,
                                   "to", 1f,
                                   "time", 0.2f,
                                   "easetype", iTween.EaseType.linear,
                                   "onupdate", "OnTweenScaleUpdateCallback"));
    }

    // Use this for initialization
    void Start()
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
        // NGUI sends true on press and false on release: only a press sets the pause flag, the
        // release just clears the pressed flag, and both restart the pause timer at 0.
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
