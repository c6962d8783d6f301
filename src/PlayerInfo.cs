/*
 * Keeps a header panel in step with the team's VIP level, name, level, experience bar, two
 * currencies, power, current field name and logo. Awake finds the child widgets, subscribes one
 * handler to each watched value's OnChange, loads the CharIcon SpritePack and fills every field;
 * OnDestroy removes the same handlers. Each handler writes its own widget, shows a hint with the
 * change for currencies and experience, then calls SetplayerInfo, which rewrites all fields. When
 * XMain.instance is null, Awake does nothing after finding the widgets.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Xml.Serialization;
using ServerUtils.VO;

public class PlayerInfo : MonoBehaviour {

    //Reference------------------------------
    private UITexture teamIcon;
    private UILabel teamVipLevel;
    private UILabel teamID;
    private UILabel teamLevel;
    private UISprite teamExp;
    private UILabel teamSilverBall;
    private UILabel teamGoldBall;
    private UILabel teamPower;
    private UILabel teamPlace;
    private HintMessage hintMessage;
	private UIButton infoBtn;
	//---------------------------------------																												
	private float updateTimer;
	private SpritePack sp;
	private Texture2D m_sp;
	/// <summary>
	/// Lookups run only for null fields and use paths relative to this transform, so repeated calls
	/// reuse the cached components.
	/// </summary>
	void SetReference()   
	{
        if(teamIcon == null)                                                //球隊頭像
        {
            teamIcon = this.transform.FindChild("TeamIcon/TeamIcon").GetComponent<UITexture>();
        }
		if(teamVipLevel == null)											//球隊VIP等級
		{
			teamVipLevel = this.transform.FindChild("TeamVip/TeamVip").GetComponent<UILabel>();
		}
		if(teamID == null)                                                  //球隊暱稱
		{
			teamID = this.transform.FindChild("TeamID/TeamID").GetComponent<UILabel>();
		}
		if(teamLevel == null)                                               //球隊等級
		{
            teamLevel = this.transform.FindChild("TeamLevel/TeamLevel").GetComponent<UILabel>();
		}
		if(teamExp == null)                                                 //球隊經驗
		{
			teamExp = this.transform.FindChild("TeamLevel/ExpSlider").GetComponent<UISprite>();
		}
        if (teamSilverBall == null) {
            teamSilverBall = this.transform.FindChild("Silver/SilverBall").GetComponent<UILabel>();
        }
		if(teamGoldBall == null)
        {
			teamGoldBall = this.transform.FindChild("Gold/GoldBall").GetComponent<UILabel>();		    //球隊球寶幣
		}
		if(teamPower == null)
        {
            teamPower = this.transform.FindChild("TeamPower/TeamPower").GetComponent<UILabel>();		//球隊綜合戰力
		}
		if(teamPlace == null)
		{
			teamPlace = this.transform.FindChild("TeamPlace/TeamPlace").GetComponent<UILabel>();		//球場標籤
		}
        if (hintMessage == null)                                                                        // hintMessage
        {
            hintMessage = this.transform.FindChild("HintMessagePrefab").GetComponent<HintMessage>();
        }
        if (infoBtn == null)                                                                            // infobtn
        {
            infoBtn = this.transform.FindChild("TeamIcon").GetComponent<UIButton>();
        }

    }

	void Awake()
    {
		SetReference();
		// OnDestroy checks the same condition, keeping each += here paired with a -= there.
		if(XMain.instance != null)
		{	
			XMain.instance.usrMgr.vip.OnChange += SetTeamVIPLevel;							//訂閱vip資料
			XMain.instance.usrMgr.gameMoney.OnChange += SetTeamGameMoney;					//訂閱遊戲球寶幣資料
			XMain.instance.usrMgr.creditMoney.OnChange += SetTeamCreditMoney;				//訂閱現金球寶幣資料
			XMain.instance.usrMgr.teamPower.OnChange += SetTeamPower;						//訂閱戰力資料
			XMain.instance.usrMgr.teamLevel.OnChange += SetTeamLevel;						//訂閱經驗資料
			XMain.instance.usrMgr.teamExp.OnChange += SetTeamExp;
			// sp is loaded once here and reused by every SetplayerInfo call for the logo lookup.
			sp = (Resources.Load("OfflineData/CharIcon") as GameObject).GetComponent<SpritePack>();
			m_sp =sp.GetTexture(XMain.instance.usrMgr.teamVO.TeamLogo.ToLower()+"_icon");
		    SetplayerInfo();

        }
	}
	void OnDestroy()
	{
		if(XMain.instance != null)
		{	
			XMain.instance.usrMgr.vip.OnChange -= SetTeamVIPLevel;
			XMain.instance.usrMgr.gameMoney.OnChange -= SetTeamGameMoney;
			XMain.instance.usrMgr.creditMoney.OnChange -= SetTeamCreditMoney;
			XMain.instance.usrMgr.teamPower.OnChange -= SetTeamPower;
			XMain.instance.usrMgr.teamLevel.OnChange -= SetTeamLevel;
			XMain.instance.usrMgr.teamExp.OnChange -= SetTeamExp;
		}
	}

	public void SetTeamVIPLevel(long before, long after){
		teamVipLevel.text = XMain.instance.usrMgr.vip.value.ToString();										//設定Vip	
		SetplayerInfo();
	}

	public void SetTeamCreditMoney(long before, long after){
		teamGoldBall.text = XMain.instance.usrMgr.creditMoney.value.ToString();								
		// The hint shows the signed change, e.g. before 100 and after 130 gives "30", and 130 to
		// 100 gives "-30"; no hint when the value is unchanged.
		if(before != after){
			hintMessage.ShowHint((after - before).ToString() + " " + Localization.Get("goldball"));
		}
		SetplayerInfo();
	}

	public void SetTeamGameMoney(long before, long after){
		teamSilverBall.text =  XMain.instance.usrMgr.gameMoney.value.ToString();								
		if(before != after){
			hintMessage.ShowHint((after - before).ToString() + " " + Localization.Get("silverball"));
		}
		SetplayerInfo();
	}

	public void SetTeamPower(long before, long after){
		teamPower.text =  XMain.instance.usrMgr.teamPower.value.ToString();									
		SetplayerInfo();
	}

	public void SetTeamLevel(long before, long after){
		teamLevel.text =  XMain.instance.usrMgr.teamLevel.value.ToString();									
		SetplayerInfo();
	}

	public void SetTeamExp(long before, long after){
		// Fill is experience over the level limit in float division, e.g. 450 of 1000 gives 0.45.
		float expPots = (float)XMain.instance.usrMgr.teamExp.value / (float)XMain.instance.usrMgr.teamVO.ExperienceLimit;		
		teamExp.fillAmount = expPots;

		if(before != after){
			hintMessage.ShowHint((after - before).ToString() + " " + Localization.Get("exp"));
		}
		SetplayerInfo();	
	}

    /// <summary>
    /// The quest list is not read; this refreshes exactly like the parameterless form.
    /// </summary>
    public void SetplayerInfo(List<QuestVOExt> vo)
    {
        SetplayerInfo();
		
    }
	
	/// <summary>
	/// Rewrites every field from the user manager, so the change handlers' own writes are repeated
	/// here.
	/// </summary>
	public void SetplayerInfo()
	{       
		teamVipLevel.text =  XMain.instance.usrMgr.vip.value.ToString();										    //設定Vip
        teamID.text =  XMain.instance.usrMgr.name.value;                                                            //設定TeamID
        teamLevel.text =  XMain.instance.usrMgr.teamLevel.value.ToString();                                         //設定球隊等級
        float expPots = (float)XMain.instance.usrMgr.teamExp.value / (float)XMain.instance.usrMgr.teamVO.ExperienceLimit;
        teamExp.fillAmount = expPots;                                                                               //設定球隊經驗
		teamSilverBall.text =  XMain.instance.usrMgr.gameMoney.value.ToString();                                    //設定遊戲球寶幣
		teamGoldBall.text = XMain.instance.usrMgr.creditMoney.value.ToString();                                     //設定現金球寶幣									
		teamPower.text =  XMain.instance.usrMgr.teamPower.value.ToString();                                         //設定戰力資料
        // The field label comes from the quest matching PlayQuestCode; without such a quest it
        // shows the fixed text 球場.
        if (XMain.instance.QuestMgr.GetQuest(XMain.instance.QuestMgr.PlayQuestCode) != null)
        {
            teamPlace.text = XMain.instance.QuestMgr.GetQuest(XMain.instance.QuestMgr.PlayQuestCode).QuestName;    //設定球場名稱
        }
        else
        {
            teamPlace.text = "球場";
        }
        // The whole name is lowercased for the lookup, e.g. TeamLogo ABC looks up abc_icon.
        m_sp =sp.GetTexture((XMain.instance.usrMgr.teamVO.TeamLogo+"_icon").ToLower());
        if (m_sp == null)
             {
				// A missing logo gets a random texture from the pack on each refresh, and
				// teamIcon.name is left unchanged.
				Texture randomTexture = sp.RandomSpriteName().texture;
				teamIcon.material.mainTexture =randomTexture;
				teamIcon.mainTexture = randomTexture;
            }else{
                 //name之所以需要比較是情境有六個球隊換過來換過去
			if(!teamIcon.name.Equals(XMain.instance.usrMgr.teamVO.TeamLogo+"_icon"))
            {
				// The object's name records which logo was applied; it keeps the original case,
				// while the lookup above lowercases.
				teamIcon.name = XMain.instance.usrMgr.teamVO.TeamLogo+"_icon";
				    teamIcon.material.mainTexture =m_sp;
				    teamIcon.mainTexture =m_sp;
				}
			}
    
       

    }
}
