/*
 * Sets up one battle in round one and records that it was entered: Event_1 adds flag 6328 before
 * summoning six units. Event_3 to Event_7 flag 10733 to 10737 as each is destroyed. The 6357
 * script places 10733 to 10737 only when flag 6328 exists and the unit's own flag does not, so
 * both kinds of flag shape that later opening.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6328 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(632801);
                // The flag uses this class's own number and is set before any summon; 6357 tests
                // it, and without it none of 10733 to 10737 appear there.
                AddFlag(6328);
                //第1排
                Summon(0, 16, 4, 10733, 60);
                Summon(0, 17, 3, 10734, 60);
                Summon(0, 17, 4, 10735, 60);
                Summon(0, 18, 4, 10736, 60);
                Summon(0, 18, 5, 10737, 60);
                //第2排
                Summon(0, 19, 4, 10441, 60);
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// 10441 from Event_1 has no handler here, so its destruction is not recorded.
        /// </summary>
        public bool Event_3()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10733))
            {
                ShowStory(632803);
                AddFlag(10733);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10734))
            {
                ShowStory(632804);
                AddFlag(10734);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10735))
            {
                ShowStory(632805);
                AddFlag(10735);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10736))
            {
                ShowStory(632806);
                AddFlag(10736);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10737))
            {
                ShowStory(632807);
                AddFlag(10737);
                return true;
            }
            return false;
        } 
    }
}
