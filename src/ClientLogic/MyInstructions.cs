/*
 * Drives a two-level help screen. First-level groups fill a recycling scroll list with one group
 * per row. The buttons under mySecondHeadGo show the second-level heads of the current group, and
 * a text and optional picture show the chosen entry. SetMyInstructions opens at the entry found by
 * an alias, SetFirstHeadIndex switches group and selects its first entry, and the buttons switch
 * entries within the group. The list re-checks itself through JobManager callbacks.
 * myRefreshJobRunning keeps at most one such callback pending, and rows are refilled only when
 * forced or when the visible indices change. Closing saves all game data.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using System;

namespace ClientLogic
{
    public class MyInstructions : BaseGui
    {
        public static readonly string GuiName = "Instructions";

        public Button myReturnBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;
        public GameObject mySecondHeadGo;
        public Text myInstructionText;
        public Image myPicture;

        private List<int> myItemIndexs = new List<int>();
        private MyInstructionsItem[] myInstructionsItem;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;

        //当前页的头
        private int myFirstHeadIndex = 0;
        private int mySecondHeadIndex = 0;
        private List<Button> mySecondHeads;
        /// <summary>
        /// Set while a delayed list refresh is registered, so repeated refreshes do not stack
        /// callbacks.
        /// </summary>
        private bool myRefreshJobRunning = false;

        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            // The buttons are read once, inactive ones included; a button's position in this list
            // is the entry index it selects.
            mySecondHeads = mySecondHeadGo.GetComponentsInChildren<Button>(true).ToList();
            foreach (var btn in mySecondHeads)
            {
                btn.onClick.AddListener(() => { onClickSecond(btn); });
            }
        }

        /// <summary>
        /// 别名设置
        /// </summary>
        public void SetMyInstructions(string aliasName)
        {
            // Scrolls the list to the group's row before resolving the entry, then refreshes
            // heads, detail and list in that order.
            myFirstHeadIndex = InstructionsD.Instance.GetGroupIndexByAliasName(aliasName);
            loopVerticalScrollRect.SrollToCell(myFirstHeadIndex, 1);
            mySecondHeadIndex = InstructionsD.Instance.GetSecondHeadIndex(myFirstHeadIndex, aliasName);
            RefreshSecondHeadInfo();
            RefreshDetailInfo();
            RefreshInfo(true);
        }

        /// <summary>
        /// 一级索引设置
        /// </summary>
        /// <param name="index"></param>
        public void SetFirstHeadIndex(int index)
        {
            myFirstHeadIndex = index;
            // A new group always starts at its first entry.
            mySecondHeadIndex = 0;
            RefreshSecondHeadInfo();
            RefreshDetailInfo();
            RefreshInfo(true);
        }

        /// <summary>
        /// 第一级头需要知道
        /// </summary>
        /// <returns></returns>
        public int GetMyFirstHead()
        {
            return myFirstHeadIndex;
        }

        private void RefreshInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
                return;
            RefreshFirstHeadInfo(force);
        }

        /// <summary>
        /// Shows one button per entry of the current group and hides the rest. Each shown button
        /// gets the entry's Secondhead text, and only the button at mySecondHeadIndex has its
        /// select image active. Entries beyond the button count are not shown.
        /// </summary>
        private void RefreshSecondHeadInfo()
        {
            List<int> sameGroupInfo = InstructionsD.Instance.GetSameGroup(myFirstHeadIndex);
            var count = sameGroupInfo.Count;
            var i = 0;
            foreach (var btn in mySecondHeads)
            {
                if (i < count)
                {
                    var go = btn.gameObject;
                    GameObjectD.MySetActive(go, true);
                    GameObjectD.MySetActive(GetSelectImage(go), i == mySecondHeadIndex);
                    var template = InstructionsD.Instance.GetInstructionsTemplate(sameGroupInfo[i]);
                    go.GetComponentInChildren<Text>().text = template.Secondhead;
                }
                else
                {
                    GameObjectD.MySetActive(btn.gameObject, false);
                }

                i++;
            }
        }

        /// <summary>
        /// Hides the picture when the template names none; otherwise loads it from the
        /// "sprite/instructions/" resources folder.
        /// </summary>
        private void RefreshDetailInfo()
        {
            var template = InstructionsD.Instance.GetTemplateByFirstAndSecond(myFirstHeadIndex, mySecondHeadIndex);
            SetTextContent(myInstructionText, template.Instruction);
            if (string.IsNullOrEmpty(template.Picture))
            {
                GameObjectD.MySetActive(myPicture.gameObject, false);
            }
            else
            {
                GameObjectD.MySetActive(myPicture.gameObject, true);
                myPicture.sprite = Resources.Load<Sprite>("sprite/instructions/" + template.Picture);
            }
        }

        /// <summary>
        /// IndexOf gives the button's position, which matches the entry position used in
        /// RefreshSecondHeadInfo; the group and list stay as they are.
        /// </summary>
        private void onClickSecond(Button btn)
        {
            mySecondHeadIndex = mySecondHeads.IndexOf(btn);
            RefreshSecondHeadInfo();
            RefreshDetailInfo();
        }

        /// <summary>
        /// Returns the first Image child, inactive ones included, whose object name contains
        /// "Select", or null when there is none.
        /// </summary>
        private GameObject GetSelectImage(GameObject go)
        {
            var images = go.GetComponentsInChildren<Image>(true);
            foreach (var image in images)
            {
                if (image.gameObject.name.Contains("Select"))
                    return image.gameObject;
            }

            return null;
        }

        private void RefreshFirstHeadInfo(bool force = false)
        {
            if (!gameObject.activeInHierarchy)
                return;
            var sameGroups = InstructionsD.Instance.GetAllSameGroups();
            var count = sameGroups.Count;
            // One list row per group, so no division by a column count is needed here.
            var totalcount = count;
            if (loopVerticalScrollRect == null)
            {
                return;
            }
            if (loopVerticalScrollRect.totalCount != totalcount)
            {
                loopVerticalScrollRect.totalCount = totalcount;
                loopVerticalScrollRect.RefillCells();
            }
            RefreshItem(force);
            // The flag is cleared just before the callback refreshes again, so that refresh can
            // register the next one.
            if (!myRefreshJobRunning)
            {
                myRefreshJobRunning = true;
                JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) =>
                {
                    myRefreshJobRunning = false;
                    RefreshFirstHeadInfo(false);
                });
            }
        }

        /// <summary>
        /// Returns true when the cell count or any cell's row index differs from the cached
        /// myItemIndexs, storing the new indices; otherwise returns false.
        /// </summary>
        private bool IsItemChanged()
        {
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool newcome = false;

            int count = myItemIndexs.Count;
            int count1 = myScrollIndexCallback1s.Length;
            List<int> newItemIndexs = new List<int>();
            foreach (var scrollItem in myScrollIndexCallback1s)
            {
                int index = scrollItem.myIndex;
                newItemIndexs.Add(index);
                if (count > i && myItemIndexs[i] != newItemIndexs[i])
                {
                    newcome = true;
                }
                i++;
            }

            if (count != count1)
            {
                myItemIndexs = newItemIndexs;
                return true;
            }
            if (newcome)
            {
                myItemIndexs = newItemIndexs;
            }
            return newcome;
        }

        private void RefreshItem(bool force = false)
        {
            if (force)
            {
                ;
            }
            else if (!IsItemChanged())
            {
                return;
            }

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            var sameGroups = InstructionsD.Instance.GetAllSameGroups();
            var count = sameGroups.Count;
            foreach (var scrollItem in myScrollIndexCallback1s)
            {
                // Each row cell holds one item, taken as its first MyInstructionsItem child; a row
                // index outside 0 to count - 1 is passed as -1.
                var myInstructionsItem1 = scrollItem.GetComponentsInChildren<MyInstructionsItem>(true)[0];

                GameObjectD.MySetActive(myInstructionsItem1.gameObject, true);
                if (scrollItem.myIndex >= 0 && scrollItem.myIndex < count)
                {
                    myInstructionsItem1.SetInstructions(scrollItem.myIndex, this);
                }
                else
                {
                    myInstructionsItem1.SetInstructions(-1, this);
                }
            }
        }

        private void OnClickReturn()
        {
            Close();
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        /// <summary>
        /// Data is saved after the base close, so leaving through the return button also saves.
        /// </summary>
        public override void Close()
        {
            base.Close();

            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
