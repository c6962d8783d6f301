/*
 * Shows one selectable icon for a code in a toggle list. SetData picks the code's sprite and
 * stores a callback, which OnClick invokes with the code. The toggle starts on when the code
 * matches the team's TeamLogo. InitToggle assigns the toggle group and sets the toggle on or off
 * from that same match.
 */
using UnityEngine;
using System;

public class HeadItem : MonoBehaviour
{
	#region 變數
    private UIToggle toggle;
    private UI2DSprite icon;
    private OnSelectedCard onSelectedCardDelegate;
    private string m_Code = string.Empty;
    #endregion

    #region 列舉
    #endregion

    #region Delegate
    public delegate void OnSelectedCard(string playerCode);
    #endregion

    #region Mono Method
    // Use this for initialization
	void Awake()
	{
        SetReference();
	}

    /// <summary>
    /// Looks up the toggle and the icon child only when they are not cached, so SetData can call it
    /// safely even if Awake has not yet run on an inactive object.
    /// </summary>
    void SetReference()
    {
        if (toggle == null)
        {
            toggle = this.transform.GetComponent<UIToggle>();
        }
        if (icon == null)
        {
            icon = this.transform.FindChild("icon").GetComponent<UI2DSprite>();
        }
    }
	#endregion

    #region GUI onClick
    #endregion
     
    #region 初始方法

    public void SetData(string text, OnSelectedCard callback)
    {
        SetReference();
        this.m_Code = text;
        SpritePack pack = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
		
        // The sprite name is the code plus "_icon" in lower case, e.g. code "AB1" gives
        // "ab1_icon"; a missing sprite falls back to a random one from the pack.
        Sprite sp = pack.GetSprite((m_Code + "_icon").ToLower());
        if (sp == null)
        {
            this.icon.nextSprite = pack.RandomSpriteName();
        }
        else 
        {
            this.icon.nextSprite = sp;
        }
        this.onSelectedCardDelegate = (callback == null) ? null : callback;

        // This only turns the toggle on; a non-matching code keeps its current value, whereas
        // InitToggle also turns it off.
        if (XMain.instance.usrMgr.teamVO.TeamLogo.Equals(this.m_Code)) toggle.value = true;
    }

    public void InitToggle(int group)
    {
        toggle.group = group;
        if (XMain.instance.usrMgr.teamVO.TeamLogo.Equals(this.m_Code)) toggle.value = true;
        else toggle.value = false;
    }

    #endregion

    #region 一般方法
    void OnClick()
    {
        if (this.onSelectedCardDelegate != null) this.onSelectedCardDelegate(m_Code);
    }

    public void CloseCollider()
    {
        // Disables the collider so the item no longer receives clicks.
        this.transform.collider.enabled = false;
    }
    #endregion
}
