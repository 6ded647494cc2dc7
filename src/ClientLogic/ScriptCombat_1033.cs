/*
 * Round 1 shows a story only. Round 3 shows a second story and summons six ids under leading
 * argument 0 with last argument 0, three with second argument 2 and three with 1. Other rounds
 * return false.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //P3 花絮
    public class ScriptCombat_1033 : CombatEventListener
    {
        //剧情
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(103301);
                return true;
            }
            return false;
        }
        //增援
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(103302);
                Summon(0, 2, 6, 13613, 0);
                Summon(0, 2, 7, 10317, 0);
                Summon(0, 2, 8, 10323, 0);
                Summon(0, 1, 5, 11452, 0);
                Summon(0, 1, 6, 11016, 0);
                Summon(0, 1, 7, 11017, 0);
                return true;
            }
            return false;
        }
    }
}
