/*
 * Fills a player card's widgets from a PlayerVOExt: name, star bar, group emblem with its title
 * strip, and photo. SetPlayerData keeps the VO for later reads through GetPlayerVO and picks the
 * emblem pair from the group checks. It then passes the VO's photo name to setPlayerPohto, which
 * loads a Sprite from Resources under OfflineData and, when that load returns null, loads a
 * randomly chosen name from a fixed list instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateTeamPlayerCard : MonoBehaviour
{
    public UI2DSprite PlayerPhoto;
    public UILabel NameLabel;
    public StarBar PlayerStars;
    public UISprite PlayerGroup;
    public UISprite PlayerGroupBack;
    public string TempCode;

    /// <summary>
    /// groupSprite and groupBackSprite are read with the same index, so entry i of each forms one
    /// group's emblem and strip; reordering one array without the other mismatches them.
    /// </summary>
    private readonly string[] groupSprite = new string[]
    {
        "playcard_l_03",
        "playcard_l_04",
        "playcard_l_05",
        "playcard_l_06"
    };

    private readonly string[] groupBackSprite = new string[]
    {
        "titlestrip_001",
        "titlestrip_003",
        "titlestrip_002",
        "titlestrip_004"
    };

    private PlayerVOExt playerVO;
    /// <summary>
    /// Returns the VO stored by the most recent SetPlayerData call, or null if it has not been
    /// called yet.
    /// </summary>
    public PlayerVOExt GetPlayerVO
    {
        get{ return playerVO; }
    }

	public void SetPlayerData(PlayerVOExt vo)
	{
        playerVO = vo;
		NameLabel.text = vo.PlayerName;
		PlayerStars.SetStars((int)vo.Star);   
		// The group checks run in order and the first true one wins; a VO that matches none falls
		// to the last branch, which uses index 3 exactly as IsGroupJiun does.
		if(vo.IsGroupWu())
		{
			PlayerGroup.spriteName = groupSprite[0];//吳
			PlayerGroupBack.spriteName = groupBackSprite[0];
		}   
		else if(vo.IsGroupShu())
		{
			PlayerGroup.spriteName = groupSprite[1];//蜀
			PlayerGroupBack.spriteName = groupBackSprite[1];
		}   
		else if(vo.IsGroupWei())
		{
			PlayerGroup.spriteName = groupSprite[2];//魏
			PlayerGroupBack.spriteName = groupBackSprite[2];
		}   
		else if(vo.IsGroupJiun())
		{
			PlayerGroup.spriteName = groupSprite[3];//群
			PlayerGroupBack.spriteName = groupBackSprite[3];
		} 
		else
		{
			PlayerGroup.spriteName = groupSprite[3];//群
			PlayerGroupBack.spriteName = groupBackSprite[3];
		}
		// TempCode takes TemplateCode, while the photo below is looked up by GetPlayerPhoto(),
		// which is a separate value.
		TempCode = vo.TemplateCode;
		setPlayerPohto(vo.GetPlayerPhoto());
	}
	private void setPlayerPohto(string tempCode)
	{
		// The path is OfflineData/ plus the code, e.g. a code of p101 loads OfflineData/p101; the
		// as cast yields null when no Sprite is found, which sends control to the fallback.
		Sprite s = Resources.Load("OfflineData/"+tempCode , typeof(Sprite)) as Sprite;
		if(s != null)
		{
			PlayerPhoto.nextSprite = s;
		}
		else
		{
            PlayerPhoto.nextSprite = Resources.Load("OfflineData/"+getAPlayerName(), typeof(Sprite)) as Sprite;
		}
	}

	private string getAPlayerName()
	{
		List<string> templist = new List<string>();
		templist.Add("f399");
		templist.Add("p5014");
		templist.Add("f299");
		templist.Add("p501");
		templist.Add("p302");
		templist.Add("p701");
		templist.Add("p1014");
		templist.Add("f001");
		templist.Add("f002");
		templist.Add("f799");
		templist.Add("p5015");
		templist.Add("p101");
		templist.Add("f203");
		templist.Add("f099");
		templist.Add("p3025");
		templist.Add("f604");
		templist.Add("P599");
		templist.Add("f699");
		templist.Add("f499");
		templist.Add("f406");
		templist.Add("f199");
		templist.Add("p1015");
		templist.Add("f404");
		templist.Add("f202");
		templist.Add("p3024");
		templist.Add("f0025");
		templist.Add("f2025");
		templist.Add("p799");
		templist.Add("f4045");
		templist.Add("f4064");
		templist.Add("f602");
		templist.Add("p399");
		templist.Add("f2035");
		templist.Add("f0015");
		templist.Add("f6025");
		templist.Add("f4065");
		templist.Add("f601");
		templist.Add("f6024");
		templist.Add("f6014");
		templist.Add("f6035");
		templist.Add("f6034");
		templist.Add("f4044");
		templist.Add("f0024");
		templist.Add("p199");
		templist.Add("f2034");
		templist.Add("f0014");
		templist.Add("f2024");
		templist.Add("f6015");
		templist.Add("f603");
		// Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
		// Count - 1 and every listed name is equally likely; the list is rebuilt on each call.
		return templist[Random.Range(0,templist.Count)];
	}
	
}
