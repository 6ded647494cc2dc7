/*
 * Shows a single story on round one and returns false on any other round.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6358 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(635801);
                return true;
            }
            return false;
        }
    }
}
