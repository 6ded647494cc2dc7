/*
 * Builds a round-one opening and a fifth-round wave, drawing on flags set by earlier scripts in
 * this document. Event_1 places units with first argument 1 without checks, then summons 10821
 * unless 6343 flagged it. It summons 10733 to 10737 only if 6328 set its entry flag and did not
 * flag that unit. Event_2 fires on EnemyRoundNum 5 and places 10774 to 10848 unless 6327 flagged
 * them, plus ten unguarded units.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6357 : CombatEventListener
    {
        /// <summary>
        /// Units 10733 to 10737 need two conditions. For example, with flag 6328 set and only 10735
        /// flagged, four of the five appear; without flag 6328, none appear, whatever their own
        /// flags say.
        /// </summary>
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(635701);
                //左侧
                Summon(1, 9, 2, 11592, 60);
                Summon(1, 10, 3, 11593, 60);
                Summon(1, 11, 3, 11594, 60);
                Summon(1, 12, 4, 11595, 60);
                Summon(1, 13, 4, 11596, 60);
                Summon(1, 14, 5, 11597, 60);
                Summon(1, 15, 5, 11598, 60);
                Summon(1, 16, 6, 11599, 60);

                //右侧兵
                Summon(1, 3, 0, 23525, 60);
                Summon(1, 4, 0, 23526, 60);
                Summon(1, 4, 1, 23527, 60);
                Summon(1, 5, 0, 23528, 60);

                Summon(1, 5, 1, 23529, 60);
                Summon(1, 6, 1, 23530, 60);
                Summon(1, 6, 2, 23531, 60);
                Summon(1, 7, 1, 23532, 60);

                Summon(1, 10, 1, 23533, 60);
                Summon(1, 12, 0, 23534, 60);

                //第二排
                Summon(1, 19, 5, 23548,60);
                Summon(1, 21, 4, 23549, 60);

                //右侧兵第4排
                Summon(1, 17, 7, 23540, 60);
                Summon(1, 18, 7, 23541, 60);
                Summon(1, 18, 8, 23542, 60);
                Summon(1, 19, 7, 23543, 60);
                Summon(1, 19, 8, 23544, 60);
                Summon(1, 20, 8, 23545, 60);
                Summon(1, 20, 9, 23546, 60);
                Summon(1, 21, 8, 23547, 60);

                //我方兵
                //大保镖
                if (!ExitFlag(10821))
                    Summon(0, 5, 8, 10821, 0);
                //后排
                if (!ExitFlag(10733) && ExitFlag(6328))
                    Summon(0, 5, 9, 10733, 0);
                if (!ExitFlag(10734) && ExitFlag(6328))
                    Summon(0, 5, 10, 10734, 0);
                if (!ExitFlag(10735) && ExitFlag(6328))
                    Summon(0, 5, 11, 10735, 0);
                if (!ExitFlag(10736) && ExitFlag(6328))
                    Summon(0, 5, 12, 10736, 0);
                if (!ExitFlag(10737) && ExitFlag(6328))
                    Summon(0, 5, 13, 10737, 0);
                return true;
            }
            return false;
        }

        //第5回合
        public bool Event_2()
        {
            // Tests EnemyRoundNum, so it fires when the other side's count is exactly 5,
            // independent of MyRoundNum.
            if (EnemyRoundNum == 5)
            {
                ShowStory(635702);
                //敌方后排的的保镖  如果我方截断了他们的话 就跳过这一步骤

                //右侧兵第1排 
                if (!ExitFlag(10774))
                    Summon(1, 18, 11, 10774,60);
                if (!ExitFlag(10775))
                    Summon(1, 18, 12, 10775,60);
                if (!ExitFlag(10845))
                    Summon(1, 19, 11, 10845,60);
                if (!ExitFlag(10846))
                    Summon(1, 19, 12, 10846,60);

                if (!ExitFlag(10847))
                    Summon(1, 20, 12, 10847,60);
                if (!ExitFlag(10848))
                    Summon(1, 20, 13, 10848,60);
                // 13641 and 13642 join without a guard, so this wave has at least ten units even
                // if all six guarded ones are skipped.
                Summon(1, 21, 12, 13641,60);
                Summon(1, 21, 13, 13642,60);

                //第2排 右侧兵
                Summon(1, 18, 13, 23550,60);
                Summon(1, 19, 13, 23551,60);
                Summon(1, 20, 14, 23552,60);
                Summon(1, 21, 14, 23553,60);

                //第3排
                Summon(1, 18, 10, 23554,60);
                Summon(1, 19, 10, 23555,60);
                Summon(1, 20, 11, 23556,60);
                Summon(1, 21, 11, 23557,60);

                return true;
            }
            return false;
        }
    }
}
