/*
 * Dialog for renaming a ship for a money fee. ShowMsg opens it through the GUI manager, and Init
 * clears the input, shows the player's money against the rename cost and stores this call's
 * callbacks. The confirm button runs its checks in order: a non-empty name, no banned word, and
 * enough money according to Common.Formula. At the first failure it shows a three-second notice
 * and stops. When all checks pass it renames the role, raises OnClick and the confirm callback,
 * then closes. Both buttons ignore clicks for a few frames after Init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;

/// <summary>
/// 修改船名(2附加功能)GUI
/// </summary>
public class ChangeName : ClientLogic.BaseGui
{
    /// <summary>
    /// 常量字段
    /// </summary>
    public static readonly string GuiName = "ChangeName";


    // 谁调用谁管理事件
    public event Action<ChangeName> OnClick;
    public event Action<ChangeName> OnCancel;

    private event Action OnConfirm;
    private event Action OnAbrogate;

    public Text myCostText;
    public InputField myInputField;
    public Button mySureBtn;
    public Button myCloseBtn;
    private int frameCount;
    private ClientLogic.Role myRole;
    /// <summary>
    /// Clicks that arrive within this many frames of Init are dropped. With Init at frame 100, a
    /// click at frame 105 is ignored and a click at frame 110 goes through.
    /// </summary>
    private int frameInterval = 10;

    private void Awake()
    {
        mySureBtn.onClick.AddListener(OnSureClick);
        myCloseBtn.onClick.AddListener(OnCloseClick);
    }

    /// <summary>
    /// 显示改船名GUI
    /// </summary>
    /// <param name="role">要改名的舰船</param>
    /// <param name="onConfirm">确定回调</param>
    /// <param name="onAbrogate">废弃回调</param>
    public static void ShowMsg(ClientLogic.Role role, Action onConfirm = null, Action onAbrogate = null)
    {
        ChangeName gui = ClientLogic.GuiManager.Instance.Open(GuiName) as ChangeName;
        gui.Init(role, onConfirm, onAbrogate);
    }

    /// <summary>
    /// UI界面初始化
    /// </summary>
    /// <param name="role">要改名的舰船</param>
    /// <param name="onConfirm">确定回调</param>
    /// <param name="onAbrogate">废弃回调</param>
    public void Init(ClientLogic.Role role, Action onConfirm, Action onAbrogate)
    {
        // Records the opening frame for the click guard in OnSureClick and OnCloseClick.
        frameCount = Time.frameCount;
        myRole = role;
        myInputField.text = string.Empty;
        long totalNum = Global.MainMeManager.MainPlayer.GetPropertyAmount((int)Common.Resource.MONEY_NUM);
        // Shows the money owned over the rename cost, for example "500 / 100". This text is set
        // only here and is not updated after a rename.
        myCostText.text = string.Format("{0} / {1}", totalNum, Common.Formula.ChangeNameCost());
        // The callbacks are replaced on every Init, so each ShowMsg call keeps only its own
        // confirm and cancel callbacks. Handlers on the public events stay attached across calls.
        OnConfirm = onConfirm;
        OnAbrogate = onAbrogate;
    }

    private void OnSureClick()
    {
        if (Time.frameCount - frameCount < frameInterval)
        {
            return;
        }
        
        string textValue = myInputField.text;
        if (string.IsNullOrEmpty(textValue) || textValue.Length <= 0)
        {
            ClientLogic.SystemNotify notifyGui = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as ClientLogic.SystemNotify;
            ClientLogic.GameObjectD.MySetActive(notifyGui.gameObject, true);
            notifyGui.SetSystemNotify("请输入新的舰船名", 3.0f);
            return;
        }

        // A non-empty result is a banned fragment found in the text, and it is quoted back to the
        // player in the notice.
        string forbidString = Common.ForbiddenD.Instance.GetForbidden(textValue);
        if (!string.IsNullOrEmpty(forbidString))
        {
            ClientLogic.SystemNotify notifyGui = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as ClientLogic.SystemNotify;
            ClientLogic.GameObjectD.MySetActive(notifyGui.gameObject, true);
            string notifyString = string.Format("输入内容中的“{0}”属于屏蔽字符，请修改", forbidString);
            notifyGui.SetSystemNotify(notifyString, 3.0f);
            return;
        }

        // Whether the player can afford the rename is decided by Formula.CanChangeName for this
        // role, not by the cost shown in the text.
        if (!Common.Formula.CanChangeName(myRole))
        {
            ClientLogic.SystemNotify notifyGui = ClientLogic.GuiManager.Instance.Open(ClientLogic.SystemNotify.GuiName) as ClientLogic.SystemNotify;
            ClientLogic.GameObjectD.MySetActive(notifyGui.gameObject, true);
            notifyGui.SetSystemNotify("金钱不足!", 3.0f);
            return;
        }

        // The rename runs before the event and the callback fire, and the dialog closes last.
        Global.MainMeManager.MainPlayer.RoleChangeName(myRole, textValue);

        if (OnClick != null)
        {
            OnClick(this);
        }
        OnConfirm.SafeInvoke();

        Close();
    }

    /// <summary>
    /// Cancel path: it raises OnCancel and then the cancel callback, and never renames.
    /// </summary>
    private void OnCloseClick()
    {
        if (Time.frameCount - frameCount < frameInterval)
        {
            return;
        }
        if (OnCancel != null)
        {
            OnCancel(this);
        }
        OnAbrogate.SafeInvoke();
        Close();
    }
}
