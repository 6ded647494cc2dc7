/*
 * Places units with leading argument 0 on round 1 and sends waves with leading argument 1
 * triggered by EnemyRoundNum rather than MyRoundNum. It sets a flag for 15705 when that unit is
 * destroyed and calls Retreat once EnemyUnitNum is 3 or less.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3226 : CombatEventListener
    {
        public ScriptCombat_3226() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(322601);
                Summon(0, 1, 4, 15417, 300);
                Summon(0, 2, 6, 15417, 300);
                Summon(0, 2, 5, 15602, 300);
                if (!ExitFlag(15705)) Summon(0, 1, 6, 15705, 300);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            // Event_2 and Event_3 summon the same four-unit wave at the same spots, on enemy
            // rounds 3 and 4, and differ only in the story entry, so the wave is placed twice
            // across those two rounds.
            if (EnemyRoundNum == 3)
            {
                ShowStory(322602);
                Summon(1, 9, 0, 15604, 120);
                Summon(1, 9, 1, 15604, 120);
                Summon(1, 10, 2, 15604, 120);
                Summon(1, 10, 1, 15704, 120);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (EnemyRoundNum == 4)
            {
                ShowStory(322603);
                Summon(1, 9, 0, 15604, 120);
                Summon(1, 9, 1, 15604, 120);
                Summon(1, 10, 2, 15604, 120);
                Summon(1, 10, 1, 15704, 120);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(15705))
            {
                // Reuses story 322506, the entry the 3225 and 3229 scripts show for this unit.
                ShowStory(322506);
                AddFlag(15705);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if ((EnemyUnitNum <= 3))
            {
                ShowStory(322607);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
