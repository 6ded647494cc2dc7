/*
 * Three handlers key on rounds and one on destruction of two ids. Round 1 raises hit rate and
 * dodge with -1 as the id, round 2 summons a 3 by 3 block, and EnemyRoundNum 5 brings five more
 * ids and a hit-rate cut. The destruction handler adds five ids and lowers hit and dodge under
 * leading argument 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //青涩：Part2
    public class ScriptCombat_1032 : CombatEventListener
    {
        //环境光+剧情
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(103201);
                AdjustHitRate(0, 300, -1);
                AdjustDodge(0, 500, -1);
                return true;
            }
            return false;
        }

        //二狗
        public bool Event_2()
        {
            // Requires both ids destroyed; with && the second UnitDestory call is skipped whenever
            // the first returns false.
            if (UnitDestory(12188) && UnitDestory(12189))
            {
                ShowStory(103202);
                Summon(1, 14, 9, 11445, 120);
                Summon(1, 15, 8, 11446, 120);
                Summon(1, 16, 8, 11442, 120);
                Summon(1, 15, 9, 22042, 120);
                Summon(1, 16, 9, 22041, 120);

                AdjustHitRate(1, -100, -1);
                AdjustDodge(1, -100, -1);

                return true;
            }
            return false;
        }

        //第2轮剧情+增援
        public bool Event_3()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(103203);
                // The same id 14318 is passed nine times, once for each pair of second argument 14
                // to 16 and third argument 11 to 13.
                Summon(1, 14, 11, 14318, 60);
                Summon(1, 14, 12, 14318, 60);
                Summon(1, 14, 13, 14318, 60);

                Summon(1, 15, 11, 14318, 60);
                Summon(1, 15, 12, 14318, 60);
                Summon(1, 15, 13, 14318, 60);

                Summon(1, 16, 11, 14318, 60);
                Summon(1, 16, 12, 14318, 60);
                Summon(1, 16, 13, 14318, 60);




                return true;
            }
            return false;
        }

        //第5轮增援
        public bool Event_4()
        {
            // EnemyRoundNum, not MyRoundNum, gates this one.
            if (EnemyRoundNum == 5)
            {
                ShowStory(103204);
                Summon(1,10,1,13703,180);
                Summon(1, 10, 2, 11011, 180);
                Summon(1, 10, 0, 11440, 180);
                Summon(1, 9, 1, 11442, 180);
                Summon(1, 11, 1, 11448, 180);

                AdjustHitRate(1, -200, -1);

                return true;
            }
            return false;
        }
    }
}
