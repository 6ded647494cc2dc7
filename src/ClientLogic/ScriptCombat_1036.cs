/*
 * Seven handlers alternate between the two round counters: Event_1, 3, 5 and 7 fire on MyRoundNum
 * 1, 3, 5 and 7, and Event_2, 4 and 6 on EnemyRoundNum 2, 4 and 6. Each shows story 103600 plus
 * its handler number, e.g. 103606 for Event_6. Player-round handlers summon under leading argument
 * 0 (after round 1) and raise hit rate and dodge by 200 with -1 as the id; enemy-round handlers
 * only summon, under leading argument 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //P5 万圣节
    public class ScriptCombat_1036 : CombatEventListener
    {
        /// <summary>
        /// Opens with the +200 hit and dodge pair that Events 3, 5 and 7 issue again, so the pair
        /// is requested four times across these handlers.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(103601);
                AdjustHitRate(0,200,-1);
                AdjustDodge(0, 200, -1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Eight summons down a line: second argument fixed at 4, third running 9 to 2, all with
        /// last argument 180.
        /// </summary>
        public bool Event_2()
        {
            if(EnemyRoundNum == 2)
            {
                ShowStory(103602);
                Summon(1, 4, 9, 10719, 180);
                Summon(1, 4, 8, 10741, 180);
                Summon(1, 4, 7, 10742, 180);
                Summon(1, 4, 6, 10743, 180);
                Summon(1, 4, 5, 10744, 180);
                Summon(1, 4, 4, 10745, 180);
                Summon(1, 4, 3, 10739, 180);
                Summon(1, 4, 2, 10740, 180);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            if(MyRoundNum == 3)
            {
                ShowStory(103603);
                Summon(0, 16, 12, 10338, 180);
                Summon(0, 16, 11, 10339, 180);
                Summon(0, 16, 10, 10340, 180);
                Summon(0, 16, 9, 10341, 180);
                Summon(0, 16, 8, 10342, 180);
                Summon(0, 16, 7, 10343, 180);
                Summon(0, 16, 6, 10344, 180);
                AdjustHitRate(0, 200, -1);
                AdjustDodge(0, 200, -1);

                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            if(EnemyRoundNum == 4)
            {
                ShowStory(103604);
                // Same shape as Event_2, with second argument 5 and a new set of eight ids.
                Summon(1,5, 9, 10403, 180);
                Summon(1, 5, 8, 10404, 180);
                Summon(1, 5, 7, 10405, 180);
                Summon(1, 5, 6, 10406, 180);
                Summon(1, 5, 5, 10407, 180);
                Summon(1, 5, 4, 10408, 180);
                Summon(1, 5, 3, 10409, 180);
                Summon(1, 5, 2, 10410, 180);

                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if(MyRoundNum == 5)
            {
                ShowStory(103605);
                // Ten summons with second argument 17 and last argument 180, the largest batch in
                // this file.
                Summon(0, 17, 12, 10345, 180);
                Summon(0, 17, 11, 10346, 180);
                Summon(0, 17, 10, 10347, 180);
                Summon(0, 17, 9, 10348, 180);
                Summon(0, 17, 8, 10369, 180);
                Summon(0, 17, 7, 10370, 180);
                Summon(0, 17, 6, 10371, 180);
                Summon(0, 17, 5, 10372, 180);
                Summon(0, 17, 3, 10373, 180);
                Summon(0, 17, 2, 10374, 180);
                AdjustHitRate(0, 200, -1);
                AdjustDodge(0, 200, -1);

                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if(EnemyRoundNum == 6)
            {
                ShowStory(103606);
                // Four summons with last argument 270, the only use of that value here.
                Summon(1, 1, 5, 10507, 270);
                Summon(1, 1, 4, 10508, 270);
                Summon(1, 1, 3, 10509, 270);
                Summon(1, 1, 2, 10510, 270);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if(MyRoundNum == 7)
            {
                ShowStory(103607);
                // Eight summons with second argument 18 and third argument 2 to 9.
                Summon(0, 18, 2, 11941, 180);
                Summon(0, 18, 3, 11942, 180);
                Summon(0, 18, 4, 11943, 180);
                Summon(0, 18, 5, 11944, 180);
                Summon(0, 18, 6, 11945, 180);
                Summon(0, 18, 7, 11946, 180);
                Summon(0, 18, 8, 11947, 180);
                Summon(0, 18, 9, 11948, 180);
                AdjustHitRate(0, 200, -1);
                AdjustDodge(0, 200, -1);

                return true;
            }
            return false;
        }
    }
}
