/*
 * Plays a combined particle, animation and sound effect in one of four phases and reports when it
 * has ended. Play starts the animation clip named after the phase, the matching particle root and
 * a sound coroutine. A coroutine then polls every frame until no animation, counted particle
 * system or audio clip is still active. At that point it fires the finished callbacks once and can
 * destroy the object. In FadeInWithLoop, the fade-in parts run first; once they have all stopped,
 * the loop animation, particles and sound start.
 */
using UnityEngine;
using System.Collections;

public class XSFX : MonoBehaviour
{
    /// <summary>
    /// Every name except FadeInWithLoop is also passed, through ToString, as the animation clip
    /// name to Animation.Play.
    /// </summary>
    public enum Mode
    {
        FadeIn,
        FadeInWithLoop,
        Loop,
        FadeOut,
    }

    /// <summary>
    /// Shared by all effects and read only when a clip is started, so changing it does not alter
    /// sounds that are already playing.
    /// </summary>
    public static float m_g_volume = 1;

    /// <summary>
    /// Multicast delegate. Play appends to it, and it is cleared after it is invoked.
    /// </summary>
    public System.Action<XSFX> m_onFinished;

    /// <summary>
    /// When true, the fade-in particles are left out of CheckIsPlaying's completion test, since a
    /// looping system can stay alive indefinitely.
    /// </summary>
    public bool m_isPsFadeInLoop = false;
    public ParticleSystem m_psFadeIn;	// 淡入粒子
    public bool m_isPsFadeOutLoop = false;
    public ParticleSystem m_psFadeOut;	// 淡出粒子
    public ParticleSystem m_psLoop;		// 循环粒子

    public AudioClip m_fadeInSoundClip;	// 淡入粒子时播放的声音，特效长度以该音乐长度为主
    public AudioClip m_loopSoundClip;	// 循环播放的声音
    public AudioClip m_fadeOutSoundClip;	// 淡出粒子时播放的声音，特效长度以该音乐长度为主
    public float m_delayFadeInSound = 0;
    public float m_delayLoopSound = 0;
    public float m_delayFadeOutSound = 0;

    /// <summary>
    /// Read by CheckIsPlaying to choose which particle root counts toward completion.
    /// </summary>
    Mode _m_mode = Mode.FadeIn;
    Animation[] _m_animations;
    bool _m_isPlaying = false;
    public bool isPlaying { get { return _m_isPlaying; } }
    bool _m_autoDestory = false;
    /// <summary>
    /// Created in Awake only when a fade-in or fade-out clip is assigned. All sound playback is
    /// skipped when it is null.
    /// </summary>
    AudioSource _m_audioSource;
    float _m_speedup = 1f;
    /// <summary>
    /// Applies the speed to every state of every Animation collected in Awake. The stored value is
    /// not used anywhere else.
    /// </summary>
    public float speedUp {
        set {
            _m_speedup = value;
            foreach (Animation anim in _m_animations) {
                foreach (AnimationState clip in anim) {
                    clip.speed = _m_speedup;
                }
            }
        }
    }

    public void Play(Mode mode, bool autoDestory, System.Action<XSFX> del)
    {
        _m_isPlaying = true; 
        _m_autoDestory = autoDestory;
        _m_mode = mode;
        // Callbacks accumulate, so two Play calls before the effect finishes leave both callbacks
        // to fire at the end.
        if (del != null)
            m_onFinished += del;

        if (mode == Mode.FadeInWithLoop)
        {
            if (_m_animations != null && _m_animations.Length > 0)
            {
                foreach (Animation anim in _m_animations)
                {
                    // Plays the FadeIn clip first; CheckIsPlayingForLoop switches each animation
                    // to its Loop clip once everything stops.
                    anim.Play(Mode.FadeIn.ToString());
                }
            }

            if (m_psFadeIn != null)
            {
                ParticleSystem[] pss = m_psFadeIn.GetComponentsInChildren<ParticleSystem>(); 
                foreach (ParticleSystem ps in pss) {
                    ps.Play();
                }
            }

            StartCoroutine("CheckIsPlayingForLoop");
        }
        else
        {
            if (_m_animations != null && _m_animations.Length > 0)
            {
                foreach (Animation anim in _m_animations)
                {
                    anim.Play(mode.ToString());
                }
            }

            ParticleSystem[] pss = null;
            switch (mode)
            {
                case Mode.FadeIn:
                    if (m_psFadeIn != null)
                    {
                        pss = m_psFadeIn.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem ps in pss)
                        {
                            ps.Play();
                        }
                    }
                    break;
                case Mode.FadeOut:
                    if (m_psFadeOut != null)
                    {
                        pss = m_psFadeOut.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem ps in pss)
                        {
                            ps.Play();
                        }
                    }
                    break;
                case Mode.Loop:
                    if (m_psLoop != null)
                    {
                        pss = m_psLoop.GetComponentsInChildren<ParticleSystem>();
                        foreach (ParticleSystem ps in pss)
                        {
                            ps.Play();
                        }
                    }
                    break;
            }

