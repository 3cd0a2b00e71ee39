/*
 * Keeps the player's progress and settings in Unity PlayerPrefs behind one singleton: gold, high
 * score, purchases, upgrade levels, per-mode level locks, tutorial and first-play flags, volumes,
 * spin count and a saved date string. Most members are a setter and getter over one key, and each
 * getter passes a default that applies when the key was never written. A few in-memory fields
 * (Level, iskillerMode and the three effect toggles) sit beside the stored values, and
 * iskillerMode chooses which family of lock keys the level methods use. In Start the instance
 * subscribes to three dispatcher events whose bool payloads update both a field and its stored 0/1
 * value, while gold and spin changes post events back out.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Assets.Scripts.Singleton
{
    /// <summary>
    /// Inspector-editable record that pairs a jump state with a label, two sprite renderers and a
    /// click flag; StorageLocal keeps an array of them.
    /// </summary>
    [Serializable]
    public class TypeJump
    {

        public string _txtnameTypeJump = string.Empty;


        public SpriteRenderer _ImgBackGround;
        public SpriteRenderer _Avatar;
        public PlayerController.JumpState _JumpState;
        public bool isClicked;
    }
    public class StorageLocal : Singleton<StorageLocal>
    {
        public PlayerController.JumpState _JumpPlayerChoosed;//save player jump data
        public PlayerController.ItemState _ItemPlayeChoosed;
        public PlayerClothesCtrl.eNumPlayerClothes _PlayerClothes;//save player clothes data
        /// <summary>
        /// Sized for three entries; creating the array leaves every slot null until one is
        /// assigned.
        /// </summary>
        public TypeJump[] _JumpTypeChoosed = new TypeJump[3];
        /// <summary>
        /// Level index kept in memory only; Getlock reads the lock value for it and SetonStart
        /// resets it to 0.
        /// </summary>
        public int Level;
        /// <summary>
        /// Chooses the lock key family: true uses the Level_KillerMode_ keys, false uses the
        /// Level_Parkour_ keys.
        /// </summary>
        public bool iskillerMode;
        public Color fillColor = Color.red;
        /// <summary>
        /// These toggles start true and are changed only by the event handlers below; they are not
        /// loaded from the stored Blood and Slowmotion keys.
        /// </summary>
        public bool CanSlowmotionOnKill = true;
        public bool CanSlowmotionOnStart = true;
        public bool CanBloodEffects = true;
        private StorageLocal() { }
         void Start()
        {
            // Each payload is cast to bool, so posting any of these three events with anything but
            // a boxed bool makes the handler throw.
            EventDispatcherExtension.RegisterListener(this, EventID.OnSlowmotionOnStart, (Param) =>
             {
                 OnPostEvenSlowmotionOnStart((bool)Param);
             });

            EventDispatcherExtension.RegisterListener(this, EventID.OnSlowmotionOnKill, (Param) =>
            {
                OnPostEvenSlowmotionOnKill((bool)Param);
            });
            EventDispatcherExtension.RegisterListener(this, EventID.isActiveBlood, (param) =>
            {
                OnActiveBloodEvent((bool)param);
            });
        }
        /// <summary>
        /// Keeps the blood toggle in two places: CanBloodEffects for this session, and 1 or 0 under
        /// the Blood key so that it survives a restart.
        /// </summary>
        void OnActiveBloodEvent(bool param)
        {
            CanBloodEffects = param;
            if (param)
            {
                setEffectBlood(1);
            }
            else
            {
                setEffectBlood(0);
            }
        }
        /// <summary>
        /// Same pattern as OnActiveBloodEvent, for the SlowmotionOnKill key.
        /// </summary>
        void OnPostEvenSlowmotionOnKill( bool param)
        {
            CanSlowmotionOnKill = param;
            if (param)
            {
                setSlowmotionOnKill(1);
            }
            else
            {
                setSlowmotionOnKill(0);
            }
        }
        /// <summary>
        /// Same pattern again, for the SlowmotionOnStart key.
        /// </summary>
        void OnPostEvenSlowmotionOnStart(bool param)
        {
            CanSlowmotionOnStart = param;
            if (param)
            {
               SetisActiveSlowmotionOnStart(1);
            }
            else
            {
                SetisActiveSlowmotionOnStart(0);
            }
        }
        public void SetonStart()
        {
            Level = 0;
        }
        /// <summary>
        /// The jump name itself is the PlayerPrefs key, so it must not clash with other keys such
        /// as Gold or with an item name.
        /// </summary>
        public void setIDJumpBuyed(string TypeJump, int State)
        {
            PlayerPrefs.SetInt(TypeJump, State);
        }
        //lay ra ID chi so Jump
        public int GetIdJumpBuyed(string TypeJump)
        {
            // A jump that was never bought reads 0, the default for a missing key.
            return PlayerPrefs.GetInt(TypeJump, 0);
        }
        /// <summary>
        /// Writes the new total and then raises HighScore if the total is larger, so HighScore
        /// holds the largest total ever set. For example, with HighScore 100, setGold(120) also
        /// stores 120 as HighScore. OnChangeGold listeners receive the new total.
        /// </summary>
        public void setGold(int Gold)
        {
            PlayerPrefs.SetInt("Gold", Gold);
            int _Cgold = getGold();
            if (_Cgold > GetHighScore())
            {
                setHighScore(_Cgold);
            }
            EventDispatcherExtension.PostEvent(this,EventID.OnChangeGold, Gold);
        }
        public void setHighScore(int HighScore)
        {
            PlayerPrefs.SetInt("HighScore", HighScore);
        }
        public int GetHighScore()
        {
            return PlayerPrefs.GetInt("HighScore", 0);
        }
        public int getGold()
        {
            return PlayerPrefs.GetInt("Gold", 0);
        }
        /// <summary>
        /// Reads the total, adds to it and writes it back. A negative amount subtracts, so 50 plus
        /// -20 stores 30, and no lower limit is applied.
        /// </summary>
        public void AddGold(int Gold)
        {
            int _gold = getGold();
            _gold += Gold;
            setGold(_gold);
        }
        /// <summary>
        /// Items share the key space with jumps, so an item and a jump with the same name would
        /// share one entry.
        /// </summary>
        public void setIDItemsBuyed(string TypeItems, int State)
        {
            PlayerPrefs.SetInt(TypeItems, State);
        }
        public int getIdItemsBuyed(string typeItems)
        {
            return PlayerPrefs.GetInt(typeItems, 0);
        }
        public void SetLevelForce(int _Level)
        {
            PlayerPrefs.SetInt("LevelForce", _Level);
        }
        public int GetLevelForce()
        {
            // Defaults to 1 when unset, while the matching maximum defaults to 0.
            return PlayerPrefs.GetInt("LevelForce", 1);
        }
        public void SetMaxLevelForce(int LevelMax)
        {
            PlayerPrefs.SetInt("MaxLevelBuyed", LevelMax);

        }
        public int GetMaxLevelForce()
        {
            return PlayerPrefs.GetInt("MaxLevelBuyed", 0);
        }
        public void setLevelRotateForce(int LevelRotate)
        {
            PlayerPrefs.SetInt("LevelRotateForce", LevelRotate);
        }

        public int getLevelRotateForce()
        {
            // Defaults to 1; RotateLevelPlayer treats this value as 1-based.
            return PlayerPrefs.GetInt("LevelRotateForce", 1);
        }
        public void setMaxLevelRotateForce(int MaxLv)
        {
            PlayerPrefs.SetInt("MaxLvRotate", MaxLv);
        }
        public int getMaxLevelRotateForce()
        {
            return PlayerPrefs.GetInt("MaxLvRotate", 0);
        }
        public int GetMode()
        {
            return PlayerPrefs.GetInt("ModeGame", 0);
        }
        public void SetMode(int numSet)
        {
            PlayerPrefs.SetInt("ModeGame", numSet);
        }
        /// <summary>
        /// The key is built from the level number, so level 3 uses Level_Parkour_3; a level that
        /// was never set reads 0.
        /// </summary>
        public int getLevelLockParkour(int Level)
        {
            return PlayerPrefs.GetInt("Level_Parkour_" + Level, 0);
        }
        public void setLevelLockParkour(int Level, int isLock)
        {
            PlayerPrefs.SetInt("Level_Parkour_" + Level, isLock);
        }

        public int getLevelLockKillerMode(int Level)
        {
            return PlayerPrefs.GetInt("Level_KillerMode_" + Level, 0);
        }
        public void setLevelLockKillerMode(int Level, int isLock)
        {
            PlayerPrefs.SetInt("Level_KillerMode_" + Level, isLock);
        }
        /// <summary>
        /// The mode is checked at call time, so flipping iskillerMode between a set and a get reads
        /// a different entry.
        /// </summary>
        public int getLevelLock(int Level)
        {
            if (iskillerMode)
            {
                return getLevelLockKillerMode(Level);
            }
            else
            {
                return getLevelLockParkour(Level);
            }
        }
        public void setLevelLock(int Level, int isLock)
        {
            if (iskillerMode)
            {
                setLevelLockKillerMode(Level, isLock);
            }
            else
            {
                setLevelLockParkour(Level, isLock);
            }
        }
        public int Getlock()
        {
            return getLevelLock(Level);
        }
        /// <summary>
        /// Stores 1 for true and 0 for false under NeverPlayer, a key separate from the ISNEVERPLAY
        /// key read by isNeverPlayed.
        /// </summary>
        public void setPlayerGame(bool isstate)
        {
            if (isstate == false)
            {
                PlayerPrefs.SetInt("NeverPlayer", 0);
            }
            else
            {
                PlayerPrefs.SetInt("NeverPlayer", 1);
            }
        }
        public int getNeverPlayer()
        {
            return PlayerPrefs.GetInt("NeverPlayer", 0);
        }
        /// <summary>
        /// The effect settings default to 1, meaning on, when they were never written.
        /// </summary>
        public int GetEffectBlood()
        {
            return PlayerPrefs.GetInt("Blood", 1);
        }
        public void setEffectBlood(int value)
        {
            PlayerPrefs.SetInt("Blood", value);
        }
        public int GetisActiveSlowmotionOnStart()
        {
            return PlayerPrefs.GetInt("SlowmotionOnStart", 1);
        }
        public void SetisActiveSlowmotionOnStart(int value)
        {
            PlayerPrefs.SetInt("SlowmotionOnStart", value);
        }
        public int getSlowmotionOnKill()
        {
            return PlayerPrefs.GetInt("SlowmotionOnKill", 1);
        }
        public void setSlowmotionOnKill(int value)
        {
            PlayerPrefs.SetInt("SlowmotionOnKill", value);
        }
        public int GetNumberSpinning()
        {
            // No default is passed, so a missing key reads 0.
            return PlayerPrefs.GetInt("NUMBERSPINING");
        }
        public void SetNumberSpining(int number)
        {
            // Listeners receive the new count as the event parameter; the value is written to
            // PlayerPrefs after the post.
            EventDispatcherExtension.PostEvent(this,EventID.OnchangeNumberSpin, number);
            PlayerPrefs.SetInt("NUMBERSPINING", number);
        }
        /// <summary>
        /// A negative num spends spins: 5 plus -1 posts and stores 4.
        /// </summary>
        public void SubOrAddNumberSpin(int num)
        {
            int number = GetNumberSpinning();
            number = number + num;
            SetNumberSpining(number);
        }
        public string GetDateSavePlayerWhenPlayerLogin()
        {
            // Returns an empty string when no date was saved, and logs whatever it reads.
            string _Date = PlayerPrefs.GetString("DATETIME", string.Empty); ;
            Debug.Log("gettime :" + _Date);
            return _Date;
        }

        public void SetDateSavePlayerWhenPlayerLogin(string _Date)
        {
            Debug.Log("time save:" + _Date);
            PlayerPrefs.SetString("DATETIME", _Date);
        }
        /// <summary>
        /// Counts levels 0 to numLv-1 whose lock value in the current mode equals
        /// Configs.LvlockType.Opened; a numLv of 0 or less returns 0. For example, with levels 0
        /// and 2 opened, numLv 3 gives 2.
        /// </summary>
        public int GetAllmapisOvered(int numLv)
        {
            int count = 0;
            for (int i = 0; i < numLv; i++)
            {
                if (getLevelLock(i) == Configs.LvlockType.Opened)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Volumes default to 1 when unset.
        /// </summary>
        public float GetMusic()
        {
            return PlayerPrefs.GetFloat("MUSIC", 1);
        }
        public void Setmusic(float vol)
        {
            PlayerPrefs.SetFloat("MUSIC", vol);
        }
        public float GetSound()
        {
            return PlayerPrefs.GetFloat("Sound", 1);
        }
        public void SetSound(float vol)
        {
            PlayerPrefs.SetFloat("Sound", vol);
        }
        /// <summary>
        /// Only a stored 1 counts as true; 0, a missing key or any other number gives false.
        /// </summary>
        public bool GetisTutorial()
        {
            int _istutorial = 0;
            _istutorial = PlayerPrefs.GetInt("ISTUTORIAL", 0);

            if(_istutorial==1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void setIsTutorial( bool istutorial)
        {
            if(istutorial)
            {
                PlayerPrefs.SetInt("ISTUTORIAL",1);
            }
            else
            {
                PlayerPrefs.SetInt("ISTUTORIAL", 0);
            }
        }
        /// <summary>
        /// Writes nothing unless the tutorial flag is on, so a state passed before
        /// setIsTutorial(true) is dropped.
        /// </summary>
        public void setStateIsTutorial(int state)
        {
            if(GetisTutorial())
            PlayerPrefs.SetInt("ISTUTORIAL_STATE",state);
        }
        public int getStateIstutorial()
        {
            return PlayerPrefs.GetInt("ISTUTORIAL_STATE",0);
        }
        /// <summary>
        /// True while ISNEVERPLAY is 0 or missing; setPlayedbefore(true) makes it return false.
        /// </summary>
        public bool isNeverPlayed()
        {
            int _isplay = PlayerPrefs.GetInt("ISNEVERPLAY", 0);
            if(_isplay==0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void setPlayedbefore(bool isplayed)
        {
            if(isplayed)
            {
                PlayerPrefs.SetInt("ISNEVERPLAY",1);
            }
            else
            {
                PlayerPrefs.SetInt("ISNEVERPLAY", 0);
            }
        }
        public void SetOverLevel5(int state)
        {
            PlayerPrefs.SetInt("OVERLEVEL5",state);
        }
        public int GetOverLevel5()
        {
            return PlayerPrefs.GetInt("OVERLEVEL5",0);
        }
    }
}
