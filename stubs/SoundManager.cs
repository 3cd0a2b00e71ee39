// Stand-in for Sound Manager Pro's static SoundManager: there is no audio device, so it keeps the
// volumes set and the last sound effect played, and Load gives a clip named as asked.
using UnityEngine;

public delegate void SongCallBack();

public enum SoundDuckingSetting { DoNotDuck }

public static class SoundManager
{
    static float musicVolume = 1, sfxVolume = 1;

    /// <summary>The last clip PlaySFX was given (stand-in only: what would be heard).</summary>
    public static AudioClip LastPlayedSFX { get; private set; }

    public static AudioClip Load(string clipName) => new AudioClip { name = clipName };

    public static void PlaySFX(AudioClip clip, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
    {
        LastPlayedSFX = clip;
    }

    public static void PlaySFX(string clipName, bool looping = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEndFunction = null, SoundDuckingSetting duckingSetting = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
    {
        PlaySFX(Load(clipName));
    }

    public static void SetVolumeMusic(float setVolume) => musicVolume = setVolume;
    public static void SetVolumeSFX(float setVolume) => sfxVolume = setVolume;
    public static float GetVolumeMusic() => musicVolume;
    public static float GetVolumeSFX() => sfxVolume;
}
