/*
 * Runs the fleet-transfer panel: a looping vertical list of the player's transfer ships laid out
 * five per row, plus resource counters, new-item markers and buttons to the info, formation and
 * instructions panels. SetRoleInTransfer subscribes to the player's OnRoleUpdated and starts
 * RefreshTransferInfo. That method updates the counters, sizes the list by row count and re-queues
 * itself through JobManager while the panel stays active. Each pass calls RefreshItem, which
 * repaints row items only when IsItemChanged sees different visible rows or a changed ship count,
 * unless a role update forces it. Closing saves all game data, and OnDisable drops the event
 * subscription.
 */
using Common;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using ClientLogic;

namespace ClientLogic
{
    /**
    * 我的舰队界面，中间面板
    **/
    public class MyRoleTransfer:BaseGui
    {
        /// <summary>
        /// Name under which GuiManager opens and finds this panel.
        /// </summary>
        public static readonly string GuiName = "RoleTransfer";
        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;
        /// <summary>
        /// 信息
        /// </summary>
        public Text myMoneyText;

        public Button myRoleInfoBtn;
        public Button myRoleTransferBtn;
        public Button myFormationBtn;
        public Button myInstructionsBtn;

        public GameObject myNewRoleTransferGo;

        public GameObject myNewRoleInfoGo;

        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;
        //滚动数组
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        //列表数据个数
        private int myRolesCount;
        //列数，每一行items数
        private int perColCount = 5;
        //存储当前显示的item(Roles.Index)
        private List<int> myItemIndexs = new List<int>();

        /// <summary>
        /// Opening the panel also opens the fleet audio GUI; OnClickReturn closes it again.
        /// </summary>
        public override void Open()
        {
            base.Open();
            GuiManager.Instance.Open(PlayAudioFleet.GuiName);
        }

        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myRoleInfoBtn.onClick.AddListener(OnClickRoleInfo);
            myRoleTransferBtn.onClick.AddListener(OnClickRoleTransfer);
            myFormationBtn.onClick.AddListener(OnClickFormation);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public void SetRoleInTransfer()
        {
            // Removing the handler before adding it keeps a single handler when SetRoleInTransfer
            // is called more than once.
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= OnRoleUpdated;
            Global.MainMeManager.MainPlayer.OnRoleUpdated += OnRoleUpdated;
            RefreshTransferInfo();
        }

        void OnDisable()
        {
            // The handler is dropped while hidden, so SetRoleInTransfer must run again to resume
            // live updates.
            Global.MainMeManager.MainPlayer.OnRoleUpdated -= OnRoleUpdated;
        }

