/*
 * Spreads deployment over five rounds on two counters: MyRoundNum 1 and 4 place side-0 units, and
 * EnemyRoundNum 1, 3 and 5 place side-1 units. Most ids are guarded by ExitFlag, and this class
 * never calls AddFlag. Every skip therefore depends on flags recorded by other scripts in this
 * namespace, such as ScriptCombat_6125 for 13304 or ScriptCombat_6130 for 10459. Event_6 only
 * shows a story when 13606 is destroyed.
 */
namespace ClientLogic
{
    public class ScriptCombat_6157 : CombatEventListener
    {
        //覆盖与超越
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(615701);
                // 13304 and 13305 are flagged by ScriptCombat_6125, 6126, 6128 and 6143; 13623 and
                // 13624 are flagged by ScriptCombat_6127, 6141 and 6227.
                if (!ExitFlag(13304))
                {
                    Summon(0, 4, 12, 13304, 300);
                }
                if (!ExitFlag(13305))
                {
                    Summon(0, 3, 12, 13305, 300);
                }
                if (!ExitFlag(13623))
                {
                    Summon(0, 2, 13, 13623, 300);
                }
                if (!ExitFlag(13624))
                {
                    Summon(0, 1, 13, 13624, 300);
                }
                return true;
            }
            return false;
        }
        //来领回去
        public bool Event_2()
        {
            // Event_1 tests MyRoundNum and this event tests EnemyRoundNum, so each fires on its
            // own counter reaching 1.
            if (EnemyRoundNum == 1)
            {
                ShowStory(615702);
                // The four calls for 10461 to 10464 are unguarded. After them, 13702 (flagged by
                // ScriptCombat_6143), 13703 (by 6126 and 6141) and 13607 (by 6127) are summoned
                // only when unflagged.
                Summon(1, 16, 11, 10461, 60);
                Summon(1, 17, 11, 10462, 60);
                Summon(1, 18, 12, 10463, 60);
                Summon(1, 19, 12, 10464, 60);
                if (!ExitFlag(13702))
                {
                    Summon(1, 17, 10, 13702, 60);
                }
                if (!ExitFlag(13703))
                {
                    Summon(1, 18, 11, 13703, 60);
                }
                if (!ExitFlag(13607))
                {
                    Summon(1, 19, 11, 13607, 60);
                }
                return true;
            }
            return false;
        }
        //坠星
        public bool Event_3()
        {
            if (EnemyRoundNum == 3)
            {
                ShowStory(615703);
                // All ten summons here are unguarded, so this group is the same every time the
                // event fires.
                Summon(1, 16, 2, 13709, 120);
                Summon(1, 17, 1, 13711, 120);
                Summon(1, 18, 1, 13713, 120);
                Summon(1, 19, 0, 13714, 120);
                Summon(1, 16, 1, 11527, 120);
                Summon(1, 17, 0, 11528, 120);
                Summon(1, 18, 0, 11529, 120);
                Summon(1, 17, 2, 11530, 120);
                Summon(1, 18, 2, 11531, 120);
                Summon(1, 19, 1, 11532, 120);
                return true;
            }
            return false;
        }
        //断绝
        public bool Event_4()
        {
            if (MyRoundNum == 4)
            {
                ShowStory(615704);
                // These four ids are the ones ScriptCombat_6129 and 6130 flag on destruction; the
                // final argument is 240 here.
                if (!ExitFlag(13301))
                {
                    Summon(0, 2, 3, 13301, 240);
                }
                if (!ExitFlag(13309))
                {
                    Summon(0, 1, 2, 13309, 240);
                }
                if (!ExitFlag(13310))
                {
                    Summon(0, 2, 2, 13310, 240);
                }
                if (!ExitFlag(13201))
                {
                    Summon(0, 1, 1, 13201, 240);
                }
                return true;
            }
            return false;
        }
        //死亡才是生命的归宿
        public bool Event_5()
        {
            if (EnemyRoundNum == 5)
            {
                ShowStory(615705);
                // Each pair of flags comes from a different script: 10455 and 10456 from
                // ScriptCombat_6128, 10457 and 10458 from 6129, 10459 and 10460 from 6130. For
                // example, if only 10457 is flagged, seven of the eight summons run.
                if (!ExitFlag(10455))
                {
                    Summon(1, 12, 10, 10455, 60);
                }
                if (!ExitFlag(10456))
                {
                    Summon(1, 13, 10, 10456, 60);
                }
                if (!ExitFlag(10457))
                {
                    Summon(1, 14, 11, 10457, 60);
                }
                if (!ExitFlag(10458))
                {
                    Summon(1, 15, 11, 10458, 60);
                }
                if (!ExitFlag(10459))
                {
                    Summon(1, 16, 12, 10459, 60);
                }
                if (!ExitFlag(10460))
                {
                    Summon(1, 17, 12, 10460, 60);
                }
                Summon(1, 18, 13, 10465, 60);
                Summon(1, 19, 13, 10466, 60);
                return true;
            }
            return false;
        }

        /// <summary>
        /// No flag is recorded for 13606 here, the same as in ScriptCombat_6125, 6141 and 6142,
        /// where this id only triggers a story.
        /// </summary>
        public bool Event_6()
        {
            if (UnitDestory(13606))
            {
                ShowStory(615706);
                return true;
            }
            return false;
        }
    }
}
