/*
 * Ties three settings toggles to values kept in StorageLocal: blood effect, slow motion on kill
 * and slow motion on start. Start copies each stored int into its toggle. Each click handler then
 * plays the button sound, posts the toggle's isOn through the event dispatcher, and writes 1 or 0
 * back to storage. This keeps live listeners and saved settings showing the same state.
 */
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.UI;

public class UIMenuControl : MonoBehaviour
{
    public Toggle _ToogleBlood;
    public Toggle _ToogleSlowmotionOnKill;
    public Toggle _ToogleSlowmotionOnStart;
    // Start is called before the first frame update
    void Start()
    {
       // A stored 0 means off, and any other value, not only 1, turns the toggle on.
       if(Singleton<StorageLocal>.Instance.GetEffectBlood()==0)
       {
           _ToogleBlood.isOn=false;
       }
       else
       {
           _ToogleBlood.isOn=true;
       }
       if(Singleton<StorageLocal>.Instance.GetisActiveSlowmotionOnStart()==0)
       {
           _ToogleSlowmotionOnStart.isOn=false;
       }
       else
       {
           _ToogleSlowmotionOnStart.isOn=true;
       }
       if(Singleton<StorageLocal>.Instance.getSlowmotionOnKill()==0)
       {
           _ToogleSlowmotionOnKill.isOn=false;
       }
       else
       {
           _ToogleSlowmotionOnKill.isOn=true;
       }
    }
    public void OnToogleBlood_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0f, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        // The payload is isOn as a boxed bool, so listeners must cast it to bool. Storage then
        // keeps the same state as the int 1 or 0.
        this.PostEvent(EventID.isActiveBlood,_ToogleBlood.isOn);
        if(_ToogleBlood.isOn)
        {
            Singleton<StorageLocal>.Instance.setEffectBlood(1);
        }
        else
        {
             Singleton<StorageLocal>.Instance.setEffectBlood(0);
        }
        
    }
    public void OnToogleSLowmotionOnKill_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0f, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        // This follows the blood toggle's order: post the event first, then save the state as 1 or
        // 0.
        this.PostEvent(EventID.OnSlowmotionOnKill,_ToogleSlowmotionOnKill.isOn);
        if(_ToogleSlowmotionOnKill.isOn)
        {
            Singleton<StorageLocal>.Instance.setSlowmotionOnKill(1);
        }
        else
        {
             Singleton<StorageLocal>.Instance.setSlowmotionOnKill(0);
        }
        
    }
     public void OnToogleSLowmotionOnStart_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"), false, 0f, float.MaxValue, float.MaxValue, default(Vector3), null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        // Same order again: post first, then save through SetisActiveSlowmotionOnStart.
        this.PostEvent(EventID.OnSlowmotionOnStart,_ToogleSlowmotionOnStart.isOn);
        if(_ToogleSlowmotionOnStart.isOn)
        {
            Singleton<StorageLocal>.Instance.SetisActiveSlowmotionOnStart(1);
        }
        else
        {
             Singleton<StorageLocal>.Instance.SetisActiveSlowmotionOnStart(0);
        }
        
    }
}
