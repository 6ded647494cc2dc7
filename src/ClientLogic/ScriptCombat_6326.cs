/*
 * Schedules summons by round: Event_1 places seventeen units on round one, Event_2 four more on
 * round three and Event_3 thirteen on round five. None of these summons checks a flag, so the same
 * units appear whatever happened in earlier battles. Event_4 to Event_7 watch ids 13867 to 13870,
 * which none of this class's summons use, and flag each on destruction. The 6342 script tests
 * those flags before placing the same ids.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6326 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(632601);

                //第1排
                Summon(1, 5, 5, 11571, 60);
                Summon(1, 6, 7, 11572, 60);
                Summon(1, 8, 7, 11573, 60);
                Summon(1, 9, 8, 11574, 60);
                Summon(1, 11, 8, 11575, 60);
                Summon(1, 12, 10, 11576, 60);
                Summon(1, 14, 10, 11577, 60);
                Summon(1, 15, 11, 11578, 60);
                Summon(1, 17, 11, 11579, 60);
                //第2排
                Summon(1, 1, 2, 23517, 60);
                Summon(1, 2, 1, 23518, 60);
                Summon(1, 2, 4, 23519, 60);
                Summon(1, 3, 2, 23520, 60);
                Summon(1, 3, 5, 23521, 60);
                Summon(1, 4, 1, 23522, 60);
                Summon(1, 4, 4, 23523, 60);
                Summon(1, 5, 2, 23524, 60);
                
                return true;
            }
            return false;
        }
        /// <summary>
        /// Fires on MyRoundNum 3. Each event here tests one exact round, so a single round never
        /// triggers two waves.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(632602);
                Summon(1, 16, 12, 10841, 60);
                Summon(1, 17, 12, 10842, 60);
                Summon(1, 18, 13, 10843, 60);
                Summon(1, 19, 13, 10844, 60);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Round 5 wave: 11029 to 11033 fill column 1, rows 0 to 4, and 22640 to 22647 fill row 5
        /// of columns 0 and 1 plus column 2, rows 0 to 5.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum == 5)
            {
                ShowStory(632603);
                //小
                Summon(1, 1, 0, 11029, 180);
                Summon(1, 1, 1, 11030, 180);
                Summon(1, 1, 2, 11031, 180);
                Summon(1, 1, 3, 11032, 180);
                Summon(1, 1, 4, 11033, 180);
                //小1
                Summon(1, 0, 5, 22640, 180);
                Summon(1, 1, 5, 22641, 180);
                Summon(1, 2, 0, 22642, 180);
                Summon(1, 2, 1, 22643, 180);
                Summon(1, 2, 2, 22644, 180);
                Summon(1, 2, 3, 22645, 180);
                Summon(1, 2, 4, 22646, 180);
                Summon(1, 2, 5, 22647, 180);


                return true;
            }
            return false;
        }

        /// <summary>
        /// These handlers are the only flag writers in this class; a unit from the three waves that
        /// is destroyed leaves no record.
        /// </summary>
        public bool Event_4()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13867))
            {
                ShowStory(632604);
                AddFlag(13867);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13868))
            {
                ShowStory(632605);
                AddFlag(13868);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13869))
            {
                ShowStory(632606);
                AddFlag(13869);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13870))
            {
                ShowStory(632607);
                AddFlag(13870);
                return true;
            }
            return false;
        }
    }
}
