/*
 * Locks or unlocks the killer-mode button once at start from the stored GetOverLevel5 value: 0
 * disables the Button and shows the lock image, and any other value enables it and hides the lock.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
public class UIBtnKillerCheckUnLock : MonoBehaviour
{
    [SerializeField] private int State;
    private Button _MyBtnKiller;
    public GameObject ImageLock;
    [SerializeField] private bool isLock = true;
    // Start is called before the first frame update
    void Start()
    {
        _MyBtnKiller = GetComponent<Button>();
        State = StorageLocal.Instance.GetOverLevel5();
        if (State == 0)
        {
            _MyBtnKiller.enabled = false;
            ImageLock.SetActive(true);
        }
        else
        {
            _MyBtnKiller.enabled = true;
            ImageLock.SetActive(false);
        }
    }
}
