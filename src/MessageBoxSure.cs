/*
 * Single-button acknowledgement dialog: ShowMsg opens it with text and a confirm callback, and the
 * button, once ten frames have passed since Init, fires OnClick, the callback, then closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;
using Common;

public class MessageBoxSure : BaseGui
{
    public static readonly string GuiName = "Confirmation_ok";

    public Text myText;
    public Button mySureBtn;

    private int frameCount = 0;
    private int frameInterval = 10;

    public static void ShowMsg(string text, Action onConfirm)
    {
        MessageBoxSure confirmationUI = GuiManager.Instance.Open(GuiName) as MessageBoxSure;
        confirmationUI.Init(text, onConfirm);
    }

    private event Action OnConfirm;

    public event Action<MessageBoxSure> OnClick;

    void Awake()
    {
        mySureBtn.onClick.AddListener(OnSureClick);
    }

    public void Init(string text, Action onConfirm)
    {
        // Restarts the ten-frame click delay for each message.
        frameCount = Time.frameCount;
        myText.text = text;
        OnConfirm = onConfirm;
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
}