        private void RefreshTransferInfo(bool force = false)
        {
            //被覆盖则不显示
            if (!gameObject.activeInHierarchy) {
                return;
            }
            // Without a list component the method returns before the counters, so they stay
            // unchanged too.
            if (loopVerticalScrollRect == null)
            {
                return;
            }
            //我的舰队
            Common.Player player = Global.MainMeManager.MainPlayer;

            //资源
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Gold));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Oil));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Bomb));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Iron));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Aluminium));

            //列表数据个数
            List<Role> list = player.GetTransferRoles();
            int count = list.Count;
            // Rows are rounded up: 12 ships give 11/5+1 = 3 rows. Zero ships give -1/5+1 = 1,
            // because integer division truncates toward zero, which leaves one row of empty slots.
            int rowCount = (count - 1) / perColCount + 1;
            // RefillCells runs only when the row count differs, not on every pass.
            if (loopVerticalScrollRect.totalCount != rowCount)
            {
                loopVerticalScrollRect.totalCount = rowCount;
                loopVerticalScrollRect.RefillCells();
            }
            //调用代码刷新列表
            RefreshItem(force);

            GameObjectD.MySetActive(myNewRoleTransferGo, player.HasNewRoleTransfer());
            GameObjectD.MySetActive(myNewRoleInfoGo, player.HasNewRoleMainInfo() || player.HasNewRoleGuardInfo());

            // Re-queues this method through JobManager with 0.1f, unforced. The chain ends once a
            // pass finds the panel inactive and returns before reaching here.
            JobManager.Instance.AddJobEventHandler(0.1f, delegate { RefreshTransferInfo();});
        }

        //刷新每页，判断全通过，则返回false
        private bool IsItemChanged()
        {
            // Rescans the row objects and compares their myIndex values, position by position,
            // with the indices stored at the last detected change.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool flag = false;
            int count1 = myItemIndexs.Count;
            int count2 = myScrollIndexCallback1s.Length;
            List<int> temps = new List<int>();
            //temps = 新的itemIndex, myItemIndexs = 老的myItemIndex
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                temps.Add(myScrollIndexCallback1.myIndex);
                // A position is compared only if the old list had one. Extra new rows are caught
                // by the count check below.
                if (count1 > i && myItemIndexs[i] != temps[i])
                {
                    flag = true;
                }
                i++;
            }
            // A different number of rows counts as a change and replaces the stored indices at
            // once.
            if (count1 != count2)
            {
                myItemIndexs = temps;
                return true;
            }
            List<Role> list = Global.MainMeManager.MainPlayer.GetTransferRoles();
            int num = list.Count;
            // A changed ship count also reports a change, for example 11 ships becoming 10 while
            // the same rows stay visible.
            if (myRolesCount != num)
            {
                myRolesCount = num;
                return true;
            }
            if (flag)
            {
                myItemIndexs = temps;
            }
            return flag;
        }

        //刷新item
        private void RefreshItem(bool force = false)
        {
            //如果item不变化，则不刷新，为了效率
            if (!force && !IsItemChanged())
            {
                return;
            }
            // The array is fetched again because a forced call skips IsItemChanged, which is where
            // it is otherwise refreshed.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            //列表数据
            List<Role> list = Global.MainMeManager.MainPlayer.GetTransferRoles();
            int count = list.Count;
            MyRoleTransferItem roleTransferItem;
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                // Each row must hold at least perColCount item components, since slots 0 to 4 are
                // indexed directly.
                var roleTransferItems = myScrollIndexCallback1.GetComponentsInChildren<MyRoleTransferItem>(true);
                //每行显示的横向item个数
                for (int j = 0; j < perColCount; j++)
                {
                    //当前的items和索引值index
                    int index = myScrollIndexCallback1.myIndex * perColCount + j;
                    roleTransferItem = roleTransferItems[j];
                    // Every slot is activated. Slots past the end get a null role, which hides
                    // their button instead.
                    GameObjectD.MySetActive(roleTransferItem.gameObject, true);
                    //只要索引在index内,则刷新显示
                    if (index < count)
                    {
                        roleTransferItem.SetRole(list[index]);
                    }
                    else
                    {
                        roleTransferItem.SetRole(null);
                    }
                }
            }
        }


        /// <summary>
        /// 返回主界面
        /// </summary>
        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Close(PlayAudioFleet.GuiName);
            // Outside chapter context the main GUI reopens. Inside it, the already-open chapter
            // GUI only refreshes its new-ship flag.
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

        /// <summary>
        /// 显示我的舰队信息
        /// </summary>
        void OnClickRoleInfo()
        {
            // Switching tabs closes this panel first, which also saves data, before opening and
            // filling the target panel.
            Close();
            MyRoleInfo myRoleInfo = GuiManager.Instance.Open(MyRoleInfo.GuiName) as MyRoleInfo;
            GameObjectD.MySetActive(myRoleInfo.gameObject, true);
            myRoleInfo.SetRoleInfo();
        }

        void OnClickRoleTransfer()
        {
        }

        void OnClickFormation()
        {
            Close();
            MyRoleFormation myRoleFormation = GuiManager.Instance.Open(MyRoleFormation.GuiName) as MyRoleFormation;
            GameObjectD.MySetActive(myRoleFormation.gameObject, true);
            myRoleFormation.SetRoleInFormation();
        }

        void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            // Passes this panel's instruction key to the instructions GUI.
            myInstructions.SetMyInstructions("Fleet3");
        }

        public override void Close()
        {
            base.Close();
            // Every close, including tab switches, writes all save data.
            MyGameSaveD.Instance.SaveAllData();
        }

        private void OnRoleUpdated() {
            // Role updates force a full repaint even when the visible rows are unchanged.
            RefreshTransferInfo(true);
        }
    }
}
