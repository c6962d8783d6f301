/*
 * Shows one backpack entry for a PlayerDebrisVOExt: name, star bar, border, group sprite, count
 * and portrait. SetDebirsData fills the widgets and stores a callback, and OnClick later passes
 * the stored data to that callback. If the icon the data names is missing from the CharIcon
 * SpritePack, the portrait is looked up under a name picked at random from a fixed list.
 */
using UnityEngine;
using System.Collections.Generic;

/*
Resources/OfflineData/CharIcon(SpritePack)
*/
public class PlayerDebirsItem :  MonoBehaviour
{
    public UI2DSprite PlayerPhoto;      // 頭像
    public UILabel NameLabel;           // 姓名
    public UILabel ProgressLabel;       // 進度
    public StarBar PlayerStars;         // 球員星級
    public UISprite GroupType;          // 球員隸屬分組類別（風火林山）
    public CardBorder Border;           // 邊框

    // 為了讓背包scrollview easytouch好用所加的東西, 角色碎片原則上應該沒有click行為
    public UIDragScrollView DragScrollView;     // 用於Scrollview Easytouch


    public delegate void OnPlayerDebirsItemClickDelegate(PlayerDebrisVOExt vo);

    private PlayerDebrisVOExt playerDebrisData;

    private OnPlayerDebirsItemClickDelegate onPlayerDebirsItemClickDelegate;

    void Start()
    {
    }

    void Update()
    {
    }

    public void SetDebirsData(PlayerDebrisVOExt vo, OnPlayerDebirsItemClickDelegate dele )
    {
        this.playerDebrisData = vo;

        this.NameLabel.text = vo.PlayerName;

        this.PlayerStars.SetStars((int)vo.Star);

        this.Border.SetCardBorder((int)vo.Star);

        // The first matching group wins, and an entry that matches none of the four gets the same
        // sprite as IsGroupJiun.
        if( vo.IsGroupWu() )
        {
            this.GroupType.spriteName = "playcard_l_03";
        }
        else if( vo.IsGroupShu() )
        {
            this.GroupType.spriteName = "playcard_l_04";
        }
        else if( vo.IsGroupWei() )
        {
            this.GroupType.spriteName = "playcard_l_05";
        }
        else if( vo.IsGroupJiun() )
        {
            this.GroupType.spriteName = "playcard_l_06";
        }
        else
        {
            this.GroupType.spriteName = "playcard_l_06";
        }

        // Shows the raw count only, e.g. 3 reads "3", with no target value next to it.
        this.ProgressLabel.text = vo.Count.ToString();

        this.onPlayerDebirsItemClickDelegate = dele != null ? dele : null;

        setPlayerPohto(vo.GetPlayerIcon());
        

    }

    /// <summary>
    /// Logs every click, then passes the data stored by the last SetDebirsData call. Before any
    /// call, or after a null delegate was given, only the log runs.
    /// </summary>
    void OnClick()
    {

        UnityEngine.Debug.Log("PlayerDebirsItem OnClick...");

        if (this.onPlayerDebirsItemClickDelegate != null)
        {
            this.onPlayerDebirsItemClickDelegate(this.playerDebrisData);
        }
    }

    // 這裡的iconName的格式固定是 char_id + icon
    private void setPlayerPohto(string iconName)
    {
        // Loads the CharIcon prefab from Resources on each call.
        SpritePack spritePack = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();

        Sprite randomSprite = spritePack.GetSprite(iconName) != null ? (spritePack.GetSprite(iconName)) : null;

        // A found icon is used directly. Otherwise getAPlayerName supplies a name, which is looked
        // up in the same pack, so the portrait is whatever GetSprite returns for that name.
        if( randomSprite != null )
        {
            this.PlayerPhoto.nextSprite = randomSprite;
        }
        else
        {
            // 隨機選取
            this.PlayerPhoto.nextSprite = spritePack.GetSprite(getAPlayerName());
        }
    }

    /// <summary>
    /// Rebuilds the list on every call and returns one of its 40 entries, each with equal chance.
    /// </summary>
    private string getAPlayerName()
    {
        List<string> nameList = new List<string>();

        nameList.Add("f001_icon");
        nameList.Add("f002_icon");
        nameList.Add("f0014_icon");
        nameList.Add("f0015_icon");
        nameList.Add("f0024_icon");

        nameList.Add("f0025_icon");
        nameList.Add("f099_icon");
        nameList.Add("f202_icon");
        nameList.Add("f203_icon");
        nameList.Add("f299_icon");

        nameList.Add("f404_icon");
        nameList.Add("f406_icon");
        nameList.Add("f499_icon");
        nameList.Add("f601_icon");
        nameList.Add("f602_icon");

        nameList.Add("f603_icon");
        nameList.Add("f604_icon");
        nameList.Add("f699_icon");
        nameList.Add("f2024_icon");
        nameList.Add("f2025_icon");

        nameList.Add("f2034_icon");
        nameList.Add("f2035_icon");
        nameList.Add("f4044_icon");
        nameList.Add("f4045_icon");
        nameList.Add("f4064_icon");

        nameList.Add("f4065_icon");
        nameList.Add("f6014_icon");
        nameList.Add("f6015_icon");
        nameList.Add("f6024_icon");
        nameList.Add("f6025_icon");

        nameList.Add("f6034_icon");
        nameList.Add("f6035_icon");
        nameList.Add("p101_icon");
        nameList.Add("p199_icon");
        nameList.Add("p302_icon");

        nameList.Add("p399_icon");
        nameList.Add("p501_icon");
        nameList.Add("p701_icon");
        nameList.Add("p799_icon");
        nameList.Add("p599_icon");

        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // 39 and stays inside the list.
        int randomIndex = Random.Range(0, nameList.Count);

        return nameList[randomIndex];
    }
}
