/*
 * Three-button dialog that besides closing can send the player to the tutorial or route panel.
 * ShowMsg opens it, sets the text and records the calling panel in a static field; the tutorial
 * and route buttons close that panel, open their target and close this dialog. Clicks fewer than
 * ten frames after Init are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientLogic;
using Common;

public class MessageBoxResource : BaseGui
{
    /// <summary>
    /// Static, so it is shared by all instances, the latest ShowMsg caller wins, and it is not
    /// cleared after use.
    /// </summary>
    private static BaseGui opendUI;
    public static readonly string GuiName = "Confirmation_res";

    public Text myText;
    public Button myTutorialBtn;
    public Button myRouteBtn;
    public Button myCloseBtn;

    private int frameCount = 0;
    private int frameInterval = 10;

    public static void ShowMsg(string text, BaseGui basui)
    {
        MessageBoxResource confirmationUI = GuiManager.Instance.Open(GuiName) as MessageBoxResource;
        confirmationUI.Init(text);
        opendUI = basui;
    }

    void Awake()
    {
        myTutorialBtn.onClick.AddListener(OnTutorialClick);
        myRouteBtn.onClick.AddListener(OnRouteClick);
        myCloseBtn.onClick.AddListener(OnCloseClick);
    }

    public void Init(string text)
    {
        myText.text = text;
        frameCount = Time.frameCount;
    }

    void OnTutorialClick()
    {
        if ((Time.frameCount - frameCount) < frameInterval)
        {
            return;
        }
        if (opendUI != null)
        {
            opendUI.Close();
        }
        GuiManager.Instance.Open(TutorialGui.GuiName);

        Close();
    }

    void OnRouteClick()
    {
        if ((Time.frameCount - frameCount) < frameInterval)
        {
            return;
        }

        if (opendUI != null)
        {
            opendUI.Close();
        }
        // The route panel is activated and filled before this dialog closes.
        MyRoute myRoute = GuiManager.Instance.Open(MyRoute.GuiName) as MyRoute;
        myRoute.gameObject.MySetActive(true);
        myRoute.SetRoute();

        Close();
    }
    void OnCloseClick()
    {
        if ((Time.frameCount - frameCount) < frameInterval)
        {
            return;
        }

        Close();
    }
}
