/*
 * Scripts one battle as a set of condition checks. Each Event_N method tests the round number,
 * EnemyUnitNum or a unit's destruction; when the test matches, it shows a story or dialog entry,
 * changes the field and returns true, and otherwise it returns false. Units are summoned on round
 * 1 and round 3. The destruction handlers record each lost unit's ID with AddFlag, and ExitFlag
 * checks that same ID before the guarded Summon calls, so a unit whose flag is set is skipped.
 * Event_9 calls Retreat once EnemyUnitNum is low late in the battle.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_3126 : CombatEventListener
    {
        public ScriptCombat_3126() : base()
        {
        }
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(312601);
                // The fourth Summon argument is the unit ID that ExitFlag tests. Event_3 to
                // Event_5 below set the flags for 15405 to 15407, while 15703 is flagged by the
                // handlers in the 3128, 3129, 3132 and 3141 scripts.
                if (!ExitFlag(15405)) Summon(0, 7, 11, 15405, 30);
                if (!ExitFlag(15406)) Summon(0, 9, 9, 15406, 30);
                if (!ExitFlag(15407)) Summon(0, 11, 8, 15407, 30);
                if (!ExitFlag(15703)) Summon(0, 9, 11, 15703, 30);
                return true;
            }
            return false;
        }
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(312605);
                if (!ExitFlag(10680)) Summon(1, 11, 4, 10680, 180);
                if (!ExitFlag(10681)) Summon(1, 11, 3, 10681, 180);
                if (!ExitFlag(10682)) Summon(1, 11, 2, 10682, 180);
                // Only the first three round-3 units are guarded by flags; these five are summoned
                // whenever this branch runs.
                Summon(1, 11, 1, 11294, 180);
                Summon(1, 9, 5, 10690, 180);
                Summon(1, 9, 4, 10691, 180);
                Summon(1, 9, 3, 12607, 180);
                Summon(1, 9, 2, 12608, 180);
                return true;
            }
            return false;
        }
        public bool Event_3()
        {
            if (UnitDestory(15405))
            {
                ShowStory(312602);
                AddFlag(15405);
                return true;
            }
            return false;
        }
        public bool Event_4()
        {
            if (UnitDestory(15406))
            {
                ShowStory(312603);
                AddFlag(15406);
                return true;
            }
            return false;
        }
        public bool Event_5()
        {
            if (UnitDestory(15407))
            {
                ShowStory(312604);
                AddFlag(15407);
                return true;
            }
            return false;
        }
        public bool Event_6()
        {
            if (UnitDestory(10680))
            {
                ShowDialog(312606);
                AddFlag(10680);
                return true;
            }
            return false;
        }
        public bool Event_7()
        {
            // 10681 and 10682 are flagged without any story or dialog, unlike 10680 in Event_6.
            if (UnitDestory(10681))
            {
                AddFlag(10681);
                return true;
            }
            return false;
        }
        public bool Event_8()
        {
            if (UnitDestory(10682))
            {
                AddFlag(10682);
                return true;
            }
            return false;
        }
        public bool Event_9()
        {
            // Both parts must hold, and the round test is a lower bound. Round 6 with 4 units
            // passes; round 6 with 5 units fails, and so does round 5 with 2 units.
            if ((EnemyUnitNum <= 4) && (MyRoundNum >= 6))
            {
                ShowStory(312608);
                Retreat(1, -1);
                return true;
            }
            return false;
        }
    }
}
