/*
 * Presents a login choice and reports it through a callback. Show activates the panel, stores the
 * callback, scales the UI root from tiny to full size and fades alpha in. The Facebook and Guest
 * handlers pass the matching Type to the stored callback. Close plays a sound, shrinks and fades
 * out, and iTween calls OnFinished when it completes.
 */
using System;
using UnityEngine;

public class XLoginWindow : MonoBehaviour
{
    public Transform m_ui;
    public AudioClip m_showupClip;
    public AudioClip m_closeClip;

    private Action<Type> _m_onLoginDel;

    /// <summary>
    /// Tween durations in seconds for showing and closing.
    /// </summary>
    public float m_timeFadeIn = 0.5f;
    public float m_timeFadeOut = 0.4f;

    /// <summary>
    /// Does nothing until Show has stored a callback.
    /// </summary>
    public void OnFacebook()
    {
        if (_m_onLoginDel != null)
        {
            _m_onLoginDel(Type.Facebook);
        }
    }

    public void OnGuest()
    {
        if (_m_onLoginDel != null)
        {
            _m_onLoginDel(Type.Guest);
        }
    }

    public void OnOption()
    {

    }


    public void Show(Action<Type> onLoginCallback)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
            // A null callback keeps any earlier one.
            if (onLoginCallback != null)
                _m_onLoginDel = onLoginCallback;
            iTween.ScaleTo(m_ui.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", m_timeFadeIn, "easetype", "easeOutBack"));
            TweenAlpha.Begin(gameObject, m_timeFadeIn, 1);
            if (m_showupClip != null)
            {
                XMain.instance.audioPlayer.PlayWithClip(m_showupClip);
            }
        }
    }

    public void Close()
    {
        if (m_closeClip != null)
        {
            XMain.instance.audioPlayer.PlayWithClip(m_closeClip);
        }
        // With oncomplete and oncompletetarget set, iTween sends OnFinished to this object when
        // the shrink ends.
        iTween.ScaleTo(m_ui.gameObject, iTween.Hash("scale", new Vector3(0.01f, 0.01f, 0.01f), "time", m_timeFadeOut, "easetype", "easeInBack", "oncomplete", "OnFinished", "oncompletetarget", gameObject));
        TweenAlpha.Begin(gameObject, m_timeFadeOut, 0);
    }

    void Awake()
    {
        // Sets the start state that Show animates from: scale 0.01 and panel alpha 0, then
        // deactivates.
        m_ui.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        gameObject.GetComponent<UIPanel>().alpha = 0;
        gameObject.SetActive(false);
    }

    void OnFinished()
    {
    }


    public enum Type
    {
        Facebook,
        Guest
    }
}
