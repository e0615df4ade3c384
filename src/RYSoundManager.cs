using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sound effects, one AudioSource a clip, unless the sound setting in PlayerPrefs is off,
/// and the background music on its own source, unless the music setting is off.
/// </summary>
public class RYSoundManager : MonoBehaviour
{
    static RYSoundManager mGlobalRef;

    public AudioSource mBGMusicSource;

    readonly Dictionary<AudioClips, AudioSource> mSFXSources = new Dictionary<AudioClips, AudioSource>();

    public static RYSoundManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = RYUtilityManagerController.AddManager<RYSoundManager>();
        }
        return mGlobalRef;
    }

    public void PlaySFX(AudioClips clip, bool isLooping = false, float delay = 0f, float volume = 1f, float pitch = 1f)
    {
        if (PlayerPrefs.GetInt("sound_enabled", 1) == 0)
        {
            return;
        }

        AudioSource source;
        if (!mSFXSources.TryGetValue(clip, out source))
        {
            GameObject go = new GameObject(clip.ToString());
            go.transform.SetParent(transform);
            source = go.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Sounds/" + clip);
            mSFXSources[clip] = source;
        }
        source.loop = isLooping;
        source.volume = volume;
        source.pitch = pitch;
        source.PlayDelayed(delay);
    }

    public bool IsSFXPlaying(AudioClips clip)
    {
        AudioSource source;
        return mSFXSources.TryGetValue(clip, out source) && source.isPlaying;
    }

    /// <summary>
    /// Plays the background music unless the music setting in PlayerPrefs is off.
    /// </summary>
    public void PlayBGMusic(AudioClips clip, bool isLooping, float delay, float volume)
    {
        if (PlayerPrefs.GetInt("music_enabled", 1) == 0)
        {
            return;
        }
        mBGMusicSource.clip = Resources.Load<AudioClip>("Sounds/" + clip);
        mBGMusicSource.loop = isLooping;
        mBGMusicSource.volume = volume;
        mBGMusicSource.PlayDelayed(delay);
    }

    public void CleareAllSFX()
    {
        foreach (AudioSource source in mSFXSources.Values)
        {
            source.Stop();
        }
    }

    public void StopAllBGMusic()
    {
        mBGMusicSource.Stop();
    }
}
