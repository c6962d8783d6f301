/*
 * Drives one day's cell in a monthly sign-in grid. SetData caches the child border sprites, stores
 * the SignVO, writes the day label, styles the cell by sign state, and builds the reward text and
 * icon by reward type. For a day that can be claimed, SetData itself calls RequestSignReward,
 * which disables the cell's UIButton and sends the claim; the reply plays signUpAni on success and
 * re-enables the button. ShowGetItemLog later shows the stored reward text as hints, hides the
 * animation and shows the month-check window.
 */
using UnityEngine;
using ServerUtils.VO;
using Galtevio.Utils;

///月簽到處理 每個簽到看到的註冊程式
public class MonthCheckItem : MonoBehaviour
{
    [SerializeField]
    private UI2DSprite icon;
    [SerializeField]
    private GameObject discountObject;
    [SerializeField]
    private UISprite checkIcon;
    [SerializeField]
    private UISprite debrisIcon;
    [SerializeField]
    private Animation signUpAni;
    [SerializeField]
    private UILabel day;

    private string my_id;
    private SignVO my_vo;

    /// <summary>
    /// Reward text built in SetData and read only by ShowGetItemLog.
    /// </summary>
    private string my_reward;
    
    #region UISprite
    private UISprite borderL;
    private UISprite borderR;
    private UISprite frameL;
    private UISprite frameR;
    #endregion

    private UIWidget[] wList;

