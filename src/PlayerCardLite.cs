/*
 * Shows one player as a small card and turns touch input into selection callbacks or the player
 * detail window. SetPlayerData or SetPlayerCardData fills the widgets from a PlayerVOExt and
 * stores one callback, and SetClickType picks how presses are read. The input handlers OnPress and
 * OnDrag write the shared flags onPress, onMoved and startPressTime. Update reads those flags each
 * frame to time a long press. The other setters only change widget alpha or toggle state and leave
 * the input state alone.
 */
using UnityEngine;

/*
Resources/OfflineData/CharIcon(SpritePack)
*/
public class PlayerCardLite : MonoBehaviour
{
    public UI2DSprite PlayerPhoto;      // 頭像
    public UILabel NameLabel;           // 姓名
    public UILabel LevelLabel;          // 等級
    public UILabel StrengthLabel;       // 實力
    public StarBar PlayerStars;         // 球員星級
    public UISprite PlayerType;         // 球員分類
    public UILabel TalentLabel;         // 天份
    public CardBorder Border;           // 邊框
    public UISprite ToggleSprite;       // 不一定是Toggle, 可能只是loading的圈圈
    public UIToggle ToggleObject;       // 某些選單需要顯示UIToggle
    public UISprite CollisionEffect;    // 碰觸效果
    public string TempCode;             // 原始code
    public string AttachType;           // 類型

    public delegate void OnSelectedCard( PlayerVOExt playerID );
    public delegate void OnSelectedCardObject(PlayerCardLite card);

    public enum ClickType
    {
        Click = 0,    // 默認毋須改動, 按下就會執行OnSelectedCard
        LongPress,    // 長按後執行OnSelectedCard, 與上面是2種不同的行為, 不可兼容
        Both,         // 同時允許, 長按才進player detail, 單擊就執行OnSelectedCard
        Other         // 默認+移動中放開才會執行
    }  

    private PlayerVOExt     playerVO;

    public PlayerVOExt GetPlayerVO
    {
        get { return this.playerVO; }
    }

    private OnSelectedCard onSelectedCardDelegate;

    private OnSelectedCardObject onSelectedCardObjectDelegate;

    /// <summary>
    /// Seconds a press must last in LongPress or Both mode before Update opens the detail window.
    /// </summary>
    private float  longClickDuration = 0.6f;
    private bool   onPress = false;
    private float  startPressTime = 0.0f;
    /// <summary>
    /// Set by OnDrag when a drag step moves more than 2 units on either axis. Only the Other branch
    /// of OnPress reads it, and that branch clears it on release.
    /// </summary>
    private bool   onMoved = false;

    private ClickType  clickOrLongPress = ClickType.Click;

    private Vector3 originalPosition;

    public Vector3 OriginalPosition
    {
        set { this.originalPosition = value; }
        get { return this.originalPosition; }
    }

    void Start()
    {
    }

    void Update()
    {
        // Only LongPress and Both start the timer. startPressTime grows by Time.deltaTime each
        // frame while onPress holds; at a steady 60 frames per second it passes 0.6 after about 37
        // frames.
        if (onPress == true && ( clickOrLongPress == ClickType.LongPress || clickOrLongPress == ClickType.Both) )
        {
            if (startPressTime > longClickDuration)
            {
                // Resetting the timer and clearing onPress opens the window once per press, so
                // holding on afterwards does not open it again.
                startPressTime = 0.0f;

                //for iTween auto scroll..
                onPress = false;

                // 進入 player detail...
                XMain.instance.m_playerDetailWindow.Show(playerVO, XManagementPage.ManagementTags.Backpack);
            }
            else
            {
                startPressTime += Time.deltaTime;
            }
        }
    }

    void OnClick()
    {

    }

