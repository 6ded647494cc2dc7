/*
 * Fleet screen that shows either the main or the guard fleet's roles, their total fuel cost and
 * the player's resources, with buttons for repair, formation, transfer and instructions.
 * SetRoleInfo subscribes to player and per-role events, and OnDisable removes those subscriptions.
 * Every event funnels into RefreshRoleInfo, which restarts a coroutine that waits 0.1 seconds
 * before redrawing, so a burst of events causes a single redraw. roleActiveType, switched by the
 * two fleet buttons, decides which role list the redraw and the repair act on. Open also starts
 * guide steps, and Close saves all game data, so every path that leaves through Close persists
 * state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Common;


namespace ClientLogic
{
    public class MyRoleInfo : BaseGui
    {
        /// <summary>
        /// Key used with GuiManager to open this window.
        /// </summary>
        public static readonly string GuiName = "MyRoleInfo";

        /// <summary>
        /// Static handle to the live window. It is set in Awake and OnEnable and cleared in
        /// OnDestroy, so it is null once the window is destroyed.
        /// </summary>
        public static MyRoleInfo myInstance;
        public Button myReturnBtn;
        public Button myFormationBtn;
        public Button myRepairBtn;

        public Text myCostText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;

        public Text myRoleGroupName;

        public Button myRoleBtn;
        public Button myGuardRoleBtn;
        public Button myReturnRoleInfoBtn;
        public Button myRoleTransferBtn;
        public Button myInstructionsBtn;

        public GameObject mySelectMain;
        public GameObject mySelectGuard;
        public GameObject myNewRoleTransferGo;
        public GameObject myNewRoleInfoGo;
        public GameObject myNewtMainGo;
        public GameObject myNewGuardGo;

        /// <summary>
        /// Fleet currently shown. The screen starts on the guard fleet until OnClickRole switches
        /// it.
        /// </summary>
        private RoleActiveType roleActiveType = RoleActiveType.Guard;

        /// <summary>
        /// Row widgets, found including inactive ones so hidden rows can be reused when the role
        /// count grows.
        /// </summary>
        MyRoleInfoItem[] myRoleInfoItems;

        /// <summary>
        /// Handle of the pending delayed redraw, used to cancel it before starting another or on
        /// disable.
        /// </summary>
        private UnityEngine.Coroutine myRefreshCoroutine;

        void Awake()
        {
            myInstance = this;
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myFormationBtn.onClick.AddListener(OnFormationReturn);
            myRepairBtn.onClick.AddListener(OnClickRepair);
            myRoleBtn.onClick.AddListener(OnClickRole);
            myGuardRoleBtn.onClick.AddListener(OnClickGuardRole);
            myReturnRoleInfoBtn.onClick.AddListener(OnClickReturnRoleInfo);
            myRoleTransferBtn.onClick.AddListener(OnClickRoleTransfer);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);

            // Passing true includes inactive children, since RefreshRoleInfoImp hides unused rows
            // and they must still be found.
            myRoleInfoItems = GetComponentsInChildren<MyRoleInfoItem>(true);
        }

        private void OnDestroy()
        {
            myInstance = null;
        }

        void OnEnable()
        {
            myInstance = this;
        }

        /// <summary>
        /// Also opens PlayAudioFleet, which OnClickReturn closes again. The equip guide check runs
        /// on its own; the repair guide takes priority over FormGuide01, which is shown only when
        /// the repair guide is not started.
        /// </summary>
        public override void Open()
        {
            base.Open();
            GuiManager.Instance.Open(PlayAudioFleet.GuiName);

            var sp = Global.MainMeManager.MainPlayer;
            RefreshNewSign();

            if (sp.isCompletedGroupGuide("OperateGuide02") && sp.CanEquipGuide())
            {
                Guide.ShowGuide("EquipGuide03");
            }

            if (sp.CanGuideRepair() && Common.GuideD.Instance.TryGuide("MaintainGuide12"))
            {
                Guide.ShowGuide("MaintainGuide12", () =>
                {
                    Common.GuideD.Instance.CompletedGuide("MaintainGuide12");
                });
            }
            else if (sp.isCompletedGroupGuide("MaintainGuideFirst"))
            {
                Guide.ShowGuide("FormGuide01");
            }
        }

        /// <summary>
        /// Shows dialog 100165 only after the EquipGuide group is completed; otherwise nothing
        /// happens.
        /// </summary>
        public void TriggerGuideRepairDialog()
        {
            Common.Player p = Global.MainMeManager.MainPlayer;
            if (p.isCompletedGroupGuide("EquipGuide"))
            {
                NotifyDialogManager dialog_gui = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
                dialog_gui.SetDialog(100165);
            }
        }
        /// <summary>
        /// Chains four guide steps: each next step is started from the previous one's completion
        /// callback. Only MaintainGuide02 and FormGuide04 are marked completed here.
        /// </summary>
        public void GuideRepair()
        {
            Guide.ShowGuide("MaintainGuide02", null,
                () =>
                {
                    Common.GuideD.Instance.CompletedGuide("MaintainGuide02");
                    
                    Guide.ShowGuide("FormGuide02", null,
                            () =>
                            {
                                Guide.ShowGuide("FormGuide03", null,
                                    () =>
                                    {
                                        Guide.ShowGuide("FormGuide04", null,
                                            () =>
                                            {
                                                Common.GuideD.Instance.CompletedGuide("FormGuide04");
                                            });
                                    });
                            });
                });
        }
        /// <summary>
        /// Removes the handlers added by SetRoleInfo from the player and from every role in both
        /// fleets, then cancels any pending redraw.
        /// </summary>
        void OnDisable()
        {
            Common.Player sp = Global.MainMeManager.Player;
            if (sp != null)
            {
                sp.OnRoleUpdated -= OnRoleInfoUpdated;
                sp.OnItemUpdated -= OnRoleItemUpdated;
                List<Role> roles = sp.myRoles;
                foreach (var role in roles)
                {
                    role.OnHpUpdated -= OnRoleInfoHpUpdated;
                    role.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                    role.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                }
                roles = sp.myGuardRoles;
                foreach (var role in roles)
                {
                    role.OnHpUpdated -= OnRoleInfoHpUpdated;
                    role.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                    role.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                }
            }
            if (myRefreshCoroutine != null)
            {
                StopCoroutine(myRefreshCoroutine);
            }
        }

        

        /// <summary>
        /// Each handler is removed before being added, so calling this repeatedly leaves exactly
        /// one subscription per event instead of stacking duplicates. Ends with an immediate
        /// refresh.
        /// </summary>
        public void SetRoleInfo()
        {
            Common.Player sp = Global.MainMeManager.Player;
            sp.OnRoleUpdated -= OnRoleInfoUpdated;
            sp.OnRoleUpdated += OnRoleInfoUpdated;
            sp.OnItemUpdated -= OnRoleItemUpdated;
            sp.OnItemUpdated += OnRoleItemUpdated;

            List<Role> roles = sp.myRoles;
            foreach (var role in roles)
            {
                role.OnHpUpdated -= OnRoleInfoHpUpdated;
                role.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                role.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                role.OnHpUpdated += OnRoleInfoHpUpdated;
                role.OnEquipUpdated += OnRoleInfoEquipUpdated;
                role.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
            }
            roles = sp.myGuardRoles;
            foreach (var role in roles)
            {
                role.OnHpUpdated -= OnRoleInfoHpUpdated;
                role.OnEquipUpdated -= OnRoleInfoEquipUpdated;
                role.OnAmmoUpdated -= OnRoleInfoAmmoUpdated;
                role.OnHpUpdated += OnRoleInfoHpUpdated;
                role.OnEquipUpdated += OnRoleInfoEquipUpdated;
                role.OnAmmoUpdated += OnRoleInfoAmmoUpdated;
            }

            RefreshRoleInfo(true);
        }

        /// <summary>
        /// Unity's overloaded equality makes this == null true after the component is destroyed, so
        /// a role event reaching a destroyed window only logs and returns.
        /// </summary>
        void OnRoleInfoHpUpdated()
        {
            if (this == null || gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoHpUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }
        void OnRoleInfoAmmoUpdated()
        {
            if (this == null || gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoAmmoUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }
        void OnRoleInfoEquipUpdated()
        {
            if (this == null || gameObject == null)
            {
                LogUtils.Info(" OnRoleInfoEquipUpdated本对象不存在 ");
                return;
            }
            RefreshRoleInfo(true);
        }

        void OnClickInstructions()
        {
            var wnd = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            wnd.SetMyInstructions("Fleet1");
        }

        /// <summary>
        /// Unity cannot start a coroutine on an inactive object, so that case returns first.
        /// Stopping the previous coroutine before starting a new one is what merges rapid events
        /// into one redraw.
        /// </summary>
        void RefreshRoleInfo(bool force = false)
        {
            if (gameObject == null)
            {
                LogUtils.Info(" 本对象不存在 ");
                return;
            }
            if (!gameObject.activeInHierarchy)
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

        /// <summary>
        /// The 0.1 second wait is the window in which further refresh requests replace this one.
        /// </summary>
        IEnumerator RefreshRoleInfoImp(bool force = false)
        {

            yield return new WaitForSeconds(0.1f);
            if (gameObject == null)
            {
                LogUtils.Info(" 对象不存在 ");
                yield return 0;
            }
            if (!gameObject.activeInHierarchy)
            {
                yield return 0;
            }


            MeManager meInstance = Global.MeManager1;
            Common.Player sp = meInstance.Player;
            // Chosen by roleActiveType at redraw time, so switching fleets and then refreshing
            // shows the other list.
            var target = roleActiveType == RoleActiveType.Main ? sp.myRoles : sp.myGuardRoles;
            int myRoleInfoItemsCount = myRoleInfoItems.Length;
            int cost = 0;


            myRoleGroupName.text = roleActiveType == RoleActiveType.Main ? "主力舰队" : "护卫舰队";

            // Rows beyond the role count are hidden, and roles beyond the row count are neither
            // shown nor counted. For example, 6 rows and 4 roles show rows 0 to 3, hide rows 4 and
            // 5, and cost sums the FuelCost of those 4 roles.
            for (int i = 0; i < myRoleInfoItemsCount; ++i)
            {
                MyRoleInfoItem info = myRoleInfoItems[i];
                if (i < target.Count)
                {
                    Role role = target[i];
                    GameObjectD.MySetActive(info.gameObject, true);
                    info.SetRole(role, roleActiveType);
                    cost += role.FuelCost;
                }
                else
                {
                    GameObjectD.MySetActive(info.gameObject, false);
                }
            }

            myCostText.text = string.Format("油耗 {0}", cost);

            myOilText.text = string.Format("{0}", sp.GetPropertyAmountDesc(Const.OIL_CLASS_ID));
            myBombText.text = string.Format("{0}", sp.GetPropertyAmountDesc(Const.BOMB_CLASS_ID));
            myIronText.text = string.Format("{0}", sp.GetPropertyAmountDesc(Const.IRON_CLASS_ID));
            myAluminumText.text = string.Format("{0}", sp.GetPropertyAmountDesc(Const.ALUMINUM_CLASS_ID));

            // Exactly one of the two selection markers is active, matching the fleet being shown.
            GameObjectD.MySetActive(mySelectMain, roleActiveType == RoleActiveType.Main);
            GameObjectD.MySetActive(mySelectGuard, roleActiveType == RoleActiveType.Guard);

            RefreshNewSign();
        }

        /// <summary>
        /// The info badge is shown when either fleet has new info; the main and guard badges follow
        /// their own flags.
        /// </summary>
        void RefreshNewSign()
        {
            var mySelf = Global.MainMeManager.MainPlayer;
            bool newRoleMainInfo = mySelf.HasNewRoleMainInfo();
            bool newRoleGuardInfo = mySelf.HasNewRoleGuardInfo();
            GameObjectD.MySetActive(myNewRoleTransferGo, mySelf.HasNewRoleTransfer());
            GameObjectD.MySetActive(myNewRoleInfoGo, newRoleMainInfo || newRoleGuardInfo);
            GameObjectD.MySetActive(myNewtMainGo, newRoleMainInfo);
            GameObjectD.MySetActive(myNewGuardGo, newRoleGuardInfo);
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
        /// After closing, returns to MainGui unless the player is in chapter mode, in which case it
        /// only refreshes the already open ChapterGui's new-role flag.
        /// </summary>
        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Close(PlayAudioFleet.GuiName);
            if (!Global.MainMeManager.MainPlayer.IsChapterRole)
            {
                GuiManager.Instance.Open(MainGui.GuiName);
            }
            else
            {
                var gui = GuiManager.Instance.GetGui(ChapterGui.GuiName) as ChapterGui;
                gui.RefreshNewRoleFlag();
            }
        }

        /// <summary>
        /// Checks resources in order: failing repair shows the steel message, upgraded to the steel
        /// and ammo message when supply also fails; failing only supply shows the ammo message.
        /// Either case returns before any cost is computed.
        /// </summary>
        void OnClickRepair()
        {
            MeManager meInstance = Global.MeManager1;
            Common.Player sp = meInstance.Player;
            var target = roleActiveType == RoleActiveType.Main ? sp.myRoles : sp.myGuardRoles;
            string notify = string.Empty;

            if (!Formula.CAN_REPAIR(target))
            {
                notify = string.Format("钢铁资源已耗尽，可到教程关卡获取少量钢铁\n" +
                "也可前往资源航线提取已获得的钢铁\n" +
                "是否前往？");

                if (!Formula.CAN_SUPPLY(target)) 
                {
                    notify = string.Format("钢铁和弹药资源已耗尽，可到教程关卡获取少量钢铁和弹药\n" +
                    "也可前往资源航线提取已获得的钢铁和弹药\n" +
                    "是否前往？");
                }


                MessageBoxResource.ShowMsg(notify, this);
                return;
            }

            if (!Formula.CAN_SUPPLY(target))
            {
                notify = string.Format("弹药资源已耗尽，可到教程关卡获取少量弹药\n" +
                "也可前往资源航线提取已获得的弹药\n" +
                "是否前往？");
                MessageBoxResource.ShowMsg(notify, this);
                return;
            }
            int notGuideMailRepairCost = 0;
            int notGuideMailSupplyCost = 0;
            // Costs are summed at click time, before any recall dialog, so the confirmation shows
            // the amounts as they were when the button was pressed.
            foreach (var role in target)
            {
                notGuideMailRepairCost += Formula.GET_ROLE_REPAIR_AMOUNT(role);
                notGuideMailSupplyCost += Formula.GET_ROLE_SUPPLY_AMOUNT(role);
            }

            notify = string.Empty;
            // The ammo line begins with a newline, so when the repair cost is 0 the notice starts
            // with a blank line. With repair 30 and supply 0, only the steel line is produced.
            if (notGuideMailRepairCost > 0) 
            {
                notify += string.Format("消耗钢铁 {0}", notGuideMailRepairCost);
            }
            if (notGuideMailSupplyCost > 0)
            {
                notify += string.Format("\n消耗弹药 {0}", notGuideMailSupplyCost);
            }

            bool isInHome = true;
            int fuelHomeCost = 0;
            isInHome = sp.IsInHome(roleActiveType);
            if (roleActiveType == RoleActiveType.Main)
            {
                // Recall fuel is the fleet's per-unit return cost times its fuel total; for
                // example, 2 × 50 gives 100.
                fuelHomeCost = sp.MyMainToHomeCost * sp.CalcFuelCost(sp.myRoles);
            }
            else if (roleActiveType == RoleActiveType.Guard)
            {
                fuelHomeCost = sp.MyEscortToHomeCost * sp.CalcFuelCost(sp.myGuardRoles);
            }
            // A fleet away from home must be recalled first. On confirmation it ships home, shows
            // the cost notice and then repairs and supplies every role; the cancel callback does
            // nothing.
            if (!isInHome)
            {
                string msg = string.Format("维修舰队需要先将该舰队召回，一共消耗：\n" +
                        "{0} 燃油\n" +
                        "{1} 弹药\n" +
                        "{2} 钢铁\n\n" +
                        "是否召回并维修？", fuelHomeCost, notGuideMailSupplyCost, notGuideMailRepairCost);
                MessageBox.ShowMsg(msg, () =>
                {
                    sp.ShipToHome(roleActiveType);
                    if (!string.IsNullOrEmpty(notify))
                    {
                        SystemNotify.ShowNotify(notify);
                    }
                    foreach (var role in target)
                    {
                        Formula.ROLE_REPAIR(role);
                        Formula.ROLE_SUPPLY(role);
                    }

                }, () =>
                {
                });
            }
            else
            {
                if (!string.IsNullOrEmpty(notify))
                {
                    SystemNotify.ShowNotify(notify);
                }
                foreach (var role in target)
                {
                    Formula.ROLE_REPAIR(role);
                    Formula.ROLE_SUPPLY(role);
                }
            }
        }

        /// <summary>
        /// Opens the formation window, makes sure it is active and fills it before closing this
        /// one.
        /// </summary>
        void OnFormationReturn()
        {
            MyRoleFormation wnd = GuiManager.Instance.Open(MyRoleFormation.GuiName) as MyRoleFormation;
            GameObjectD.MySetActive(wnd.gameObject, true);
            wnd.SetRoleInFormation();
            Close();
        }

        /// <summary>
        /// Saves all game data on every close, including the return, formation and transfer paths.
        /// </summary>
        public override void Close()
        {
            base.Close();
            MyGameSaveD.Instance.SaveAllData();
        }

        /// <summary>
        /// Switches to the main fleet and redraws immediately; OnClickGuardRole does the same for
        /// the guard fleet.
        /// </summary>
        void OnClickRole()
        {
            roleActiveType = RoleActiveType.Main;
            RefreshRoleInfo(true);
        }

        void OnClickGuardRole()
        {
            roleActiveType = RoleActiveType.Guard;
            RefreshRoleInfo(true);
        }

        void OnClickReturnRoleInfo()
        {
        }
        /// <summary>
        /// Closes (and therefore saves) before opening the transfer window and filling it.
        /// </summary>
        void OnClickRoleTransfer()
        {
            Close();
            MyRoleTransfer wnd = GuiManager.Instance.Open(MyRoleTransfer.GuiName) as MyRoleTransfer;
            GameObjectD.MySetActive(wnd.gameObject, true);

            wnd.SetRoleInTransfer();
        }
    }



}
