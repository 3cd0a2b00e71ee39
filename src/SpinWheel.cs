/*
 * Runs a weighted prize wheel. SetonStart copies the loaded spin items into ListItemSpine and
 * builds a draw list in which each key appears as many times as its percent. SpinePlay draws from
 * that list, grants the reward at once through GivetheReward and starts a coroutine that turns the
 * wheel to the prize segment. The coroutine then shows the gift panel and plays the clip the
 * reward chose.
 */
using Assets.Scripts.Singleton;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ItemSpine
{ 
    public ItemSpinObjectableScript _ItemSpinObj;
    public int ID;
    public Sprite Avartar;
    public string KeyItem=string.Empty;
    public ItemSpinType _ItemType;
    /// <summary>
    /// Used as a weight, not a true percentage: it is the number of copies of KeyItem added to the
    /// draw list.
    /// </summary>
    [Range(0,100)]
    public int percent;
}
public class SpinWheel : MonoBehaviour
{
    private skinsObjectableScript[] _ListSkins;
    private ItemObjectableScript[] _ListItems;
    private JumpTypeObjectableScript[] _ListJumpType;
    public List<ItemSpine> ListItemSpine;
    public List<Image> _ListAvatarSpine;
    public List<AnimationCurve> animationCurves;
    public List<string> ListRandomItemSpin;
    public GameObject BtnSpin;
    public GameObject GiftWheel;
    public GameObject pnActiveWhenRotate;
    public GameObject AnimationIdle;
    private bool spinning;
    private float anglePerItem;
    private int randomTime;
    private int itemNumber;
    private UIGiftLuchkyWheel _UiLuckyWheel;
    private ItemSpinObjectableScript[] _ListItemSpinObj;
    private AudioClip _Audio;

