/*
 * Event_1 in round 1 shows a story, gives 400 dodge under leading argument 0 with -1 as the id,
 * and adds per-id hit rate: +200 for 10656 and 10657, +400 for three others. Event_2 in round 2
 * shows a story and summons two ids under leading argument 1 with last argument 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part5
    public class ScriptCombat_1025 : CombatEventListener
    {
        //第一轮+环境光+进场
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102501);
                AdjustDodge(0, 400, -1);
                AdjustHitRate(0, 200, 10656);
                AdjustHitRate(0, 200, 10657);
                AdjustHitRate(0, 400, 11233);
                AdjustHitRate(0, 400, 11234);
                AdjustHitRate(0, 400, 11359);
                return true;
            }
            return false;
        }

        //第二轮进场+剧情
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(102502);
                Summon(1, 3, 1, 10701, 0);
                Summon(1, 2, 2, 10703, 0);
                return true;
            }
            return false;
        }
    }
}
