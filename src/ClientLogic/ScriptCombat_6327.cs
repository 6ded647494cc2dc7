/*
 * Runs a battle with a story on round one, six summons on round three, and one death handler for
 * each of those six ids. Each handler shows a story and flags its id. The 6357 script checks these
 * six flags before placing 10774 to 10848, so units destroyed here are left out there.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    /// <summary>
    /// 圣马力诺 机场场景
    /// </summary>
    public class ScriptCombat_6327 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(632701);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Exact match on round 3. The three pairs sit at columns 1 to 6, with the row falling from
        /// 2 to 1 to 0 as the columns rise.
        /// </summary>
        public bool Event_2()
        {
            //第3回合
            if (MyRoundNum == 3)
            {
                ShowStory(632702);
                //第3排
                Summon(1, 1, 2, 10774, 120);
                Summon(1, 2, 2, 10775, 120);
                //第4排
                Summon(1, 3, 1, 10845, 120);
                Summon(1, 4, 1, 10846, 120);
                //第五排
                Summon(1, 5, 0, 10847, 120);
                Summon(1, 6, 0, 10848, 120);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Event_4 to Event_9 map one to one onto the six units of Event_2, in the same order, with
        /// story ids 632704 to 632709.
        /// </summary>
        public bool Event_4()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10774))
            {
                ShowStory(632704);
                AddFlag(10774);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10775))
            {
                ShowStory(632705);
                AddFlag(10775);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10845))
            {
                ShowStory(632706);
                AddFlag(10845);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10846))
            {
                ShowStory(632707);
                AddFlag(10846);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10847))
            {
                ShowStory(632708);
                AddFlag(10847);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(10848))
            {
                ShowStory(632709);
                AddFlag(10848);
                return true;
            }
            return false;
        }
    }
}
