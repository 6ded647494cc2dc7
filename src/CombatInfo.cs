/*
 * Sortie dialog for an event node. After the dialog opens, SetEventNode must be called: it records
 * the frame, fills the description, title, map image and achievement list, and shows the fleet
 * panels allowed by the event's FleetType. RefreshTeam turns the visible panels and toggle states
 * into selectTeamType and shows the fuel cost for that choice. The toggles re-run it whenever they
 * change. The confirm button rejects early clicks, an empty selection or a fleet with no ships,
 * and otherwise starts the move and closes the dialog.
 */
using System.Collections.Generic;
using Common;
using ClientLogic;
using UnityEngine;
using UnityEngine.UI;

//出战界面
public class CombatInfo : BaseGui
{
    // 引用组件
    public Text            myText;
    public Text            myTitleText;
    public Text            myOilText;
    public Image           myImage;
    public Button          mySureBtn;
    public Button          myCloseBtn;
    public Toggle          myMainTeamBtn;
    public Toggle          myEscortTeamBtn;
    public GameObject      myMainTeam;
    public GameObject      myEscortTeam;
    public List<Text>      myAchieveText;
    public List<GameObject>myAchieveCompletedGo;
    // Attribute
    private ClientLogic.EventNode myEventNode;
    /// <summary>
    /// Frame at which SetEventNode ran; the buttons compare the current frame against it.
    /// </summary>
    private int                   frameCount;
    /// <summary>
    /// Chosen fleet, derived in RefreshTeam and read by OnSureClick; None means nothing can be
    /// launched.
    /// </summary>
    private Common.TeamType       selectTeamType;
    /// <summary>
    /// Clicks within this many frames of SetEventNode are ignored; set at frame 100, a click at
    /// frame 105 is dropped (5 &lt; 10), one at frame 110 is accepted.
    /// </summary>
    private int                   frameInterval = 10;
    static public readonly string GuiName = "CombatInfo";
    //初始化界面
    void Awake()
    {
        // Listeners are added once per component lifetime in Awake, not each time the dialog is
        // opened.
        mySureBtn.onClick.AddListener(OnSureClick);
        myCloseBtn.onClick.AddListener(OnCloseClick);
        myMainTeamBtn.onValueChanged.AddListener(OnClickMain);
        myEscortTeamBtn.onValueChanged.AddListener(OnClickEscort);
    }
    //设置信息
    public void SetEventNode(ClientLogic.EventNode eventNode)
    {
        frameCount     = Time.frameCount;
        myEventNode    = eventNode;
        SetCombatInfo();
    }

    private void OnClickMain(bool isOn)
    {
        RefreshTeam();
    }

    private void OnClickEscort(bool isOn)
    {
        RefreshTeam();
    }

    private void SetCombatInfo()
    {
        // Room and event templates are both keyed by the node's event ID.
        RoomTemplate ro = RoomD.Instance.GetRoomTemplate(myEventNode.myEventId);
        myText.text      = ro.Desc;
        myTitleText.text = ro.Chapter;
        // The map image is loaded from Resources under sprite/battleMap/ by the room's name.
        myImage.sprite   = Resources.Load<Sprite>("sprite/battleMap/" + ro.Name);
        EventTemplate et = EventD.Instance.GetEventTemplate(myEventNode.myEventId);
        Common.TeamType ft = et.FleetType;
        // FleetType decides which panels and toggles are visible; the toggles appear only for All,
        // and any other value hides both panels.
        if (ft == Common.TeamType.Main)
        {
            ClientLogic.GameObjectD.MySetActive(myMainTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myEscortTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myMainTeam, true);
            ClientLogic.GameObjectD.MySetActive(myEscortTeam, false);
        }
        else if (ft == Common.TeamType.Escort)
        {
            ClientLogic.GameObjectD.MySetActive(myMainTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myEscortTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myMainTeam, false);
            ClientLogic.GameObjectD.MySetActive(myEscortTeam, true);
        }
        else if(ft == Common.TeamType.All)
        {
            ClientLogic.GameObjectD.MySetActive(myMainTeamBtn.gameObject, true);
            ClientLogic.GameObjectD.MySetActive(myEscortTeamBtn.gameObject, true);
            ClientLogic.GameObjectD.MySetActive(myMainTeam, true);
            ClientLogic.GameObjectD.MySetActive(myEscortTeam, true);
            // For All, both fleets start selected; setting isOn can fire the toggle listeners, and
            // RefreshTeam runs again at the end anyway.
            myMainTeamBtn.isOn = true;
            myEscortTeamBtn.isOn = true;
        }
        else
        {
            ClientLogic.GameObjectD.MySetActive(myMainTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myEscortTeamBtn.gameObject, false);
            ClientLogic.GameObjectD.MySetActive(myMainTeam, false);
            ClientLogic.GameObjectD.MySetActive(myEscortTeam, false);
        }

        // 成就
        List<AchievementTemplate> achieveList = AchievementD.Instance.GetAchievementByBattle(myEventNode.myEventId);
        int                       achieveCount = achieveList.Count;
        Player                    player = Global.MainMeManager.MainPlayer;
        // Fills text slots from the front and hides the unused ones; myAchieveCompletedGo is
        // indexed in parallel, so it needs at least as many entries as myAchieveText.
        for (int i = 0; i < myAchieveText.Count; ++i)
        {
            if (i < achieveCount)
            {
                myAchieveText[i].text = AchievementD.Instance.GetDesc(achieveList[i]);
                ClientLogic.GameObjectD.MySetActive(myAchieveText[i].gameObject, true);
                ClientLogic.GameObjectD.MySetActive(myAchieveCompletedGo[i], player.IsCompletedAchievement(achieveList[i].ID));
            }
            else
            {
                ClientLogic.GameObjectD.MySetActive(myAchieveText[i].gameObject, false);
                ClientLogic.GameObjectD.MySetActive(myAchieveCompletedGo[i], false);
            }
        }
        RefreshTeam();
    }

