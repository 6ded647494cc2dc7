/*
 * Smaller sortie confirmation dialog, registered under its own GuiName. It shows only the event
 * description and the fuel cost, with no title, map image or achievements. SetEventNode must be
 * called after opening; it stamps the frame, shows the fleet panels the event's FleetType allows
 * and computes the initial selection. Toggle changes re-derive the selection and fuel, and
 * confirming launches the chosen fleet once the frame guard and the ship-count check pass.
 */
using Common;
using ClientLogic;
using UnityEngine;
using UnityEngine.UI;

//出战界面
public class CombatInfoConfirm : BaseGui
{
    // 引用组件
    public Text    myText;
    public Text    myOilText;
    public Button  mySureBtn;
    public Button  myCloseBtn;
    public Toggle  myMainTeamBtn;
    public Toggle  myEscortTeamBtn;
    public GameObject myMainTeam;
    public GameObject myEscortTeam;
    // Attribute
    private ClientLogic.EventNode myEventNode;
    /// <summary>
    /// Frame stamp taken in SetEventNode that both button handlers measure against.
    /// </summary>
    private int                   frameCount;
    /// <summary>
    /// Fleet choice computed by RefreshTeam; OnSureClick refuses to act on None.
    /// </summary>
    private Common.TeamType       selectTeamType;
    /// <summary>
    /// Button clicks during the first 10 frames after SetEventNode are ignored, so a click at stamp
    /// + 9 does nothing.
    /// </summary>
    private int                   frameInterval = 10;
    static public readonly string GuiName = "Confirmation_go";
    //初始化界面
    void Awake()
    {
        // Wired once in Awake, so reusing the dialog does not stack listeners.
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
        RoomTemplate ro = RoomD.Instance.GetRoomTemplate(myEventNode.myEventId);
        myText.text      = ro.Desc;
        EventTemplate et = EventD.Instance.GetEventTemplate(myEventNode.myEventId);
        // Only All exposes the toggles; Main or Escort shows just that panel, and any other value
        // hides everything, which leads to a None selection.
        Common.TeamType ft = et.FleetType;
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
            // Both fleets start selected when the event allows either fleet.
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

        RefreshTeam();
    }

    private void RefreshTeam()
    {
        Player                      player     = Global.MainMeManager.MainPlayer;
        // Availability comes from which panels are active in the hierarchy, and the toggle states
        // only matter when both panels are shown.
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
                    // With neither toggle on, the method returns before the fuel update, so the
                    // fuel text keeps its last value.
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
            // The total for both fleets is the sum of the two separate fuel costs.
            myOilText.text = (player.CalcMoveFuelCost(player.MyShipsEscortNode, myEventNode) + player.CalcMoveFuelCost(player.MyShipsNode, myEventNode)).ToString();
        }
    }
    //出航
    private void OnSureClick()
    {
        // Rejects clicks that come too soon after the dialog was set up.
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
        // Main ships are counted from myRoles and escort ships from myGuardRoles; the selected
        // total must be non-zero to launch.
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

        // Stores the chosen team type on the player, then asks it to move toward the event node
        // and closes this dialog.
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
