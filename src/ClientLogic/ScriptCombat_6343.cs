/*
 * Places eight units with first argument 1 and eight with 0 on round one. Event_2 flags 10821 when
 * it is destroyed, and the 6357 script summons 10821 only while that flag is absent.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6343 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(634301);

                //左侧
                Summon(1, 0, 3, 22664, 60);
                Summon(1, 1, 3, 22665, 60);
                Summon(1, 2, 4, 22666, 60);
                Summon(1, 3, 4, 22667, 60);

                //右侧
                Summon(1, 6, 0, 22668, 60);
                Summon(1, 7, 0, 22669, 60);
                Summon(1, 8, 1, 22670, 60);
                Summon(1, 9, 1, 22671, 60);

                //我方
                //大保镖
                Summon(0, 12, 12, 10821, 60);

                //左侧
                Summon(0, 13, 12, 13763, 60);
                // The same id 14615 is used for six placements, so it does not single out one
                // unit.
                Summon(0, 4, 12, 14615, 60);
                Summon(0, 6, 11, 14615, 60);
                Summon(0, 8, 10, 14615, 60);
                Summon(0, 11, 8, 14615, 60);
                Summon(0, 13, 7, 14615, 60);
                Summon(0, 15, 6, 14615, 60);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (UnitDestory(10821))
            {
                ShowStory(634302);
                AddFlag(10821);
                return true;
            }
            return false;
        }
    }
}
