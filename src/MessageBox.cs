/*
 * Two-button confirmation dialog opened through GuiManager; ShowMsg uses a fixed default title and
 * ShowMsg2 a caller-supplied one, both storing confirm and cancel callbacks. Each button fires its
 * public instance event, then the stored callback, then closes the dialog. Clicks arriving fewer
 * than ten frames after Init are ignored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;
using Common;

public class MessageBox : BaseGui
{
    public static readonly string GuiName = "Confirmation";

    public Text myText;
    public Text myTitleText;
    public Button mySureBtn;
    public Button myCloseBtn;

    /// <summary>
    /// Frame of the last Init, e.g. Init at frame 500: a click at 505 gives 5 &lt; 10 and is
    /// dropped, one at 510 is handled.
    /// </summary>
    private int frameCount = 0;
    private int frameInterval = 10;

    public static void ShowMsg(string text, Action onConfirm, Action onAbrogate)
    {
        MessageBox confirmationUI = GuiManager.Instance.Open(GuiName) as MessageBox;
        confirmationUI.Init(text, onConfirm, onAbrogate);
    }

    public static void ShowMsg2(string title, string text, Action onConfirm, Action onAbrogate)
    {
        MessageBox confirmationUI = GuiManager.Instance.Open(GuiName) as MessageBox;
        confirmationUI.Init2(title, text, onConfirm, onAbrogate);
    }

    private event Action OnConfirm;
    private event Action OnAbrogate;

    public event Action<MessageBox> OnClick;
    public event Action<MessageBox> OnCancel;

    void Awake()
    {
        mySureBtn.onClick.AddListener(OnSureClick);
        myCloseBtn.onClick.AddListener(OnCloseClick);
    }

    public void Init(string msg)
    {
        frameCount = Time.frameCount;
        myText.text = msg;
    }

    public void Init2(string title, string msg, Action onConfirm, Action onAbrogate)
    {
        myTitleText.text = title;
        Init(msg);
        // Plain assignment replaces any callbacks left from an earlier Init.
        OnConfirm = onConfirm;
        OnAbrogate = onAbrogate;
    }

    public void Init(string text, Action onConfirm, Action onAbrogate)
    {
        myTitleText.text = "指令确认";
        Init(text);
        // Replaced, not added, so only the latest caller's callbacks run.
        OnConfirm = onConfirm;
        OnAbrogate = onAbrogate;
    }

    void OnSureClick()
    {
        if ((Time.frameCount - frameCount) < frameInterval)
        {
            return;
        }

        if (OnClick != null)
        {
            OnClick(this);
        }
        OnConfirm.SafeInvoke();
        Close();
    }
    void OnCloseClick()
    {
        if ((Time.frameCount - frameCount) < frameInterval)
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
