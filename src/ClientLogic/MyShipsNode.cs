/*
 * A fleet on the chapter map. MoveTo sails it cell by cell to an event node over the frames, then
 * the last fleet under way to arrive takes that event: an uncompleted battle starts, an uncompleted
 * story or support event is completed and shows its dialog.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace ClientLogic
{
    public class MyShipsNode : MonoBehaviour
    {
        public float MovementSpeed = 4f;
        public int myEventId;
        public Cell myCell;

        public bool isMoving { get; private set; }

        public void MoveTo(List<Cell> pathList, EventNode eventNode)
        {
            isMoving = true;
            StartCoroutine(Sail(new List<Cell>(pathList), eventNode));
        }

        // The path runs from the destination back, so it is sailed from its end. Setting out a frame
        // later lets fleets sent together all be under way before the first one arrives.
        private IEnumerator Sail(List<Cell> path, EventNode eventNode)
        {
            yield return null;
            for (int i = path.Count - 1; i >= -1; i--)
            {
                Vector3 target = i >= 0 ? path[i].transform.position : eventNode.transform.position;
                target.z = transform.position.z;
                while (transform.position != target)
                {
                    GameObjectD.MySetPosition(transform, Vector3.MoveTowards(transform.position, target, Time.deltaTime * MovementSpeed));
                    yield return null;
                }
                if (i >= 0)
                {
                    myCell = path[i];
                }
            }
            myCell = eventNode.myCell;
            myEventId = eventNode.myEventId;
            isMoving = false;
            Arrive();
        }

        private void Arrive()
        {
            Common.Player player = Global.MainMeManager.MainPlayer;
            if (this == player.MyShipsNode)
            {
                player.MyEventId = myEventId;
                player.MyMainToHomeCost = player.CalcMoveCount(this, player.eventNodeHome);
            }
            else
            {
                player.MyEscortEventId = myEventId;
                player.MyEscortToHomeCost = player.CalcMoveCount(this, player.eventNodeHome);
            }
            if (player.IsMoving() || player.IsCompletedEvent(myEventId))
            {
                return;
            }
            EventTemplate template = EventD.Instance.GetEventTemplate(myEventId);
            if (template.MyType == Common.EventType.EventSmall || template.MyType == Common.EventType.EventMiddle)
            {
                player.MyRoomType = RoomType.Battle;
                player.OnMissionEventBeging(myEventId);
                SceneService.Instance.ShowCombatScene();
            }
            else if (template.MyType == Common.EventType.EventStory || template.MyType == Common.EventType.EventSupport)
            {
                player.AddCompletedEvent(myEventId);
                if (template.Dialog > 0)
                {
                    NotifyDialogManager.ShowDialog(template.Dialog);
                }
                player.FireEventUpdated();
            }
        }
    }
}
