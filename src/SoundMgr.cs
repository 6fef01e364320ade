/*
 * Plays game audio in Unity. One AudioSource added to this object carries background music.
 * Effects play either as one-shot clips at the world origin or as looping sources on a given
 * object. Clips come from Resources by path, or asynchronously from an asset bundle through
 * LoadAudio. Music and effect on/off flags and levels are saved through LuaHelper keys and read
 * back in Awake. Each setter recomputes a cached effective level that later plays multiply in, and
 * Instance stays null until Awake has run.
 */
using System;
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this every time it runs, so Instance returns the component that woke most
    /// recently.
    /// </summary>
    private static SoundMgr  _instance;
    private AudioSource      _audio;
    
    /// <summary>
    /// A gate for the current session, set through SetPlay and checked by the one-shot and loop
    /// paths. Unlike the four settings below, it is never saved.
    /// </summary>
    private bool  _playSound        = true;         // 是否播放音效
    private float _musicSoundValue  = 1;            // 当前背景音乐声音大小
    private float _effectSoundValue = 1;            // 当前游戏音效声音大小
    private bool  _isOpenEffectSound   = true;      // 是否开启游戏音效
    private bool  _isOpenMusicSound    = true;      // 是否开启背景音乐
    /// <summary>
    /// Effective levels: the stored level when its flag is on, otherwise 0. Example: a music level
    /// of 0.7 gives 0 while music is off and 0.7 once it is back on.
    /// </summary>
    private float _curMusicSdValue = 1;             // 当前背景音乐音量
    private float _curEffectSdValue = 1;            // 当前游戏音效音量
    /// <summary>
    /// Keys under which the setters save, and Awake reads back, the two flags and two levels.
    /// </summary>
    private string _musicSdOpenKey = "MusicSoundOpen";
    private string _effectSdOpenKey = "EffectSoundOpen";
    private string _musicSdValueKey = "MusicSoundValue";
    private string _effectSdValueKey = "EffectSoundValue";

    public static SoundMgr Instance{
        get{
            return _instance;
        }
    }

    /// <summary>
    /// Each setter saves the new value at once and then recomputes the effective level; the bool
    /// setters below work the same way.
    /// </summary>
    public float MusicSoundValue
    {
        get { return _musicSoundValue; }
        set { _musicSoundValue = value;
            LuaHelper.SetFloat(_musicSdValueKey, value);
            SetBgSoundVolume();
        }
    }

    public float EffectSoundValue
    {
        get { return _effectSoundValue; }
        set { 
            _effectSoundValue = value;
            LuaHelper.SetFloat(_effectSdValueKey, value);
            SetEffectSoundVolume();
        }
    }

    public bool IsOpenMusicSound
    {
        get { return _isOpenMusicSound; }
        set { _isOpenMusicSound = value;
            LuaHelper.SetBool(_musicSdOpenKey, value);
            SetBgSoundVolume();
        }
    }

    public bool IsOpenEffectSound
    {
        get { return _isOpenEffectSound; }
        set { _isOpenEffectSound = value;
            LuaHelper.SetBool(_effectSdOpenKey, value);
            SetEffectSoundVolume();
        }
    }

    /// <summary>
    /// Saved settings default to on and to level 1, so a first run plays both music and effects at
    /// full level. The effective levels are derived here before any play call uses them.
    /// </summary>
    void Awake()
    {
        _instance = this;
        // This is the only source that music uses, and the background methods below target it.
        _audio = gameObject.AddComponent<AudioSource>();
        _isOpenMusicSound = LuaHelper.GetBool(_musicSdOpenKey, true);
        _isOpenEffectSound = LuaHelper.GetBool(_effectSdOpenKey, true);
        _musicSoundValue = LuaHelper.GetFloat(_musicSdValueKey, 1);
        _effectSoundValue = LuaHelper.GetFloat(_effectSdValueKey, 1);
        SetBgSoundVolume();
        SetEffectSoundVolume();
    }

    private void SetBgSoundVolume()
    {
        // Before Awake there is no source to update. The setter has still saved the value, and
        // Awake reads it back and applies it.
        if (_audio == null)
            return;
        _curMusicSdValue = _isOpenMusicSound ? _musicSoundValue : 0f;
        _audio.volume = _curMusicSdValue;
    }
    private void SetEffectSoundVolume()
    {
        // Only the cached multiplier changes here. Loops already started keep the volume they were
        // given, while one-shots read the multiplier when they sound.
        _curEffectSdValue = _isOpenEffectSound ? _effectSoundValue : 0f;
    }

    //设定是否播放游戏音效
    public void SetPlay(bool value)
    {
        // Not saved, and it does not stop sound that is already playing, including background
        // music.
        _playSound = value;
    }

    void Play(AudioClip clip, Vector3 position, float volume, float delay)
    {
        // Reads the gate now. The Resources-based overloads come through here, so they either play
        // at once or not at all.
        Play(clip, position, volume, delay, _playSound);
    }

    void Play(AudioClip clip, Vector3 position, float volume, float delay, bool isPlaySound)
    {
        if (!isPlaySound)
            return;
        // Any nonzero delay goes through vp_Timer. The level is read inside the callback, so a
        // setting change during the wait still applies. Example: volume 0.5 with effects at 0.8
        // plays at 0.4, or at 0 if effects are off.
        if (delay != 0)
        {
            vp_Timer.In(delay, delegate ()
            {
                AudioSource.PlayClipAtPoint(clip, position, volume * _curEffectSdValue);
            });
        }
        else
            AudioSource.PlayClipAtPoint(clip, position, volume * _curEffectSdValue);
    }

    public void Play(string abName, string audioName)
    {
        Play(abName, audioName, 1);
    }

    public void Play(string abName, string audioName, bool isPlaySound)
    {
        Play(abName, audioName, 1, 0, isPlaySound);
    }

    public void Play(string abName, string audioName, float volume)
    {
        Play(abName, audioName, volume, 0);
    }

    public void Play(string abName, string audioName, float volume, bool isPlaySound)
    {
        Play(abName, audioName, volume, 0, isPlaySound);
    }

    public void Play(string abName, string audioName, float volume, float delay)
    {
        // The gate is read when the request is made, not when the bundle finishes loading, so
        // calling SetPlay(false) in between does not cancel this sound.
        Play(abName, audioName, volume, delay, _playSound);

    }

    public void Play(string abName, string audioName, float volume, float delay, bool isPlaySound)
    {
        LoadAudio(abName, audioName, delegate (AudioClip clip)
        {
            // A clip missing from the bundle is dropped without any sound.
            if (clip == null)
                return;
            Play(clip, Vector3.zero, volume, delay, isPlaySound);
        });
    }

    public void Play(string path)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(path);
        // An unknown path loads as null, and the call ends quietly.
        if (audioClip == null)
            return;
        Play(audioClip, Vector3.zero, 1, 0);
    }

    public void Play(string path, float volume)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(path);
        if (audioClip == null)
            return;
        Play(audioClip, Vector3.zero, volume, 0);
    }

    public void Play(string path, float volume, float delay)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(path);
        if (audioClip == null)
            return;
        Play(audioClip, Vector3.zero, volume, delay);
    }

    // 播放背景音效 （方法可用lua调用）
    public void PlayBackSound(string abName, string audioName, float volume)
    {
        LoadAudio(abName, audioName, delegate (AudioClip clip)
        {
            PlayBackSound(clip);
        });
    }

    void PlayBackSound(AudioClip clip, float volume = 1)
    {
        // Replaces whatever the shared source held and starts it. _playSound is not consulted
        // here, so music follows only the music flag and level.
        if (clip == null || _audio == null)
            return;
        _audio.clip = clip;
        _audio.Play();
        // Volume comes from the effective music level. With music off the clip starts at 0 and
        // becomes audible once IsOpenMusicSound is set back on.
        _audio.volume = _curMusicSdValue;
    }

    public void PlayBackSound(string path, float volume)
    {
        AudioClip clip = Resources.Load<AudioClip>(path);
        // A null clip from a bad path is caught by the check in PlayBackSound(clip).
        PlayBackSound(clip, volume);
    }

    //播放背景音效
    public void PlayBackSound(string path)
    {
        AudioClip clip = Resources.Load<AudioClip>(path);
        PlayBackSound(clip);
    }

    public void StopBackSound()
    {
        if (_audio == null)
            return;
        // The clip stays assigned, so GetBackSoundLength still reports its length and
        // IsPlayBackSound returns 0 rather than -1.
        _audio.Stop();
    }

    void PlayLoop(GameObject target, AudioClip clip, float volume, float delay = 0)
    {
        // Checked again here so that an asset-bundle load finishing after SetPlay(false) does not
        // start the loop.
        if (!_playSound)
            return;
        if (clip == null)
            return;

        // Reuses the target's first AudioSource, so repeated calls swap that source's clip. When
        // the target has none, one is added, and StopLoop does not remove it.
        AudioSource audioSource = target.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = target.AddComponent<AudioSource>();
        }
        audioSource.loop = true;
        // The volume is fixed at start. Example: volume 0.5 with effects at 0.6 gives 0.3, and
        // later changes to the effect settings leave it at 0.3.
        audioSource.volume = volume * _curEffectSdValue;
        audioSource.clip = clip;
        if (delay != 0)
            audioSource.PlayDelayed(delay);
        else
            audioSource.Play();
    }

    public void PlayLoop(GameObject target, string path, float volume, float delay = 0)
    {
        if (!_playSound)
            return;
        AudioClip clip = Resources.Load<AudioClip>(path);
        if (clip == null)
            return;
        PlayLoop(target, clip, volume, delay);
    }

    public void PlayLoop(GameObject target, string path)
    {
        PlayLoop(target, path, 1, 0);
    }

    public void PlayLoop(GameObject target, string abName, string audioName, float volume)
    {
        // Gated both before the bundle load and again, in the private overload, when the load
        // completes.
        if (!_playSound)
            return;
        LoadAudio(abName, audioName, delegate (AudioClip clip)
        {
            PlayLoop(target, clip, volume, 0);
        });
    }

    public void PlayLoop(GameObject target, string abName, string audioName, float volume, float delay)
    {
        if (!_playSound)
            return;
        LoadAudio(abName, audioName, delegate (AudioClip clip)
        {
            PlayLoop(target, clip, volume, delay);
        });
    }

    public void PlayLoop(GameObject target, string abName, string audioName)
    {
        PlayLoop(target, abName, audioName, 1);
    }

    public float GetBackSoundLength()
    {
        // 0 means no source exists or no clip has been given yet; a clip's length is in seconds.
        if (_audio == null || _audio.clip == null)
            return 0;
        return _audio.clip.length;
    }

    public int IsPlayBackSound()
    {
        // -1 means there is no source or clip, 1 means playing, and 0 means a clip is present but
        // stopped, paused or not yet started.
        if (_audio == null || _audio.clip == null)
            return -1;
        return _audio.isPlaying ? 1 : 0;
    }

    // 停止循环音效
    public void StopLoop(GameObject target)
    {
        // Acts on the target's first AudioSource, the same one PlayLoop uses. Clearing the clip
        // lets a later PlayLoop assign a fresh one.
        AudioSource audioSource = target.GetComponent<AudioSource>();
        if (audioSource == null)
            return;
        audioSource.Stop();
        audioSource.clip = null;
    }

    //根据给定的路径和名称加载音效片段
    void LoadAudio(string abName, string audioName, Action<AudioClip> finish)
    {
        // The clip is fetched only after the bundle callback runs. finish receives whatever Load
        // returns, possibly null, and each caller's null check handles that.
        ResourcesMgr.Instance.LoadAssetBundle(abName, delegate ()
        {
            if (finish != null) {
                AudioClip clip = ResourcesMgr.Instance.Load<AudioClip>(abName, audioName);
                finish(clip);
            }
        });
    }

}
