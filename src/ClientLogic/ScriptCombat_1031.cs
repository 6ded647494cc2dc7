/*
 * Six handlers, one per MyRoundNum value from 1 to 6, each show that round's story (103100 plus
 * the handler number, e.g. 103105 in round 5) before acting. Round 1 raises hit and dodge for two
 * ids, and round 2 lowers defence for two others. Rounds 3 to 6 summon under both leading
 * arguments, with round 3 also adjusting two of the ids it has just summoned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //青涩：Part1
    public class ScriptCombat_1031 : CombatEventListener
    {
        //环境光+剧情
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            { 
                ShowStory(103101);
                AdjustHitRate(0,400, 11472);
                AdjustDodge(0, 400, 11472);
                AdjustHitRate(0, 400, 10440);
                AdjustDodge(0, 400, 10440);
                return true;
            }
            return false;
        }
        //第二轮进场+剧情
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(103102);
                // Two different cuts: 10713 loses 100 defence and 10421 loses 20.
                AdjusteDefend(1, -100, 10713);
                AdjusteDefend(1, -20, 10421);

                return true;
            }
            return false;
        }

        //剧情+增援
        public bool Event_3()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(103103);
                // 14616 is summoned under leading argument 0 and then raised by 400 hit rate under
                // the same argument; 10420 likewise is summoned and then loses 20 defence, so each
                // adjustment follows the summon that introduced its id.
                Summon(0, 9, 9, 14616, 300);
                Summon(1, 7, 11, 13862, 0);
                Summon(1, 7, 12, 10712, 0);
                Summon(1, 7, 13, 10420, 0);
                AdjusteDefend(1, -20, 10420);

                AdjustHitRate(0, 400, 14616);
                return true;
            }
            return false;
        }

        //第4轮剧情
        public bool Event_4()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(103104);
                Summon(1, 13, 12, 13613, 60);
                Summon(1, 14, 13, 10754, 60);
                Summon(1, 15, 13, 11017, 60);
                return true;
            }
            return false;
        }

        //第5轮剧情
        public bool Event_5()
        {
            if (MyRoundNum == 5)
            {
                ShowStory(103105);
                Summon(1, 16, 15, 10326, 60);
                // Nine summons mixing leading arguments: six under 1 (one with last argument 60,
                // five with 300) and three under 0, all with 300.
                Summon(1, 2, 6, 11460, 300);
                Summon(1, 0, 7, 23223, 300);
                Summon(1, 2, 7, 23226, 300);
                Summon(1, 1, 7, 23232, 300);
                Summon(1, 0, 8, 23235, 300);
                Summon(0, 4, 13, 11470, 300);
                Summon(0, 3, 13, 10731, 300);
                Summon(0, 2, 14, 10732, 300);
                return true;
            }
            return false;
        }

        //第6轮剧情
        public bool Event_6()
        {
            if (MyRoundNum == 6)
            {
                ShowStory(103106);
                Summon(0, 5, 13, 10441, 300);
                Summon(0, 4, 14, 11475, 300);
                Summon(0, 3, 14, 11476, 300);
                return true;
            }
            return false;
        }
    }
}
