/*
 * Two-button confirmation dialog without a title, opened by ShowMsg with a message, a confirm
 * callback and an optional cancel callback. Each button fires its public event, then the stored
 * callback, then closes. Clicks fewer than ten frames after Init are ignored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;
using Common;

public class MessageBoxS : BaseGui
{
    public static readonly string GuiName = "Confirmation_s";

    /// <summary>
    /// Set by ShowMsg before Init: true for non-empty text, false for null or empty; nothing here
    /// reads it.
    /// </summary>
    public bool CanBlockMap = false;

    public Text myText;
    public Button mySureBtn;
    public Button myCloseBtn;

    private int frameCount = 0;
    private int frameInterval = 10;

    public static void ShowMsg(string text, Action onConfirm, Action onAbrogate = null)
    {
        MessageBoxS confirmationUI = GuiManager.Instance.Open(GuiName) as MessageBoxS;
        // Set before Init so it already holds for this message.
        confirmationUI.CanBlockMap = !string.IsNullOrEmpty(text) ? true : false;
        confirmationUI.Init(text, onConfirm, onAbrogate);
    }

    private event Action OnConfirm;
    private event Action OnAbrogate;

    public event Action<MessageBoxS> OnClick;
    public event Action<MessageBoxS> OnCancel;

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

    public void Init(string text, Action onConfirm, Action onAbrogate)
    {
        Init(text);
        // Assignment replaces callbacks left from an earlier Init.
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
