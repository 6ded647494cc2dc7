/*
 * Only round 1 does anything: it shows a story, gives id 12601 +2000 hit rate under leading
 * argument 0, and takes 200 hit rate and 200 dodge from each of 11304, 11208 and 11210 under
 * argument 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part1
    public class ScriptCombat_1021 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102101);
                AdjustHitRate(0, 2000, 12601);
                AdjustHitRate(1, -200, 11304);
                AdjustHitRate(1, -200, 11208);
                AdjustHitRate(1, -200, 11210);
                AdjustDodge(1, -200, 11304);
                AdjustDodge(1, -200, 11208);
                AdjustDodge(1, -200, 11210);
                return true;
            }
            return false;
        }

    }
}