    /// <summary>
    /// Called with true on touch down and false on release. Click fires both callbacks on touch
    /// down, so a drag that starts on the card still selects it. Other waits for release and fires
    /// only if no drag step moved the card.
    /// </summary>
    void OnPress(bool pressed)
    {   
        if(clickOrLongPress == ClickType.LongPress )
        {
            onPress = pressed;

            // In LongPress mode a release resets the timer, so a press shorter than 0.6 seconds
            // does nothing.
            if (pressed == false)
            {
                startPressTime = 0.0f;
            }
        }
        else if( clickOrLongPress == ClickType.Click)
        {
            // Single Click
            if (pressed == true)
            {
                if (onSelectedCardDelegate != null)
                {
                    onSelectedCardDelegate.Invoke(playerVO);
                }

                if (onSelectedCardObjectDelegate != null)
                {
                    onSelectedCardObjectDelegate.Invoke(this);
                }
            }
        }
        else if( clickOrLongPress == ClickType.Both )
        {            
            // Both starts the long-press timer and also fires the callbacks on touch down. A held
            // press therefore selects the card at once and, after 0.6 seconds, also opens the
            // detail window.
            onPress = pressed;

            if (pressed == false)
            {
                startPressTime = 0.0f;
            }

            //Single Click
            if (pressed == true)
            {
                if (onSelectedCardDelegate != null)
                {
                    onSelectedCardDelegate.Invoke(playerVO);
                }

                if (onSelectedCardObjectDelegate != null)
                {
                    onSelectedCardObjectDelegate.Invoke(this);
                }
            }
        }
        else if( clickOrLongPress == ClickType.Other )
        {
            onPress = pressed;
            


            // 與上面的差異是移動中放開手就不會執行Onclick 的事件, 讓其滑動後回到原位
            if (pressed == false)
            {
                // A release after a drag skips the callbacks and only clears onMoved, so the next
                // tap selects normally.
                if (onMoved == false)
                {
                    if (onSelectedCardDelegate != null)
                    {
                        onSelectedCardDelegate.Invoke(playerVO);
                    }

                    if (onSelectedCardObjectDelegate != null)
                    {
                        onSelectedCardObjectDelegate.Invoke(this);
                    }
                }
                else
                {
                    onMoved = false;
                }
            }
        }
        else
        {
            onPress = false;

            this.gameObject.GetComponent<UIToggle>().value = false;
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Any single drag step above 2 units on either axis counts as movement: it stops a pending
        // long press and, in Other mode, cancels the selection on release. Smaller steps leave
        // both flags untouched, so a slow drag made of tiny steps never counts.
        if( delta.x > 2 || delta.x < -2 || delta.y > 2 || delta.y < -2 )
        {
            onPress = false;
            onMoved = true;
        }
    }

    public void SetClickType( ClickType clickType )
    {
        this.clickOrLongPress = clickType;
    }

    public void SetToggleActive( bool isActive )
    {
        if( isActive == true)
        {
            this.ToggleSprite.alpha = 1.0f;
        }
        else
        {
            this.ToggleSprite.alpha = 0.0f;
        }
    }

    /// <summary>
    /// Unlike SetToggleActive and SetCollisionState, this checks for null, so a card without a
    /// UIToggle accepts the call and does nothing.
    /// </summary>
    public void SetToggleValue( bool val)
    {
        if (this.ToggleObject != null)
        {
            this.ToggleObject.value = val;
        }
    }

    public void SetCollisionState(bool isCollision)
    {
        if (isCollision == true)
        {
            this.CollisionEffect.alpha = 1.0f;
        }
        else
        {
            this.CollisionEffect.alpha = 0.0f;
        }
    }

    /// <summary>
    /// Stores only the callback that takes the player; the card-based callback keeps whatever an
    /// earlier SetPlayerCardData call set, so both fire if both methods were used. Passing null
    /// clears this callback.
    /// </summary>
    public void SetPlayerData(PlayerVOExt vo, OnSelectedCard selected)
    {
        this.setData(vo);
        this.onSelectedCardDelegate = selected != null ? selected : null;        
    }

    public void SetPlayerCardData(PlayerVOExt vo, OnSelectedCardObject selected)
    {
        this.setData(vo);
        this.onSelectedCardObjectDelegate = selected != null ? selected : null;
    }

    /// <summary>
    /// Shared by both public setters. It stores playerVO first, which OnPress and Update pass on
    /// later, then fills each widget; the star count drives both the star bar and the border.
    /// </summary>
    private void setData(PlayerVOExt vo)
    {
        this.playerVO = vo;

        setPlayerPohto(vo.GetPlayerIcon());

        this.NameLabel.text = vo.PlayerName;

        this.PlayerStars.SetStars((int)vo.Star);

        this.Border.SetCardBorder((int)vo.Star);

        if (vo.IsPositionTypePitcher())
        {
            this.PlayerType.spriteName = "playcard_s_01";
        }
        else
        {
            this.PlayerType.spriteName = "playcard_s_02";
        }

        // Localized prefix followed by the raw value, e.g. level 5 shows the
        // "player_card_level_value" text and then "5".
        this.LevelLabel.text = Localization.Get("player_card_level_value") + vo.Level.ToString();
        this.StrengthLabel.text = vo.StrengthValue.ToString();
        this.TalentLabel.text = Localization.Get("player_card_talent_value") + vo.GetCommentOfTalent();

        TempCode = vo.TemplateCode;
        AttachType = vo.AttachType;
    }

    // 這裡的iconName的格式固定是 char_id + icon
    private void setPlayerPohto(string iconName)
    {
        // Loads the CharIcon prefab from Resources on every call and takes its SpritePack.
        SpritePack spritePack = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();

        // A null lookup sends the card to the fallback below, which assigns whatever
        // RandomSpriteName returns.
        Sprite randomSprite = spritePack.GetSprite(iconName) != null ? (spritePack.GetSprite(iconName)) : null;

        if (randomSprite != null)
        {
            this.PlayerPhoto.nextSprite = randomSprite;
        }
        else
        {
            // 隨機選取
            this.PlayerPhoto.nextSprite = spritePack.RandomSpriteName();
        }
    }

    /// <summary>
    /// Restores localPosition from OriginalPosition; if that was never set, the card moves to
    /// Vector3.zero, the field's default.
    /// </summary>
    public void BackToOriginalPosition()
    {
        this.gameObject.transform.localPosition = this.originalPosition;
    }
}
