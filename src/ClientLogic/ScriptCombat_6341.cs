/*
 * Places six units on round one along a diagonal, two columns and one row apart, and a wave of
 * seventeen more when EnemyRoundNum reaches 3. No flags are read or written, so both waves appear
 * in full every time.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6341 : CombatEventListener
    {
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(634101);
                //第一排
                Summon(1, 11, 2, 11023,300);
                Summon(1, 9, 3, 11024, 300);
                Summon(1, 7, 4, 11025, 300);
                Summon(1, 5, 5, 11026, 300);
                Summon(1, 3, 6, 11027, 300);
                Summon(1, 1, 7, 11028, 300);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests EnemyRoundNum rather than MyRoundNum, so it follows the other side's round count
        /// and fires only when that count equals 3.
        /// </summary>
        public bool Event_2()
        {
            //当前回合数判断
            if (EnemyRoundNum == 3)
            {
                ShowStory(634102);
                Summon(1, 4, 12, 13361, 300);
                Summon(1, 3, 12, 13362, 300);

                Summon(1, 2, 13, 12305, 300);
                Summon(1, 1, 13, 12307, 300);
                Summon(1, 0, 13, 11581, 300);
                Summon(1, 1, 12, 11582, 300);
                Summon(1, 2, 12, 11583, 300);
                Summon(1, 3, 11, 11584, 300);
                Summon(1, 4, 11, 11585, 300);

                Summon(1, 0, 12, 23509, 300);
                Summon(1, 1, 11, 23510, 300);
                Summon(1, 2, 11, 23511, 300);
                Summon(1, 3, 10, 23512, 300);
                
                Summon(1, 2, 14, 23513, 300);
                Summon(1, 3, 13, 23514, 300);
                Summon(1, 4, 13, 23515, 300);
                Summon(1, 5, 12, 23516, 300);
                return true;
            }
            return false;
        }
    } 
}
