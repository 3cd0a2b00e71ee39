/*
 * Sets up one level-select button from the stored lock state of its zero-based level. On click it
 * saves that level, shows the loading panel for three seconds, and then loads the killer-mode or
 * Adventure scene, or the Tutorial scene for a player who has never played.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
using UnityEngine.SceneManagement;
using Assets.Scripts.Configs;

public class UIbtnSelectLevel : MonoBehaviour
{
    int lockState;
    public Text txtLevel;
    public Image ImgState;
    public GameObject BGLock;
    public bool LoadScene;

    //button lắng nghe chon level
    public void SetonStart(int Level)
    {
        // Level is zero-based and the label is one-based, so level 0 reads 1.
        txtLevel.text = (Level + 1).ToString();
        lockState = StorageLocal.Instance.getLevelLock(Level);

        //lock
        if (lockState == LvlockType.Locked)
        {
            BGLock.SetActive(true);
            GetComponent<Button>().enabled = false;
        }
        else if (lockState == LvlockType.LastWin)//active
        {
            BGLock.SetActive(false);
            GetComponent<Button>().enabled = true;
            // The lambda captures Level, so each button loads its own level.
            GetComponent<Button>().onClick.AddListener(() => LoadGameInScene(Level));
        }
        else if (lockState == LvlockType.Opened)//complete
        {
            BGLock.SetActive(false);
            ImgState.enabled = true;
            GetComponent<Button>().enabled = true;
            GetComponent<Button>().onClick.AddListener(() => LoadGameInScene(Level));
        }
    }
    public string mode = "Adventure";
    void Update()
    {
         if(LoadScene)
            {
            }
    }
    void LoadGameInScene(int level)
    {
        HUDGameControl.instance.SoundBtn_Click();
        StorageLocal.Instance.Level = level;
        // mode is the name of the scene to load, chosen by the stored game mode.
        if (StorageLocal.Instance.iskillerMode)
        {
            mode = "killer mode";
        }
        else
        {
            mode = "Adventure";
        }
        StartCoroutine(LoadNewScene(mode));
    }

    IEnumerator LoadNewScene(string _mode)
    {
        LoadScene = true;
        if (LoadScene)
        {
            HUDGameControl.instance.LoadingPanel.SetActive(true);
        }
        // WaitForSeconds uses scaled time, so the three-second wait stops while timeScale is 0.
        yield return new WaitForSeconds(3.0f);
        print("loading....");
        bool isNeverPlayed = StorageLocal.Instance.isNeverPlayed();
        print("isNeverPlay:" + isNeverPlayed);
        AsyncOperation async;
        if (!isNeverPlayed)
        {
            async = SceneManager.LoadSceneAsync(_mode);
        }
        else
        {
            async = SceneManager.LoadSceneAsync("Tutorial");
        }
        // Yields one frame at a time until the new scene has finished loading.
        while (!async.isDone)
        {

            yield return null;
        }
    }
}
