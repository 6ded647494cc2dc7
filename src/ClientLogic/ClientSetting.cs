/*
 * Holds client preferences. DataManager first builds the object from setting_client_json through
 * JsonUtility. Init then loads per-account values from PlayerPrefs, using the account name as a
 * key prefix. The Change methods and setters write back to PlayerPrefs. HudShowSetChanged and
 * MusicSettingChange are raised as flags for other code to act on.
 */
using UnityEngine;


namespace ClientLogic
{
    /// <summary>
    /// 客户端当前配置
    /// </summary>
    public class ClientSetting
    {
        /// <summary>
        /// Starts true and is set again by each HUD Change method, so a newly created setting
        /// counts as changed.
        /// </summary>
        public bool HudShowSetChanged = true;
        public string moving_area_model;
        public string Tutorial;
        public string display_ship_model;
        public int moving_area_switch_interval;
        public string display_sound;
        public string display_music;
        public string prefix;
        private int moving_check_model;
        public string use_model;      
        private PlayMode playMode;
        public int attackCheck;
        public int showShipName;
        public int showShipHp;
        public int showShipType;
        public int TutorialLimit;
        public int EctypeLimit;

        public bool MusicSettingChange = true;

        /// <summary>
        /// Init must run before any setter or Change method, because they build keys from prefix.
        /// For example, account "abc" reads "abcmoveCheck", which defaults to 1. A missing key
        /// falls back to the default shown in each call.
        /// </summary>
        public void Init(string countName)
        {            
            prefix = countName;
            moving_check_model = PlayerPrefs.GetInt(prefix + "moveCheck", 1);
            use_model = PlayerPrefs.GetString(prefix + "useModel", "yes");
            playMode = (PlayMode)PlayerPrefs.GetInt(prefix + "playMode", 0);
            attackCheck = PlayerPrefs.GetInt(prefix + "attackCheck", 1);
            showShipName = PlayerPrefs.GetInt(prefix + "showShipName", 1);
            showShipHp = PlayerPrefs.GetInt(prefix + "showShipHp", 1);
            showShipType = PlayerPrefs.GetInt(prefix + "showShipType", 1);
        }

        public bool ShowTutorial
        {
            get
            {
                return Tutorial == "yes";
            }
        }

        public PlayMode PlayMode
        {
            get { return playMode; }
            // Persists on every assignment, under the per-account key.
            set
            {
                playMode = value;
                PlayerPrefs.SetInt(prefix + "playMode", (int)value);
            }
        }

        public int Moving_check_model
        {
            get { return moving_check_model; }
            // Changes only the in-memory value. ChangeMoveModel is what saves it to PlayerPrefs.
            set { 
                moving_check_model = value;                
            }
        }

        public bool IsSwitchType()
        {
            return moving_area_model == "switch";
        }

        public bool IsDoubleConfirm()
        {
            // True only for the value 1. Any other stored number counts as single confirmation.
            return Moving_check_model == 1;
        }

        public void ChangeMoveModel(bool isCheckModel)
        {
            Moving_check_model = isCheckModel ? 1 : 0;
            PlayerPrefs.SetInt(prefix + "moveCheck", Moving_check_model);
        }

        public void ChangeAttackCheck(bool isCheck)
        {
            attackCheck = isCheck ? 1 : 0;
            PlayerPrefs.SetInt(prefix + "attackCheck", attackCheck);
        }

        public bool UseModel()
        {
            return use_model == "yes";
        }

        public void ChangeUseModel(bool useModel)
        {
            use_model = useModel ? "yes" : "no";
            PlayerPrefs.SetString(prefix + "useModel", use_model);
        }

        public void ChangeShowShipName(bool show)
        {
            HudShowSetChanged = true;
            showShipName = show ? 1 : 0;
            PlayerPrefs.SetInt(prefix + "showShipName", showShipName);
        }

        public void ChangeShowTypeName(bool show)
        {
            HudShowSetChanged = true;
            showShipType = show ? 1 : 0;
            PlayerPrefs.SetInt(prefix + "showShipType", showShipType);
        }

        public void ChangeShowShipHp(bool show)
        {
            HudShowSetChanged = true;
            showShipHp = show ? 1 : 0;
            PlayerPrefs.SetInt(prefix + "showShipHp", showShipHp);
        }

        /// <summary>
        /// 声音设置可被数据替换
        /// </summary>
        public bool DisplaySound
        {
            get
            {
                // The key has no account prefix, so one stored choice applies to every account.
                // Until it is set, the value from the settings file decides.
                if (PlayerPrefs.HasKey("DisplaySound"))
                {
                    return PlayerPrefs.GetString("DisplaySound") == "yes";
                }
                else
                {
                    return display_sound == "yes";
                }
            }
            set
            {
                PlayerPrefs.SetString("DisplaySound", value ? "yes":"no");
            }
        }
        /// <summary>
        /// 音乐设置可被替换
        /// </summary>
        public bool DisplayMusic
        {
            get
            {
                if (PlayerPrefs.HasKey("DisplayMusic"))
                {
                    return PlayerPrefs.GetString("DisplayMusic") == "yes";
                }
                else
                {
                    return display_music == "yes";
                }
            }
            set
            {
                // Besides storing the value, it raises MusicSettingChange and asks GuiManager to
                // refresh the GUI audio.
                PlayerPrefs.SetString("DisplayMusic", value ? "yes":"no");
                MusicSettingChange = true;
                GuiManager.Instance.RefreshGuiAudio(null);
            }
        }
    }
}
