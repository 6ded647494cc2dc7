/*
 * Shows one story per round through inherited ShowStory: Event_1 in round 1 and Event_2 in round
 * 2, each returning true only on its own round. Story ids are 101100 plus the handler number, e.g.
 * 101102.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //镜界：Part1
    public class ScriptCombat_1011 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101101);
                return true;
            }
            return false;
        }

        //12轮睡大中
        public bool Event_2()
        {
            if (MyRoundNum == 2)
            {
                ShowStory(101102);

                return true;
            }
            return false;
        }
    }
}
