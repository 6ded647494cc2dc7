/*
 * Two round-gated handlers drive this fight through inherited helpers. Event_1 in round 1 shows a
 * story and applies per-id hit and dodge changes, +500 under leading argument 0 and -200 under 1.
 * Event_2 in round 3 shows a second story and summons three ids under leading argument 0. Both
 * return false on any other round.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //镜界：Part6
    public class ScriptCombat_1016 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101601);
                AdjustHitRate(0, 500, 13702);
                AdjustHitRate(0, 500, 13605);
                AdjustHitRate(1, -200, 13636);
                AdjustHitRate(1, -200, 13637);
                AdjustDodge(1, -200, 13304);
                return true;
            }
            return false;
        }

        public bool Event_2() //第三轮进场
        {
            if (MyRoundNum == 3)
            {
                ShowStory(101602);
                Summon(0, 13, 10, 11448, 0);
                Summon(0, 14, 9, 11435, 0);
                Summon(0, 14, 10, 11011, 0);
                return true;
            }
            return false;
        }
    }
}
