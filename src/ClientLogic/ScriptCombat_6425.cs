/*
 * On round one, shows a story and places two units with the same id 14326 at separate cells;
 * nothing else happens in this script.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6425 : CombatEventListener
    {
        public bool Event_1()
        {
            //当前回合数判断
            if (MyRoundNum == 1)
            {
                ShowStory(642501);
                //前排的贤者
                Summon(0, 1, 9, 14326, 60);

                Summon(0, 11, 8, 14326, 60);

                return true;
            }
            return false;
        }
    }
}
