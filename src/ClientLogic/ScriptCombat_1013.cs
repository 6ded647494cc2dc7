/*
 * Shows story 101301 when MyRoundNum equals 1 and returns true; every other round returns false
 * without calling anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClientLogic
{
    //镜界：Part3
    public class ScriptCombat_1013 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(101301);

                return true;
            }
            return false;
        }

    }
}
