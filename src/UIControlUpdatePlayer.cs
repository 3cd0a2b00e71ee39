/*
 * Drives an upgrade panel for one of two stored stats, force or rotate force, chosen by
 * isLevelPower at Start. The current level is shown by lighting the child Image pips 1 to level
 * under BGLevel, and index 0 is never toggled. _textbuy shows the next level's price or Max. Add
 * buttons raise the stored level, charging gold only above the highest level already bought, and
 * Sub buttons lower it with no refund; each change is saved through StorageLocal and reported to
 * GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControlUpdatePlayer : MonoBehaviour
{
    public GameObject BGLevel;
    /// <summary>
    /// Filled in Start from BGLevel's child Images; its length sets the level cap at Length - 1.
    /// </summary>
    public Image[] _miniHealth;
    public GameController _GameCtr;
    public Text _textbuy;
    public int CostBuy = 500;
    public int CostBuyPower = 1500;
    public int _Level= 1;
    private int Level;
    private int MaxLevelBuyit;
    private int LevelRotate;
    private int MaxLevelRotateBuyit;

    public bool isLevelPower = true;
    // Use this for initialization
    void Start()
    {
        _miniHealth = BGLevel.GetComponentsInChildren<Image>();
        _GameCtr = GameObject.FindObjectOfType<GameController>();
        // isLevelPower picks which stored level, and which price, this panel starts from; each
        // button below reads its own stat regardless.
        if (isLevelPower)
        {
            _Level = Assets.Scripts.Singleton.StorageLocal.Instance.GetLevelForce();
            
        }
        else
        {
            _Level = Assets.Scripts.Singleton.StorageLocal.Instance.getLevelRotateForce();
        }
            // Clears every pip before lighting 1 to _Level, e.g. _Level 3 lights indexes 1, 2 and
            // 3.
            OffHealth();

        if (_Level < _miniHealth.Length + 1)
            for (int i = 1; i < _Level+1; i++)
            {
                _miniHealth[i].GetComponent<ChangColorminiLevel>().isActive = true;
            }

        if (isLevelPower)
            UpdatetxtBuy(_Level);
        else
            UpdatetxtBuyPower(_Level);
    }

    void OffHealth()
    {
        for (int i = 1; i < _miniHealth.Length; i++)
        {
            _miniHealth[i].GetComponent<ChangColorminiLevel>().isActive = false;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Only turns pips on, so callers run OffHealth first; a level of Length or more changes
    /// nothing.
    /// </summary>
    public void UpdateHealth(int LevelPower)
    {
        if (LevelPower < (_miniHealth.Length))
        {
            LevelPower = LevelPower + 1;
            for (int i = 1; i < LevelPower; i++)
            {
                _miniHealth[i].GetComponent<ChangColorminiLevel>().isActive = true;
            }
        }
    }


    /// <summary>
    /// Shows the price of the next level, LevelCost * CostBuy, which matches what btnAddPower_Click
    /// charges: at level 2 with CostBuy 500 the label reads 1000. At Length - 1 and above it reads
    /// Max.
    /// </summary>
    public void UpdatetxtBuy(int LevelCost)
    {
        if (LevelCost < (_miniHealth.Length - 1))
        {
            _textbuy.text = (LevelCost * CostBuy).ToString();
        }
        else
        {
            _textbuy.text = "Max";
        }
    }
    /// <summary>
    /// Same rule, priced with CostBuyPower, used for the rotate stat.
    /// </summary>
    public void UpdatetxtBuyPower(int LevelCost)
    {
        if (LevelCost < (_miniHealth.Length - 1))
        {
            _textbuy.text = (LevelCost * CostBuyPower).ToString();
        }
        else
        {
            _textbuy.text = "Max";
        }
    }

    public void btnAddPower_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        Level = Assets.Scripts.Singleton.StorageLocal.Instance.GetLevelForce();
        MaxLevelBuyit = Assets.Scripts.Singleton.StorageLocal.Instance.GetMaxLevelForce();
        // Raising is allowed only below Length - 1, so with 6 pip images the highest level is 5.
        if (Level < (_miniHealth.Length - 1))
        {
            Level++;
            // Only levels above the stored maximum cost gold; a level that was bought and then
            // lowered is restored for free in the else branch.
            if (Level > MaxLevelBuyit)
            {
                int MyGold = Assets.Scripts.Singleton.StorageLocal.Instance.getGold();
                // Reaching level L costs CostBuy * (L - 1), e.g. going from 2 to 3 with CostBuy
                // 500 needs 1000 gold.
                if (MyGold >= (CostBuy * (Level - 1)))
                {
                    MyGold = MyGold - (CostBuy * (Level - 1));
                    Assets.Scripts.Singleton.StorageLocal.Instance.setGold(MyGold);
                    Assets.Scripts.Singleton.StorageLocal.Instance.SetLevelForce(Level);
                    this._GameCtr.PlayerUpdateLevelForceAdd();
                    MaxLevelBuyit = Level;
                    Assets.Scripts.Singleton.StorageLocal.Instance.SetMaxLevelForce(MaxLevelBuyit);
                }
                else
                {
                    // Not enough gold: undo the increment so the pips and label stay at the stored
                    // level.
                    Level--;

                }
                UpdatetxtBuy(Level);
            }
            else
            {
                Assets.Scripts.Singleton.StorageLocal.Instance.SetLevelForce(Level);
                this._GameCtr.PlayerUpdateLevelForceAdd();
            }

            OffHealth();
            UpdateHealth(Level);
        }

    }

    public void btnSubPower_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        int Level = 1;
        Level = Assets.Scripts.Singleton.StorageLocal.Instance.GetLevelForce();
        // Level 1 is the floor. Lowering gives no refund and leaves the stored maximum as it is,
        // so raising again up to that maximum is free.
        if (Level > 1)
        {
            Level--;
            Assets.Scripts.Singleton.StorageLocal.Instance.SetLevelForce(Level);
            OffHealth();
            UpdateHealth(Level);
            this._GameCtr.PlayerUpdateLevelForceSub();
        }
    }

    /// <summary>
    /// Mirrors btnAddPower_Click for the rotate stat, charging CostBuyPower * (L - 1) for a new
    /// level L.
    /// </summary>
    public void btnAddUpDateRotate_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        LevelRotate = Assets.Scripts.Singleton.StorageLocal.Instance.getLevelRotateForce();
        MaxLevelRotateBuyit = Assets.Scripts.Singleton.StorageLocal.Instance.getMaxLevelRotateForce();
        if (LevelRotate < (_miniHealth.Length - 1))
        {
            LevelRotate++;
            if(LevelRotate > MaxLevelRotateBuyit)
            {
                int MyGold = Assets.Scripts.Singleton.StorageLocal.Instance.getGold();
                if (MyGold >= (CostBuyPower * (LevelRotate - 1)))
                {
                    MyGold = MyGold - (CostBuyPower * (LevelRotate - 1));
                    Assets.Scripts.Singleton.StorageLocal.Instance.setGold(MyGold);
                    Assets.Scripts.Singleton.StorageLocal.Instance.setLevelRotateForce(LevelRotate);
                    this._GameCtr.PlayerUpdateRotateForceAdd();
                    MaxLevelRotateBuyit = LevelRotate;
                    Assets.Scripts.Singleton.StorageLocal.Instance.setMaxLevelRotateForce(MaxLevelRotateBuyit);
                }
                else
                {
                    LevelRotate--;
                    
                }
                UpdatetxtBuyPower(LevelRotate);
            }
            else
            {
                Assets.Scripts.Singleton.StorageLocal.Instance.setLevelRotateForce(LevelRotate);
                this._GameCtr.PlayerUpdateRotateForceAdd();
            }

            OffHealth();
            UpdateHealth(LevelRotate);

            

        }
    }

    /// <summary>
    /// Mirrors btnSubPower_Click for the rotate stat, with floor 1 and no refund.
    /// </summary>
    public void btnSubUpdateRotate_Click()
    {
        SoundManager.PlaySFX(SoundManager.Load("Button click"));
        int LevelRotate = 1;
        LevelRotate = Assets.Scripts.Singleton.StorageLocal.Instance.getLevelRotateForce();
        if (LevelRotate > 1)
        {
            LevelRotate--;
            Assets.Scripts.Singleton.StorageLocal.Instance.setLevelRotateForce(LevelRotate);
            OffHealth();
            UpdateHealth(LevelRotate);
            this._GameCtr.PlayerUpdateRotateForceSub();
        }
    }
}
