/*
 * Drives a Unity scene that animates a baseball game one event at a time: a pitcher actor
 * (Actor_t), a hitter actor (Actor_r), ball effects, base runners, a door, intro boards, skill and
 * steal banners, and win or fail boards. Initial wires the components once, sets clip wrap modes
 * and layers, assigns UI depths, and attaches receiver components whose Target and methodName
 * point back at private methods here; ResetGame then clears the stage. Callers mainly assign
 * State, which calls PlayAnimation to start one pitcher clip and one hitter clip. The fight and
 * font methods, reached through the receivers, and the iTween completion callbacks then show
 * balls, fonts and finished runs. Runner icons move through runnerID and runnerSprite in
 * PlayRunner, and LateUpdate repaints the team colours every frame while Active, swapping the two
 * teams after each inning(false).
 */
using System.Linq;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Outcomes a caller assigns to State. PlayAnimation maps each one to a pitcher clip and a
    /// hitter clip, and r_fightEvent and b_fightEvent read it again to choose the ball clips; Empty
    /// hides both actors and the fielders.
    /// </summary>
    public enum Anims
    {
        Empty = 0,
        Wait,
        FlyBall,
        GroundBall,
        SwinStrike,
        Walk,
        HitByPitcher,
        NoHit,
        Homerun,
    }
    /// <summary>
    /// Hitter handedness; the HType setter mirrors Actor_r and moves the hitter's player mark to
    /// match it.
    /// </summary>
    public enum HitterType
    {
        Left,
        Right,
    }
    /// <summary>
    /// Pitcher handedness; the PType setter mirrors Actor_t, and together with HitterType it
    /// selects the hit-by-pitch ball clip.
    /// </summary>
    public enum PitcherType
    {
        Left,
        Right,
    }
    /// <summary>
    /// Member names are turned into clip names on Actor_t's Animation through ToString, so renaming
    /// a member breaks the clip lookup.
    /// </summary>
    enum t_Anims
    {
        animation_t_man_wait,
        animation_t_man_ok,
        animation_t_man_homerun,
    }
    /// <summary>
    /// Clip names on t_ball's Animation, looked up through ToString or as literal strings;
    /// b_fightEvent picks between the two contact clips from the pitcher and hitter handedness.
    /// </summary>
    enum t_ball_Anims
    {
        animation_t_man_ball_contact_l,
        animation_t_man_ball_contact_r,
        animation_t_man_ball_no,
        animation_t_man_ball_ok
    }
    /// <summary>
    /// Clip names on ball's Animation; r_fightEvent plays them by literal strings and
    /// SetBattingSpeed finds them through ToString, so both spellings must match.
    /// </summary>
    enum ball_Anims
    {
        animation_fight_a_l,
        animation_fight_b_l
    }
    /// <summary>
    /// Clip names on Actor_r's Animation. Initial gives each one its own layer, which is why play_r
    /// has to stop the previous clip itself.
    /// </summary>
    enum r_Anims
    {
        animation_wait,
        animation_r_man_fight_ok,
        animation_r_man_fight_no,
        animation_r_man_fight_fail,
        animation_r_man_fight_contact,
        animation_r_man_fight_homerun,
    }
    /// <summary>
    /// Values double as indices into Suns in SetSun: Left 0, Middle 1, Right 2.
    /// </summary>
    public enum SunPosition { Left, Middle, Right }
    /// <summary>
    /// Clip names looked up on the Animation components. The sound companion of a clip is found by
    /// prefixing "sound_" to its name, so the sound assets added in Initial must carry names of
    /// that form.
    /// </summary>
    const string GAME_START = "game_star";
    const string GAME_END = "game_end";
    const string WIN = "win";
    const string FAIL = "fail";
    const string SAFE_WAIT = "safe_wait";
    const string SAFE_RUN = "safe_run";
    const string SAFE_SFX = "safe_sfx";
    const string SAFE_OUT = "safe_out";
    const string SAFE_NUMBER_GIVE = "safe_number_give";
    const string EVENT_FONT = "event_font_01";
    const string DOOR_IN = "door_in";
    const string DOOR_OUT = "door_out";
    const string ITHEMSHOW_FADE_R = "ithemshow_fade_r";
    const string ITHEMSHOW_FADE_L = "ithemshow_fade_l";
    const string ITHEMSHOW_FADE_IN = "ithemshow_fade_in";
    const string ITHEMSHOW_FADE_OUT = "ithemshow_fade_out";
    const string STOLEN_BASE_OUT = "stolen_bases_out";
    const string STOLEN_BASE_SAFE = "stolen_bases_safe";
    const string SKILL_START = "skill_start";
    const string EVENT_HOMERUN_FONT = "event_homerun_font";

    /// <summary>
    /// Sprites tinted with the pitcher side's main and sub colours; set_t_Color keeps each sprite's
    /// own alpha.
    /// </summary>
    public List<UI2DSprite> t_MainColor;
    public List<UI2DSprite> t_SubColor;
    public List<UI2DSprite> r_MainColor;
    public List<UI2DSprite> r_SubColor;

    /// <summary>
    /// Ordered front to back: Initial gives the first object BaseDepth and each following object 50
    /// less.
    /// </summary>
    public List<GameObject> DepthQueue;
    public int BaseDepth;

    public SpritePack charIcon;
    /// <summary>
    /// Team colours that LateUpdate applies every frame; inverse decides which pair goes to which
    /// side.
    /// </summary>
    [HideInInspector]
    public Color t_color;
    [HideInInspector]
    public Color tSub_color;
    [HideInInspector]
    public Color r_color;
    [HideInInspector]
    public Color rSub_color;
    /// <summary>
    /// When true, OnGUI draws a debug button panel and initialises the scene on its first draw.
    /// </summary>
    public bool bGUI = false;

    /// <summary>
    /// The last outcome assigned through State; the fight methods and font_event branch on it after
    /// the clips have started.
    /// </summary>
    Anims currentState = Anims.Wait;
    PitcherType _PType = PitcherType.Right;
    HitterType _HType = HitterType.Right;
    /// <summary>
    /// Hitter clip last started by play_r, kept so that the next call can stop it; it starts as the
    /// enum's first member, animation_wait.
    /// </summary>
    r_Anims rurrent_r_Anims;


    int _team1score, _team2score;
    bool _bWin = true;
    bool _Active = true;
    /// <summary>
    /// Flipped by every inning(false). When true, t-side sprites get the t colours; when false, the
    /// two teams' colours are swapped.
    /// </summary>
    bool inverse = true;
    bool doorClose = true;
    /// <summary>
    /// Copied from the last gameStart call; game_start and game_end show the title banner only when
    /// it is true.
    /// </summary>
    bool gameStartShowTitle = true;

    /// <summary>
    /// Skin controller on eventFont. Its active skin id is exposed as EventID and selects the sound
    /// in font_event.
    /// </summary>
    UnitySpineImporter.SkinController EventSK;

    public GameObject PlayerNamePrefab;
    public Transform Leftboard, Rightboard;
    UILabel LName, RName;
    public UILabel skillDesc;

    /// <summary>
    /// Positions along the base path. A run to base k moves from anchor k-1 to anchor k, and the
    /// scoring run goes from anchor 3 to anchor 4, so five entries are needed.
    /// </summary>
    public Transform[] Run_anchor;
    /// <summary>
    /// Four runner slots: slot k-1 shows the runner arriving at base k, and slot 3 shows the
    /// scoring runner.
    /// </summary>
    public GameObject[] runner;
    public UI2DSprite[] runnerSprite;
    /// <summary>
    /// Icon ids indexed by base, with index 0 for the runner leaving home; PlayRunner copies ids
    /// forward through it, and Initial overwrites it with four defaults.
    /// </summary>
    public string[] runnerID;
    public string[] runnerKey;

    public GameObject Actor_t, Actor_r;
    public DressPoseRecorder Actor_r_record;
    public DressPoseRecorder board_record, game_staremd_record, closeDoor_record;
    public GameObject t_ball, ball, Scene, Fielder, Sun;
    public GameObject[] Suns;
    public GameObject board, door, game_staremd, winBoard, stolen, playerMark_t, playerMark_r, skill, homerunFont;
    public UI2DSprite[] skillSprite;
    public UI2DSprite NextLabel;
    public UI2DSprite LeftLeader, RightLeader;
    public GameObject eventFont;
    public UILabel Team1score, Team2score;
    public Animation Actor_t_Anim, Actor_r_Anim, t_ball_Anim, ball_Anim, SunAnim, FielderAnim, Event_Anim, board_Anim, door_Anim, game_staremd_Anim, winBoard_Anim, stolen_Anim, skill_Anim, homerun_font_Anim;

    public AnimationClip sound_door_in, sound_door_out, sound_stolen_bases_safe, sound_stolen_bases_out;
    public AnimationClip sound_animation_t_man_ok;
    public AnimationClip sound_animation_r_man_fight_ok, sound_animation_r_man_fight_no, sound_animation_r_man_fight_fail, sound_animation_r_man_fight_contact;
    public UILabel counter;

    UIPanel Panel_door, Panel_skill, Panel_board, Panel_stolen;

    /// <summary>
    /// Hides the inherited Component.audio member behind the scene's own XAudio component, which
    /// Initial fetches.
    /// </summary>
    new XAudio audio;

    /// <summary>
    /// True once the one-time setup in Initial has run; OnGUI uses it to set the scene up lazily.
    /// </summary>
    public bool Initialed
    {
        get { return bInitial; }
    }
    bool bInitial = false;

    /// <summary>
    /// Does the component wiring only on the first call, but ResetGame and checkCounterVisible run
    /// on every call, so calling it again (as the Active setter does) also clears the stage. It
    /// must run before the speed setters, PlayRunner and SetRunner, which use the components and
    /// icon pack fetched here.
    /// </summary>
    public void Initial()
    {
        if (bInitial == false)
        {
            Actor_r_record = Actor_r.GetComponent<DressPoseRecorder>();
            board_record = board.GetComponent<DressPoseRecorder>();
            game_staremd_record = game_staremd.GetComponent<DressPoseRecorder>();
            closeDoor_record = door.GetComponent<DressPoseRecorder>();

            FielderAnim = Fielder.GetComponent<Animation>();
            SunAnim = Sun.GetComponent<Animation>();

            Actor_t_Anim = Actor_t.GetComponent<Animation>();
            Actor_r_Anim = Actor_r.GetComponent<Animation>();

            stolen_Anim = stolen.GetComponent<Animation>();
            homerun_font_Anim = homerunFont.GetComponent<Animation>();

            // Each runner clip sits on its own layer, so the looping wait or run pose keeps
            // playing under the one-shot sfx, number and out clips; Play stops only clips on the
            // same layer.
            foreach (GameObject runner_go in runner)
            {
                Animation A = runner_go.GetComponent<Animation>();
                A[SAFE_WAIT].wrapMode = UnityEngine.WrapMode.Loop;
                A[SAFE_WAIT].layer = 1;

                A[SAFE_RUN].wrapMode = UnityEngine.WrapMode.Loop;
                A[SAFE_RUN].layer = 1;

                A[SAFE_SFX].wrapMode = UnityEngine.WrapMode.Once;
                A[SAFE_SFX].layer = 3;

                A[SAFE_NUMBER_GIVE].wrapMode = UnityEngine.WrapMode.Once;
                A[SAFE_NUMBER_GIVE].layer = 4;

                A[SAFE_OUT].wrapMode = UnityEngine.WrapMode.Once;
                A[SAFE_OUT].layer = 5;
            }

            // Background loops, restarted by ResetGame and by inning(true).
            FielderAnim["map_animations_b"].wrapMode = UnityEngine.WrapMode.Loop;
            SunAnim["map_sun"].wrapMode = UnityEngine.WrapMode.Loop;

            board_Anim = board.GetComponent<Animation>();
            t_ball_Anim = t_ball.GetComponent<Animation>();
            ball_Anim = ball.GetComponent<Animation>();
            Event_Anim = eventFont.GetComponent<Animation>();
            EventSK = eventFont.GetComponent<UnitySpineImporter.SkinController>();
            door_Anim = door.GetComponent<Animation>();
            game_staremd_Anim = game_staremd.GetComponent<Animation>();
            winBoard_Anim = winBoard.GetComponent<Animation>();
            skill_Anim = skill.GetComponent<Animation>();

            // Wait is a looping base clip on layer 0. Ok and homerun sit on higher layers, so they
            // play over it without stopping it.
            Actor_t_Anim[t_Anims.animation_t_man_wait.ToString()].wrapMode = WrapMode.Loop;
            Actor_t_Anim[t_Anims.animation_t_man_wait.ToString()].layer = 0;
            Actor_t_Anim[t_Anims.animation_t_man_ok.ToString()].layer = 1;
            Actor_t_Anim[t_Anims.animation_t_man_homerun.ToString()].layer = 2;

            // Every hitter clip gets a distinct layer from 0 to 5. Playing one outcome clip
            // therefore never stops another, and play_r has to stop the previous clip itself.
            Actor_r_Anim[r_Anims.animation_wait.ToString()].wrapMode = WrapMode.Loop;
            Actor_r_Anim[r_Anims.animation_wait.ToString()].layer = 0;
            Actor_r_Anim[r_Anims.animation_r_man_fight_ok.ToString()].wrapMode = WrapMode.Once;
            Actor_r_Anim[r_Anims.animation_r_man_fight_ok.ToString()].layer = 1;
            Actor_r_Anim[r_Anims.animation_r_man_fight_no.ToString()].wrapMode = WrapMode.Once;
            Actor_r_Anim[r_Anims.animation_r_man_fight_no.ToString()].layer = 2;
            Actor_r_Anim[r_Anims.animation_r_man_fight_contact.ToString()].wrapMode = WrapMode.Once;
            Actor_r_Anim[r_Anims.animation_r_man_fight_contact.ToString()].layer = 3;
            Actor_r_Anim[r_Anims.animation_r_man_fight_fail.ToString()].wrapMode = WrapMode.Once;
            Actor_r_Anim[r_Anims.animation_r_man_fight_fail.ToString()].layer = 4;
            Actor_r_Anim[r_Anims.animation_r_man_fight_homerun.ToString()].wrapMode = WrapMode.Once;
            Actor_r_Anim[r_Anims.animation_r_man_fight_homerun.ToString()].layer = 5;

            // Needs at least one Suns entry, because Left is index 0.
            SetSun(SunPosition.Left);

            // Attaches receiver components that hold this object as Target and, for most of them,
            // the name of one of the private methods below (intro_event, font_event, r_fightEvent,
            // b_fightEvent, skill_end). Renaming one of those methods breaks the link without a
            // compile error.
            AnimationReciever_intro intro = board.AddComponent<AnimationReciever_intro>();
            intro.Target = this.gameObject;
            intro.methodName = "intro_event";

            AnimationReciever_font canwe = Actor_t.AddComponent<AnimationReciever_font>();
            canwe.Target = this.gameObject;
            canwe.methodName = "font_event";

            AnimationReciever_t class_t = Actor_t.AddComponent<AnimationReciever_t>();
            class_t.Target = this.gameObject;

            AnimationReciever_r class_r = Actor_r.AddComponent<AnimationReciever_r>();
            class_r.Target = this.gameObject;
            class_r.methodName = "r_fightEvent";

            AnimationReciever_t_ball class_t_ball = Actor_t.AddComponent<AnimationReciever_t_ball>();
            class_t_ball.Target = this.gameObject;
            class_t_ball.methodName = "b_fightEvent";

            AnimationReciever_door door_ball = door.AddComponent<AnimationReciever_door>();
            door_ball.Target = this.gameObject;

            AnimationReciever_skill skill_ball = skill.AddComponent<AnimationReciever_skill>();
            skill_ball.Target = this.gameObject;
            skill_ball.methodName = "skill_end";

            // Assigning through the properties applies the matching mirroring to Actor_r, the
            // hitter mark and Actor_t at once.
            HType = HitterType.Left;
            PType = PitcherType.Right;

            // Example: with BaseDepth 100 and three objects, the depths are 100, 50 and 0. An
            // object without a CharAssetController must carry a UIWidget, or the else branch
            // dereferences null.
            int Depth = BaseDepth;
            foreach (GameObject obj in DepthQueue)
            {
                CharAssetController Asset = obj.GetComponent<CharAssetController>();
                if (Asset != null)
                {
                    Asset.baseDepth = Depth;
                    Asset.reArrangeDepth(Asset.baseDepth);
                }
                else
                    obj.GetComponent<UIWidget>().depth = Depth;
                Depth -= 50;
            }
            // Registers the sound clips under their own asset names. The speed setters and Blend
            // calls look them up as "sound_" plus the animation name, so the asset names must
            // match that form.
            door_Anim.AddClip(sound_door_in, sound_door_in.name);
            door_Anim.AddClip(sound_door_out, sound_door_out.name);

            Actor_t_Anim.AddClip(sound_animation_t_man_ok, sound_animation_t_man_ok.name);

            Actor_r_Anim.AddClip(sound_animation_r_man_fight_ok, sound_animation_r_man_fight_ok.name);
            Actor_r_Anim.AddClip(sound_animation_r_man_fight_fail, sound_animation_r_man_fight_fail.name);
            Actor_r_Anim.AddClip(sound_animation_r_man_fight_no, sound_animation_r_man_fight_no.name);
            Actor_r_Anim.AddClip(sound_animation_r_man_fight_contact, sound_animation_r_man_fight_contact.name);

            stolen_Anim.AddClip(sound_stolen_bases_safe, sound_stolen_bases_safe.name);
            stolen_Anim.AddClip(sound_stolen_bases_out, sound_stolen_bases_out.name);

            // These panels are toggled to show or hide whole groups at once: the door, the skill
            // banner, the intro board and the steal banner.
            Panel_door = door.GetComponent<UIPanel>();
            Panel_skill = skill.GetComponent<UIPanel>();
            Panel_board = board.GetComponent<UIPanel>();
            Panel_stolen = stolen.GetComponent<UIPanel>();

            audio = this.GetComponent<XAudio>();

            //預設跑者名
            runnerID = new string[4];
            // Four default ids, one per base index, later replaced by SetRunner and PlayRunner.
            runnerID[0] = "f404_icon";
            runnerID[1] = "f406_icon";
            runnerID[2] = "f6015_icon";
            runnerID[3] = "p1083_icon";
            runnerKey = new string[4];

            bInitial = true;

            // Loads the CharIcon prefab from Resources and keeps its SpritePack in sp, which
            // SetRunner and PlayRunner read icons from.
            sp = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
        }
        ResetGame();
        checkCounterVisible();
    }
    /// <summary>
    /// Copies the per-event speed values from GameEventObject into the animation states. Call it
    /// after Initial, because the clip lookups rely on the components and sound clips registered
    /// there.
    /// </summary>
    public void SetSpeed()
    {
        SetInningSpeed(GameEventObject.InningSpeed);
        SetBatterSpeed(GameEventObject.BatterSpeed);
        SetBattingSpeed(GameEventObject.BattingSpeed);
        SetStealSpeed(GameEventObject.StealSpeed);
        SetGameSetSpeed(GameEventObject.GameSetSpeed);
        SetGameStartSpeed(GameEventObject.GameStartSpeed);
        SetSkillSpeed(GameEventObject.SkillSpeed);
        SetScoreSpeed(GameEventObject.ScoreSpeed);
        SetHomeRunSpeed(GameEventObject.HomeRunSpeed);
        SetStrategySpeed(GameEventObject.StrategySpeed);
    }
    /// <summary>
    /// Restarts the background loops and sets State to Empty, which hides both actors and the
    /// fielders while Active. It then hides every overlay, panel and runner, and closes the door
    /// through DoorClose, which re-enables the door panel that was just disabled.
    /// </summary>
    public void ResetGame()
    {
        FielderAnim.Play("map_animations_b");
        SunAnim.Play("map_sun");

        State = Anims.Empty;

        Visible(false, ball);
        Visible(false, t_ball);
        Visible(false, eventFont);
        Visible(false, game_staremd);
        Visible(false, winBoard);
        Visible(false, homerunFont);
        Visible(false, playerMark_t);
        Visible(false, playerMark_r);

        Panel_door.enabled = false;
        Panel_board.enabled = false;
        Panel_skill.enabled = false;
        Panel_stolen.enabled = false;

        ResetRunner();

        DoorClose = true;
    }
    /// <summary>
    /// Toggles every UIWidget under go, inactive children included, instead of deactivating the
    /// GameObject. Scripts and Animation components on hidden objects therefore keep running.
    /// </summary>
    void Visible(bool b, GameObject go)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget widget in widgets)
            widget.enabled = b;
    }
    /// <summary>
    /// Clears the same overlays, panels and runners as ResetGame, but leaves the background loops,
    /// the homerun font and the door state as they are.
    /// </summary>
    public void GameEnd()
    {
        ResetRunner();
        Visible(false, ball);
        Visible(false, t_ball);
        Visible(false, eventFont);
        Visible(false, game_staremd);
        Visible(false, winBoard);
        Visible(false, playerMark_t);
        Visible(false, playerMark_r);

        Panel_door.enabled = false;
        Panel_board.enabled = false;
        Panel_skill.enabled = false;
        Panel_stolen.enabled = false;

        State = Anims.Empty;
    }
    public void SetBatterSpeed(float speed)
    {
    }
    /// <summary>
    /// Gives one playback speed to every pitch-and-hit clip of both actors, both balls and the
    /// event font. The "sound_" companions get the same speed so the sounds stay in step, and those
    /// companions must already have been added by Initial.
    /// </summary>
    public void SetBattingSpeed(float speed)
    {
        Actor_t_Anim[t_Anims.animation_t_man_ok.ToString()].speed = speed;
        Actor_t_Anim[t_Anims.animation_t_man_wait.ToString()].speed = speed;
        Actor_t_Anim["sound_" + t_Anims.animation_t_man_ok.ToString()].speed = speed;

        t_ball_Anim[t_ball_Anims.animation_t_man_ball_contact_l.ToString()].speed = speed;
        t_ball_Anim[t_ball_Anims.animation_t_man_ball_contact_r.ToString()].speed = speed;
        t_ball_Anim[t_ball_Anims.animation_t_man_ball_no.ToString()].speed = speed;
        t_ball_Anim[t_ball_Anims.animation_t_man_ball_ok.ToString()].speed = speed;

        ball_Anim[ball_Anims.animation_fight_a_l.ToString()].speed = speed;
        ball_Anim[ball_Anims.animation_fight_b_l.ToString()].speed = speed;

        Actor_r_Anim[r_Anims.animation_wait.ToString()].speed = speed;
        Actor_r_Anim[r_Anims.animation_r_man_fight_contact.ToString()].speed = speed;
        Actor_r_Anim[r_Anims.animation_r_man_fight_fail.ToString()].speed = speed;
        Actor_r_Anim[r_Anims.animation_r_man_fight_no.ToString()].speed = speed;
        Actor_r_Anim[r_Anims.animation_r_man_fight_ok.ToString()].speed = speed;

        Actor_r_Anim["sound_" + r_Anims.animation_r_man_fight_ok.ToString()].speed = speed;
        Actor_r_Anim["sound_" + r_Anims.animation_r_man_fight_fail.ToString()].speed = speed;
        Actor_r_Anim["sound_" + r_Anims.animation_r_man_fight_no.ToString()].speed = speed;
        Actor_r_Anim["sound_" + r_Anims.animation_r_man_fight_contact.ToString()].speed = speed;

        Event_Anim[EVENT_FONT].speed = speed;
    }
    /// <summary>
    /// Speeds up the door-in clip, its sound and the start banner together.
    /// </summary>
    public void SetGameStartSpeed(float speed)
    {
        door_Anim[DOOR_IN].speed = speed;
        door_Anim["sound_door_in"].speed = speed;
        game_staremd_Anim[GAME_START].speed = speed;
    }
    /// <summary>
    /// Speeds up the door-out clip, its sound, both result-board clips and the end banner together.
    /// </summary>
    public void SetGameSetSpeed(float speed)
    {
        door_Anim[DOOR_OUT].speed = speed;
        door_Anim["sound_door_out"].speed = speed;
        winBoard_Anim[WIN].speed = speed;
        winBoard_Anim[FAIL].speed = speed;
        game_staremd_Anim[GAME_END].speed = speed;
    }
    public void SetInningSpeed(float speed)
    {
    }
    public void SetScoreSpeed(float speed)
    {
    }
    public void SetHomeRunSpeed(float speed)
    {
    }
    /// <summary>
    /// Keeps each steal clip and its sound at the same speed.
    /// </summary>
    public void SetStealSpeed(float speed)
    {
        stolen_Anim[STOLEN_BASE_SAFE].speed = speed;
        stolen_Anim[STOLEN_BASE_OUT].speed = speed;
        stolen_Anim["sound_" + STOLEN_BASE_SAFE].speed = speed;
        stolen_Anim["sound_" + STOLEN_BASE_OUT].speed = speed;
    }
    public void SetSkillSpeed(float speed)
    {
        skill_Anim[SKILL_START].speed = speed;
    }
    public void SetStrategySpeed(float speed)
    {
    }
    /// <summary>
    /// Enables the steal panel and starts the safe or out clip. Blend with weight 1 and fade 0
    /// brings the matching sound clip to full weight at once without stopping the visual clip.
    /// </summary>
    public void PlayStolen(bool success)
    {
        Panel_stolen.enabled = true;
        if (success)
        {
            stolen_Anim.Play(STOLEN_BASE_SAFE);
            stolen_Anim.Blend("sound_" + STOLEN_BASE_SAFE, 1f, 0f);
        }
        else
        {
            stolen_Anim.Play(STOLEN_BASE_OUT);
            stolen_Anim.Blend("sound_" + STOLEN_BASE_OUT, 1f, 0f);
        }
    }
    /// <summary>
    /// Setting true shows the door panel and calls Apply(0) on the door's DressPoseRecorder;
    /// setting false only hides the panel. The getter returns the last value set.
    /// </summary>
    public bool DoorClose
    {
        get
        {
            return doorClose;
        }
        set
        {
            doorClose = value;
            if (doorClose)
            {
                Panel_door.enabled = true;
                closeDoor_record.Apply(0);
            }
            else
            {
                Panel_door.enabled = false;
            }
        }
    }
    /// <summary>
    /// Shows exactly one of the two player marks: the pitcher mark when isPitcher is true,
    /// otherwise the hitter mark.
    /// </summary>
    public void SetPlayerMark(bool isPitcher)
    {
        if (isPitcher)
        {
            Visible(true, playerMark_t);
            Visible(false, playerMark_r);
        }
        else
        {
            Visible(false, playerMark_t);
            Visible(true, playerMark_r);
        }
    }
    /// <summary>
    /// Replaces only the RGB of each sprite and keeps its alpha. For example, main (1, 0, 0, 1) on
    /// a sprite with alpha 0.4 gives (1, 0, 0, 0.4).
    /// </summary>
    public void set_t_Color(Color main, Color sub)
    {
        foreach (UI2DSprite sprite in t_MainColor)
        {
            Color color = main;
            color.a = sprite.color.a;
            sprite.color = color;
        }
        foreach (UI2DSprite sprite in t_SubColor)
        {
            Color color = sub;
            color.a = sprite.color.a;
            sprite.color = color;
        }
    }
    /// <summary>
    /// Same as set_t_Color, applied to the hitter side's sprite lists.
    /// </summary>
    public void set_r_Color(Color main, Color sub)
    {
        foreach (UI2DSprite sprite in r_MainColor)
        {
            Color color = main;
            color.a = sprite.color.a;
            sprite.color = color;
        }
        foreach (UI2DSprite sprite in r_SubColor)
        {
            Color color = sub;
            color.a = sprite.color.a;
            sprite.color = color;
        }
    }
    /// <summary>
    /// When show is true, brings back the fielders and the pitcher and restarts the loops. When
    /// false, hides the field, both actors and the hitter mark, clears the runners and flips
    /// inverse, so LateUpdate swaps the team colours from the next frame.
    /// </summary>
    public void inning(bool show)
    {
        if (show)
        {
            Visible(true, Fielder);
            Visible(true, Actor_t);
            FielderAnim.Play("map_animations_b");
            SunAnim.Play("map_sun");
        }
        else
        {
            Visible(false, Fielder);
            Visible(false, Actor_t);
            Visible(false, Actor_r);
            Visible(false, playerMark_r);
            inverse = !inverse;
            ResetRunner();
        }
    }
    public void SetPlayerName(string name, bool bLeft)
    {
        if (bLeft)
            LName.text = name;
        else
            RName.text = name;
    }
    /// <summary>
    /// Reads and writes the skin id of eventFont's skin controller. The setter ignores a missing
    /// controller; the getter does not check for one.
    /// </summary>
    public int EventID
    {
        get
        {
            return this.EventSK.activeSkinId;
        }
        set
        {
            if (this.EventSK != null)
                this.EventSK.setSkin(value);
        }
    }
    /// <summary>
    /// Stores the final scores and shows them on the labels; win decides whether win_fail plays the
    /// win clip or the fail clip.
    /// </summary>
    public void SetWinOrFail(int team1score, int team2score, bool win)
    {
        _team1score = team1score;
        _team2score = team2score;
        Team1score.text = _team1score.ToString();
        Team2score.text = _team2score.ToString();
        _bWin = win;
    }
    /// <summary>
    /// Deactivates every sun, then activates the one at the enum's index, so Suns needs an entry
    /// for each position used.
    /// </summary>
    public void SetSun(SunPosition pos)
    {
        foreach (GameObject obj in Suns)
        {
            obj.SetActive(false);
        }
        Suns[(int)pos].SetActive(true);
    }
    /// <summary>
    /// Setting the value shows or hides every widget in the scene. Setting true also runs Initial,
    /// which resets the game each time. Many methods return early or skip their sounds while this
    /// is false.
    /// </summary>
    public bool Active
    {
        get { return _Active; }
        set
        {
            Visible(value, this.gameObject);
            _Active = value;

            if (_Active == true)
                Initial();
        }
    }
    /// <summary>
    /// Mirrors the skill_start child horizontally for the right side. It loads every asset under
    /// OfflineData/name and uses the second one as the skill image, so name must resolve to at
    /// least two assets. The description stays visible until skill_end hides it, and the sound
    /// plays only while Active.
    /// </summary>
    public void PlaySkill(string name, string Desc, bool bleft)
    {
        if (!bleft)
        {
            skill.transform.FindChild(SKILL_START).localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            skill.transform.FindChild(SKILL_START).localScale = new Vector3(1, 1, 1);
        }

        Object[] textures = Resources.LoadAll("OfflineData/" + name);
        Sprite newTexture = textures[1] as Sprite;


        Panel_skill.enabled = true;
        skillDesc.enabled = true;
        foreach (UI2DSprite sprite in skillSprite)
            sprite.sprite2D = newTexture;
        skillDesc.text = Desc;

        skill_Anim.Play(SKILL_START);

        if (_Active)
            audio.PlayEffect("unique_skill");
    }
    /// <summary>
    /// Every assignment, even of the current value, restarts the clips through PlayAnimation.
    /// </summary>
    public Anims State
    {
        get { return currentState; }
        set
        {
            currentState = value;
            PlayAnimation();
        }
    }

    /// <summary>
    /// A right-handed pitcher keeps Actor_t at scale (1, 1, 1); a left-handed one is mirrored to
    /// (-1, 1, 1).
    /// </summary>
    public PitcherType PType
    {
        get { return _PType; }
        set
        {
            _PType = value;
            switch (_PType)
            {
                case PitcherType.Right:
                    Actor_t.transform.localScale = new Vector3(1, 1, 1);
                    break;
                case PitcherType.Left:
                    Actor_t.transform.localScale = new Vector3(-1, 1, 1);
                    break;
            }
        }
    }
    /// <summary>
    /// The hitter is mirrored the opposite way to the pitcher. Right gives Actor_r an x scale of -1
    /// and puts the mark at x -0.85; Left gives an x scale of 1 and puts the mark at x 0.85.
    /// </summary>
    public HitterType HType
    {
        get { return _HType; }
        set
        {
            _HType = value;
            switch (_HType)
            {
                case HitterType.Right:
                    Actor_r.transform.localScale = new Vector3(-1, 1, 1);
                    playerMark_r.transform.localPosition = new Vector3(-0.85f, 0.47f, 0f);
                    break;
                case HitterType.Left:
                    Actor_r.transform.localScale = new Vector3(1, 1, 1);
                    playerMark_r.transform.localPosition = new Vector3(0.85f, 0.47f, 0f);
                    break;
            }
        }
    }
    #region 跑者
    /// <summary>
    /// Hides all four runner slots without touching runnerID.
    /// </summary>
    private void ResetRunner()
    {
        foreach (GameObject go in runner)
            Visible(false, go);
    }
    //設定跑者名稱
    SpritePack sp;
    /// <summary>
    /// Hides slot i when runnerIcon is empty; otherwise shows the slot with that icon taken from
    /// sp, and a null runnerIcon also takes this branch. i must be 0 to 3, and sp must have been
    /// loaded by Initial.
    /// </summary>
    public void SetRunner(string runnerIcon, int i)
    {
        if (runnerIcon == string.Empty)
        {
            Visible(false, runner[i]);
        }
        else
        {
            Visible(true, runner[i]);
            runnerID[i] = runnerIcon;
            runnerSprite[i].sprite2D = sp.GetSprite(runnerID[i]);
        }
    }
    /// <summary>
    /// Hides the skill description; its name is the methodName given to the skill receiver in
    /// Initial.
    /// </summary>
    private void skill_end()
    {
        skillDesc.enabled = false;
    }
    /// <summary>
    /// Pending pairs of icon id and runner slot, consumed by _PlayScore.
    /// </summary>
    Queue<KeyValuePair<string, int>> ScoreQueue = new Queue<KeyValuePair<string, int>>();
    /// <summary>
    /// Pairs playerIcons[i] with bases[i], so bases needs at least as many entries as playerIcons.
    /// Pairs accumulate until PlayScore drains them.
    /// </summary>
    public void SetPlayScoreQueue(List<string> playerIcons, List<int> bases)
    {
        for (int i = 0; i < playerIcons.Count; ++i)
        {
            ScoreQueue.Enqueue(new KeyValuePair<string, int>(playerIcons[i], bases[i]));
        }
    }
    public void PlayScore()
    {
        StartCoroutine(_PlayScore());
    }
    /// <summary>
    /// For each queued pair, hides the runner slot pair.Value, puts the icon into runnerID[3] and
    /// calls PlayRunner(3, 0), which also hides slot 2 and runs slot 3 to the last anchor. It then
    /// waits 2 s of scaled time before the next pair; an empty queue ends at once.
    /// </summary>
    IEnumerator _PlayScore()
    {
        while (ScoreQueue.Count > 0)
        {
            KeyValuePair<string, int> pair = ScoreQueue.Dequeue();
            Visible(false, runner[pair.Value]);
            runnerID[3] = pair.Key;
            PlayRunner(3, 0);
            yield return new WaitForSeconds(2f);
        }
    }
    /// <summary>
    /// Copies runnerID[from] to the arrival base and plays one run. A to of 1, 2 or 3 animates slot
    /// to-1 from anchor to-1 to anchor to; any other to counts as scoring and animates slot 3.
    /// Example: PlayRunner(1, 3) hides slot 0, gives slot 2 the icon from runnerID[1], sets
    /// runnerID[3] to that id and runs slot 2 from anchor 2 to anchor 3, so the pass over base 2 is
    /// not drawn.
    /// </summary>
    public void PlayRunner(int from, int to)
    {
        //離場
        if (from >= 1)
        {
            Visible(false, runner[from - 1]);
        }
        //設定得分OR下一棒圖示
        if (to == 0)
            runnerSprite[3].sprite2D = sp.GetSprite(runnerID[from]);
        else
        {
            // runnerSprite is indexed by base minus one, while runnerID is indexed by base.
            runnerSprite[to - 1].sprite2D = sp.GetSprite(runnerID[from]);
            runnerID[to] = runnerID[from];
        }
        //進壘
        if (to == 1)
            PlayRunner0_1();
        else if (to == 2)
            PlayRunner1_2();
        else if (to == 3)
            PlayRunner2_3();
        else
            PlayRunner3_0();
    }

    /// <summary>
    /// Shows slot 0 at anchor 0, loops the run clip and tweens the slot to anchor 1 over 1 s,
    /// ignoring Time.timeScale. iTween then calls PlayRunner0_1_finish on this object by name.
    /// </summary>
    public void PlayRunner0_1()
    {
        Visible(true, runner[0]);
        runner[0].transform.position = Run_anchor[0].position;
        runner[0].GetComponent<Animation>().Play(SAFE_RUN);

        iTween.MoveTo(runner[0], iTween.Hash(
            "position", Run_anchor[1].position,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "ignoretimescale", true,
            "oncomplete", "PlayRunner0_1_finish",
            "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// Snaps the runner onto the target anchor, switches to the looping wait clip and plays the
    /// one-shot sfx on its higher layer over it.
    /// </summary>
    void PlayRunner0_1_finish()
    {
        Visible(true, runner[0]);
        runner[0].transform.position = Run_anchor[1].position;
        runner[0].GetComponent<Animation>().Play(SAFE_WAIT);
        runner[0].GetComponent<Animation>().Play(SAFE_SFX);
    }
    /// <summary>
    /// Same pattern as PlayRunner0_1 for slot 1, from anchor 1 to anchor 2.
    /// </summary>
    public void PlayRunner1_2()
    {
        Visible(true, runner[1]);
        runner[1].transform.position = Run_anchor[1].position;
        runner[1].GetComponent<Animation>().Play(SAFE_RUN);

        iTween.MoveTo(runner[1], iTween.Hash(
            "position", Run_anchor[2].position,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "ignoretimescale", true,
            "oncomplete", "PlayRunner1_2_finish",
            "oncompletetarget", this.gameObject));
    }
    void PlayRunner1_2_finish()
    {
        Visible(true, runner[1]);
        runner[1].transform.position = Run_anchor[2].position;
        runner[1].GetComponent<Animation>().Play(SAFE_WAIT);
        runner[1].GetComponent<Animation>().Play(SAFE_SFX);
    }
    /// <summary>
    /// Same pattern for slot 2, from anchor 2 to anchor 3.
    /// </summary>
    public void PlayRunner2_3()
    {
        Visible(true, runner[2]);
        runner[2].transform.position = Run_anchor[2].position;
        runner[2].GetComponent<Animation>().Play(SAFE_RUN);

        iTween.MoveTo(runner[2], iTween.Hash(
            "position", Run_anchor[3].position,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "ignoretimescale", true,
            "oncomplete", "PlayRunner2_3_finish",
            "oncompletetarget", this.gameObject));
    }
    void PlayRunner2_3_finish()
    {
        Visible(true, runner[2]);
        runner[2].transform.position = Run_anchor[3].position;
        runner[2].GetComponent<Animation>().Play(SAFE_WAIT);
        runner[2].GetComponent<Animation>().Play(SAFE_SFX);
    }
    /// <summary>
    /// Scoring run for slot 3. Unlike the other legs, it first calls Apply(0) on the slot's
    /// DressPoseRecorder, then runs from anchor 3 to anchor 4.
    /// </summary>
    public void PlayRunner3_0()
    {
        Visible(true, runner[3]);
        runner[3].GetComponent<DressPoseRecorder>().Apply(0);
        runner[3].transform.position = Run_anchor[3].position;
        runner[3].GetComponent<Animation>().Play(SAFE_RUN);

        iTween.MoveTo(runner[3], iTween.Hash(
            "position", Run_anchor[4].position,
            "time", 1f,
            "easetype", iTween.EaseType.linear,
            "ignoretimescale", true,
            "oncomplete", "PlayRunner3_0_finish",
            "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// Plays the number clip over the wait loop and starts score, which hides the slot half a
    /// second later.
    /// </summary>
    void PlayRunner3_0_finish()
    {
        Visible(true, runner[3]);
        runner[3].transform.position = Run_anchor[4].position;
        runner[3].GetComponent<Animation>().Play(SAFE_WAIT);
        runner[3].GetComponent<Animation>().Play(SAFE_NUMBER_GIVE);

        StartCoroutine(score());
    }
    /// <summary>
    /// The delay uses scaled time, unlike the tween that brought the runner here.
    /// </summary>
    IEnumerator score()
    {
        yield return new WaitForSeconds(0.5f);
        Visible(false, runner[3]);
    }
    #endregion

    /// <summary>
    /// Loads every asset under OfflineData with the lower-cased name and returns the second one as
    /// a Sprite. It returns null when fewer than two assets load, and as also yields null when the
    /// second asset is not a Sprite.
    /// </summary>
    public Sprite LoadTexture(string filename)
    {
        Object[] textures = Resources.LoadAll("OfflineData/" + filename.ToLower());
        if (textures == null || textures.Length < 2)
        {
            return null;
        }

        return textures[1] as Sprite;
    }

    /// <summary>
    /// Records showTitle for game_start and game_end, shows the door panel and hides the result
    /// board. When open is true it swaps in any leader images that load and plays the door-in clip;
    /// otherwise it plays the door-out clip. The playball sound needs both Active and open.
    /// </summary>
    public void gameStart(string LLeaderName, string RLeaderName, bool open, bool showTitle)
    {
        gameStartShowTitle = showTitle;
        Panel_door.enabled = true;
        if (_Active == true && open == true)
            audio.PlayEffect("playball");
        Visible(false, winBoard);

        if (open)
        {
            Sprite newTexture = LoadTexture(LLeaderName);
            if (newTexture != null) LeftLeader.sprite2D = newTexture;
            newTexture = LoadTexture(RLeaderName);
            if (newTexture != null) RightLeader.sprite2D = newTexture;

            door_Anim.Play(DOOR_IN);
            door_Anim.Blend("sound_" + DOOR_IN, 1f, 0f);
        }
        else
        {
            door_Anim.Play(DOOR_OUT);
            door_Anim.Blend("sound_" + DOOR_OUT, 1f, 0f);
        }
    }
    /// <summary>
    /// Fades the intro board in when open is true and out when it is false, each after the matching
    /// board_record.Apply call.
    /// </summary>
    private void ithemshowEvent(bool open)
    {
        Panel_board.enabled = true;
        if (open)
        {
            board_record.Apply(2);
            board_Anim.Play(ITHEMSHOW_FADE_IN);
        }
        else
        {
            board_record.Apply(3);
            board_Anim.Play(ITHEMSHOW_FADE_OUT);
        }
    }
    /// <summary>
    /// Shows the start banner only when the last gameStart call asked for a title.
    /// </summary>
    private void game_start()
    {
        if (gameStartShowTitle)
        {
            Visible(true, game_staremd);
            game_staremd_record.Apply(0);
            game_staremd_Anim.Play(GAME_START);
        }
    }
    /// <summary>
    /// Mirror of game_start for the end banner, using state 1 of the same recorder.
    /// </summary>
    private void game_end()
    {
        if (gameStartShowTitle)
        {
            Visible(true, game_staremd);
            game_staremd_record.Apply(1);
            game_staremd_Anim.Play(GAME_END);
        }
    }
    /// <summary>
    /// Shows the result board and plays the clip chosen by the win flag that SetWinOrFail stored.
    /// </summary>
    private void win_fail()
    {
        Visible(true, winBoard);
        if (_bWin == true)
            winBoard_Anim.Play(WIN);
        else
            winBoard_Anim.Play(FAIL);
    }
    /// <summary>
    /// Shows and plays the homerun banner and plays its cheer sound, without checking Active.
    /// </summary>
    private void homerun_font()
    {
        Visible(true, homerunFont);
        homerun_font_Anim.Play(EVENT_HOMERUN_FONT);
        audio.PlayEffect("hurray");
    }
    private void homerun_end()
    {
        Visible(false, Actor_r);
        Visible(false, playerMark_r);
    }
    /// <summary>
    /// Starts a pitcher clip. Play stops only clips on the same layer, so ok and homerun run over
    /// the looping wait. Only the ok clip has a sound companion.
    /// </summary>
    private void play_t(t_Anims type)
    {
        Actor_t_Anim.Play(type.ToString());
        if (type == t_Anims.animation_t_man_ok)
            Actor_t_Anim.Blend(sound_animation_t_man_ok.name, 1f, 0f);
    }
    /// <summary>
    /// Stops the previously started hitter clip first, because each hitter clip has its own layer
    /// and Play would leave it running. It then starts type and its "sound_" companion if one is
    /// registered. Example: animation_wait has no sound clip, so the indexer returns null and no
    /// sound plays.
    /// </summary>
    private void play_r(r_Anims type)
    {
        Actor_r_Anim.Stop(rurrent_r_Anims.ToString());
        rurrent_r_Anims = type;
        Actor_r_Anim.Play(type.ToString());

        string sound_name = "sound_" + type.ToString();
        if (Actor_r_Anim[sound_name] != null)
            Actor_r_Anim.Blend(sound_name, 1f, 0f);
    }

    /// <summary>
    /// Does nothing while inactive. Otherwise it resets both actors to their wait clips through
    /// State, applies the handedness, shows the hitter and the intro board, and fades in the name
    /// plate on the side chosen by ShowRight.
    /// </summary>
    public void Introduction(HitterType type, bool ShowRight)
    {
        if (!_Active)
            return;

        State = Anims.Wait;
        HType = type;
        Visible(true, Actor_r);
        Visible(true, board);

        if (!ShowRight)
        {
            board_record.Apply(0);
            board_Anim.Play(ITHEMSHOW_FADE_L);
            Visible(true, LName.gameObject);
        }
        else
        {
            board_record.Apply(1);
            board_Anim.Play(ITHEMSHOW_FADE_R);
            Visible(true, RName.gameObject);
        }
    }
    /// <summary>
    /// Empty hides both actors and the fielders and stops there. Any other state calls
    /// Actor_r_record.Apply(0), shows the cast, then starts one pitcher clip and one hitter clip.
    /// FlyBall and GroundBall share their clips and differ only in r_fightEvent; Walk and NoHit
    /// share theirs too.
    /// </summary>
    public void PlayAnimation()
    {
        if (!_Active)
            return;

        if (currentState == Anims.Empty)
        {
            Visible(false, Actor_r);
            Visible(false, Actor_t);
            Visible(false, Fielder);
            return;
        }
        else
        {
            Actor_r_record.Apply(0);
            Visible(true, Actor_r);
            Visible(true, Actor_t);
            Visible(true, Fielder);
        }

        switch (currentState)
        {
            case Anims.Wait:
                play_t(t_Anims.animation_t_man_wait);
                play_r(r_Anims.animation_wait);
                break;
            case Anims.FlyBall:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_ok);
                break;
            case Anims.GroundBall:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_ok);
                break;
            case Anims.Walk:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_no);
                break;
            case Anims.SwinStrike:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_fail);
                break;
            case Anims.HitByPitcher:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_contact);
                break;
            case Anims.NoHit:
                play_t(t_Anims.animation_t_man_ok);
                play_r(r_Anims.animation_r_man_fight_no);
                break;
            case Anims.Homerun:
                // Only Homerun hides both player marks here; the other outcomes leave them as they
                // are.
                Visible(false, playerMark_t);
                Visible(false, playerMark_r);
                play_t(t_Anims.animation_t_man_homerun);
                play_r(r_Anims.animation_r_man_fight_homerun);
                break;
            default:
                play_t(t_Anims.animation_t_man_wait);
                play_r(r_Anims.animation_wait);
                break;
        }
    }

    /// <summary>
    /// Shows the hitter; linked by name to the receiver on the board.
    /// </summary>
    private void intro_event()
    {
        Visible(true, Actor_r);
    }
    /// <summary>
    /// Does nothing during Homerun. Otherwise it plays the event font and hides the hitter and its
    /// mark, and while Active it picks a sound from EventID: 0 gives strikeout, 2 to 4 give out, 6
    /// or 7 give hurray, and any other id stays silent.
    /// </summary>
    public void font_event()
    {
        if (currentState == Anims.Homerun)
            return;

        Visible(true, eventFont);
        Event_Anim.Play(EVENT_FONT);
        Visible(false, Actor_r);
        Visible(false, playerMark_r);
        if (_Active)
        {
            if (EventID == 0)
                audio.PlayEffect("strikeout");
            else if (EventID == 2 || EventID == 3 || EventID == 4)
                audio.PlayEffect("out");
            else if (EventID == 6 || EventID == 7)
                audio.PlayEffect("hurray");
        }
    }
    private void t_fightEvent()
    {
    }
    /// <summary>
    /// Mirrors the ball to match the hitter, so a right-handed hitter gives x -1 like Actor_r. It
    /// shows a ball flight only for FlyBall (clip a) or GroundBall (clip b); other states leave the
    /// ball hidden.
    /// </summary>
    private void r_fightEvent()
    {
        ball.transform.localScale = HType == HitterType.Right ? new Vector3(-1, 1, 1) : new Vector3(1, 1, 1);
        if (currentState == Anims.FlyBall)
        {
            Visible(true, ball);
            ball_Anim.Play("animation_fight_a_l");
        }
        else if (currentState == Anims.GroundBall)
        {
            Visible(true, ball);
            ball_Anim.Play("animation_fight_b_l");
        }
    }

    /// <summary>
    /// Chooses the pitcher-side ball clip: ok for FlyBall, GroundBall and Homerun; no for
    /// SwinStrike, Walk and NoHit; a contact clip for HitByPitcher. The contact clip is _l when
    /// pitcher and hitter share a hand (right and right, left and left) and _r when they differ.
    /// </summary>
    private void b_fightEvent()
    {
        if (currentState == Anims.FlyBall || currentState == Anims.GroundBall || currentState == Anims.Homerun)
        {
            Visible(true, t_ball);
            t_ball_Anim.Play("animation_t_man_ball_ok");
        }
        else if (currentState == Anims.SwinStrike || currentState == Anims.Walk || currentState == Anims.NoHit)
        {
            Visible(true, t_ball);
            t_ball_Anim.Play("animation_t_man_ball_no");
        }
        else if (currentState == Anims.HitByPitcher)
        {
            Visible(true, t_ball);
            if (PType == PitcherType.Right)
            {
                if (HType == HitterType.Right)
                    t_ball_Anim.Play(t_ball_Anims.animation_t_man_ball_contact_l.ToString());
                else
                    t_ball_Anim.Play(t_ball_Anims.animation_t_man_ball_contact_r.ToString());
            }
            else
            {
                if (HType == HitterType.Right)
                    t_ball_Anim.Play(t_ball_Anims.animation_t_man_ball_contact_r.ToString());
                else
                    t_ball_Anim.Play(t_ball_Anims.animation_t_man_ball_contact_l.ToString());
            }
        }
    }

    /// <summary>
    /// Runs after Update each frame while Active and re-tints both sides, so changes to the colour
    /// fields show within a frame and any RGB an animation wrote that frame is replaced.
    /// </summary>
    void LateUpdate()
    {
        if (_Active == false)
            return;

        if (inverse)
        {
            set_t_Color(t_color, tSub_color);
            set_r_Color(r_color, rSub_color);
        }
        else
        {
            set_t_Color(r_color, rSub_color);
            set_r_Color(t_color, tSub_color);
        }
    }
    /// <summary>
    /// Parses the counter label as an integer: zero or more shows the counter and NextLabel at
    /// depth 20, and a negative value hides both. Convert.ToInt32 throws a FormatException on text
    /// that is not an integer, including an empty label.
    /// </summary>
    private void checkCounterVisible()
    {
        int time = System.Convert.ToInt32(counter.text);
        if (time >= 0)
        {
            Visible(true, counter.gameObject);
            NextLabel.depth = 20;
            NextLabel.gameObject.SetActive(true);
        }
        else
        {
            Visible(false, counter.gameObject);
            NextLabel.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Example: SetCounter(15) shows 15 with the next label, and SetCounter(-1) hides the
    /// countdown.
    /// </summary>
    public void SetCounter(int sec)
    {
        counter.text = sec.ToString();
        checkCounterVisible();
    }

    #region GUI
    /// <summary>
    /// Debug panel drawn only when bGUI is set. It initialises the scene on first use, and each
    /// button makes one public call with sample arguments.
    /// </summary>
    void OnGUI()
    {
        if (bGUI == false)
            return;

        if (Initialed == false)
            Initial();

        GUILayout.BeginVertical();
        if (GUILayout.Button("LH"))
        {
            HType = HitterType.Left;
        }
        if (GUILayout.Button("RH"))
        {
            HType = HitterType.Right;
        }
        if (GUILayout.Button("skill"))
        {
            PlaySkill("f202", "中路吃大便", false);
        }
        if (GUILayout.Button("wait"))
        {
            State = Anims.Wait;
        }
        if (GUILayout.Button("ok"))
        {
            State = Anims.FlyBall;
        }
        if (GUILayout.Button("ok2"))
        {
            State = Anims.GroundBall;
        }
        if (GUILayout.Button("no"))
        {
            State = Anims.Walk;
        }
        if (GUILayout.Button(FAIL))
        {
            State = Anims.SwinStrike;
        }
        if (GUILayout.Button("no hit"))
        {
            State = Anims.NoHit;
        }
        if (GUILayout.Button("contact"))
        {
            State = Anims.HitByPitcher;
        }
        if (GUILayout.Button("homerun"))
        {
            State = Anims.Homerun;
        }
        if (GUILayout.Button("Intro_R"))
        {
            Introduction(HitterType.Right, true);
        }

        if (GUILayout.Button("Intro_L"))
        {
            Introduction(HitterType.Left, false);
        }

        if (GUILayout.Button("Game start"))
        {
            gameStart("f404", "f406", true, true);
        }

        if (GUILayout.Button("Game end"))
        {
            gameStart(string.Empty, string.Empty, false, true);
        }
        GUILayout.EndVertical();

        // Second column: runner moves, score replay, door, countdown, steal, player marks and icon
        // swaps.
        GUILayout.BeginVertical();
        if (GUILayout.Button("run0_1"))
        {
            PlayRunner(0, 1);
        }
        if (GUILayout.Button("run1_2"))
        {
            PlayRunner(1, 2);
        }
        if (GUILayout.Button("run2_3"))
        {
            PlayRunner(2, 3);
        }
        if (GUILayout.Button("run3_0"))
        {
            PlayRunner(3, 0);
        }
        if (GUILayout.Button("run0_3"))
        {
            PlayRunner(0, 3);
        }
        if (GUILayout.Button("run1_3"))
        {
            PlayRunner(1, 3);
        }
        if (GUILayout.Button("run0_2"))
        {
            PlayRunner(0, 2);
        }
        if (GUILayout.Button("run1_0"))
        {
            PlayRunner(1, 0);
        }
        if (GUILayout.Button("run2_0"))
        {
            PlayRunner(2, 0);
        }
        if (GUILayout.Button("scoreRunner"))
        {
            List<string> scoreID = new List<string>();
            scoreID.Add("f202_icon");
            scoreID.Add("f202_icon");
            scoreID.Add("f202_icon");
            scoreID.Add("f202_icon");
            scoreID.Add("f202_icon");
            List<int> bases = new List<int>();
            bases.Add(1);
            bases.Add(1);
            bases.Add(1);
            bases.Add(1);
            bases.Add(1);
            PlayScore();
        }
        if (GUILayout.Button("closeDoor"))
        {
            DoorClose = true;
        }
        if (GUILayout.Button("CountDown"))
        {
            SetCounter(15);
        }
        if (GUILayout.Button("stolen ok"))
        {
            PlayStolen(true);
        }

        if (GUILayout.Button("stolen fail"))
        {
            PlayStolen(false);
        }

        if (GUILayout.Button("player pitcher"))
        {
            SetPlayerMark(true);
        }

        if (GUILayout.Button("player no pitcher"))
        {
            SetPlayerMark(false);
        }

        if (GUILayout.Button("change icon 0"))
        {
            Object[] textures = Resources.LoadAll("OfflineData/New Atlas");
            runnerSprite[1].sprite2D = textures[0] as Sprite;
        }

        if (GUILayout.Button("change icon 0"))
        {
            SpritePack sp = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
            runnerSprite[1].sprite2D = sp.GetSprite("f202_icon");
        }

        if (GUILayout.Button("change icon 0"))
        {
            SpritePack sp = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
            runnerSprite[1].sprite2D = sp.GetSprite("f203_icon");
        }
        if (GUILayout.Button("change icon 0"))
        {
            SpritePack sp = ((GameObject)Resources.Load("OfflineData/CharIcon")).GetComponent<SpritePack>();
            runnerSprite[1].sprite2D = sp.GetSprite("f199_icon");
        }
        GUILayout.EndVertical();
    }
    #endregion

}
