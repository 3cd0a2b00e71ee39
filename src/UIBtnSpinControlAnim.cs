/*
 * Shows the animation object only while the stored spin count is above zero. The count is checked
 * once in Start and again on each OnchangeNumberSpin event.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

public class UIBtnSpinControlAnim : MonoBehaviour {

    public GameObject AnimObj;
	// Use this for initialization
	void Start () {
        EventDispatcherExtension.RegisterListener(this, EventID.OnchangeNumberSpin, (param) => OnchangeNumberSpinEvent(param));
        
        int numberspin = Singleton<StorageLocal>.Instance.GetNumberSpinning();
        if (numberspin > 0)
        {
            AnimObj.SetActive(true);
        }
        else
        {
            AnimObj.SetActive(false);
        }
	}
    void setonStart()
    {              

    }
    void OnchangeNumberSpinEvent(object obj)
    {
        // The event must carry a boxed int; any other payload throws here.
        int numberSpin = (int)obj;
        if (numberSpin>0)
        {
            AnimObj.SetActive(true);
        }
        else
        {
            AnimObj.SetActive(false);
        }
    }
    
}
