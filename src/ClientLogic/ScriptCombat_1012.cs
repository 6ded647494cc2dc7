/*
 * Shows story 101201 when MyRoundNum equals 1 and returns true; every other round returns false
 * without calling anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //镜界：Part2
    public class ScriptCombat_1012 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101201);

                return true;
            }
            return false;
        }

    }
}