    void Awake()
    {
        // Loaded in Awake so that SetonStart, called from Start, can read them.
        _ListItemSpinObj = ItemSpinManager.Instance.LoadAllItemSpinObject();
        _ListItems = ItemManager.Instance.LoadAllItemObject();
        _ListSkins = SkinsManager.Instance.LoadAllSkinObject();
        _ListJumpType = JumpTypeManager.Instance.LoadAllJumpTypeObject();
        _UiLuckyWheel = GiftWheel.GetComponent<UIGiftLuchkyWheel>();
        pnActiveWhenRotate.SetActive(false);
        AnimationIdle.SetActive(true);
    }
    private void Start()
    {

        GiftWheel.SetActive(false);
        spinning = false;     
        SetonStart();
      
    }
    public void SetonStart()
    {
        // ListItemSpine must have at least as many entries as the loaded spin objects, and
        // _ListAvatarSpine as many as ListItemSpine, or the indexing throws.
        for (int i = 0; i < _ListItemSpinObj.Length; i++)

        {
            ListItemSpine[i].Avartar = _ListItemSpinObj[i].Icon;
            ListItemSpine[i].ID = i;
            ListItemSpine[i].KeyItem = _ListItemSpinObj[i].Key_Item;
            ListItemSpine[i].percent = _ListItemSpinObj[i].Rate;
            ListItemSpine[i]._ItemType = _ListItemSpinObj[i].ItemType;
            ListItemSpine[i]._ItemSpinObj = _ListItemSpinObj[i];
        }
        foreach (var x in ListItemSpine)
        {
            if (x.KeyItem == "skin_key")
            {
                print("percen skins:" + x.percent);
            }

            // Example: weights 10 and 30 give 40 entries, so the second key is drawn three times
            // in four, and a weight of 0 makes its key undrawable. Calling SetonStart again
            // appends another full set.
            for (int i = 0; i < x.percent; i++)
            {
                ListRandomItemSpin.Add(x.KeyItem);
            }
        }


        for (int i = 0; i < ListItemSpine.Count; i++)
        {
            _ListAvatarSpine[i].sprite = ListItemSpine[i].Avartar;
        }
        // Float division: with 7 segments each one spans 51.43 degrees.
        anglePerItem = 360f / ListItemSpine.Count;

    }
    // Update is called once per frame
    void Update()
    {
        if (!spinning)
        {
           
        }
    }
    /// <summary>
    /// Applies the prize before the wheel animation ends; for moresturns _Audio is not reassigned,
    /// so the clip from an earlier reward, or null, is played at the end.
    /// </summary>
    public void GivetheReward(ItemSpine _Itemresult)
    {
        ItemSpinObjectableScript _item = _Itemresult._ItemSpinObj;
      
        switch (_item.ItemType)
        {
            
               
            case ItemSpinType.Gold:     
                _Audio = SoundManager.Load("Win");
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj);
                break;
            case ItemSpinType.Lucky:
                _Audio = SoundManager.Load("lose");
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj);
                print("good luck again !!");
                break;       
            case ItemSpinType.moresturns:
                print("moreturns");
                StorageLocal.Instance.SubOrAddNumberSpin(1);
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj);
                break;
            case ItemSpinType.Skins:
                _Audio = SoundManager.Load("Win");
                skinsObjectableScript skinrandom = GetSkinRandom();
                print(skinrandom.Name);
                
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj, MySkin: skinrandom);
                StorageShopCustome.Instance.CostumeSetState(skinrandom.Key, true);
                break;
            case ItemSpinType.Item:
                _Audio = SoundManager.Load("Win");
                ItemObjectableScript itemobj = GetItemObjRandom();
                StorageLocal.Instance.setIDItemsBuyed(itemobj.Name_Key, 1);
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj, item:itemobj);
                break;
            case ItemSpinType.TypeJump:
                _Audio = SoundManager.Load("Win");
                JumpTypeObjectableScript jumpType = GetJumpType();
                StorageLocal.Instance.setIDJumpBuyed(jumpType.NameJump, 1);
                _UiLuckyWheel.setonStart(_item.ItemType, _Itemresult._ItemSpinObj, _JumpType: jumpType);
                break;
           
               
        }
    }
    public skinsObjectableScript GetSkinRandom()
    {
      // Draws from index 1 up to the last skin, so index 0 is never given.
      return _ListSkins[Random.Range(1,_ListSkins.Length)];

    }
    public JumpTypeObjectableScript GetJumpType()
    {
      
        return _ListJumpType[Random.Range(0, _ListJumpType.Length)];
    }
    public ItemObjectableScript GetItemObjRandom()
    {
       return  _ListItems[Random.Range(0,_ListItems.Length)];
    }
    public void SpinePlay()
    {
        // spinning becomes true at once, because StartCoroutine runs SpinTheWheel up to its first
        // yield, so a second press during the spin is ignored.
        if (!spinning)
        {
            SoundManager.PlaySFX(SoundManager.Load("Spin tach tach"));
            pnActiveWhenRotate.SetActive(true);
            AnimationIdle.SetActive(false);
            int rand = Random.Range(0, ListRandomItemSpin.Count);        
            
            // The int overload excludes the maximum, so randomTime is always 2: a 4 second spin of
            // 3600 degrees plus the segment offset.
            randomTime = Random.Range(2, 3);
            string itemCheck = ListRandomItemSpin[rand];
            // The first segment whose key matches wins, so segments sharing a key only ever land
            // on the earliest one.
            for (int i = 0; i < ListItemSpine.Count; i++)
            {
                if (ListItemSpine[i].KeyItem == itemCheck)
                {
                    print(ListItemSpine[i].KeyItem);
                    print(i);
                    itemNumber = i;
                    break;
                }
            }
            GivetheReward(ListItemSpine[itemNumber]);
            // Example with 7 segments and itemNumber 3: 1800 * 2 + 3 * 51.43 = 3754.29 degrees.
            float angle = (1800 * randomTime) + ( itemNumber * anglePerItem);
            StartCoroutine(SpinTheWheel(2 * randomTime, angle));
            // Spends one spin before the wheel has stopped.
            StorageLocal.Instance.SubOrAddNumberSpin(-1);
            BtnSpin.GetComponent<UIBtnSpinController>().SetonStart();
        }
    }
    private IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;
        float timer = 0.0f;
        float startAngle = transform.eulerAngles.z;
        // Subtracting the start angle makes the wheel end at an absolute z of maxAngle, whatever
        // angle the previous spin left it at.
        maxAngle = maxAngle - startAngle;

        var animationCurveNumber = Random.Range(0, animationCurves.Count);
        Debug.Log("Animation Curve No. : " + animationCurveNumber);

        while (timer < time)
        {
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            // The curve maps the elapsed fraction 0..1 to a share of the turn; a curve that ends
            // at 1 meets the final snap below without a jump.
            transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }

        // Snaps to the exact target, since the last frame's timer fraction is below 1.
        transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        spinning = false;

        #region dieu chinh UI
        pnActiveWhenRotate.SetActive(false);
        AnimationIdle.SetActive(true);
        
        GiftWheel.SetActive(true);
        _UiLuckyWheel.setGowinParticle(true);


        SoundManager.PlaySFX(_Audio);

        #endregion

    }
  
}
