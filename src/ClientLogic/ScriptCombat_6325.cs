/*
 * Drives one battle by round number: a story on round one, ten units on round four, and a story
 * plus a flag for each of 13311 to 13314 when it is destroyed. The 6342 script checks those four
 * flags before placing the same ids, so a unit lost here does not return there.
 */
using UnityEngine;
using UnityEngine.UI;


namespace ClientLogic
{
    public class ScriptCombat_6325 : CombatEventListener
    {
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(632501);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs on round 4 only. All ten summons are unguarded, so every id appears, but only the
        /// first four have death handlers below.
        /// </summary>
        public bool Event_2()
        {
            //第4回合
            if (MyRoundNum == 4)
            {
                ShowStory(632502);
                Summon(1, 1, 0, 13311, 240);
                Summon(1, 1, 1, 13312, 240);
                Summon(1, 2, 1, 13313, 240);
                Summon(1, 2, 2, 13314, 240);
                Summon(1, 2, 3, 22621, 240);
                Summon(1, 3, 1, 22622, 240);
                Summon(1, 3, 2, 22623, 240);
                Summon(1, 3, 3, 22624, 240);
                Summon(1, 4, 2, 22625, 240);
                Summon(1, 4, 3, 22626, 240);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Event_4 to Event_7 each flag the id they watch right after its story; this class never
        /// flags ids 22621 to 22626 from Event_2.
        /// </summary>
        public bool Event_4()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13311))
            {
                ShowStory(632504);
                AddFlag(13311);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13312))
            {
                ShowStory(632505);
                AddFlag(13312);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13313))
            {
                ShowStory(632506);
                AddFlag(13313);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            //检测我方单位是否死亡，通过静态id
            if (UnitDestory(13314))
            {
                ShowStory(632507);
                AddFlag(13314);
                return true;
            }
            return false;
        }
    }
}
