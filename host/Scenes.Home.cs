// The lobby's home page: its buttons, the profile window with its logo picker, and the windows
// in scene "Main" the home page opens (text input, team level-up).
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    static partial void HomePrefabs()
    {
        Engine.RegisterPrefab("Prefabs/HeadItem", () => Prefab("HeadItem", go =>
        {
            go.AddComponent<UIToggle>();
            go.AddComponent<Rigidbody>();
            Add<UI2DSprite>(go, "icon");
            go.AddComponent<HeadItem>();
        }));
    }

    static partial void HomeMain(GameObject main, XMain xmain)
    {
        InputWindow input = xmain.m_inputWindow;
        Object.DestroyImmediate(input.m_inputField.label.gameObject);
        input.m_inputField.label = input.m_inputLabel;
        Wire(input.m_okImgBut, input, "OnPressOK");
        EventDelegate.Add(input.m_inputField.onChange, new EventDelegate(input, "InputFieldOnChange"));

        // The level-up clip's events reach TeamLevelUp through the receiver on the animated object.
        TeamLevelUp levelUp = xmain.m_teamLevelUp;
        levelUp.AnimObject.clip = new AnimationClip { name = "TeamLevelUp" };
        levelUp.AnimObject.gameObject.AddComponent<TeamLevelUpReceiver>().Target = levelUp.gameObject;
    }

    /// <summary>The home page's own buttons and its profile window (called by HomePagePrefab).</summary>
    static void HomePageParts(XHomePage home)
    {
        Wire(home.m_playerInfo.transform.Find("TeamIcon").GetComponent<UIButton>(), home, "ShowMyInfo");
        Button(home, "HelpButton", "OpenTeachWindow");
        Button(home, "BulletinButton", "showBulletin");
        Button(home, "PrepaidButton", "ShowPrepaidPage");

        XUserInfoWindow info = Window<XUserInfoWindow>(home.gameObject, "infoWindow");
        Add<UILabel>(info.gameObject, "UI/Desc");
        Add<UILabel>(info.gameObject, "UI/Signature");
        Button(info, "UI/ChangeName", "ChangeUserName");
        Button(info, "UI/ChangeSignature", "ChangeSignature");
        Button(info, "UI/Head", "OpenSelectHeadWindow");
        Button(info, "UI/VIP", "VIPExplain");
        Button(info, "UI/Close", "Close");

        XSelectHeadWindow head = Window<XSelectHeadWindow>(info.gameObject, "headWindow");
        Button(head, "UI/OK", "SelectHead");
        Button(head, "UI/Close", "Close");
    }
}
