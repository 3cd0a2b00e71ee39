/*
 * Runs the level-selection screen. It shows the player's gold, refreshed on OnChangeGold events,
 * and builds one button per map for the current mode. UIStartScreen calls the public Start again
 * on every mode choice. Start therefore destroys the old buttons, loads the mode's map prefabs
 * from Resources, and creates an inactive copy of each. It then passes the prefab array to
 * AllMapLoaded and adds a button under contentParent for each index. The listener added in Awake
 * is removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Singleton;
using UnityEngine.SceneManagement;
public class UISelectLevelControl : MonoBehaviour
{

    public Image _UILevel;
    public Text txtGold;
    public Sprite SpriteKillerMode;
    public Sprite SpriteParkour;
    public bool iskillermode;
    public GameObject btnpref;
    public GameObject contentParent;
    AllMapLoaded _AllloadMapData;
    public void Awake()
    {
        int gold = Singleton<StorageLocal>.Instance.getGold();
        
       
        // Example: 1234 formats as "1,234" with "n0", keeping group separators and no decimals.
        string GoldString =gold.ToString("n0");       
        txtGold.text = GoldString;
       this.RegisterListener(EventID.OnChangeGold,OnchangeGoldEvent);
    }
    void OnchangeGoldEvent(object obj)
    {
        // The payload must be a boxed int, or the cast throws InvalidCastException.
        int gold = (int)obj;
        
       
        string GoldString =gold.ToString("n0");
        txtGold.text = GoldString;
    }
    private void OnDestroy()
    {
        this.RemoveEvent(EventID.OnChangeGold, OnchangeGoldEvent);
    }
    public void Start()
    {
        iskillermode = Singleton<StorageLocal>.Instance.iskillerMode;
        // This clears buttons left by an earlier call. Destroy only takes effect at the end of the
        // frame, so childCount and the indexes stay stable while the loop runs.
        for(int i=0;i< contentParent.transform.childCount; i++)
        {
            if(contentParent.transform.GetChild(i).gameObject !=null)
            Destroy(contentParent.transform.GetChild(i).gameObject);

        }
        _AllloadMapData = FindObjectOfType<AllMapLoaded>();
        GameObject[] listMaps;
        // iskillerMode picks which Resources folder supplies the maps.
        if(iskillermode)
        {
            listMaps = Resources.LoadAll<GameObject>("killermode");
        }  
        else
        {
           listMaps = Resources.LoadAll<GameObject>("map"); 
        }
      
        
        for (int i = 0; i < listMaps.Length;i++)
        {
            // Each prefab gets one copy at its prefab position, left inactive.
            GameObject map = Instantiate(listMaps[i], listMaps[i].transform.position, Quaternion.identity);
            map.SetActive(false);
        }
        // AllMapLoaded gets the prefab array, not the inactive copies made above.
        _AllloadMapData.setListAllMap(listMaps);
        for (int i=0;i< listMaps.Length; i++)
        {
            int n = i;
            // Button i holds index i into the same listMaps order that AllMapLoaded received.
            GameObject button = Instantiate(btnpref, btnpref.transform.position, Quaternion.identity);
            button.GetComponent<UIbtnSelectLevel>().SetonStart(n);
            button.transform.SetParent(contentParent.transform);
            button.SetActive(true);
        }
       
        int AllmapisOvered= Singleton<StorageLocal>.Instance.GetAllmapisOvered(listMaps.Length);
        if(iskillermode)
        {
            _UILevel.sprite = SpriteKillerMode;
        }
        else
        {
            _UILevel.sprite = SpriteParkour;
        }
        
    
    
         

      
      
        
    }

    public void Back_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        FindObjectOfType<UIStartScreen>().setonStart();
    }

}
