/*
 * Lets the player pick which backup roles escort a route, and shows the route's expected yield.
 * `SetRouteFormation` stores the route template, filters and sorts the player's backup roles into
 * `mySelectRoles`, then draws two areas. The assigned team slots are drawn from the player's route
 * roles. The roster is a recycled vertical scroll list with five role cards per row.
 * `RefreshFormationInfo` re-runs itself every 0.1 seconds while the panel is active, so scroll
 * recycling and team changes show up without explicit events. The sort toggles rebuild the roster,
 * and `OnRoleUpdated` rebuilds both areas. Start records a start time for the route and closes the
 * panel, and closing saves game data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using UnityEngine.UI;
using LitJson;

namespace ClientLogic
{
    public class MyRouteFormation : BaseGui
    {
        public static readonly string GuiName = "RouteFormation";

        public Button myReturnBtn;
        public Button myStartBtn;
        public GameObject myCurrentTeam;
        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Text myChapterText;
        public Text myRoleTypeACount;
        public Text myRoleTypeAType;
        public Text myRoleTypeABonus;
        public Image myRoleTypeAImage;
        public GameObject myRoleType;
        public GameObject myRoleExp;
        public Text myRoleTypeBCount;
        public Text myRoleTypeBType;
        public Text myRoleTypeBBonus;
        public Image myRoleTypeBImage;
        public Text myExpBonus;
        public Image myRoleTypeExpImage;
        public Button myInstructionsBtn;
        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;
        public Button myToggleOpen;
        public Toggle myToggleType;
        public Toggle myToggleRare;
        public Toggle myToggleAttack;
        public Toggle myToggleHp;
        public Toggle myToggleDefense;
        public Toggle myToggleMove;
        public Toggle myToggleHitrate;
        public Toggle myToggleDodge;
        public Toggle myToggleLevel;
        public GameObject myTogglePanel;

        /// <summary>
        /// Cell components found under the scroll rect; both `IsItemChanged` and `RefreshItem`
        /// fetch them again on each call, because cells are recycled.
        /// </summary>
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        /// <summary>
        /// Fixed team slots, collected once in `Awake`, inactive ones included.
        /// </summary>
        private MyRouteFormationItem[] myCurrentRoleFormationItems;
        /// <summary>
        /// Size of `mySelectRoles` at the last change check; when it differs, the check forces a
        /// redraw of the roster cards.
        /// </summary>
        private int myBackupRolesCount = 0;

        /// <summary>
        /// Row index held by each scroll cell at the last check, compared in order to detect that
        /// cells were recycled to other rows.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();

        /// <summary>
        /// Roles per scroll row; `RefreshItem` indexes this many `MyRouteFormationItem` children in
        /// every cell, so each cell prefab must hold at least five.
        /// </summary>
        private int perColCount = 5;

        /// <summary>
        /// Backup roles allowed on this route, already sorted; the roster rows index straight into
        /// this list.
        /// </summary>
        private List<Role> mySelectRoles = new List<Role>();

        private RouteTemplate myRouteTemplate;

        /// <summary>
        /// Current sort key (which toggle) and direction; `Awake` starts them as role type,
        /// descending.
        /// </summary>
        private Toggle mySelectToggle;
        private bool ascendingOrder;

        private void Awake()
        {
            myCurrentRoleFormationItems = myCurrentTeam.GetComponentsInChildren<MyRouteFormationItem>(true);
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myStartBtn.onClick.AddListener(OnClickStart);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
            myToggleOpen.onClick.AddListener(OnClickToggleOpen);
            // Each lambda passes its own toggle, so the shared handler can tell which sort key was
            // picked.
            myToggleType.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleType, value); });
            myToggleRare.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleRare, value); });
            myToggleAttack.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleAttack, value); });
            myToggleHp.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleHp, value); });
            myToggleDefense.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleDefense, value); });
            myToggleMove.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleMove, value); });
            myToggleHitrate.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleHitrate, value); });
            myToggleDodge.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleDodge, value); });
            myToggleLevel.onValueChanged.AddListener((value) => { onToggleValueChanged(myToggleLevel, value); });
            mySelectToggle = myToggleType;
            ascendingOrder = false;
        }

        public void SetRouteFormation(RouteTemplate routeTemplate)
        {
            myRouteTemplate = routeTemplate;

            Player meManager = Global.MainMeManager.MainPlayer;
            // Removing the handler before adding it keeps a single subscription when this is
            // called again for another route.
            meManager.OnRoleUpdated -= OnRoleUpdated;
            meManager.OnRoleUpdated += OnRoleUpdated;

            // The template must already be assigned, because the filter reads its `Resource` list.
            CalcSelectRoles();

            RefreshFormationInfo(true);

            if (meManager.CanGuideRoute())
            {
                NotifyDialogManager notifyDialogManager = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
                notifyDialogManager.SetDialog(100190, true);
            }
        }

        private void OnDisable()
        {
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= OnRoleUpdated;
        }

        private void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Route2");
        }

        private void OnClickToggleOpen()
        {
            GameObjectD.MySetActive(myTogglePanel, true);
        }

        private void onToggleValueChanged(Toggle toggle, bool isOn)
        {
            // Only a toggle turning on acts; turning off is ignored. Picking the current key flips
            // the direction, so starting from type/descending, turning type on sorts ascending. A
            // new key starts descending.
            if (isOn)
            {
                if (mySelectToggle == toggle)
                {
                    ascendingOrder = !ascendingOrder;
                }
                else
                {
                    mySelectToggle = toggle;
                    ascendingOrder = false;
                }
                CalcSelectRoles();
                // The order has changed, so the list jumps back to the first row before being
                // redrawn.
                loopVerticalScrollRect.SrollToCell(0, 1f);
                RefreshFormationInfo(true);
                GameObjectD.MySetActive(myTogglePanel, false);
            }
        }

        /// <summary>
        /// Sorts a copy by the stat of the selected toggle, falling back to `Id` when no toggle
        /// matches. `List.Sort` is not stable, so roles with equal keys may change order between
        /// sorts.
        /// </summary>
        private List<Role> SortRole(List<Role> list)
        {
            List<Role> t = new List<Role>();
            foreach (Role role in list)
            {
                t.Add(role);
            }
            t.Sort(delegate(Role a, Role b)
            {
                int result = a.Id;
                int result2 = b.Id;
                if (myToggleType == mySelectToggle)
                {
                    result = a.Rtype;
                    result2 = b.Rtype;
                }
                else if (myToggleRare == mySelectToggle)
                {
                    result = (int)a.Rare;
                    result2 = (int)b.Rare;
                }
                else if (myToggleAttack == mySelectToggle)
                {
                    result = a.GetAttack();
                    result2 = b.GetAttack();
                }
                else if (myToggleHp == mySelectToggle)
                {
                    result = a.Hp;
                    result2 = b.Hp;
                }
                else if (myToggleDefense == mySelectToggle)
                {
                    result = a.Defend;
                    result2 = b.Defend;
                }
                else if (myToggleMove == mySelectToggle)
                {
                    result = a.Move;
                    result2 = b.Move;
                }
                else if (myToggleHitrate == mySelectToggle)
                {
                    result = a.HitRate;
                    result2 = b.HitRate;
                }
                else if (myToggleDodge == mySelectToggle)
                {
                    result = a.Dodge;
                    result2 = b.Dodge;
                }
                else if (myToggleLevel == mySelectToggle)
                {
                    result = a.Level;
                    result2 = b.Level;
                }

                if (ascendingOrder)
                {
                    return result.CompareTo(result2);
                }
                // Negation gives descending order: levels 3 and 7 compare to -1, negated to 1, so
                // the level 7 role comes first.
                return -result.CompareTo(result2);
            });
            return t;
        }

        /// <summary>
        /// Fills one slot per role in order and hides the slots beyond the list count, rather than
        /// emptying them.
        /// </summary>
        private void SetRoleItem(MyRouteFormationItem[] items, List<Role> list)
        {
            for (int i = 0; i < items.Length; i++)
            {
                MyRouteFormationItem itm = items[i];
                if (i < list.Count)
                {
                    GameObjectD.MySetActive(itm.gameObject, true);
                    itm.SetRole(myRouteTemplate, list[i]);
                }
                else
                {
                    GameObjectD.MySetActive(itm.gameObject, false);
                }
            }
        }

        private void RefreshFormationInfo(bool force = false)
        {
            // Returning here also skips the reschedule at the end, which is what ends the
            // 0.1-second polling once the panel is hidden.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            if (loopVerticalScrollRect == null)
            {
                return;
            }

            List<Role> meRoles = Global.MeManager1.Player.GetRouteRoleById(myRouteTemplate.RouteID);

            SetRoleItem(myCurrentRoleFormationItems, meRoles);
            RefreshBasic();

            int allListCount = mySelectRoles.Count;
            // Rounds up to whole rows: 12 roles give 11 / 5 + 1 = 3 rows. With 0 roles, -1 / 5
            // truncates to 0, giving 1 row of empty cards.
            int cellCount = (allListCount - 1) / perColCount + 1;
            // Row count and refill change only when the number of rows changes, because
            // `RefillCells(0)` rebuilds the cells from the first row.
            if (loopVerticalScrollRect.totalCount != cellCount)
            {
                loopVerticalScrollRect.totalCount = cellCount;
                loopVerticalScrollRect.RefillCells(0);
            }
            // Callers pass `force`, while the timed calls pass nothing, so the periodic pass
            // redraws cards only when `IsItemChanged` reports a change.
            RefreshItem(force);
            // Schedules the next pass. Every call adds its own follow-up, and each pass keeps
            // rescheduling while the panel stays active.
            JobManager.Instance.AddJobEventHandler(0.1f, delegate(JobManager.JobEventInfo ob) { RefreshFormationInfo(); });
        }

        private void RefreshBasic()
        {
            SetTextContent(myChapterText, myRouteTemplate.Name);

            List<List<int>> Resource = myRouteTemplate.Resource;
            Player player = Global.MainMeManager.MainPlayer;

            // Each `Resource` entry is used as [role type id, icon id, rate per role]. With two
            // entries, each type shows matching roles × rate: 3 roles at rate 10 show 30.
            // Otherwise the experience panel is driven by the first entry alone.
            if (Resource.Count == 2)
            {
                GameObjectD.MySetActive(myRoleType.gameObject, true);
                GameObjectD.MySetActive(myRoleExp.gameObject, false);

                List<int> itm = Resource[0];
                int roleCount = player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]);
                RoleTypeTemplate roleTypeTemplate = RoleDataD.Instance.GetRoleTypeTemplate(itm[0]);
                SetTextContent(myRoleTypeAType, string.Format("{0}", roleTypeTemplate.Name));
                SetTextContent(myRoleTypeACount, string.Format("{0}", roleCount));
                SetTextContent(myRoleTypeABonus, string.Format("{0}", roleCount * itm[2]));
                myRoleTypeAImage.sprite = Resources.Load<Sprite>("sprite/item/item_" + itm[1]);

                itm = Resource[1];
                roleCount = player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]);
                roleTypeTemplate = RoleDataD.Instance.GetRoleTypeTemplate(itm[0]);
                SetTextContent(myRoleTypeBType, string.Format("{0}", roleTypeTemplate.Name));
                SetTextContent(myRoleTypeBCount, string.Format("{0}", roleCount));
                SetTextContent(myRoleTypeBBonus, string.Format("{0}", roleCount * itm[2]));
                myRoleTypeBImage.sprite = Resources.Load<Sprite>("sprite/item/item_" + itm[1]);

            }
            else
            {
                GameObjectD.MySetActive(myRoleType.gameObject, false);
                GameObjectD.MySetActive(myRoleExp.gameObject, true);

                List<int> itm = Resource[0];
                int roleCount = player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]);
                // Clamping the count to 1 means the experience figure is the rate itself once any
                // matching role is on the route, and 0 when none is.
                if(roleCount > 0)
                {
                    roleCount = 1;
                }

                SetTextContent(myExpBonus, string.Format("{0}", roleCount * itm[2]));
            }

            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.MONEY_CLASS_ID));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.OIL_CLASS_ID));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.BOMB_CLASS_ID));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.IRON_CLASS_ID));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(Const.ALUMINUM_CLASS_ID));
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Reports whether the visible cells now map to other rows than last time, or whether the
        /// roster size changed. In each case it records the new state, so the next poll compares
        /// against it.
        /// </summary>
        private bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool isChanged = false;
            int backupIndexListCount = myItemIndexs.Count;
            int indexCount = myScrollIndexCallback1s.Length;
            List<int> indexList = new List<int>();
            foreach (var cell in myScrollIndexCallback1s)
            {
                indexList.Add(cell.myIndex);
                // Positions are compared only where the old list has an entry; a change in length
                // is handled just below.
                if (backupIndexListCount > i && myItemIndexs[i] != indexList[i])
                {
                    isChanged = true;
                }
                i++;
            }

            // A change in cell count stores the new indices and returns at once, before the roster
            // size is checked.
            if (backupIndexListCount != indexCount)
            {
                myItemIndexs = indexList;
                return true;
            }
            int mySelectRolesCount = mySelectRoles.Count;
            // Here only the role count is updated; the index list is left as it was.
            if (myBackupRolesCount != mySelectRolesCount)
            {
                myBackupRolesCount = mySelectRolesCount;
                return true;
            }

            if (isChanged)
            {
                myItemIndexs = indexList;
            }
            return isChanged;
        }

        /// <summary>
        /// Redraws every visible roster cell unless nothing changed and no force was asked.
        /// </summary>
        private void RefreshItem(bool force = false)
        {
            if (!force && !IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int selectRolesCount = mySelectRoles.Count;
            foreach (var cell in myScrollIndexCallback1s)
            {
                MyRouteFormationItem[] items = cell.GetComponentsInChildren<MyRouteFormationItem>(true);
                for (int i = 0; i < perColCount; i++)
                {
                    // Row 2, slot 3 maps to role 2 × 5 + 3 = 13 in `mySelectRoles`.
                    int index = cell.myIndex * perColCount + i;

                    MyRouteFormationItem itm = items[i];
                    GameObjectD.MySetActive(itm.gameObject, true);
                    if (index < selectRolesCount)
                    {
                        itm.SetRole(myRouteTemplate, mySelectRoles[index]);
                    }
                    else
                    {
                        // Slots past the end of the roster stay active but get a null role, which
                        // hides their card button.
                        itm.SetRole(myRouteTemplate, null);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds `mySelectRoles` from the player's backup roles, keeping those whose role type
        /// matches a `Resource` entry, then sorts them.
        /// </summary>
        private void CalcSelectRoles()
        {
            List<Role> meRoles = Global.MainMeManager.MainPlayer.myBackupRoles;
            mySelectRoles.Clear();

            List<List<int>> Resource = myRouteTemplate.Resource;
            List<int> roleTypeIds = new List<int>();
            bool isAll = false;
            foreach (List<int> itm in Resource)
            {
                // A type id of -1 admits every backup role. The `break` means entries after it are
                // never read.
                if (itm[0] == -1)
                {
                    isAll = true;
                    break;
                }
                roleTypeIds.Add(itm[0]);
            }
            foreach (Role role in meRoles)
            {
                if (isAll)
                {
                    mySelectRoles.Add(role);
                }
                else
                {
                    // A role's type class comes from its role template's `Rtype` looked up as a
                    // role type template.
                    RoleTemplate template = RoleDataD.Instance.GetRoleTemplate(role.Id);
                    RoleTypeTemplate roleType = RoleDataD.Instance.GetRoleTypeTemplate(template.Rtype);
                    if (roleTypeIds.Contains(roleType.ClassID))
                    {
                        mySelectRoles.Add(role);
                    }
                }
            }

            // The filtered list is replaced by the sorted copy, not sorted in place.
            mySelectRoles = SortRole(mySelectRoles);
        }

        private void OnClickReturn()
        {
            Close();
        }

        private void OnClickStart()
        {
            Player player = Global.MeManager1.Player;
            List<Role> roles = player.GetRouteRoleById(myRouteTemplate.RouteID);
            // With no role on the route, the start is refused and a notice shows for 3 seconds.
            if (roles.Count <= 0)
            {
                SystemNotify systemNotify = GuiManager.Instance.Open(SystemNotify.GuiName) as SystemNotify;
                GameObjectD.MySetActive(systemNotify.gameObject, true);
                systemNotify.SetSystemNotify("请选择护航舰队", 3f);
            }
            else
            {
                // Stores the current local time in ticks against this route, then closes.
                player.AddRouteTime(myRouteTemplate.RouteID, DateTime.Now.Ticks);

                Close();
            }
        }

        public override void Close()
        {
            base.Close();
            // Game data is saved after every close, whether from return or from a successful
            // start.
            MyGameSaveD.Instance.SaveAllData();
        }

        private void OnRoleUpdated()
        {
            // Forced so both the team slots and the roster are redrawn from the updated roles.
            CalcSelectRoles();
            RefreshFormationInfo(true);
        }
    }
}
