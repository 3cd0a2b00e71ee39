/*
 * Fills the prize popup shown after a wheel spin. setonStart sets the title, colours, button
 * label, icon and message for the prize type, and for winning prizes it prepares a hidden win
 * particle under this object. BtnOk_Click adds gold prizes to storage and plays a coin burst, and
 * the popup hides itself two seconds later. Other prize types simply close the popup. Disabling
 * the popup re-enables its OK button for the next showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Assets.Scripts.Singleton;
public class UIGiftLuchkyWheel : MonoBehaviour
{
    public GameObject Winparticle;
    public GameObject CoinParticle;
    public Text txtTopGiftWheel;
    public Text txtBtnOk;
    public Image Avatar;
    public Color _ColortxtTopGiftWheelYellow;
    public Color _ColortxtTopGiftWheelWhite;
    public Text txtContent;

    /// <summary>
    /// The last prize, kept so BtnOk_Click knows what to pay out.
    /// </summary>
    ItemSpinType _Types;
    ItemSpinObjectableScript _ItemSpins;
    private Button _btnOk;

    /// <summary>
    /// The prepared particle; it is null for Lucky and moresturns, so setGowinParticle shows
    /// nothing for them.
    /// </summary>
    private GameObject GoWinParticle;
    // Start is called before the first frame update

    void Start()
    {

        // The OK Button sits on the parent of its label.
        _btnOk = txtBtnOk.transform.parent.gameObject.GetComponent<Button>();

    }
    /// <summary>
    /// Shows the prepared particle and destroys it 5 seconds later; it does nothing when no
    /// particle was prepared.
    /// </summary>
    public void setGowinParticle(bool isactice)
    {
        if (GoWinParticle != null)
        {
            GoWinParticle.SetActive(true);
            Destroy(GoWinParticle, 5);
        }
    }
    /// <summary>
    /// SetParent keeps world scale by default, so localScale is then set back to 1, letting the
    /// particle follow this object's scale.
    /// </summary>
    public void SetupParticle()
    {
        GoWinParticle = Instantiate(Winparticle, transform.position, Quaternion.identity);
        GoWinParticle.transform.SetParent(transform);
        GoWinParticle.transform.localScale = new Vector3(1, 1, 1);
        GoWinParticle.SetActive(false);
    }
    /// <summary>
    /// Hides go after the given time, then hides _thisGo if it still exists; BtnOk_Click passes the
    /// coin effect and the popup itself.
    /// </summary>
    IEnumerator DelayOffParticleWin(GameObject go, float time, GameObject _thisGo)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(false);
        if (_thisGo != null)
        {
            _thisGo.SetActive(false);
        }
    }
    /// <summary>
    /// The optional arguments are used per type: item for Item, MySkin for Skins and _JumpType for
    /// TypeJump. Gold, Lucky and moresturns use _ItemSpin.Icon.
    /// </summary>
    public void setonStart(ItemSpinType _Type, ItemSpinObjectableScript _ItemSpin, skinsObjectableScript MySkin = null, ItemObjectableScript item = null, JumpTypeObjectableScript _JumpType = null)
    {

        _Types = _Type;
        _ItemSpins = _ItemSpin;
        switch (_Type)
        {
            case ItemSpinType.Gold:
                txtTopGiftWheel.text = "Great Spin !";
                // The chained assignment gives the title and the OK label the same colour.
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                Avatar.sprite = _ItemSpin.Icon;
                print(_ItemSpin.name);
                txtContent.text = " it is great ! You win " + _ItemSpin.Gold.ToString();

                SetupParticle();

                break;
            case ItemSpinType.Item:
                txtTopGiftWheel.text = " Amazing Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                // When item is null, the avatar and message from the previous showing stay as they
                // were.
                if (item != null)
                {
                    Avatar.sprite = item.Avatar_spin;
                    txtContent.text = "you win a random Item _" + item.NameItem;

                }
                print("zooo items");
                SetupParticle();

                break;
            case ItemSpinType.Lucky:
                txtTopGiftWheel.text = "Lucky Again";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelWhite;
                txtBtnOk.text = "AGAIN";
                Avatar.sprite = _ItemSpin.Icon;
                txtContent.text = "You will be lucky again !";
                // Clearing the field stops setGowinParticle from showing a particle left over from
                // an earlier prize.
                GoWinParticle = null;
                break;
            case ItemSpinType.moresturns:
                txtTopGiftWheel.text = "More Turns !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "AGAIN";
                Avatar.sprite = _ItemSpin.Icon;
                txtContent.text = "You win one more turn !";
                GoWinParticle = null;
                break;
            case ItemSpinType.Skins:
                txtTopGiftWheel.text = " Perfect Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                if (MySkin != null)
                {
                    Avatar.sprite = MySkin.Icon_Spin;
                    txtContent.text = "you win a random skin -" + MySkin.Name;
                }

                SetupParticle();
                break;
            case ItemSpinType.TypeJump:
                txtTopGiftWheel.text = " Amazing Spin !";
                txtTopGiftWheel.color = txtBtnOk.color = _ColortxtTopGiftWheelYellow;
                txtBtnOk.text = "COLLECT";
                txtContent.text = "you win a random new type jump -" + _JumpType.NameJump;
                Avatar.sprite = _JumpType.Icon_Spin;
                SetupParticle();
                break;
            default:
                break;
        }
    }
    public void BtnOk_Click()
    {
        HUDGameControl.instance.SoundBtn_Click();
        if (_Types == ItemSpinType.Gold)
        {
            print("zoo coin");
            // Adds the prize to the stored total; for example, 1200 stored plus a 300 prize saves
            // 1500.
            int gold = StorageLocal.Instance.getGold();
            gold += _ItemSpins.Gold;
            StorageLocal.Instance.setGold(gold);
            GameObject _coin = Instantiate(CoinParticle, transform.position, Quaternion.identity);
            _coin.transform.SetParent(transform);
            // Scaled to 100 × 100 in local units under the popup.
            _coin.transform.localScale = new Vector3(100, 100, 1);
            _coin.SetActive(true);
            StartCoroutine(DelayOffParticleWin(_coin, 2, gameObject));
            // Blocks a second collect during the 2 second wait; OnDisable turns the button back on
            // when the coroutine hides the popup.
            _btnOk.enabled = false;

        }
        else
        {
            // Other prize types close at once, and no reward is applied here.
            gameObject.SetActive(false);
        }
    }
    void OnDisable()
    {
        _btnOk.enabled = true;

    }
}
