/*
 * A reusable modal prompt that reads one line of text and passes it to a caller-supplied callback
 * when OK is pressed. Show fills the title and description, disables OK and fades the window in.
 * InputFieldOnChange enables OK only while the label holds text. OnPressOK invokes and drops the
 * callback, then Close fades the window out, and OnFinished clears the text and deactivates the
 * object.
 */
using UnityEngine;

public class InputWindow : MonoBehaviour
{
    public delegate void OnSubmit(string inputValue);

    public UIInput m_inputField;
    public UILabel m_inputLabel;
    public UISprite m_title;
    public UILabel m_desc;
    public UIButton m_okImgBut;

    public AudioClip m_showupClip;
    public AudioClip m_closeClip;

    private OnSubmit _m_onOKDel;
    private XScalePopUpAnimator _m_scalePopUpAnimator;

    /// <summary>
    /// Does nothing while the window is already active, so a second Show cannot replace the texts
    /// or the callback mid-prompt. A null del keeps whatever callback is stored; after OnPressOK
    /// that is null.
    /// </summary>
    public void Show(string titleSpriteName, string desc, OnSubmit del)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            m_title.spriteName = titleSpriteName;
            m_title.MakePixelPerfect();
            m_desc.text = desc;
            m_okImgBut.isEnabled = false;
            m_inputField.selectAllTextOnFocus = false;

            if (del != null)
            {
                _m_onOKDel = del;
            }

            _m_scalePopUpAnimator.FadeIn();
        }
    }

    public void Close()
    {
        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    public void OnPressOK()
    {
        if (_m_onOKDel != null)
        {
            _m_onOKDel(m_inputLabel.text);
        }
        // Clearing the callback here means a later Show with a null del leaves OK without any
        // callback.
        _m_onOKDel = null;
        Close();
    }

    void Awake()
    {
        _m_scalePopUpAnimator = GetComponent<XScalePopUpAnimator>();
        // Starts hidden, so the first Show passes its activeSelf check.
        gameObject.SetActive(false);
    }

    private void OnFinished()
    {
        m_inputField.value = string.Empty;
        m_inputLabel.text = string.Empty;

        gameObject.SetActive(false);
    }

    public void InputFieldOnChange()
    {
        // Reads the label's text, not the field's value.
        if (m_inputLabel.text.Length != 0)
        {
            m_okImgBut.isEnabled = true;
        }
        else
        {
            m_okImgBut.isEnabled = false;
        }
    }
}
