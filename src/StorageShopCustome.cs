using Assets.Scripts.Singleton;
using UnityEngine;



/// <summary>
/// 
/// NOTE: * KEY : TA LUU GIA TRI TRA VE VAO 2 MOI KEY:
/// -NOTE*: ******* KEY========> 0 : Khoa k cho mua ,======1 : cho mua , Hoac Cho Sử Dung
/// -NOTE*: ******** KEY + ACTIVE ========> : ACTIVE : LA NGUOI CHOI CO DEACTIVE NO HAY KHONG , 1: ACTIVE, 0 : DEACTIVE 
/// -NOTE*: ******** key + CHOOSED =========> CHOOSED ====1 : Nhan vat duoc chon   ,=====0 :la nhan vat duoc mua nhung ma dc chon
/// </summary>

public class StorageShopCustome : Singleton<StorageShopCustome>
{
    #region ..NOTE:Ham mua nhân vật ... 
    /// <summary>
    /// Hàm mua nhân vật ...
    /// </summary>
    private StorageShopCustome() { }
    void Start()
    {


    }
 
    // <returns>Hàm mua nhân vật ... true: Đã Mua , false: Chưa Mua </returns>
    public void CostumeSetState(string NameCustome, bool isbuyed)
    {
        if (isbuyed)
        {
            // Bought state lives under the bare costume name; the _ACTIVE and _CHOOSED keys hang
            // off the same name, so renaming a costume key orphans all three.
            PlayerPrefs.SetInt(NameCustome, 1);
        }
        else
        {
            PlayerPrefs.SetInt(NameCustome, 0);
        }
    }
    /// <summary>
    /// Any stored value other than 0 reads as bought.
    /// </summary>
    public bool CostumeGetState(string Name)
    {
        bool isbuyed = false;
        // A key that was never written reads as 0, so an unknown costume counts as not bought.
        int BuyedNumber = PlayerPrefs.GetInt(Name, 0);
        if (BuyedNumber == 0)
        {
            isbuyed = false;
        }
        else
        {
            isbuyed = true;
        }
        return isbuyed;

    }

    #endregion
    #region -----.....NOTE: true la active nhan vat, false la deactive nhan vat .......-------
    /// <summary>
    /// Hàm Kiểm tra Active Nhân Vật...
    /// </summary>
    /// <param name="NameCostume_Key">Tên Nhân Vật cần kiểm tra</param>
    /// <param name="isActive">giá trị bool true : active nhân vật , false : deactive nhân vật</param>
    public void setCostumeActiveState(string NameCostume_Key, bool isActive)
    {
        // Active state is only written for a bought costume; for an unbought one the call just
        // logs and leaves storage untouched.
        bool isBuyed = false;
        isBuyed = CostumeGetState(NameCostume_Key);

        if (isBuyed)
        {
            if (isActive) PlayerPrefs.SetInt(NameCostume_Key + "_ACTIVE", 1);
            else PlayerPrefs.SetInt(NameCostume_Key + "_ACTIVE", 0);
        }
        else { print("chua mua sao doi active"); }
    }

    /// <summary>
    /// Hàm Lấy về Giá Trị Active Nhân Vật...
    /// </summary>
    /// <param name="NameCostume_Key">Tên Nhân Vật cần kiểm tra</param>
    public bool GetCostumeActiveState(string NameCostume_Key)
    {
        // An unbought costume always reports inactive, even if an old _ACTIVE value of 1 is still
        // stored.
        bool isBuyed = false; bool IsActive = false;

        isBuyed = CostumeGetState(NameCostume_Key);

        if (isBuyed)
        {
            #region 
            int ActiveState = 0;

            ActiveState = PlayerPrefs.GetInt(NameCostume_Key + "_ACTIVE", 0);
            if (ActiveState == 0)
            {
                IsActive = false;
            }
            else
            {
                IsActive = true;
            }
            #endregion
        }
        else  // XU LY KHI CHUA MUA
        {
            print("chua mua sao get duoc ");

        }
        return IsActive;
    }
    #endregion
    #region ....NOTE:true : la nhan vat duoc chon, false la nhan vat duoc mua nhung ma khong dc chon de hien thi ban

    /// <summary>
    /// Chosen state follows the same rule as active: written only once the costume is bought.
    /// </summary>
    public void setCostumeisChoosed(string NameCostume_key, bool ischoosed)
    {
        bool isBuyed = false;
        isBuyed = CostumeGetState(NameCostume_key);

        if (isBuyed)
        {
            if (ischoosed)
            {
                PlayerPrefs.SetInt(NameCostume_key + "_CHOOSED", 1);
                print("this item is choosed !");
            }
            else
            {
                PlayerPrefs.SetInt(NameCostume_key + "_CHOOSED", 0);
                print("item is not choosed !");
            }
        }
        else
        {//XU LY CHO TRUONG HOP CHUA MUA 
            print("chua mua da doi chon");
        }
    }

    /// <summary>
    /// Returns false for an unbought costume whatever its _CHOOSED value; no step here clears
    /// chosen on other costumes, so several can read as chosen at once.
    /// </summary>
    public bool GetCostumeisChoosed(string NameCostume_key)
    {
        bool isBuyed = false;
        bool IsChoosed = false;
        isBuyed = CostumeGetState(NameCostume_key);

        if (isBuyed)
        {
            #region
            int IsChoosed_int = PlayerPrefs.GetInt(NameCostume_key + "_CHOOSED", 0);

            if (IsChoosed_int == 0)
            {
                IsChoosed = false;
            }
            else
            {
                IsChoosed = true;
            }
            #endregion
        }
        else
        {

        }

        return IsChoosed;
    }
    #endregion
}
