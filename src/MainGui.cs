/*
 * Runs the main harbour menu. Start wires each button to a method that opens another screen, and
 * most of those methods then close this one. OnEnable runs every time the menu is shown: it may
 * start guides, toggles the "new" markers and writes the current sea area. SetRoleInfo subscribes
 * to player and role events. Every such event goes through RefreshRoleInfo, which restarts a short
 * delayed coroutine, so a burst of updates collapses into one pass that shows as many info items
 * as the player has roles.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using ClientLogic;

/// <summary>
/// Extends BaseGui: Open and Close come from it, and GuiManager opens and closes this screen by
/// GuiName.
/// </summary>
public class MainGui : BaseGui
{
    /// <summary>
    /// Key for GuiManager.Instance.Open and Close; MainPortInfo.OnClickReturn reopens this menu
    /// with it.
    /// </summary>
    public static readonly string GuiName = "MainGui";

    /// <summary>
    /// Assigned in the Inspector. Start calls AddListener on each one, so an unassigned button
    /// throws at that call and the listeners after it are never added.
    /// </summary>
    public Button EnterCombatBtn;
    public Button OpenRoleGuiBtn;
    public Button OpenEquipGuiBtn;
    public Button QuitGuiBtn;
    public Button OpenShopGuiBtn;
    public Button OpenAutoBtn;
    public Button OpenSettingBtn;
    public Button OpenHandBookBtn;  
    public Button myInstructionsBtn;
    public Text myLocationText;

    /// <summary>
    /// Marker objects that OnEnable switches on or off from the player's "has new" checks.
    /// </summary>
    public GameObject EnterCombatGo;
    public GameObject RoleGuiGo;
    public GameObject RouteGo;
    public GameObject ShopGuiGo;

    /// <summary>
    /// Filled in Start, including inactive children, so hidden items can be shown again;
    /// RefreshRoleInfoImp reads it, so SetRoleInfo must not run before Start.
    /// </summary>
    private MainPortInfoItem[] myMainPortInfoItems;
    private MainPortInfoGuard[] myMainPortInfoGuards;
    private int myMainChapter = 0;
    private int mySubChapter = 0;
    /// <summary>
    /// Handle of the pending delayed refresh, kept so that a newer refresh can stop it.
    /// </summary>
    private UnityEngine.Coroutine myRefreshCoroutine = null;


    public override void Open()
    {
        base.Open();
        // The audio screens are closed after base.Open so that none stays up over the menu.
        GuiManager.Instance.Close(PlayAudioGui.GuiName);
        GuiManager.Instance.Close(PlayAudioShop.GuiName);
        GuiManager.Instance.Close(PlayAudioFleet.GuiName);
    }

    void Start()
    {
        EnterCombatBtn.onClick.AddListener(EnterCombat);
        OpenEquipGuiBtn.onClick.AddListener(OpenMyEquipInfo);
        OpenShopGuiBtn.onClick.AddListener(OpenMyShopInfo);
        OpenRoleGuiBtn.onClick.AddListener(OpenMyRoleInfo);
        QuitGuiBtn.onClick.AddListener(OnQuitClick);
        OpenAutoBtn.onClick.AddListener(OpenAutoGUI);
        OpenSettingBtn.onClick.AddListener(OpenSettingGUI);
        myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        OpenHandBookBtn.onClick.AddListener(OpenHandBookGUI);
        myMainPortInfoItems = this.GetComponentsInChildren<MainPortInfoItem>(true);
        // The dialog is shown only while this guide step is still eligible.
        if (Guide.CanShowGuide("OperateGuide01"))
        {
            NotifyDialogManager.ShowDialog(100101, true);
        }
    }

    private void OnClickInstructions()
    {
        MyInstructions go = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
        go.SetMyInstructions("Game1");
    }

    private void OpenHandBookGUI()
    {
        MyHandBook go = GuiManager.Instance.Open(MyHandBook.GuiName) as MyHandBook;
        go.SetMyHandBook();
    }

    /// <summary>
    /// Chooses the combat screen from the player's combatUIType. Any other value opens nothing, but
    /// this menu still closes.
    /// </summary>
    public void EnterCombat()
    {
        CombatUIType type = Global.MainMeManager.MainPlayer.combatUIType;
        if (type == CombatUIType.STEP)
        {
            BaseGui gui = GuiManager.Instance.Open(ChapterContent.GuiName);
            // The returned screen is activated before SetChapterContent fills it.
            GameObjectD.MySetActive(gui.gameObject, true);
            (gui as ChapterContent).SetChapterContent();
        }
        else if (type == CombatUIType.INSTANCE)
        {
            // OpenEctypeGUi opens EctypeGui and also calls Close itself.
            OpenEctypeGUi();
        }
        else if (type == CombatUIType.TUTORIAL)
        {
            GuiManager.Instance.Open(TutorialGui.GuiName);
        }
        this.Close();
    }

    /// <summary>
    /// Each handler is removed before it is added, so calling this repeatedly leaves exactly one
    /// subscription per event. Both flagship roles and escort roles are covered, then one refresh
    /// is requested.
    /// </summary>
    public void SetRoleInfo()
    {
        Player me = Global.MainMeManager.Player;
        me.OnRoleUpdated -= OnRoleInfoUpdated;
        me.OnRoleUpdated += OnRoleInfoUpdated;
        me.OnItemUpdated -= OnRoleItemUpdated;
        me.OnItemUpdated += OnRoleItemUpdated;
        List<Role> roleListA = me.myRoles;
        foreach (Role roleA in roleListA)
        {
            roleA.OnHpUpdated -= OnRoleInfoHpUpdated;
            roleA.OnEquipUpdated -= OnRoleInfoEquipUpdated;
            roleA.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;

            roleA.OnHpUpdated += OnRoleInfoHpUpdated;
            roleA.OnEquipUpdated += OnRoleInfoEquipUpdated;
            roleA.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
        }
        List<Role> roleListB = me.myGuardRoles;
        foreach (Role roleB in roleListB)
        {
            roleB.OnHpUpdated -= OnRoleInfoHpUpdated;
            roleB.OnEquipUpdated -= OnRoleInfoEquipUpdated;
            roleB.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;

            roleB.OnHpUpdated += OnRoleInfoHpUpdated;
            roleB.OnEquipUpdated += OnRoleInfoEquipUpdated;
            roleB.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
        }
        RefreshRoleInfo(true);
    }

    void OnRoleInfoHpUpdated()
    {
        // Unity's overloaded == makes this true once the component is destroyed while the event
        // still holds the delegate, so the refresh is skipped instead of touching a dead object.
        if (this == null || this.gameObject == null)
        {
            LogUtils.Info(" OnRoleInfoHpUpdated本对象不存在 ");
            return;
        }
        RefreshRoleInfo(true);
    }

    void OnRoleInfoAmmoUpdated()
    {
        if (this == null || this.gameObject == null)
        {
            LogUtils.Info(" OnRoleInfoAmmoUpdated本对象不存在 ");
            return;
        }
        RefreshRoleInfo(true);
    }

    void OnRoleInfoEquipUpdated()
    {
        if (this == null || this.gameObject == null)
        {
            LogUtils.Info(" OnRoleInfoEquipUpdated本对象不存在 ");
            return;
        }
        RefreshRoleInfo(true);
    }

    /// <summary>
    /// Refresh is skipped while the menu is inactive, because Unity will not start a coroutine on
    /// an inactive object. Stopping the previous coroutine debounces updates: an HP event and then
    /// an ammo event 0.05 s apart give one refresh, 0.1 s after the second.
    /// </summary>
    void RefreshRoleInfo(bool force = false)
    {
        if (this == null || this.gameObject == null)
        {
            LogUtils.Info(" 本对象不存在 ");
            return;
        }
        if (!this.gameObject.activeInHierarchy)
        {
            LogUtils.Info(" 本对象未激活 ");
            return;
        }
        if (myRefreshCoroutine != null)
        {
            StopCoroutine(myRefreshCoroutine);
        }
        myRefreshCoroutine = StartCoroutine(RefreshRoleInfoImp(force));
    }

    private IEnumerator RefreshRoleInfoImp(bool force = false)
    {
        // The 0.1 s wait is the debounce window.
        yield return new WaitForSeconds(0.1f);
        if (this.gameObject == null)
        {
            LogUtils.Info(" 对象不存在 ");
            yield return 0;
        }

        if (!this.gameObject.activeInHierarchy)
        {
            yield return 0;
        }
        Player me = Global.MeManager1.Player;
        List<Role> roleList = me.myRoles;

        int myMainPortInfoItemsCount = myMainPortInfoItems.Length;

        // Item i is shown when there is a role i and hidden otherwise: 4 items and 2 roles show
        // items 0 and 1 and hide 2 and 3. Items are only activated here; no role data is passed to
        // them.
        for (int i = 0; i < myMainPortInfoItemsCount; i++)
        {
            MainPortInfoItem MainPortInfoItem = myMainPortInfoItems[i];

            if (i < roleList.Count)
            {
                Role role = roleList[i];
                GameObjectD.MySetActive(MainPortInfoItem.gameObject, true);
            }
            else
            {
                GameObjectD.MySetActive(MainPortInfoItem.gameObject, false);
            }
        }
        RefreshNewSign();
    }

    private void RefreshNewSign()
    {
        Player me = Global.MainMeManager.MainPlayer;
    }

    void OnRoleInfoUpdated()
    {
        RefreshRoleInfo(true);
    }

    void OnRoleItemUpdated()
    {
        RefreshRoleInfo(true);
    }

    /// <summary>
    /// Null-safe text setter, so an unassigned Text field is simply skipped.
    /// </summary>
    void SetTextContent(Text target, String content)
    {
        if (target != null)
        {
            target.text = content;
        }
    }

    void OnEnable()
    {
        // Runs on every show, so guides and markers reflect the player's state at that moment.
        Player me = Global.MainMeManager.MainPlayer;

        if (me.CanGuideRoute())
        {
            NotifyDialogManager uI = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
            uI.SetDialog(100185, true);
        }
        if (me.isCompletedGroupGuide("EquipGuide"))
            Guide.ShowGuide("MaintainGuide01", null, null, true);

        if (me.CanGuideRepair())
            Guide.ShowGuide("MaintainGuide11", null, null, true);

        GameObjectD.MySetActive(RouteGo, me.HasNewRoute());
        // The combat marker lights up for a new chapter or for at least one tutorial sign.
        GameObjectD.MySetActive(EnterCombatGo, me.HasNewChapter || me.GetSignTutorial().Count > 0);
        GameObjectD.MySetActive(ShopGuiGo, me.HasNewShopRole());
        GameObjectD.MySetActive(RoleGuiGo, me.HasNewRoleInfo());

        // Main and sub chapter 3 and 2 produce "当前海域 3 - 2".
        SetTextContent(myLocationText, string.Format("当前海域 {0} - {1}", me.MainChapter, me.SubChapter));
    }

    public void OpenEctypeGUi()
    {
        GuiManager.Instance.Open(EctypeGui.GuiName);
        this.Close();
    }

    public void OpenAutoGUI()
    {
        // The route screen is activated and filled before this menu closes.
        MyRoute go = GuiManager.Instance.Open(MyRoute.GuiName) as MyRoute;
        GameObjectD.MySetActive(go.gameObject, true);
        go.SetRoute();

        Close();
    }

    public void OpenSettingGUI()
    {
        // Settings opens on top; this menu stays open.
        SettingsGui go = (ClientLogic.SettingsGui)GuiManager.Instance.Open(SettingsGui.GuiName);
        go.ShowModelSet(true);
    }

    //打开人物信息界面
    void OpenMyRoleInfo()
    {
        MyRoleInfo go = GuiManager.Instance.Open(MyRoleInfo.GuiName) as MyRoleInfo;
        GameObjectD.MySetActive(go.gameObject, true);
        go.SetRoleInfo();
        // MainPortInfo.OnClickReturn reads this same flag: when it is false it reopens MainGui
        // instead of refreshing ChapterGui.
        Global.MainMeManager.MainPlayer.IsChapterRole = false;

        Close();
    }

    //打开装备界面
    void OpenMyEquipInfo()
    {
        BaseGui go = GuiManager.Instance.Open(MyEquip.GuiName) as BaseGui;
        GameObjectD.MySetActive(go.gameObject, true);
        (go as MyEquip).SetMyEquip();

        Close();
    }

    //打开商店装备界面
    void OpenMyShopEquipInfo()
    {
        BaseGui go = GuiManager.Instance.Open(MyShopEquip.GuiName) as BaseGui;
        GameObjectD.MySetActive(go.gameObject, true);
        (go as MyShopEquip).SetMyShopEquip();
        Close();
    }
    //打开商店角色界面
    void OpenMyShopRoleInfo()
    {
        BaseGui go = GuiManager.Instance.Open(MyShopRole.GuiName) as BaseGui;
        GameObjectD.MySetActive(go.gameObject, true);
        (go as MyShopRole).SetMyShopRole();
        Close();
    }
    //打开商店界面
    void OpenMyShopInfo()
    {
        // Chooses the role shop or the equipment shop from IsShopRole; both helpers already close
        // this menu before the Close below.
        if (Global.MainMeManager.Player.IsShopRole)
        {
            OpenMyShopRoleInfo();
        }
        else
        {
            OpenMyShopEquipInfo();
        }
        Close();
    }

    void OnQuitClick()
    {
        // Confirming saves all data before Application.Quit; the empty cancel delegate just
        // dismisses the box.
        MessageBox.ShowMsg("你确认要退出吗？", delegate ()
        {
            MyGameSaveD.Instance.SaveAllData();
            Application.Quit();
        }, delegate ()
        {
        });
    }

}
