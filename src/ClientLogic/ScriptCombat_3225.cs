/*
 * Places six units with leading argument 0 on round 1, sends a five-unit wave with leading
 * argument 1 when EnemyRoundNum reaches 3, and retreats once EnemyUnitNum is 3 or less. Only 15705
 * is flag-guarded, and Event_3 sets its flag when that unit is destroyed.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3225 : CombatEventListener
    {
        public ScriptCombat_3225() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowDialog(322501);
                // The same ID can be summoned more than once: 15417 three times and 15602 twice
                // here, with no guard.
                Summon(0, 2, 8, 15417, 300);
                Summon(0, 2, 10, 15417, 300);
                Summon(0, 1, 11, 15417, 300);
                Summon(0, 1, 7, 15602, 300);
                Summon(0, 3, 7, 15602, 300);
                if (!ExitFlag(15705)) Summon(0, 1, 9, 15705, 300);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (EnemyRoundNum == 3)
            {
                ShowDialog(322503);
                Summon(1, 4, 2, 15604, 120);
                Summon(1, 3, 1, 15604, 120);
                Summon(1, 2, 1, 15604, 120);
                Summon(1, 4, 1, 15704, 120);
                Summon(1, 3, 0, 15704, 120);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(15705))
            {
                ShowStory(322506);
                AddFlag(15705);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            // Only the count is checked, not the round: 3 passes and 4 does not.
            if ((EnemyUnitNum <= 3))
            {
                ShowStory(322507);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
