/*
 * Plays one-shot sound effects and a single background music track through two AudioSources on
 * this object, and saves both volume levels in PlayerPrefs. Sound-effect volume is the global
 * AudioListener volume, while the music source ignores it and keeps its own volume.
 */
using UnityEngine;
using DG.Tweening;

namespace LuaFramework
{
public class AudioManager : Manager
{
    public AudioSource sfxAudioSource; 
    public AudioSource bgmAudioSource;

    void Start()
    {
        // Sources not assigned in the inspector are created here, so every other member depends on
        // Start having run.
        if (sfxAudioSource == null)
        {
            sfxAudioSource = gameObject.AddComponent<AudioSource>();
        }
        if (bgmAudioSource == null) {
            bgmAudioSource = gameObject.AddComponent<AudioSource>();
        }

        // Without this, the sound-effect setting applied to AudioListener.volume would also scale
        // the music.
        bgmAudioSource.ignoreListenerVolume = true;

        // Saved levels are restored, defaulting to 1.0 when nothing was stored.
        AudioListener.volume = PlayerPrefs.GetFloat("audio_sfx_volume", 1.0f);
        bgmAudioSource.volume = PlayerPrefs.GetFloat("audio_bgm_volume", 1.0f);
    }

    public float globalSFXVolume
    {
        get
        {
            return AudioListener.volume;
        }
        set
        {
            AudioListener.volume = value;
            PlayerPrefs.SetFloat("audio_sfx_volume", value);
        }
    }

        public float globalBGMVolume {
            get {
                return bgmAudioSource.volume;
            }
            set {
                bgmAudioSource.volume = value;
                PlayerPrefs.SetFloat("audio_bgm_volume", value);
            }
        }

    public void playSFX(AudioClip clip)
    {
        sfxAudioSource.PlayOneShot(clip);
    }

    public void playSFX(AudioClip clip, Vector3 position)
    {
        // PlayClipAtPoint plays on a temporary object rather than sfxAudioSource, so stopSFX does
        // not stop these sounds.
        AudioSource.PlayClipAtPoint(clip, position);
    }

    public void stopSFX()
    {
        if (sfxAudioSource.isPlaying)
        {
            sfxAudioSource.Stop();
        }
    }

    public void playBGM(AudioClip clip, bool loop)
    {
        // Any current track is stopped before the clip and loop flag are replaced.
        stopBGM();
        bgmAudioSource.clip = clip;
        bgmAudioSource.loop = loop;
        bgmAudioSource.Play();
    }

    public void stopBGM()
    {
        if (bgmAudioSource.isPlaying)
        {
            bgmAudioSource.Stop();
        }
    }

    public void pauseBGM()
    {
        bgmAudioSource.Pause();
    }

    public void unpauseBGM()
    {
        bgmAudioSource.UnPause();
    }
}
}
