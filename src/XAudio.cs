/*
 * Manages one object's audio through AudioSources it creates in Awake: a music source, a one-shot
 * effects source and, only if an ambient clip is set, a looping ambient source. Music runs in the
 * _Play coroutine, which repeats the clip with a pause between plays; it is started by name so
 * StopCoroutine("_Play") can cancel it. Cross-fades chain through iTween callbacks: fade out,
 * OnFadeOutFinished, a delay in OnFadeDelayTimeCount, fade in, then OnFadeIninished restarts
 * _Play. While a fade runs the component is disabled, because Update otherwise writes the static
 * volume times the per-instance volume every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 클립 재생 유틸
/// </summary>
[AddComponentMenu("XLibrary/Audio/XAudio")]
public class XAudio : MonoBehaviour
{    
    /// <summary>
    /// Selects which source Play, Stop and Pause act on; Both covers music and ambient but never
    /// the effects source.
    /// </summary>
    public enum Type
    {
        Ambient,
        BGM,
        Both,
    };
	
    public string m_name = string.Empty;
    public AudioClip m_ambinentClip = null;
    
	/// <summary>
	/// Per-instance volume factors; Update multiplies each by its static global counterpart.
	/// </summary>
	public float m_ambientSourceVolume = 1.0f;
	public float m_backgroundSourceVolume = 1.0f;
	public float m_sfxSourceVolume = 1.0f;
	public bool m_playAtStart = true;
	/// <summary>
	/// m_delayTime is waited before music starts unless _Play is entered after a fade-in;
	/// m_intervalTime is the silence between repeats.
	/// </summary>
	public float m_delayTime = 3.0f;
	public float m_intervalTime = 5.0f;
	public List<AudioClip> m_audioClips = new List<AudioClip>();
    
    /// <summary>
    /// Shared by every XAudio instance, so changing one rescales all of them on their next Update.
    /// </summary>
    public static float m_g_ambientSourceVolume = 1.0f;
    public static float m_g_backgroundSourceVolume = 1.0f;
    public static float m_g_sfxSourceVolume = 1.0f;
    
    private AudioSource _m_audioSource = null;
    private AudioSource _m_ambinentAudioSource = null;
    private AudioSource _m_sfxSource = null;
    /// <summary>
    /// Delay between fade-out and fade-in, kept here because the iTween callback only carries the
    /// clip index and fade-in time.
    /// </summary>
    private float _m_fadeDelayTime = 0;
    
    public int currentClipIndex
    {
        // Returns the list position of the clip on the music source, or -1 when it holds none from
        // the list.
        get 
        { 
            for(int i = 0; i < m_audioClips.Count; ++i)
            {
                if(m_audioClips[i] == _m_audioSource.clip)
                    return i;
            }
            
            return -1;
        }
    }
    
    #region public

    public void AddAudioClip(AudioClip clip)
    {
        // Clip names act as keys: a clip whose name is already present is not added.
        if(GetAudioClip(clip.name) == null)
            m_audioClips.Add(clip);
    }
    
    public void RemoveAudioClip(string name)
    {
        AudioClip clip = GetAudioClip(name);
        
        if(clip != null)
            m_audioClips.Remove(clip);
    }

    public void PlayWithName(
        string name, float fadeOutTime, float delayTime, float fadeInTime)
    {
        for(int i = 0; i < m_audioClips.Count; ++i)
        {
            if( name == m_audioClips[i].name )
            {
                PlayWithIndex(i, fadeOutTime, delayTime, fadeInTime);
                return;
            }
        }
    }
    
    /// <summary>
    /// Out-of-range indices are ignored. The new clip starts after delayTime and fades in over
    /// fadeInTime; a fade-out is used only when music is playing and fadeOutTime is positive.
    /// </summary>
    public void PlayWithIndex(int index, float fadeOutTime, float delayTime, float fadeInTime)
    {
        if( index >= 0 && index < m_audioClips.Count )
        {
            if( _m_audioSource.isPlaying && fadeOutTime > 0.0f )
            {
                // Disabling stops Update from resetting the volume, which would override the
                // iTween fade.
                enabled = false;
                _m_fadeDelayTime = delayTime;
                
                // The string form stops the repeat loop, which would otherwise restart the old
                // clip.
                StopCoroutine("_Play");
                
                iTween.AudioTo(_m_audioSource.gameObject,iTween.Hash(
                        "volume", 0.0f, 
                        "time", fadeOutTime, 
                        "oncompletetarget", gameObject,
                        "oncomplete", "OnFadeOutFinished", 
                        "oncompleteparams", new KeyValuePair<int,float>(index, fadeInTime)
                        ));
            }
            else
            {
                enabled = false;
                _m_fadeDelayTime = delayTime;
                // Without a fade-out the volume drops to zero at once so the fade-in starts from
                // silence.
                _m_audioSource.volume = 0.0f;
                OnFadeOutFinished(new KeyValuePair<int,float>(index,fadeInTime));
            }
        }
    }
	
	public void PlayWithClip(AudioClip clip) 
	{
		// PlayOneShot lets effects overlap each other and never interrupts the music source.
		_m_sfxSource.PlayOneShot(clip);
	}
    
    public void PlayEffect(string clipName)
    {             
        // Every clip with a matching name is played, not just the first.
        for(int i = 0; i < m_audioClips.Count; ++i)
        {
            if(m_audioClips[i].name == clipName)
            {
               _m_sfxSource.PlayOneShot(m_audioClips[i]);
            }
        }
    }
	
	public void PlayEffect(string clipName, float delayTime)
    {
        // Each call starts its own coroutine, and neither Stop nor Pause cancels it.
        StartCoroutine(_playEffect(clipName, delayTime));
    }
	
	private IEnumerator _playEffect(string clipName, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		PlayEffect(clipName);
	}
    
    public void Play(Type type, string name)
    {
        for(int i = 0; i < m_audioClips.Count; ++i)
        {
            if( name == m_audioClips[i].name )
            {
                Play(type, i);
                break;
            }
        }
    }
    
    /// <summary>
    /// Starts music without fading: the current clip stops immediately and _Play waits m_delayTime
    /// before playing the new one. Ambient ignores index and always plays m_ambinentClip.
    /// </summary>
    public void Play(Type type, int index)
    {
        if( type == Type.BGM )
        {
            if( index >= 0 && index < m_audioClips.Count )
            {
                if( _m_audioSource.isPlaying )
                {
                    _m_audioSource.Stop();
                    StopCoroutine("_Play");
                }
                
                StartCoroutine("_Play", new KeyValuePair<AudioClip, bool>(m_audioClips[index], false));
            }
        }
        else if(type == Type.Ambient)
        {         
            // The ambient source is created in Awake only when m_ambinentClip is set then, so
            // every ambient branch tests the clip first.
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.clip = m_ambinentClip;
                _m_ambinentAudioSource.Play();
            }
        }
        else if(type == Type.Both)
        {            
            if( index >= 0 && index < m_audioClips.Count )
            {
                if( _m_audioSource.isPlaying )
                {
                    _m_audioSource.Stop();
                    StopCoroutine("_Play");
                }
                
                StartCoroutine("_Play", new KeyValuePair<AudioClip, bool>(m_audioClips[index], false));
            }
            
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.clip = m_ambinentClip;
                _m_ambinentAudioSource.Play();
            }
        }
    }
    
    /// <summary>
    /// Fades music to silence and stops it in OnFadeOutFinished2; the repeat loop is cancelled
    /// first so it cannot restart the clip.
    /// </summary>
    public void FadeOut(float fadeOutTime)
    {        
        StopCoroutine("_Play");
        
        if( _m_audioSource.isPlaying && fadeOutTime > 0.0f )
        {            
            enabled = false;
            
            iTween.AudioTo(_m_audioSource.gameObject,iTween.Hash(
                        "volume", 0.0f, 
                        "time", fadeOutTime, 
                        "oncompletetarget", gameObject,
                        "oncomplete", "OnFadeOutFinished2"
                        ));
        }
        else
        {
            _m_audioSource.Stop();
        }
    }
    
    public void Stop(Type type)
    {
        if(type == Type.BGM)
        {
            StopCoroutine("_Play");
            _m_audioSource.Stop();
        }
        else if(type == Type.Ambient)
        {            
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.Stop();
            }
        }
        else if(type == Type.Both)
        {
            StopCoroutine("_Play");
            _m_audioSource.Stop();
            
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.Stop();
            }
        }
    }
    
    /// <summary>
    /// Pausing also cancels the repeat loop, so the clip will not repeat until _Play is started
    /// again by Play or a fade.
    /// </summary>
    public void Pause(Type type)
    {
        if(type == Type.BGM)
        {
            StopCoroutine("_Play");
            _m_audioSource.Pause();
        }
        else if(type == Type.Ambient)
        {            
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.Pause();
            }
        }
        else if(type == Type.Both)
        {
            StopCoroutine("_Play");
            _m_audioSource.Pause();
            
            if( m_ambinentClip != null )
            {
                _m_ambinentAudioSource.Pause();
            }
        }       
    }
    #endregion
    
    #region unity
    void Awake()
    {
        // Sources are added at runtime, so each XAudio on an object brings its own set.
        _m_audioSource = gameObject.AddComponent<AudioSource>();
        _m_audioSource.playOnAwake = false;
        
        _m_sfxSource = gameObject.AddComponent<AudioSource>();
        _m_sfxSource.playOnAwake = false;
        if( m_ambinentClip != null )
        {
            _m_ambinentAudioSource = gameObject.AddComponent<AudioSource>();
            _m_ambinentAudioSource.loop = true;
        }
    }
    
    void Start()
    {
       // Plays the first listed clip as music plus the ambient clip; with an empty list only the
       // ambient part runs.
       if(m_playAtStart)
           Play(Type.Both, 0);
    }
    
    void Update()
    {
       // Reapplied every frame, which is why fades disable the component.
       _m_audioSource.volume = m_g_backgroundSourceVolume * m_backgroundSourceVolume;
       _m_sfxSource.volume = m_g_sfxSourceVolume * m_sfxSourceVolume;
       
       if(m_ambinentClip != null)
          _m_ambinentAudioSource.volume = m_g_ambientSourceVolume * m_ambientSourceVolume;
    }
    #endregion
    
    #region event
    
    private void OnFadeOutFinished2()
    {
        enabled = true;
        _m_audioSource.Stop();
    }
    
    private void OnFadeOutFinished(KeyValuePair<int, float> info)
    {
        StartCoroutine("OnFadeDelayTimeCount", info);
    }
    
    /// <summary>
    /// Assigning and playing the clip here restarts the music source, then iTween fades up to the
    /// current target volume over info.Value seconds.
    /// </summary>
    private IEnumerator OnFadeDelayTimeCount(KeyValuePair<int, float> info)
    {
        yield return new WaitForSeconds(_m_fadeDelayTime);
        
        _m_audioSource.clip = m_audioClips[info.Key];
        _m_audioSource.Play();
        
        iTween.AudioTo(_m_audioSource.gameObject, iTween.Hash(
                        "volume", m_g_backgroundSourceVolume * m_backgroundSourceVolume, 
                        "time", info.Value, 
                        "oncompletetarget", gameObject, 
                        "oncomplete", "OnFadeIninished", 
                        "oncompleteparams", info.Key
                        ));
    }
    
    private void OnFadeIninished(int index)
    {
        enabled = true;
        // true skips the initial m_delayTime wait, and because the clip is already playing _Play
        // goes straight to its repeat loop.
        StartCoroutine("_Play", new KeyValuePair<AudioClip, bool>(m_audioClips[index], true));
    }
    
    #endregion
    
    #region private
    /// <summary>
    /// Runs until stopped by name: waits for the clip to end, pauses m_intervalTime, then plays it
    /// again. A null clip ends the coroutine at once.
    /// </summary>
    private IEnumerator _Play(KeyValuePair<AudioClip, bool> info)
    {        
        if( info.Key != null )
        {
            if(_m_audioSource.clip != info.Key)
            {
                _m_audioSource.clip = info.Key;
            }
            
            if(!info.Value)
                yield return new WaitForSeconds(m_delayTime);
            
            if(!_m_audioSource.isPlaying)
                _m_audioSource.Play();
            
            while(true)
            {
                while(_m_audioSource.isPlaying)
                    yield return null;
                
                yield return new WaitForSeconds(m_intervalTime);
                
                _m_audioSource.Play();
            }
        }
    }
    
    private AudioClip GetAudioClip(string name)
    {
        foreach(AudioClip item in m_audioClips)
        {
            if( item.name == name )
                return item;
        }
        
        return null;
    }
    #endregion
}
