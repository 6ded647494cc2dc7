/*
 * In round 1, shows a story and then shifts stats: five ids under leading argument 0 get +800 hit
 * rate, while 10502 under leading argument 1 loses 200 in both hit rate and dodge. Other rounds
 * return false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //镜界：Part5
    public class ScriptCombat_1015 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101501);
                AdjustHitRate(0, 800, 12395);
                AdjustHitRate(0, 800, 12396);
                AdjustHitRate(0, 800, 12397);
                AdjustHitRate(0, 800, 12398);
                AdjustHitRate(0, 800, 12399);
                AdjustHitRate(1, -200, 10502);
                AdjustDodge(1, -200, 10502);
                return true;
            }
            return false;
        }

    }
}
