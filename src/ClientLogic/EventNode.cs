/*
 * An event on the chapter map, standing on myCell. It is open once every event listed before it in
 * the player's myPreposeDic is completed. Clicking it, when a fleet the event takes can sail there,
 * opens the sortie dialog: CombatInfo for a battle, CombatInfoConfirm for any other event.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace ClientLogic
{
    public class EventNode : MonoBehaviour
    {
        public int myEventId;
        public Cell myCell;

        public bool CanMoveTo()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            List<int> preposeList;
            return !player.myPreposeDic.TryGetValue(myEventId, out preposeList) || preposeList.TrueForAll(player.IsCompletedEvent);
        }

        private void OnMouseDown()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (!player.CanMoveByUI())
            {
                return;
            }
            EventTemplate template = EventD.Instance.GetEventTemplate(myEventId);
            bool mainCanMove = template.FleetType != TeamType.Escort && player.CanMoveTo(player.MyShipsNode, this);
            bool escortCanMove = template.FleetType != TeamType.Main && player.CanMoveTo(player.MyShipsEscortNode, this);
            if (!mainCanMove && !escortCanMove)
            {
                return;
            }
            if (template.MyType == Common.EventType.EventSmall || template.MyType == Common.EventType.EventMiddle)
            {
                (GuiManager.Instance.Open(CombatInfo.GuiName) as CombatInfo).SetEventNode(this);
            }
            else
            {
                (GuiManager.Instance.Open(CombatInfoConfirm.GuiName) as CombatInfoConfirm).SetEventNode(this);
            }
        }
    }
}
