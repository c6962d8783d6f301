/*
 * Fills a large player card from a PlayerVOExt: name, stars, type and group sprites, border and
 * photo. The three public setters do the same work and differ only in the strength they show:
 * StrengthValue, NextLevelStrengthValue or NextTalentStrengthValue. The photo is a Sprite under
 * the Resources folder "OfflineData/". When none exists for the player, a name from a fixed list
 * is loaded instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCardLarge : MonoBehaviour {
    public UI2DSprite PlayerPhoto;
    public UILabel NameLabel;
    public UILabel StrengthLabel;
    public StarBar PlayerStars;
    public UISprite PlayerType;
    public UISprite PlayerGroup;
    public CardBorder Border;

    /// <summary>
    /// Holds the last value passed to any of the setters, read back through GetPlayerVO.
    /// </summary>
    private PlayerVOExt playerVO;

    //*** Temp ***
    public string TempCode;

    //*** Temp ***
    public string AttachType;

    public PlayerVOExt GetPlayerVO {
        get { return playerVO; }
    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //For userProfile..
    public void SetPlayerData(PlayerVOExt vo) {
        playerVO = vo;
        NameLabel.text = vo.PlayerName;
        StrengthLabel.text = vo.StrengthValue.ToString();
        PlayerStars.SetStars((int)vo.Star);

        //player type
        if (vo.IsPositionTypePitcher()) {
            PlayerType.spriteName = "playcard_l_01";
        }
        else {
            PlayerType.spriteName = "playcard_l_02";
        }

        //player group
        if (vo.IsGroupWu()) {
            PlayerGroup.spriteName = "playcard_l_03";
        }
        else if (vo.IsGroupShu()) {
            PlayerGroup.spriteName = "playcard_l_04";
        }
        else if (vo.IsGroupWei()) {
            PlayerGroup.spriteName = "playcard_l_05";
        }
        else if (vo.IsGroupJiun()) {
            PlayerGroup.spriteName = "playcard_l_06";
        }
        else {
            PlayerGroup.spriteName = "playcard_l_06";
        }

        // The border style and the star bar both follow vo.Star cast to int.
        Border.SetCardBorderLarge((int)vo.Star);
        // TempCode and AttachType are copied from the player. The photo below is looked up by
        // GetPlayerPhoto(), not by TemplateCode.
        TempCode = vo.TemplateCode;
        AttachType = vo.AttachType;
        setPlayerPohto(vo.GetPlayerPhoto());
    }

    public void SetNextLevelPlayerData(PlayerVOExt vo) {
        playerVO = vo;
        NameLabel.text = vo.PlayerName;
        // Same as SetPlayerData, except that the strength label shows NextLevelStrengthValue.
        StrengthLabel.text = vo.NextLevelStrengthValue.ToString();
        PlayerStars.SetStars((int)vo.Star);

        //player type
        if (vo.IsPositionTypePitcher()) {
            PlayerType.spriteName = "playcard_l_01";
        }
        else {
            PlayerType.spriteName = "playcard_l_02";
        }

        //player group
        if (vo.IsGroupWu()) {
            PlayerGroup.spriteName = "playcard_l_03";
        }
        else if (vo.IsGroupShu()) {
            PlayerGroup.spriteName = "playcard_l_04";
        }
        else if (vo.IsGroupWei()) {
            PlayerGroup.spriteName = "playcard_l_05";
        }
        else if (vo.IsGroupJiun()) {
            PlayerGroup.spriteName = "playcard_l_06";
        }
        else {
            PlayerGroup.spriteName = "playcard_l_06";
        }

        Border.SetCardBorderLarge((int)vo.Star);
        TempCode = vo.TemplateCode;
        AttachType = vo.AttachType;
        
        setPlayerPohto(vo.GetPlayerPhoto());
        
    }

    public void SetNextTalentPlayerData(PlayerVOExt vo) {
        playerVO = vo;
        NameLabel.text = vo.PlayerName;
        // Same as SetPlayerData, except that the strength label shows NextTalentStrengthValue.
        StrengthLabel.text = vo.NextTalentStrengthValue.ToString();
        PlayerStars.SetStars((int)vo.Star);

        //player type
        if (vo.IsPositionTypePitcher()) {
            PlayerType.spriteName = "playcard_l_01";
        }
        else {
            PlayerType.spriteName = "playcard_l_02";
        }

        //player group
        if (vo.IsGroupWu()) {
            PlayerGroup.spriteName = "playcard_l_03";
        }
        else if (vo.IsGroupShu()) {
            PlayerGroup.spriteName = "playcard_l_04";
        }
        else if (vo.IsGroupWei()) {
            PlayerGroup.spriteName = "playcard_l_05";
        }
        else if (vo.IsGroupJiun()) {
            PlayerGroup.spriteName = "playcard_l_06";
        }
        else {
            PlayerGroup.spriteName = "playcard_l_06";
        }

        Border.SetCardBorderLarge((int)vo.Star);
        TempCode = vo.TemplateCode;
        AttachType = vo.AttachType;
        setPlayerPohto(vo.GetPlayerPhoto());

        
    }

    private void setPlayerPohto(string tempCode) {

        // Resources.Load returns null when no Sprite exists at that path, which selects the
        // fallback branch. On success the sprite is loaded a second time for the assignment.
        if ((Sprite)Resources.Load("OfflineData/" + tempCode, typeof(Sprite)) != null) {
            PlayerPhoto.nextSprite = (Sprite)Resources.Load("OfflineData/" + tempCode, typeof(Sprite));
        }
        else {
            // The fallback name is drawn at random on each call, so repeated calls for a player
            // with no photo can show different sprites.
            PlayerPhoto.nextSprite = (Sprite)Resources.Load("OfflineData/" + getAPlayerName(), typeof(Sprite));
        }
        
    }

    private string getAPlayerName() {
        // The list is rebuilt on every call and holds 49 names.
        List<string> names = new List<string>();
        names.Add("f399");
        names.Add("p5014");
        names.Add("f299");
        names.Add("p501");
        names.Add("p302");
        names.Add("p701");
        names.Add("p1014");
        names.Add("f001");
        names.Add("f002");
        names.Add("f799");
        names.Add("p5015");
        names.Add("p101");
        names.Add("f203");
        names.Add("f099");
        names.Add("p3025");
        names.Add("f604");
        names.Add("P599");
        names.Add("f699");
        names.Add("f499");
        names.Add("f406");
        names.Add("f199");
        names.Add("p1015");
        names.Add("f404");
        names.Add("f202");
        names.Add("p3024");
        names.Add("f0025");
        names.Add("f2025");
        names.Add("p799");
        names.Add("f4045");
        names.Add("f4064");
        names.Add("f602");
        names.Add("p399");
        names.Add("f2035");
        names.Add("f0015");
        names.Add("f6025");
        names.Add("f4065");
        names.Add("f601");
        names.Add("f6024");
        names.Add("f6014");
        names.Add("f6035");
        names.Add("f6034");
        names.Add("f4044");
        names.Add("f0024");
        names.Add("p199");
        names.Add("f2034");
        names.Add("f0014");
        names.Add("f2024");
        names.Add("f6015");
        names.Add("f603");

        // UnityEngine.Random.Range with int arguments excludes the upper bound, so the index runs
        // from 0 to names.Count - 1, here 0 to 48.
        return names[Random.Range(0, names.Count)];
    
    }

}
