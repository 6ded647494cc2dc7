/*
 * Event_1 keys on EnemyRoundNum reaching 3 and summons four ids under leading argument 1 with last
 * argument 0. Event_2 keys on MyRoundNum reaching 5 and summons three under argument 0 with last
 * argument 180. Each shows its story first and returns false otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //水镜：Part8
    public class ScriptCombat_1028 : CombatEventListener
    {
        //人群
        //4 -3
        //无回合3
        public bool Event_1()
        {
            if (EnemyRoundNum == 3)
            {
                ShowStory(102801);
                Summon(1, 1, 4, 11342, 0);
                Summon(1, 2, 4, 11337, 0);
                Summon(1, 3, 3, 11333, 0);
                Summon(1, 4, 3, 11345, 0);
                return true;
            }
            return false;
        }
        //有回合5，左右增援
        public bool Event_2()
        {
            if (MyRoundNum == 5)
            {
                ShowStory(102802);

                Summon(0, 1, 5, 10724, 180);
                Summon(0, 2, 5, 10725, 180);
                Summon(0, 3, 5, 10726, 180);
                return true;
            }
            return false;
        }
    }
}
