/*
 * Runs the fleet formation screen. It shows the current main or guard team, the resource totals,
 * and a scrolling grid of backup roles that fit the active team type. Backup roles go through the
 * filter fields set by the select panel, then the sort chosen by the toggles. CalcBackupRoles
 * rebuilds that list on every refresh, and the grid is filled row by row, perColCount roles per
 * row. SetRoleInFormation subscribes to role updates and starts a refresh that schedules itself
 * again every 0.1 seconds while the object stays active. Closing the screen saves all game data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Common;
using System;

namespace ClientLogic
{
    public class MyRoleFormation : BaseGui
    {
        public static readonly string GuiName = "MyRoleFormation";

        public Button myReturnBtn;
        public GameObject myCurrentTeam;
        public UnityEngine.UI.LoopVerticalScrollRect loopVerticalScrollRect;
        public Button myRoleBtn;
        public Button myGuardRoleBtn;
        public Button myReturnRoleInfoBtn;

        public Button myRoleTransferBtn;
        public Button myFormationBtn;

        public Button myInstructionsBtn;

        public GameObject mySelectMain;
        public GameObject mySelectGuard;

        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;

        public GameObject myNewRoleTransferGo;
        public GameObject myNewRoleInfoGo;

        public Button myToggleOpen;
        public UnityEngine.UI.Toggle myToggleType;
        public UnityEngine.UI.Toggle myToggleRare;
        public UnityEngine.UI.Toggle myToggleAttack;
        public UnityEngine.UI.Toggle myToggleHp;
        public UnityEngine.UI.Toggle myToggleDefense;
        public UnityEngine.UI.Toggle myToggleMove;
        public UnityEngine.UI.Toggle myToggleHitrate;
        public UnityEngine.UI.Toggle myToggleDodge;
        public UnityEngine.UI.Toggle myToggleLevel;
        public UnityEngine.UI.Toggle myToggleStars;
        public GameObject myTogglePanel;

        /// <summary>
        /// Row cells found under the scroll rect; refetched on every check because the loop scroll
        /// recycles and reorders them.
        /// </summary>
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        private MyRoleFormationItem[] myCurrentRoleFormationItems;
        /// <summary>
        /// Backup role count seen at the last change check; a difference forces the grid to redraw.
        /// </summary>
        private int myBackupRolesCount;
        /// <summary>
        /// Number of role items per grid row; both the row count and each item's list index are
        /// derived from it.
        /// </summary>
        private int perColCount = 5;
        /// <summary>
        /// Row indices the cells showed at the last check, kept in child order and compared against
        /// the current cells to detect scrolling.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        /// <summary>
        /// Which team is being edited; it decides which current roles are shown and which backup
        /// roles are eligible.
        /// </summary>
        private RoleActiveType roleActiveType = RoleActiveType.Guard;
        /// <summary>
        /// The toggle whose stat drives SortRole; ascendingOrder gives its direction.
        /// </summary>
        private UnityEngine.UI.Toggle mySelectToggle;
        bool ascendingOrder;
        public Button mySelectOpen;
        public GameObject mySelectPanel;

        /// <summary>
        /// Filter values set by the select panel; the None values and myRoleType 0 disable that
        /// filter.
        /// </summary>
        public MyRoleRare myRoleRare = MyRoleRare.MyRoleRare_None;
        public MyRoleNation myRoleNation = MyRoleNation.MyRoleNation_None;
        public int myRoleType = 0; //RoleType

        private void Awake()
        {
            // Includes inactive children so every fixed team slot is found even if hidden.
            myCurrentRoleFormationItems = myCurrentTeam.GetComponentsInChildren<MyRoleFormationItem>(true);
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myRoleBtn.onClick.AddListener(OnClickRole);
            myGuardRoleBtn.onClick.AddListener(OnClickGuardRole);
            myReturnRoleInfoBtn.onClick.AddListener(OnClickReturnRoleInfo);
            myRoleTransferBtn.onClick.AddListener(OnClickRoleTransfer);
            myFormationBtn.onClick.AddListener(OnClickRoleFormation);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
            myToggleOpen.onClick.AddListener(OnClickToggleOpen);
            // Each toggle passes itself to the shared handler so it can tell whether the same sort
            // key was picked again.
            myToggleType.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleType, value); });
            myToggleRare.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleRare, value); });
            myToggleAttack.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleAttack, value); });
            myToggleHp.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleHp, value); });
            myToggleDefense.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleDefense, value); });
            myToggleMove.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleMove, value); });
            myToggleHitrate.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleHitrate, value); });
            myToggleDodge.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleDodge, value); });
            myToggleLevel.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleLevel, value); });
            myToggleStars.onValueChanged.AddListener((bool value) => { onToggleValueChanged(myToggleStars, value); });
            // The default sort is by type, descending.
            mySelectToggle = myToggleType;
            ascendingOrder = false;

            mySelectOpen.onClick.AddListener(OnClickSelect);
        }

        public void SetMyFormation()
        {
            RefreshBasic();
            RefreshInfo(true);
        }

        private void RefreshBasic()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            //加载指挥官队列
            List<Common.RoleTemplate> allRoleTemplates = Common.RoleDataD.Instance.GetAllFormation();
            List<int> myRoleIds = new List<int>();
            foreach (Common.RoleTemplate template in allRoleTemplates)
            {
                if (player.HasRole(template.ClassID))
                    myRoleIds.Add(template.ClassID);
            }
        }

        /// <summary>
        /// Redraws the backup grid and reschedules itself every 0.1 seconds. The loop ends when the
        /// object is inactive or the select panel is open; closing the panel restarts it through
        /// OnClickSelect.
        /// </summary>
        private void RefreshInfo(bool force = false)
        {
            if (!this.gameObject.activeInHierarchy)
                return;
            if (mySelectPanel.activeInHierarchy )
                return;
            int totalCount = CalcBackupRoles().Count;
            // Rounds up to whole rows, e.g. 12 roles give 11/5+1 = 3 rows; 0 roles give (-1)/5 = 0
            // in C# integer division, plus 1, so one empty row.
            int rows = (totalCount - 1) / perColCount + 1;

            if (loopVerticalScrollRect == null)
                return;
            // The cells are refilled only when the row count changes, so the scroll position
            // survives ordinary refreshes.
            if (loopVerticalScrollRect.totalCount != rows)
            {
                loopVerticalScrollRect.totalCount = rows;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);
            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) =>
            {
                RefreshInfo();
            });
        }

        private void OnDisable()
        {
            // Pairs with the subscription in SetRoleInFormation so a hidden screen no longer
            // redraws on role updates.
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= OnRoleUpdated;
        }

        private void onToggleValueChanged(UnityEngine.UI.Toggle toggle, bool isOn)
        {
            // Only the switch-on event acts. Picking the already selected toggle flips the
            // direction, and picking a new one resets it to descending; the grid then scrolls back
            // to the top and redraws.
            if (isOn)
            {
                if (mySelectToggle == toggle)
                    ascendingOrder = !ascendingOrder;
                else
                {
                    mySelectToggle = toggle;
                    ascendingOrder = false;
                }
                loopVerticalScrollRect.SrollToCell(0, 1);
                RefreshFormationInfo(true);
                GameObjectD.MySetActive(myTogglePanel, false);

            }
        }

        private void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Fleet2");
        }

        private void OnClickToggleOpen()
        {
            GameObjectD.MySetActive(myTogglePanel, true);
        }

        private List<Role> SortRole(List<Role> list)
        {
            // The input list is copied so the player's backup list keeps its own order.
            List<Role> newList = new List<Role>();
            foreach (Role role in list)
                newList.Add(role);
            newList.Sort((Role a, Role b) =>
            {
                // Id is the fallback key when no toggle branch matches.
                int aValue = a.Id;
                int bValue = b.Id;

                if (myToggleType == mySelectToggle)
                {
                    aValue = a.Rtype;
                    bValue = b.Rtype;
                }
                else if (myToggleRare == mySelectToggle)
                {
                    aValue = (int)a.Rare;
                    bValue = (int)b.Rare;
                }
                else if (myToggleAttack == mySelectToggle)
                {
                    aValue = a.GetAttack();
                    bValue = b.GetAttack();
                }
                else if (myToggleHp == mySelectToggle)
                {
                    aValue = a.Hp;
                    bValue = b.Hp;
                }
                else if (myToggleDefense == mySelectToggle)
                {
                    aValue = a.Defend;
                    bValue = b.Defend;
                }
                else if (myToggleMove == mySelectToggle)
                {
                    aValue = a.Move;
                    bValue = b.Move;
                }
                else if (myToggleHitrate == mySelectToggle)
                {
                    aValue = a.HitRate;
                    bValue = b.HitRate;
                }
                else if (myToggleDodge == mySelectToggle)
                {
                    aValue = a.Dodge;
                    bValue = b.Dodge;
                }
                else if (myToggleStars == mySelectToggle)
                {//章节数
                    aValue = a.MainChapter;
                    bValue = b.MainChapter;
                }
                else if (myToggleLevel == mySelectToggle)
                {
                    aValue = a.Level;
                    bValue = b.Level;
                }

                // The default is descending: a Level sort with ascendingOrder false puts level 10
                // before level 3.
                if (ascendingOrder)
                    return aValue.CompareTo(bValue);
                else
                    return -aValue.CompareTo(bValue);
            });
            return newList;
        }


        private void RefreshNewSign()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            bool mainNew = player.HasNewRoleMainInfo();
            bool guardNew = player.HasNewRoleGuardInfo();
            GameObjectD.MySetActive(myNewRoleTransferGo, player.HasNewRoleTransfer());
            // The role info badge shows when either the main or the guard team has new info.
            GameObjectD.MySetActive(myNewRoleInfoGo, mainNew || guardNew);
        }

        /// <summary>
        /// Fills the fixed team slots in order and hides slots past the list's end; a null owner is
        /// passed to these items, unlike the grid items.
        /// </summary>
        private void SetRoleItem(MyRoleFormationItem[] items, List<Role> list)
        {
            int itemCount = items.Length;
            MyRoleFormationItem item;
            for (int i = 0; i < itemCount; ++i)
            {
                item = items[i];
                if (i < list.Count)
                {
                    GameObjectD.MySetActive(item.gameObject, true);
                    item.SetRole(null, list[i], roleActiveType);
                }
                else
                {
                    GameObjectD.MySetActive(item.gameObject, false);
                }
            }
        }

        /// <summary>
        /// Same polling redraw as RefreshInfo, but it also redraws the current team, the resource
        /// texts and the Main/Guard selection markers. It has no select-panel guard.
        /// </summary>
        private void RefreshFormationInfo(bool force = false)
        {
            if (!this.gameObject.activeInHierarchy)
                return;

            if (loopVerticalScrollRect == null)
                return;
            Common.Player player = Global.MainMeManager.MainPlayer;
            // Main shows the player's main roles; any other type shows the guard roles.
            List<Role> currentRoles = roleActiveType == RoleActiveType.Main ? player.myRoles : player.myGuardRoles;
            SetRoleItem(myCurrentRoleFormationItems, currentRoles);
            //资源
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(RolePropertyId.Guangyin));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(RolePropertyId.Equip3));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(RolePropertyId.Equip4));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(RolePropertyId.Equip5));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(RolePropertyId.Equip6));

            //加载未编队指挥官队列
            List<Role> backupTemplates = CalcBackupRoles();
            int totalCount = backupTemplates.Count;
            int rows = (totalCount - 1) / perColCount + 1;

            if (loopVerticalScrollRect.totalCount != rows)
            {
                loopVerticalScrollRect.totalCount = rows;
                loopVerticalScrollRect.RefillCells();
            }

            RefreshItem(force);
            GameObjectD.MySetActive(mySelectMain, roleActiveType == RoleActiveType.Main);
            GameObjectD.MySetActive(mySelectGuard, roleActiveType == RoleActiveType.Guard);
            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) =>
            {
                RefreshFormationInfo();
            });

        }

        /// <summary>
        /// Reports whether the grid needs a redraw. It returns true when the number of cells
        /// changed, when the backup role count changed, or when any cell now shows a different row
        /// index than last time. The saved indices are updated when the cell count changes or a row
        /// index changed.
        /// </summary>
        bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool isChanged = false;
            int itemIndexCount = myItemIndexs.Count;
            int callbackCount = myScrollIndexCallback1s.Length;
            List<int> currentItemIndexs = new List<int>();
            foreach (ScrollIndexCallback1 scrollIndexCallback1 in myScrollIndexCallback1s)
            {
                currentItemIndexs.Add(scrollIndexCallback1.myIndex);
                // Only positions that existed in the saved list are compared; a longer cell list
                // is caught by the count check below.
                if (itemIndexCount > i && myItemIndexs[i] != currentItemIndexs[i])
                    isChanged = true;
                ++i;
            }

            if (itemIndexCount != callbackCount)
            {
                myItemIndexs = currentItemIndexs;
                return true;
            }

            //当仓库单位有变动时刷新
            List<Role> backupTemplates = CalcBackupRoles();
            if (myBackupRolesCount != backupTemplates.Count)
            {
                myBackupRolesCount = backupTemplates.Count;
                return true;
            }

            if (isChanged)
                myItemIndexs = currentItemIndexs;
            return isChanged;
        }

        /// <summary>
        /// Unless forced, it skips work when IsItemChanged finds nothing new.
        /// </summary>
        private void RefreshItem(bool force = false)
        {
            if (!force && !IsItemChanged())
                return;
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);

            //指挥官队列
            List<Role> backupTemplates = CalcBackupRoles();
            int totalCount = backupTemplates.Count;

            foreach (ScrollIndexCallback1 scrollIndexCallback1 in myScrollIndexCallback1s)
            {
                // Each row cell is expected to hold at least perColCount items, since they are
                // indexed by column below.
                MyRoleFormationItem[] myRoleFormationItems = scrollIndexCallback1.GetComponentsInChildren<MyRoleFormationItem>(true);
                for (int c = 0; c < perColCount; ++c)
                {
                    // A cell's row index and column give the flat list index, e.g. row 2, column 3
                    // gives 2*5+3 = 13.
                    int currentIndex = scrollIndexCallback1.myIndex * perColCount + c;
                    MyRoleFormationItem myRoleFormationItem = myRoleFormationItems[c];
                    GameObjectD.MySetActive(myRoleFormationItem.gameObject, true);
                    if (currentIndex < totalCount)
                    {
                        myRoleFormationItem.SetRole(this, backupTemplates[currentIndex], roleActiveType);
                    }
                    else
                    {
                        // Slots past the list end stay active but are given a null role.
                        myRoleFormationItem.SetRole(null, null, roleActiveType);
                    }

                }

            }
        }

        /// <summary>
        /// Returns the formation templates that pass the type, nation and rarity filters; a filter
        /// at 0 or None lets every value through, so with no filters set every template is kept.
        /// </summary>
        private List<Common.RoleTemplate> GetRoleTemplateBySort()
        {
            List<Common.RoleTemplate> lists = Common.RoleDataD.Instance.GetAllFormation();
            List<Common.RoleTemplate> retList = new List<Common.RoleTemplate>();
            foreach (Common.RoleTemplate roleTemplate in lists)
            {
                if (myRoleType != roleTemplate.Rtype && myRoleType != 0)
                {
                    continue;
                }

                if (myRoleNation != roleTemplate.Nation && myRoleNation != MyRoleNation.MyRoleNation_None )
                {
                    continue;
                }

                if (myRoleRare != roleTemplate.Rare && myRoleRare != MyRoleRare.MyRoleRare_None)
                {
                    continue;
                }

                retList.Add(roleTemplate);
            }

            return retList;
        }

        /// <summary>
        /// The fleet audio GUI is opened together with this screen and closed again in
        /// OnClickReturn.
        /// </summary>
        public override void Open()
        {
        base.Open ();	
        GuiManager.Instance.Open (PlayAudioFleet.GuiName);
        }

        public void SetRoleInFormation()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            // Removing before adding keeps exactly one subscription even if this is called
            // repeatedly.
            player.OnRoleUpdated -= OnRoleUpdated;
            player.OnRoleUpdated += OnRoleUpdated;
            RefreshNewSign();
            RefreshFormationInfo(true);

            //检查教学状态
            if (player.isCompletedGroupGuide("MaintainGuideFirst"))
            {
                // Three guide steps are chained through their callbacks, and FormGuide04 is marked
                // complete after the last one finishes.
                Guide.ShowGuide("FormGuide02", null, () => { Guide.ShowGuide("FormGuide03", null, () => { Guide.ShowGuide("FormGuide04", null, () => { Common.GuideD.Instance.CompletedGuide("FormGuide04"); }, true); }, true); }, true);
            }
        }

        //计算当前队伍可用的库存单位
        private List<Role> CalcBackupRoles()
        {
            List<Role> list = new List<Role>();
            List<Role> templates = Global.MainMeManager.MainPlayer.myBackupRoles;
            List<Common.RoleTemplate> selected = GetRoleTemplateBySort();

            foreach (Role role in templates)
            {
                if (!selected.Contains(role.RoleTemplate))
                    continue;
                Common.TeamType teamType = role.TeamType;
                if (roleActiveType == RoleActiveType.Main)
                {
                    if (teamType == Common.TeamType.All || teamType == Common.TeamType.Main)
                        list.Add(role);
                }
                else if (roleActiveType == RoleActiveType.Guard)
                {
                    if (teamType == Common.TeamType.All || teamType == Common.TeamType.Escort)
                        list.Add(role);
                }
            }
            list = SortRole(list);
            return list;
        }

        /// <summary>
        /// The drag handlers pass pointer events to the scroll rect so drags that start on items
        /// still scroll the grid.
        /// </summary>
        public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
                loopVerticalScrollRect.OnBeginDrag(eventData);
        }

        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
                loopVerticalScrollRect.OnDrag(eventData);
        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
                loopVerticalScrollRect.OnEndDrag(eventData);
        }

        private void OnClickReturn()
        {
            Close();

            GuiManager.Instance.Close(PlayAudioFleet.GuiName);

            // The main GUI is reopened only outside chapter mode; in chapter mode the chapter
            // GUI's new-role flag is refreshed instead.
            if (!Global.MainMeManager.MainPlayer.IsChapterRole)
            {
                GuiManager.Instance.Open(MainGui.GuiName);
            }
            else
            {
                ChapterGui chapterGui = GuiManager.Instance.GetGui(ChapterGui.GuiName) as ChapterGui;
                chapterGui.RefreshNewRoleFlag();
            }
        }

        private void OnClickRole()
        {
            // The forced redraw also rebuilds the backup list for the new team type, since
            // CalcBackupRoles reads roleActiveType.
            roleActiveType = RoleActiveType.Main;
            RefreshFormationInfo(true);
        }

        private void OnClickGuardRole()
        {
            roleActiveType = RoleActiveType.Guard;
            RefreshFormationInfo(true);
        }

        public override void Close()
        {
            base.Close();
            // Every close path saves, including leaving for role info or role transfer.
            MyGameSaveD.Instance.SaveAllData();
        }

        private void OnRoleUpdated()
        {
            RefreshFormationInfo(true);
        }

        private void OpenMyRoleInfo()
        {
            MyRoleInfo myRoleInfo = GuiManager.Instance.Open(MyRoleInfo.GuiName) as MyRoleInfo;
            GameObjectD.MySetActive(myRoleInfo.gameObject, true);
            myRoleInfo.SetRoleInfo();
        }

        private void OnClickSelect()
        {
            // The panel is toggled. On opening, the select component gets this screen so it can
            // set the filter fields. On closing, the backup grid is redrawn with those filters,
            // which also restarts the RefreshInfo loop that stopped while the panel was open.
            GameObjectD.MySetActive(mySelectPanel, !mySelectPanel.activeInHierarchy);
            if (mySelectPanel.activeInHierarchy)
            {
                MyRoleFormationSelect myRoleFormationSelect = mySelectPanel.GetComponentInChildren<MyRoleFormationSelect>();
                myRoleFormationSelect.SetSelect(this);
            }
            else
            {
                RefreshInfo(true);
            }
        }

        private void OnClickReturnRoleInfo()
        {
            // This screen closes first, which also saves, before the role info screen opens.
            Close();
            OpenMyRoleInfo();
        }

        private void OnClickRoleTransfer()
        {
            Close();

            MyRoleTransfer myRoleTransfer = GuiManager.Instance.Open(MyRoleTransfer.GuiName) as MyRoleTransfer;
            GameObjectD.MySetActive(myRoleTransfer.gameObject, true);
            myRoleTransfer.SetRoleInTransfer();
        }

        private void OnClickRoleFormation()
        {

        }
    }

}
