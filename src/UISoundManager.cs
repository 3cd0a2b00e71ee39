/*
 * Ties two sliders to music and sound volume. Start loads the saved values into the sliders. Each
 * change handler saves the slider's value to StorageLocal and applies it to SoundManager at once.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;
public class UISoundManager : MonoBehaviour
{
    public Slider _musicslide;
    public Slider _soundslide;

    // Start is called before the first frame update
    void Start()
    {
        _musicslide.value = Singleton<StorageLocal>.Instance.GetMusic();
        _soundslide.value = Singleton<StorageLocal>.Instance.GetSound();
    }
    public void OnChangeValuemusic()
    {
        Singleton<StorageLocal>.Instance.Setmusic(_musicslide.value);
        SoundManager.SetVolumeMusic(_musicslide.value);
        
    }
    public void OnchangeValueSound()
    {
        Singleton<StorageLocal>.Instance.SetSound(_soundslide.value);
        SoundManager.SetVolumeSFX(_soundslide.value);
    }

}