    /// <summary>
    /// 設定每個月簽到道具item的說明框狀況and說明文字
    /// </summary>
    /// <param name="vo">Vo.</param>
    public void SetData(SignVO vo)
    {
        // Must run before the state branches, because SetReach, SetReward and SetNo write to the
        // cached border and frame sprites.
        SetReference();

        my_vo = vo;
        day.text = string.Format(Localization.Get("month_check_window_day"), vo.Day);
        if(my_vo.IsStateReach())
        {
            //可領取
            checkIcon.enabled = false;
            // Setting data on a claimable day sends the claim request and its analytics event
            // right away, without a click; my_reward is only filled further down in this method.
            RequestSignReward();
            SetReach();
        }
        else if(my_vo.IsStateReward())
        {
            ///已領取 顯示打勾
            checkIcon.enabled = true;
            SetReward();
        }
        else if(my_vo.IsStateNo())
        {
            ///未達到簽到天數
            checkIcon.enabled = false;
            SetNo();
        }

        // The localized prefix is extended by the matching reward type; if no type matches, the
        // text stays just the prefix and the icon and debrisIcon keep their previous state.
        my_reward = Localization.Get("month_check_window_reached_tip2");

        // Only the player debris branch shows debrisIcon, so the two other branches turn it off to
        // clear a value left by earlier data.
        if(vo.IsRewardTypeItem())
        {
            setItemIcon(XMain.instance.usrMgr.GetItemByID(vo.RewardId).Icon);
            my_reward = my_reward + XMain.instance.usrMgr.GetItemByID(vo.RewardId).ItemName + " x" + vo.RewardCount.ToString();
            debrisIcon.enabled = false;
        }
        
        else if(vo.IsRewardTypePlayerDebris())
        {
            my_reward = my_reward + XMain.instance.usrMgr.GetPlayerDebriseByID(vo.RewardId).GetStar + " " + XMain.instance.usrMgr.GetPlayerDebriseByID(vo.RewardId).PlayerName + Localization.Get("debris") + " x" + vo.RewardCount.ToString();
            setPlayerPohto(XMain.instance.usrMgr.GetPlayerDebriseByID(vo.RewardId).GetPlayerIcon());
            debrisIcon.enabled = true;
        }
        
        else if(vo.IsRewardTypePlayer())
        {
            my_reward = my_reward + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardId).GetStar + " " + XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardId).PlayerName + Localization.Get("card") + " x" + vo.RewardCount.ToString();
            setPlayerPohto(XMain.instance.usrMgr.GetPlayerVOByPlayerID(vo.RewardId).GetPlayerIcon());
            debrisIcon.enabled = false;
        }
    }

    /// <summary>
    /// Loads the ItemIcon SpritePack on each call; s is whatever GetSprite returns, and a missing
    /// name falls back to a random sprite from the same pack so the cell never keeps an empty icon
    /// from this path.
    /// </summary>
    private void setItemIcon(string iconName)
    {
        SpritePack pack = (Resources.Load("OfflineData/ItemIcon") as GameObject).GetComponent<SpritePack>();
        Sprite s = pack.GetSprite(iconName) != null ? pack.GetSprite(iconName) : null;
        if (s != null)
        {
            icon.nextSprite = s;
        }
        else
        {
            icon.nextSprite = pack.RandomSpriteName();
        }
    }

    /// <summary>
    /// Same lookup as setItemIcon but against the CharIcon pack, used for both player and player
    /// debris rewards.
    /// </summary>
    private void setPlayerPohto(string iconName)
    {
        SpritePack pack = (Resources.Load("OfflineData/CharIcon") as GameObject).GetComponent<SpritePack>();
        Sprite s = pack.GetSprite(iconName) != null ? pack.GetSprite(iconName) : null;
        if (s != null)
        {
            icon.nextSprite = s;
        }
        else
        {
            icon.nextSprite = pack.RandomSpriteName();
        }
    }

    /// <summary>
    /// Claimable days send the request; claimed and not-yet-reached days only show a localized
    /// hint. Each call logs an analytics click first, whatever the state.
    /// </summary>
    public void RequestSignReward()
    {
        XMain.instance.SendAnalyticsEvent(XMain.AnalyticType.OnClick, "RequestSignReward");

        if(my_vo.IsStateReach())
        {
            //// 可領取
            gameObject.GetComponent<UIButton>().enabled =false;
            XMain.instance.usrMgr.RequestSignReward(RequestSignRewardReply);
        }
        else if(my_vo.IsStateReward())
        {
            //// 已領取
            XMain.instance.hintMessage.ShowHint(Localization.Get("month_check_window_reward_tip"));
        }
        else if(my_vo.IsStateNo())
        {
            //// 未達到簽到天數
            XMain.instance.hintMessage.ShowHint(Localization.Get("month_check_window_no_tip"));
        }
    }

    /// <summary>
    /// The animation only plays on success, but the button is re-enabled either way, so a failed
    /// claim can be retried.
    /// </summary>
    private void RequestSignRewardReply(bool isSuccess, string resp, string error)
    {
        if(isSuccess)
        {
            signUpAni.gameObject.SetActive(true);
            signUpAni.Play();
        }

        gameObject.GetComponent<UIButton>().enabled =true;


    }

    /// <summary>
    /// Shows two hints in order, the generic reached tip and then my_reward, then hides the
    /// animation object that RequestSignRewardReply activated.
    /// </summary>
    public void ShowGetItemLog()
    {
        XMain.instance.hintMessage.ShowHint(Localization.Get("month_check_window_reached_tip"));
        XMain.instance.hintMessage.ShowHint(my_reward);
        signUpAni.gameObject.SetActive(false);
        XMain.instance.m_monthcheckWindow.Show();
    }

    /// <summary>
    /// Claimed look: grey itemcard_03 borders and icon tinted to 77,77,77 to dim the cell.
    /// </summary>
    private void SetReward()
    {
        borderL.spriteName = "itemcard_03";
        borderR.spriteName = "itemcard_03";
        frameL.spriteName = "playcard_s_05";
        frameR.spriteName = "playcard_s_05";

        borderL.color = borderR.color = icon.color = new Color32(77, 77, 77, 255);
    }
    
    /// <summary>
    /// Claimable look uses the _01 and _13 sprites and resets colours to white, undoing any earlier
    /// dimming.
    /// </summary>
    private void SetReach()
    {
        borderL.spriteName = "itemcard_01";
        borderR.spriteName = "itemcard_01";
        frameL.spriteName = "playcard_s_13";
        frameR.spriteName = "playcard_s_13"; 

        borderL.color = icon.color = borderR.color = new Color32(255, 255, 255, 255);
    }

    /// <summary>
    /// Uses the same sprites as SetReward but full white colour, so claimed and unreached cells
    /// differ by tint and by checkIcon.
    /// </summary>
    private void SetNo()
    {
        borderL.spriteName = "itemcard_03";
        borderR.spriteName = "itemcard_03";
        frameL.spriteName = "playcard_s_05";
        frameR.spriteName = "playcard_s_05";

        borderL.color = icon.color = borderR.color = new Color32(255, 255, 255, 255);
    }   
    
    #region Reference
    /// <summary>
    /// 取得sprite的reference
    /// </summary>
    private void SetReference()
    {
        if(borderL == null)
        {
            borderL = transform.FindChild("Border/BorderL").GetComponent<UISprite>();
        }
        
        if(borderR == null)
        {
            borderR = transform.FindChild("Border/BorderR").GetComponent<UISprite>();
        }
        
        if(frameL == null)
        {
            frameL = transform.FindChild("Border/FrameL").GetComponent<UISprite>();
        }
        
        if(frameR == null)
        {
            frameR = transform.FindChild("Border/FrameR").GetComponent<UISprite>();
        }
    }
    #endregion
}