    private void RefreshTeam()
    {
        Player                      player     = Global.MainMeManager.MainPlayer;
        // activeInHierarchy, not the toggles alone, decides what is available; a panel hidden by
        // SetCombatInfo can never be selected.
        if (myMainTeam.activeInHierarchy)
        {
            if (myEscortTeam.activeInHierarchy)
            {
                if (myMainTeamBtn.isOn)
                {
                    if (myEscortTeamBtn.isOn)
                    {
                        selectTeamType = TeamType.All;
                    }
                    else
                    {
                        selectTeamType = TeamType.Main;
                    }
                }
                else if (myEscortTeamBtn.isOn)
                {
                    selectTeamType = TeamType.Escort;
                }
                else
                {
                    // Both toggles off: the selection becomes None and the method returns early,
                    // so the previous fuel text stays on screen.
                    selectTeamType = TeamType.None;
                    return;
                }
            }
            else
            {
                selectTeamType = TeamType.Main;
            }
        }
        else if (myEscortTeam.activeInHierarchy)
        {
            selectTeamType = TeamType.Escort;
        }
        else
        {
            selectTeamType = TeamType.None;
        }

        // 计算消耗油量
        if (selectTeamType == TeamType.None)
        {
            myOilText.text = string.Empty;
        }
        else if (selectTeamType == TeamType.Main)
        {
            myOilText.text = player.CalcMoveFuelCost(player.MyShipsNode, myEventNode).ToString();
        }
        else if (selectTeamType == TeamType.Escort)
        {
            myOilText.text = player.CalcMoveFuelCost(player.MyShipsEscortNode, myEventNode).ToString();
        }
        else if (selectTeamType == TeamType.All)
        {
            // Choosing All costs the escort fleet's fuel plus the main fleet's fuel.
            myOilText.text = (player.CalcMoveFuelCost(player.MyShipsEscortNode, myEventNode) + player.CalcMoveFuelCost(player.MyShipsNode, myEventNode)).ToString();
        }

    }
    //出航
    private void OnSureClick()
    {
        // Drops clicks that come too soon after the dialog was filled.
        if (Time.frameCount - frameCount < frameInterval)
        {
            return;
        }
        if (selectTeamType == TeamType.None)
        {
            ClientLogic.SystemNotify.ShowNotify(string.Format("请选择出战舰队"), 2.0f);
            return;
        }

        Player                      player     = Global.MainMeManager.MainPlayer;
        // Ship counts come from the player's role lists, myRoles for the main fleet and
        // myGuardRoles for the escort; for All with 0 main and 3 escort ships, the total of 3
        // passes the check.
        int                         CurMainTeamShipCount = player.myRoles.Count;
        int                         CurEscortTeamShipCount = player.myGuardRoles.Count;
        int                         CurSelectTeamShipCount;
        if (selectTeamType == TeamType.Main)
        {
            CurSelectTeamShipCount = CurMainTeamShipCount;
        }
        else if (selectTeamType == TeamType.Escort)
        {
            CurSelectTeamShipCount = CurEscortTeamShipCount;
        }
        else if(selectTeamType == TeamType.All)
        {
            CurSelectTeamShipCount = CurMainTeamShipCount + CurEscortTeamShipCount;
        }
        else
        {
            CurSelectTeamShipCount = 0;//出错啦
        }
        if (CurSelectTeamShipCount == 0)
        {
            ClientLogic.SystemNotify.ShowNotify(string.Format("所选舰队没有舰船"), 2.0f);
            return;
        }

        // The team type is stored on the player before the move is requested.
        player.myTeamType = selectTeamType;
        player.MoveToByTeamType(selectTeamType, myEventNode);
        Close();
    }
    //取消
    void OnCloseClick()
    {
        if (Time.frameCount - frameCount < frameInterval)
        {
            return;
        }
        Close();
    }

}
