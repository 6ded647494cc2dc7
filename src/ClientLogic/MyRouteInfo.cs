/*
 * Shows how long an escort route has been running and what it has earned, and pays out when the
 * player finishes it. Elapsed seconds come from the start ticks stored in the player's
 * `myRouteTime` for the route. Rewards count whole minutes, capped at one day, times each
 * `Resource` rate. Two-entry routes pay items per matching role, and other routes give experience
 * to every role on the route. Finishing clears the start time and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Common;
using LitJson;

namespace ClientLogic
{
    public class MyRouteInfo : BaseGui
    {
        public static readonly string GuiName = "RouteInfo";

        public Button myReturn;
        public Button myFinish;

        public Text myNameText;
        public Text myTimeText;

        public Image myItemAIcon;
        public Text myItemAText;
        public Image myItemBIcon;
        public Text myItemBText;

        private RouteTemplate myRouteTemplate;

        /// <summary>
        /// Seconds in one day; elapsed time above this earns nothing extra.
        /// </summary>
        private int maxCostTime = 60 * 60 * 24;

        private void Awake()
        {
            myReturn.onClick.AddListener(OnClickReturn);
            myFinish.onClick.AddListener(OnClickFinish);
        }

        public void SetRouteInfo(RouteTemplate routeTemplate)
        {
            myRouteTemplate = routeTemplate;
            RefreshInfo();
        }

        private void RefreshInfo()
        {
            Player player = Global.MainMeManager.MainPlayer;
            Dictionary<int, long> dict = player.myRouteTime;
            long costTimeLong = 0;
            long costTime = 0;

            SetTextContent(myNameText, myRouteTemplate.Name);
            // Elapsed time is converted from ticks to seconds. The displayed hours and minutes use
            // the uncapped value: 5400 seconds shows 1 hour 30 minutes. A route with no stored
            // start shows zero and earns nothing.
            if (dict.TryGetValue(myRouteTemplate.RouteID, out long lastLongTime))
            {
                long now = DateTime.Now.Ticks;
                costTimeLong = (now - lastLongTime) / TimeSpan.TicksPerSecond;
                costTime = Math.Min(costTimeLong, maxCostTime);
                long hour = costTimeLong / 3600;
                long minute = (costTimeLong % 3600) / 60;
                SetTextContent(myTimeText, string.Format("{0}小时{1}分", hour, minute));
            }
            else
            {
                SetTextContent(myTimeText, string.Format("0小时0分"));
            }

            // 收益
            List<List<int>> Resource = myRouteTemplate.Resource;
            // An icon id of 1000 or more loads from the normal sprite folder, and smaller ids from
            // the item folder. Yield is whole minutes × rate × matching roles: 5400 seconds is 90
            // minutes, and at rate 2 with 3 roles that gives 540.
            if (Resource.Count == 2)
            {
                List<int> itm = Resource[0];
                // Same cap as the payout: 30 hours elapsed still counts as 1440 minutes.
                if (itm[1] >= 1000)
                {
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + itm[1]);
                }
                else
                {
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + itm[1]);
                }
                myItemAText.text = string.Format("{0}", (int)(costTime / 60) * itm[2] * player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]));

                itm = Resource[1];
                if (itm[1] >= 1000)
                {
                    myItemBIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + itm[1]);
                }
                else
                {
                    myItemBIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + itm[1]);
                }
                myItemBText.text = string.Format("{0}", (int)(costTime / 60) * itm[2] * player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]));
                GameObjectD.MySetActive(myItemBIcon.gameObject, true);
            }
            else
            {
                // For a single-entry route, the figure shown still multiplies by the count of
                // matching roles, and the second reward icon is hidden.
                List<int> itm = Resource[0];
                if (itm[1] >= 1000)
                {
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/normal/normal_" + itm[1]);
                }
                else
                {
                    myItemAIcon.sprite = Resources.Load<Sprite>("sprite/item/item_" + itm[1]);
                }
                myItemAText.text = string.Format("{0}", (int)(costTime / 60) * itm[2] * player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]));
                GameObjectD.MySetActive(myItemBIcon.gameObject, false);
            }
        }

        private void SetTextContent(Text target, string content)
        {
            if (target != null)
            {
                target.text = content;
            }
        }

        private void OnClickReturn()
        {
            Close();
        }

        /// <summary>
        /// Repeats the elapsed-time calculation from `RefreshInfo`, then pays the rewards.
        /// </summary>
        private void OnClickFinish()
        {
            if (myRouteTemplate == null)
            {
                return;
            }
            Player player = Global.MainMeManager.MainPlayer;
            List<Role> roles = player.GetRouteRoleById(myRouteTemplate.RouteID);
            Dictionary<int, long> dict = player.myRouteTime;

            long costTimeLong = 0;
            long costTime = 0;

            long now = DateTime.Now.Ticks;
            // Without a stored start, the start is taken as now, so elapsed time is zero and
            // nothing is paid.
            if (!dict.TryGetValue(myRouteTemplate.RouteID, out long lastLongTime))
            {
                lastLongTime = now;
            }
            costTimeLong = (now - lastLongTime) / TimeSpan.TicksPerSecond;
            costTime = Math.Min(costTimeLong, maxCostTime);

            long exp;
            List<List<int>> Resource = myRouteTemplate.Resource;
            if (Resource.Count == 2)
            {
                foreach (List<int> itm in Resource)
                {
                    BonusD.BonusData bd = new BonusD.BonusData();
                    bd.type = Common.BonusType.Item;
                    bd.id = itm[1];
                    bd.num = (int)(costTime / 60) * itm[2] * player.GetRouteRoleCountById(myRouteTemplate.RouteID, itm[0]);
                    // Zero amounts are skipped, so a route finished within its first minute adds
                    // nothing to the baggage.
                    if (bd.num > 0)
                    {
                        player.BonusToBaggage(bd, ItemGainSource.ROUTE);
                    }
                }
            }
            else
            {
                // Experience is minutes × the first entry's rate, given in full to each role on
                // the route, not divided among them. For example, 90 minutes at rate 4 gives each
                // role 360.
                exp = (int)(costTime / 60) * Resource[0][2];
                foreach (Role role in roles)
                {
                    role.AddExp((int)exp);
                }
            }
            // The start time is cleared after paying, so a second finish earns nothing until the
            // route is started again.
            player.RemoveRouteTime(myRouteTemplate.RouteID);
            Close();
        }
    }
}
