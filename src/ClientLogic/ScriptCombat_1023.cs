/*
 * Three handlers add units in rounds 2, 3 and 6, each after showing that round's story. Rounds 2
 * and 3 summon four and six ids under leading argument 1 with last argument 240; round 6 summons
 * one id under argument 0 with 60. In every other round all three return false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part3
    public class ScriptCombat_1023 : CombatEventListener
    {
        //第二轮进场+ 
        public bool Event_1()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(102301);

                Summon(1, 8, 5, 11304, 240);
                Summon(1, 7, 4, 11208, 240);
                Summon(1, 6, 4, 11209, 240);
                Summon(1, 5, 3, 11210, 240);
                return true;
            }
            return false;
        }

        //第三轮进场
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(102302);
                // None of these six ids repeat the four summoned in round 2.
                Summon(1, 9, 3, 10109, 240);
                Summon(1, 8, 3, 11212, 240);
                Summon(1, 7, 2, 11213, 240);
                Summon(1, 6, 2, 11214, 240);
                Summon(1, 5, 1, 11215, 240);
                Summon(1, 4, 1, 11216, 240);
                return true;
            }
            return false;
        }

        //第六轮进场
        public bool Event_3()
        {
            if (MyRoundNum == 6)
            {
                ShowStory(102303);
                Summon(0, 11, 10, 13938, 60);
                return true;
            }
            return false;
        }
    }
}
