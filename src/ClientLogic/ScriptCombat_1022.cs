/*
 * Event_1 shows a story in round 1. Event_2 waits for round 3, shows a second story and summons
 * three ids under leading argument 0. Each returns true only on its round, so round 2 triggers
 * neither.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part2
    public class ScriptCombat_1022 : CombatEventListener
    {
        //检测回合数
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(102201);

                return true;
            }
            return false;
        }

        //args-进场
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(102202);
                Summon(0, 12, 9, 11601, 0);
                Summon(0, 12, 10, 12602, 0);
                Summon(0, 13, 9, 12699, 0);
                return true;
            }
            return false;
        }
    }
}
