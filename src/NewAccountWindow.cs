/*
 * Runs the new-team window, where the player types a team name and picks a pitcher and a fielder.
 * The static instance getter finds the window in the scene or builds it from a prefab, wires its
 * animator, hides it and puts placeholder text in the field. Show opens it and OnPressOK sends the
 * create-team request. CreateTeamReply either closes the window, which runs the caller's end
 * action and fades out, or shows the server error. When the fade ends, OnFinished destroys the
 * whole object, so the next access to instance builds a fresh window.
 */
using UnityEngine;
using System;
using Galtevio.Utils;

public class NewAccountWindow : MonoBehaviour
{
    public UIInput m_inputField;
    public UIButton m_okImgBut;

    public NewAccountSelectPlayer pitcherSelector;
    public NewAccountSelectPlayer fielderSelector;

    private XScalePopUpAnimator _m_scalePopUpAnimator;
    private Action m_endFunc;

    /// <summary>
    /// Last seen selection state of the input field, so Update can react when focus changes.
    /// </summary>
    private bool wasInputSelected = false;

    private static NewAccountWindow _m_instance = null;

    public static NewAccountWindow instance
    {
        get
        {
            // Unity's overloaded null check also counts a destroyed window as null, which is what
            // brings the getter here again after OnFinished.
            if (_m_instance == null)
            {
                NewAccountWindow findInstance =
                    FindObjectOfType(typeof(NewAccountWindow)) as
                    NewAccountWindow;

                if (findInstance == null)
                {
                    GameObject newInstance =
                        Instantiate(Resources.Load("Prefabs/NewAccountWindow")) as
                        GameObject;
                    _m_instance =
                        newInstance.GetComponent<NewAccountWindow>();
                    _m_instance.name = "NewAccountWindow";
                    // Parents the new window under the UI camera of XMain's hierarchy; scale and
                    // position are reset after reparenting so it sits at that camera's origin.
                    _m_instance.transform.parent =
                        XMain.instance.transform.FindChild(
                        "UI Root/Camera").transform;
                    _m_instance.transform.localScale = Vector3.one;
                    _m_instance.transform.localPosition = Vector3.zero;
                }
                else
                {
                    _m_instance = findInstance;
                }

                _m_instance._m_scalePopUpAnimator =
                    _m_instance.transform.
                        GetComponent<XScalePopUpAnimator>();

                _m_instance.gameObject.SetActive(false);
                // The placeholder is a localized string in the field itself; Update compares
                // against the same key to clear it.
                _m_instance.m_inputField.value = Localization.Get(
                    "new_account_name_input");
            }
            return _m_instance;
        }
    }

    /// <summary>
    /// endFunc is stored and run from Close, which happens only after a successful create-team
    /// reply. The parameterless overload clears it.
    /// </summary>
    public void Show(System.Action endFunc)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            m_okImgBut.isEnabled = false;
            m_endFunc = endFunc;

            pitcherSelector.SetData();
            fielderSelector.SetData();

            _m_scalePopUpAnimator.FadeIn();

            m_inputField.selectAllTextOnFocus = false;
        }
    }

    public void Show()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            m_okImgBut.isEnabled = false;
            m_endFunc = null;

            pitcherSelector.SetData();
            fielderSelector.SetData();

            m_inputField.selectAllTextOnFocus = false;
            _m_scalePopUpAnimator.FadeIn();
        }
    }

    /// <summary>
    /// The end action runs before the fade starts, not after it finishes.
    /// </summary>
    public void Close()
    {
        if (m_endFunc != null)
        {
            m_endFunc();
        }

        _m_scalePopUpAnimator.FadeOut(OnFinished);
    }

    public void OnPressOK()
    {
        Debug.Log("FielderCode : " + fielderSelector.playerCode);
        Debug.Log("PitcherCode : " + pitcherSelector.playerCode);
        Debug.Log("Name        : " + m_inputField.value);
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick,
                                          "CreateTeam");

        // Names longer than six characters are rejected locally: "Tigers12" (8 characters) empties
        // the field and shows the warning hint, and no request is sent.
        if (m_inputField.value.Length > 6)
        {
            m_inputField.value = string.Empty;
            XMain.instance.hintMessage.ShowHint(
                Localization.Get("new_account_name_warming"));
        }
        else
        {
            XMain.instance.usrMgr.RequestCreateTeam(m_inputField.value,
                                                    pitcherSelector.playerCode,
                                                    fielderSelector.playerCode,
                                                    CreateTeamReply);
            // The wait window stays up until CreateTeamReply closes it, whatever the outcome.
            XMain.instance.m_waitForServerWindow.Show();
        }
    }

    private void CreateTeamReply(bool isSuccess, string resp,
        string errorStr)
    {
        XMain.instance.m_waitForServerWindow.Close();
        if (isSuccess)
        {
            Close();
        }
        else
        {
            // On failure the window stays open; the error string is turned into a displayable
            // message by ErrorVO.
            ErrorVO errorVO = new ErrorVO(errorStr);
            XMain.instance.hintMessage.ShowHint(errorVO.ErrorMsg);
        }
    }

    private void OnFinished()
    {
        m_inputField.value = string.Empty;
        m_inputField.label.text = string.Empty;

        // Destroys the window rather than hiding it, so it is rebuilt on the next instance access.
        Destroy(this.gameObject);
    }

    public void InputFieldOnChange()
    {
        // Copies the value into the label before testing it, so OK follows what the player typed.
        m_inputField.label.text = m_inputField.value;
        if (m_inputField.label.text.Length != 0)
        {
            m_okImgBut.isEnabled = true;
        }
        else
        {
            m_okImgBut.isEnabled = false;
        }
    }

    private void OnPress(bool isPressed)
    {
        // Clears the field only on press down; release (isPressed false) does nothing.
        if (isPressed)
        {
            m_inputField.value = string.Empty;
        }
    }

    void Update()
    {
        // Runs once per focus change, either gaining or losing selection; if the field still shows
        // the placeholder it is emptied.
        if (m_inputField.isSelected != wasInputSelected)
        {
            if (m_inputField.value.Equals(Localization.Get("new_account_name_input")))
            {
                m_inputField.value = string.Empty;
            }
            wasInputSelected = m_inputField.isSelected;
        }
    }
}