            StartCoroutine("CheckIsPlaying");
        }

        // Sound runs in its own coroutine, so an optional delay does not hold back the animations
        // and particles.
        StartCoroutine("PlaySound", mode);
    }

    void Awake()
    {
        // Collected once, so animations added to children later are neither polled nor sped up.
        _m_animations = GetComponentsInChildren<Animation>();

        ParticleSystem[] pss = null;
        if (m_psFadeIn != null)
        {
            pss = m_psFadeIn.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                // Turned off so these systems start only when Play starts them.
                if (ps.playOnAwake)
                {
                    ps.playOnAwake = false;
                }
            }
        }
        if (m_psFadeOut != null)
        {
            pss = m_psFadeOut.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                if (ps.playOnAwake)
                {
                    ps.playOnAwake = false;
                }
            }
        }
        if (m_psLoop != null)
        {
            pss = m_psLoop.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                if (ps.playOnAwake)
                {
                    ps.playOnAwake = false;
                }
            }
        }

        if (m_fadeInSoundClip != null || m_fadeOutSoundClip != null)
        {
            if (_m_audioSource == null)
            {
                _m_audioSource = gameObject.AddComponent<AudioSource>();
            }
        }
    }

    IEnumerator CheckIsPlaying()
    {
        // Polls once per frame. _m_isPlaying becomes false on the first frame nothing is active,
        // which ends the loop.
        while (_m_isPlaying)
        {
            bool isPlaying = false;
            foreach (Animation anim in _m_animations)
            {
                if (anim.isPlaying)
                {
                    isPlaying = true;
                    break;
                }
            }

            ParticleSystem[] pss = null;
            // In FadeInWithLoop mode no case matches, so only the animations and the audio decide
            // when that effect ends.
            switch (_m_mode)
            {
                case Mode.FadeIn:
                    if (m_psFadeIn != null && !m_isPsFadeInLoop)
                    {
                        pss = m_psFadeIn.GetComponentsInChildren<ParticleSystem>();
                    }
                    break;
                case Mode.FadeOut:
                    if (m_psFadeOut != null && !m_isPsFadeOutLoop)
                    {
                        pss = m_psFadeOut.GetComponentsInChildren<ParticleSystem>();
                    }
                    break;
                case Mode.Loop:
                    if (m_psLoop != null && !m_isPsFadeOutLoop)
                    {
                        pss = m_psLoop.GetComponentsInChildren<ParticleSystem>();
                    }
                    break;
            }

            if (pss != null)
            {
                foreach (ParticleSystem ps in pss)
                {
                    if (ps.IsAlive())
                    {
                        isPlaying = true;
                        break;
                    }
                }
            }

            // While PlaySound is still waiting out a delay, the source is not yet playing that
            // sound, so the sound does not keep the effect alive.
            if(_m_audioSource != null && _m_audioSource.clip != null && _m_audioSource.isPlaying)
            {
                isPlaying = true;
            }

            _m_isPlaying = isPlaying;
            yield return null;
        }

        // Fires once, then the delegate is cleared so a later Play starts without leftover
        // callbacks.
        if (m_onFinished != null)
            m_onFinished(this);
        m_onFinished = null;

        if (_m_autoDestory)
        {
            Destroy(gameObject);
        }
    }

    IEnumerator CheckIsPlayingForLoop()
    {
        while (true)
        {
            // Unlike CheckIsPlaying, this check always counts the fade-in particles, even when
            // m_isPsFadeInLoop is set.
            bool isPlaying = false;
            foreach (Animation anim in _m_animations)
            {
                if (anim.isPlaying)
                {
                    isPlaying = true;
                    break;
                }
            }
            if (m_psFadeIn != null)
            {
                ParticleSystem[] pss = m_psFadeIn.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem ps in pss)
                {
                    if (ps.IsAlive())
                    {
                        isPlaying = true;
                        break;
                    }
                }
            }

            if (!isPlaying)
            {
                break;
            }

            yield return null;
        }

        foreach (Animation anim in _m_animations)
        {
            anim.Play(Mode.Loop.ToString());
        }

        if (m_psLoop != null)
        {
            ParticleSystem[] pss = m_psLoop.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem ps in pss)
            {
                ps.Play();
            }
        }

        // Replaces the fade-in clip on the single shared source, cutting it off if it is still
        // playing.
        if (m_loopSoundClip != null && _m_audioSource != null)
        {
            _m_audioSource.volume = XSFX.m_g_volume;
            _m_audioSource.clip = m_loopSoundClip;
            _m_audioSource.Play();
        }

        // _m_mode is still FadeInWithLoop here, so the completion check does not count the loop
        // particles.
        StartCoroutine("CheckIsPlaying");
    }

    IEnumerator PlaySound(Mode mode)
    {
        if (_m_audioSource != null)
        {
            // Only one branch runs. FadeInWithLoop plays the fade-in sound here, and
            // CheckIsPlayingForLoop plays the loop sound later.
            if ((mode == Mode.FadeIn || mode == Mode.FadeInWithLoop) && m_fadeInSoundClip != null)
            {
                // A zero or negative delay plays the clip at once, without waiting a frame.
                if(m_delayFadeInSound > 0)
                {
                    yield return new WaitForSeconds(m_delayFadeInSound);
                }
                _m_audioSource.volume = XSFX.m_g_volume;
                _m_audioSource.clip = m_fadeInSoundClip;
                _m_audioSource.Play();
            }
            else if (mode == Mode.Loop && m_loopSoundClip != null)
            {
                if(m_delayLoopSound > 0)
                {
                    yield return new WaitForSeconds(m_delayLoopSound); 
                }
                _m_audioSource.volume = XSFX.m_g_volume;
                _m_audioSource.clip = m_loopSoundClip;
                _m_audioSource.Play();
            }
            else if (mode == Mode.FadeOut && m_fadeOutSoundClip != null)
            {
                if (m_delayFadeOutSound > 0)
                {
                    yield return new WaitForSeconds(m_delayFadeOutSound);
                }
                _m_audioSource.volume = XSFX.m_g_volume;
                _m_audioSource.clip = m_fadeOutSoundClip;
                _m_audioSource.Play();
            }
        }
    }
}
