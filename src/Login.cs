/*
 * Runs the login screen. Start wires the buttons and restores the last account name and guide
 * choice from PlayerPrefs. EnterMainUI checks the input in three steps: empty name, banned words,
 * then the optional expiry date. Each failure shows a notice for 3 seconds and returns before
 * anything is saved. Only after all three checks pass does it store preferences, build the player,
 * register it with the manager, create a save if needed and open the home scene.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;

public class Login : BaseGui
{
    public static readonly string GuiName = "LoginGui";

    public Button logintBtn;
    public Button CADPABtn;
    public Toggle guideBtn;
    public InputField myInputField;

    /// <summary>
    /// When false, CanLoginByLimitDate accepts every login and the limit fields below are ignored.
    /// </summary>
    public bool LimitLoginByTime = false;
    //测试版本停用时间
    public int myLimitYear = 2019;
    public int myLimitMonth = 5;
    public int myLimitDay = 7;


    // Use this for initialization
    void Start()
    {
        logintBtn.onClick.AddListener(this.EnterMainUI);
        CADPABtn.onClick.AddListener(this.CADPA);
        guideBtn.onValueChanged.AddListener(OnGuideChange);

        // The account saved on the last successful login is pre-filled, and the guide toggle is
        // restored only if a value was stored before.
        myInputField.text = PlayerPrefs.GetString("AcountName");

        if (PlayerPrefs.HasKey("newerGuide"))
        {
            guideBtn.isOn = PlayerPrefs.GetInt("newerGuide") == 1;
        }
    }

    /// <summary>
    /// 服务隐私协议按钮
    /// </summary>
    public void CADPA()
    {
        LoginCADPA gui = (LoginCADPA)ClientLogic.GuiManager.Instance.Open(ClientLogic.LoginCADPA.GuiName);
        gui.gameObject.MySetActive(true);
    }

    /// <summary>
    /// 登录按钮
    /// </summary>
    public void EnterMainUI()
    {
        string accountName = myInputField.text;

        if (string.IsNullOrEmpty(accountName) || accountName.Length <= 0)
        {
            SystemNotify notify = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as SystemNotify;
            notify.gameObject.MySetActive(true);
            notify.SetSystemNotify("请输入账号", 3f);
            return;
        }

        //检查屏蔽字
        string strSensitive = Common.ForbiddenD.Instance.GetForbidden(accountName);
        if (!string.IsNullOrEmpty(strSensitive))
        {
            SystemNotify gui = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as SystemNotify;
            gui.gameObject.MySetActive(true);

            string strWarn = string.Format("输入内容中的“{0}”属于屏蔽字符，请修改", strSensitive);
            gui.SetSystemNotify(strWarn, 3f);
            return;
        }

        if (!CanLoginByLimitDate())
        {
            SystemNotify notify = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as SystemNotify;
            notify.gameObject.MySetActive(true);
            string str = string.Format("测试版本已经过期，无法登录");
            notify.SetSystemNotify(str, 3f);
            return;
        }

        // 保存AcountName;
        PlayerPrefs.SetString("AcountName", accountName);
        PlayerPrefs.SetInt("newerGuide", guideBtn.isOn ? 1 : 0);

        // The id, display name and chapters are fixed. Only the account name comes from the input.
        Common.Player myPlayer = new Common.Player()
        {
            Id = 10000, //10000
            UserName = "主角",
            MainChapter = 1,
            SubChapter = 1
        };
        myPlayer.AcountName = accountName;
        myPlayer.Init();
        myPlayer.NeedGuide = guideBtn.isOn;

        Global.MeManager1.Init();
        Global.MeManager1.Player = myPlayer;

        //创建一个角色;
        if (MyGameSaveD.Instance.GetMySaveCharacter(accountName) == null)
        {
            MyGameSaveD.Instance.SaveAllData();
        }

        //埋点上报;
        TalkingDataScript.SetAccount(accountName);

        //进入主界面;
        SceneService.Instance.ShowHomeScene();
        Singleton<DataManager>.getInstance().ClientSeting.Init(accountName);
    }

    void OnGuideChange(bool value)
    {
        // Saves the toggle at once, so the choice is kept even if login later fails.
        PlayerPrefs.SetInt("newerGuide", value ? 1 : 0);
    }

    /// <summary>
    /// Compares year, then month, then day, and accepts only a date strictly before the limit. A
    /// time on the limit day itself is refused, while one on the day before is accepted.
    /// </summary>
    bool CanLoginByLimitDate()
    {
        if (!LimitLoginByTime)
        {
            return true;
        }
        System.DateTime urlDateTime = UIUtils.GetUrlTime();

        if (urlDateTime.Year > myLimitYear)
        {
            return false;
        }
        if (urlDateTime.Year < myLimitYear)
        {
            return true;
        }
        if (urlDateTime.Month < myLimitMonth)
        {
            return true;
        }
        if (urlDateTime.Month > myLimitMonth)
        {
            return false;
        }
        return (urlDateTime.Day < myLimitDay);
    }
}
