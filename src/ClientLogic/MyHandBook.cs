/*
 * Shows the role handbook: a counter of owned roles over all handbook roles, and a five-per-row
 * recycling scroll grid of the role templates that pass the type, nation and rarity filters. The
 * filter fields are public, and the select panel receives this instance through SetSelect. Closing
 * that panel forces a refill with the current filters. As in the other list panels, each refresh
 * registers a JobManager callback that runs it again, and cells are only refilled when forced or
 * when the visible row indices change. No refresh runs while the select panel is open.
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
    public class MyHandBook : BaseGui
    {
        public static readonly string GuiName = "Handbook";

        public Button myReturnBtn;
        public Button MySelectBtn;
        public GameObject mySelectPanel;
        public LoopVerticalScrollRect loopVerticalScrollRect;
        public Text myHandBookOwn;

        //select
        public MyRoleRare myRoleRare = MyRoleRare.MyRoleRare_None;
        public MyRoleNation myRoleNation = MyRoleNation.MyRoleNation_None;
        public int myRoleType = 0;

        private int perColCount = 5;

        /// <summary>
        /// Row indices of the scroll cells at the last comparison, used by IsItemChanged.
        /// </summary>
        private List<int> myItemIndexs = new List<int>();
        private MyRoleHandBookItem[] MyRoleHandBookItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;

        void Awake()
        {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            MySelectBtn.onClick.AddListener(OnClickSelect);
        }

        /// <summary>
        /// The owned count is computed once here; the grid refresh is forced because the filters
        /// may have changed since the last open.
        /// </summary>
        public void SetMyHandBook()
        {
            RefreshBasic();
            RefreshInfo(true);
        }

        private void OnDisable()
        {

        }

        /// <summary>
        /// 不刷新
        /// </summary>
        private void RefreshBasic()
        {
            // Counts the handbook templates whose ClassID the main player owns, giving text such
            // as "12/40".
            var player = Global.MainMeManager.MainPlayer;
            var listTotal = RoleDataD.Instance.GetAllHandBook();
            List<int> list = new List<int>();
            foreach (var template in listTotal)
            {
                if (!player.HasRole(template.ClassID))
                    continue;
                list.Add(template.ClassID);
            }

            myHandBookOwn.text = string.Format("{0}/{1}", list.Count, listTotal.Count);
        }

        private void RefreshInfo(bool force = false)
        {
            // The select panel blocks refreshes, and an early return also ends the repeating job
            // chain; OnClickSelect restarts it when the panel closes.
            if (!gameObject.activeInHierarchy)
                return;
            if (mySelectPanel.activeInHierarchy)
                return;
            var roleTemplateBySort = GetRoleTemplateBySort();
            var count = roleTemplateBySort.Count;
            // Row count rounded up: 11 roles give 10/5 + 1 = 3 rows, and no roles still give one
            // row.
            var totalcount = (count - 1) / perColCount + 1;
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

            JobManager.Instance.AddJobEventHandler(0.1f, (JobManager.JobEventInfo ob) =>
            {
                RefreshInfo(false);
            });
        }

        /// <summary>
        /// Returns true and refreshes the cache when the number of cells differs or any cell's row
        /// index differs at the same position; otherwise returns false and keeps the cache.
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

        /// <summary>
        /// Forced calls skip the comparison and refill every cell. Out-of-range slots get a null
        /// template, with this panel passed along as the owner.
        /// </summary>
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
            var roleTemplateBySort = GetRoleTemplateBySort();
            var count = roleTemplateBySort.Count;
            foreach (var scrollItem in myScrollIndexCallback1s)
            {
                MyRoleHandBookItems = scrollItem.GetComponentsInChildren<MyRoleHandBookItem>(true);
                for (int i = 0; i < perColCount; ++i)
                {
                    // Row 1, slot 4 maps to filtered index 1 * 5 + 4 = 9.
                    var index = scrollItem.myIndex * perColCount + i;
                    var myTaskItems1 = MyRoleHandBookItems[i];
                    GameObjectD.MySetActive(myTaskItems1.gameObject, true);
                    if (index < count)
                    {
                        myTaskItems1.SetRole(this, roleTemplateBySort[index]);
                    }
                    else
                    {
                        myTaskItems1.SetRole(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// 根据排序条件筛选
        /// </summary>
        /// <returns></returns>
        private List<RoleTemplate> GetRoleTemplateBySort()
        {
            List<RoleTemplate> listTotal = RoleDataD.Instance.GetAllHandBook();
            List<RoleTemplate> listEquip = new List<RoleTemplate>();
            foreach (var template in listTotal)
            {
                if (template.Rtype != myRoleType && myRoleType != 0)
                    continue;
                if (myRoleNation != template.Nation && myRoleNation != MyRoleNation.MyRoleNation_None)
                    continue;
                if (myRoleRare != template.Rare && myRoleRare != MyRoleRare.MyRoleRare_None)
                    continue;
                listEquip.Add(template);
            }
            return listEquip;
        }

        private void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }


        /// <summary>
        /// These drag handlers forward pointer drags to the scroll view, so a drag that starts on
        /// this panel still scrolls the list.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
            {
                loopVerticalScrollRect.OnBeginDrag(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
            {
                loopVerticalScrollRect.OnDrag(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (loopVerticalScrollRect != null)
            {
                loopVerticalScrollRect.OnEndDrag(eventData);
            }
        }

        /// <summary>
        /// Toggles the select panel. Opening it hands this instance to the selector, and closing it
        /// forces a refill with the new filters.
        /// </summary>
        private void OnClickSelect()
        {
            GameObjectD.MySetActive(mySelectPanel, !mySelectPanel.activeInHierarchy);
            if (mySelectPanel.activeInHierarchy)
            {
                var roleHandBookSelect = mySelectPanel.GetComponentInChildren<MyRoleHandBookSelect>();
                roleHandBookSelect.SetSelect(this);
            }
            else
            {
                RefreshInfo(true);
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }
    }

}
