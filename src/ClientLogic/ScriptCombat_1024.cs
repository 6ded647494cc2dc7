/*
 * Round 1 only: after the story, every adjustment passes -1 as the id, taking 200 hit rate and
 * dodge under leading argument 1 and adding 200 under 0. Four ids are then summoned under argument
 * 1 with last argument 120.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part4
    public class ScriptCombat_1024 : CombatEventListener
    {
        //环境光+进场
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102401);
                AdjustHitRate(1, -200, -1);
                AdjustDodge(1, -200, -1);

                AdjustHitRate(0, 200, -1);
                AdjustDodge(0, 200, -1);

                Summon(1, 12, 3, 10146, 120);
                Summon(1, 13, 2, 11710, 120);
                Summon(1, 14, 2, 11711, 120);
                Summon(1, 15, 1, 11712, 120);
                return true;
            }
            return false;
        }
    }
}
