/*
 * Sets up one battle entirely in round one and offers a retreat later; this class has no death
 * handlers, so nothing destroyed here is flagged by it. Event_1 places a few fixed units, then
 * summons each unit carried over from the 6243 battle only if its id has not been flagged, and
 * finally adds eight unguarded units. Event_2 retreats once MyRoundNum is at least 5 and MyUnitNum
 * at most 2.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6244 : CombatEventListener
    {
        /// <summary>
        /// 15430, placed twice, and 23000 are unguarded; the block after them uses ids flagged by
        /// the 6243 handlers. For example, if 11010 was destroyed there, its summon here is skipped
        /// and the rest still run.
        /// </summary>
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(624401);
                Summon(0, 2, 11, 15430, 0);
                Summon(0, 9, 7, 15430, 0);

                Summon(0, 13, 10, 23000, 60);

                if (!ExitFlag(11436)) 
                    Summon(0, 9, 10, 11436, 60);
                if (!ExitFlag(11010)) 
                   Summon(0, 10, 11, 11010, 60);
                if (!ExitFlag(11398)) 
                   Summon(0, 11, 11, 11398, 60);
                if (!ExitFlag(13107)) 
                   Summon(0, 12, 12, 13107, 60);
                if (!ExitFlag(21374)) 
                   Summon(0, 13, 12, 21374, 60);
                if (!ExitFlag(21375)) 
                   Summon(0, 14, 13, 21375, 60);
                if (!ExitFlag(21376)) 
                   Summon(0, 15, 13, 21376, 60);
                if (!ExitFlag(21377)) 
                   Summon(0, 16, 14, 21377, 60);

                //敌方左边兵
                if (!ExitFlag(10742))
                    Summon(1, 13, 2, 10742, 120);
                if (!ExitFlag(10743))
                    Summon(1, 13, 3, 10743, 120);
                if (!ExitFlag(10744))
                    Summon(1, 14, 2, 10744, 120);
                if (!ExitFlag(10745))
                    Summon(1, 14, 3, 10745, 120);
                if (!ExitFlag(13704))
                    Summon(1, 15, 1, 13704, 120);
                if (!ExitFlag(13705))
                    Summon(1, 15, 2, 13705, 120);
                if (!ExitFlag(13623))
                    Summon(1, 16, 1, 13623, 120);
                if (!ExitFlag(13624))
                    Summon(1, 16, 2, 13624, 120);
                if (!ExitFlag(10501))
                    Summon(1, 13, 1, 10501, 120);
                if (!ExitFlag(10502))
                    Summon(1, 14, 1, 10502, 120);

                
                //右侧兵
                Summon(1, 12, 2, 22774, 120);
                Summon(1, 13, 1, 22775, 120);
                Summon(1, 14, 1, 22776, 120);
                Summon(1, 15, 0, 22777, 120);
                //第二排兵
                Summon(1, 12, 4, 22758, 120);
                Summon(1, 13, 3, 22759, 120);
                Summon(1, 14, 3, 22760, 120);
                Summon(1, 15, 2, 22761, 120);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same retreat rule as the other scripts; both the round test and the unit-count test must
        /// pass.
        /// </summary>
        public bool Event_2()
        {
            //当前回合数判断
            if (MyRoundNum >= 5 && MyUnitNum <= 2)
            {
                ShowStory(624402);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
