/*
 * Two round-gated handlers: each checks MyRoundNum against 2 and, on a match, issues its summons,
 * hit-rate changes or moves through inherited helpers and returns true. Any other round returns
 * false with no calls made.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    public class ScriptCombat_1001 : CombatEventListener
    {
        //增援
        public bool Event_1()
        {
            if (MyRoundNum == 2)
            {
                Summon(0, 4, 10, 11201, 0);
                Summon(0, 7, 8, 11202, 0);
                AdjustHitRate(0, 1000, 11201);
                AdjustHitRate(0, 1000, 11202);

                return true;
            }
            return false;
        }
        
        //小弯弯NPC移动
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                MoveTo(1, 11198, 5, 6);
                MoveTo(1, 11199, 6, 6);
                return true;
            }
            return false;
        }
    }
}
