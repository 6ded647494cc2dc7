/*
 * Shows the supply-route list, one looping-list row per route template from RouteD, with the
 * player's resource counters above it. SetRoute forces a first refresh, subscribes to the player's
 * OnRouteUpdated and may open a guide dialog. RefreshRouteInfo then sizes the list and re-queues
 * itself through JobManager while the panel stays active. RefreshItem updates counters and row
 * items only when IsItemChanged sees different visible rows, or when a route update or the refresh
 * button forces it. Closing saves all game data.
 */
using Common;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ClientLogic;

namespace ClientLogic
{
    /**
    * 补给路线
    **/
    public class MyRoute : BaseGui
    {
        /// <summary>
        /// Name under which GuiManager opens this panel.
        /// </summary>
        public static readonly string GuiName = "RouteList";

        public Text myMoneyText;
        public Text myOilText;
        public Text myBombText;
        public Text myIronText;
        public Text myAluminumText;

        public Button myReturnBtn;
        public Button myRefreshBtn;
        public LoopVerticalScrollRect loopVerticalScrollRect;

        public Button myInstructionsBtn;

        /// <summary>
        /// Refilled for each row in RefreshItem; only element 0 of each row is used.
        /// </summary>
        private MyRouteItem[] myRouteItems;
        private ScrollIndexCallback1[] myScrollIndexCallback1s;
        //存储当前显示的item索引
        private List<int> myItemIndexs = new List<int>();

        void Awake() {
            myReturnBtn.onClick.AddListener(OnClickReturn);
            myRefreshBtn.onClick.AddListener(OnClickRefresh);
            myInstructionsBtn.onClick.AddListener(OnClickInstructions);
        }

        public void SetRoute() {
            // The refresh runs before subscribing. Removing the handler before adding it keeps one
            // handler across repeated calls.
            RefreshInfo(true);
            //注册事件
            Common.Player player = Global.MainMeManager.MainPlayer;
            player.OnRouteUpdated -= OnRouteUpdated;
            player.OnRouteUpdated += OnRouteUpdated;
            // When the player's guide check passes, a notify dialog opens with a fixed dialog id.
            if (player.CanGuideRoute()) {
                NotifyDialogManager notifyDialogManager = GuiManager.Instance.Open(NotifyDialogManager.GuiName) as NotifyDialogManager;
                notifyDialogManager.SetDialog(100188, true);
            }
        }

        void OnDisable()
        {
            //注销事件
            Common.Player player = Global.MainMeManager.MainPlayer;
            // The handler is dropped while hidden, so SetRoute must run again to resume
            // event-driven refreshes.
            player.OnRouteUpdated -= OnRouteUpdated;
        }

        private void OnRouteUpdated() {
            RefreshInfo(true);
        }

        void OnClickInstructions()
        {
            MyInstructions myInstructions = GuiManager.Instance.Open(MyInstructions.GuiName) as MyInstructions;
            myInstructions.SetMyInstructions("Route1");
        }

        /// <summary>
        /// Same active check as RefreshRouteInfo, which repeats it because its own queued calls
        /// bypass this wrapper.
        /// </summary>
        private void RefreshInfo(bool force = false) {
            //被覆盖则不显示
            if (!gameObject.activeInHierarchy) {
                return;
            }
            RefreshRouteInfo(force);
        }

        private void RefreshRouteInfo(bool force = false)
        {
            //被覆盖则不显示
            if (!gameObject.activeInHierarchy) {
                return;
            }

            List<RouteTemplate> list = RouteD.Instance.GetAllRouteTemplate();
            int count = list.Count;
            if (loopVerticalScrollRect == null)
            {
                return;
            }
            // One row per route: with 7 templates, totalCount becomes 7. Cells are refilled only
            // when that number changes.
            if (loopVerticalScrollRect.totalCount != count)
            {
                loopVerticalScrollRect.totalCount = count;
                loopVerticalScrollRect.RefillCells();
            }
            //调用代码刷新列表
            RefreshItem(force);
            // The queued pass is not forced, so it repaints only when IsItemChanged reports new
            // visible rows. The chain stops once a pass finds the panel inactive.
            JobManager.Instance.AddJobEventHandler(0.1f, delegate { RefreshRouteInfo(); });
        }

        /// <summary>
        /// 判断是否需要刷新
        /// </summary>
        /// <returns></returns>
        private bool IsItemChanged()
        {
            // Compares only the rows' myIndex values, position by position, against those stored
            // at the last detected change.
            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            int i = 0;
            bool flag = false;
            int count1 = myItemIndexs.Count;
            int count2 = myScrollIndexCallback1s.Length;
            List<int> temps = new List<int>();
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                temps.Add(myScrollIndexCallback1.myIndex);
                //i为当前下标，为目前的所在下标
                if (count1 > i && myItemIndexs[i] != temps[i])
                {
                    flag = true;
                }
                i++;
            }
            // A different number of rows replaces the stored indices and reports a change.
            if (count1 != count2)
            {
                myItemIndexs = temps;
                return true;
            }
            if (flag)
            {
                myItemIndexs = temps;
            }
            return flag;
        }

        private void RefreshItem(bool force = false)
        {
            if (!force && !IsItemChanged())
            {
                return;
            }
            // Reads Global.MainMeManager.Player. If it is null, the method returns before the
            // counters or rows are updated.
            Common.Player player = Global.MainMeManager.Player;
            if (player == null)
            {
                return;
            }
            // Counters refresh only on these repaint passes, not on every queued tick.
            myMoneyText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Gold));
            myOilText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Oil));
            myBombText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Bomb));
            myIronText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Iron));
            myAluminumText.text = string.Format("{0}", player.GetPropertyAmountDesc(PropertyType.PT_Aluminium));

            myScrollIndexCallback1s = loopVerticalScrollRect.GetComponentsInChildren<ScrollIndexCallback1>(true);
            List<RouteTemplate> list = RouteD.Instance.GetAllRouteTemplate();
            int count = list.Count;
            MyRouteItem item;
            int idx = 0;
            foreach (var myScrollIndexCallback1 in myScrollIndexCallback1s)
            {
                myRouteItems = myScrollIndexCallback1.GetComponentsInChildren<MyRouteItem>(true);
                // Each row holds one route item, so the row index is the route index; for example,
                // row 4 shows list[4].
                item = myRouteItems[0];
                GameObjectD.MySetActive(item.gameObject, true);
                idx = myScrollIndexCallback1.myIndex;
                // Negative or past-the-end indices give the item a null route.
                if (idx >= 0 && idx < count)
                {
                    item.SetRouteItem(list[idx]);
                }
                else
                {
                    item.SetRouteItem(null);
                }
            }
        }

        /// <summary>
        /// 返回主界面
        /// </summary>
        void OnClickReturn()
        {
            Close();
            GuiManager.Instance.Open(MainGui.GuiName);
        }

        void OnClickRefresh()
        {
            // The button forces a repaint of counters and rows without waiting for a detected
            // change.
            RefreshItem(true);
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        public override void Close()
        {
            base.Close();
            // Every close writes all save data.
            MyGameSaveD.Instance.SaveAllData();
        }
    }
}
