/*
 * Runs the events for a further combat: a round-1 wave, a round-3 wave, a Retreat check from round
 * 5, and destruction events that call ShowStory and AddFlag for the id that UnitDestory tested.
 * The round-1 wave holds the only calls to AdjustMove and AdjustDodge in these scripts. Both are
 * aimed at 10504, the one unguarded AttAI.BACK id here that also has its own destruction event.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_7242 : CombatEventListener
    {
        public ScriptCombat_7242()
        {
        }

        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(724201);
                if (ExitFlag(15218) == false)
                {
                    // Only 15218 is guarded among the AttAI.BACK calls. The thirteen calls after
                    // it run every time, all passing 300.
                    Summon(AttAI.BACK, 7, 3, 15218, 300);
                }
               
         
                Summon(AttAI.BACK, 5, 4, 10504, 300);
                Summon(AttAI.BACK, 4, 5, 10503, 300);
                Summon(AttAI.BACK, 3, 5, 10403, 300);
                Summon(AttAI.BACK, 2, 6, 10746, 300);
                Summon(AttAI.BACK, 1, 6, 10748, 300);
                Summon(AttAI.BACK, 5, 5, 22795, 300);
                Summon(AttAI.BACK, 4, 6, 22796, 300);
                Summon(AttAI.BACK, 3, 6, 22797, 300);
                Summon(AttAI.BACK, 2, 7, 22798, 300);
                Summon(AttAI.BACK, 4, 3, 22799, 300);
                Summon(AttAI.BACK, 3, 3, 22807, 300);
                Summon(AttAI.BACK, 2, 4, 22808, 300);
                Summon(AttAI.BACK, 1, 4, 22809, 300);
                // Both adjustments come after the Summon call for 10504 and pass the same
                // AttAI.BACK value and id, with -1 and -400 as the amounts.
                AdjustMove(AttAI.BACK, -1, 10504);
                AdjustDodge(AttAI.BACK, -400, 10504);

                // Four guarded AttAI.CLOSE calls. 13325 and 13327 are also guarded in
                // ScriptCombat_7241, and no event in this class passes any of the four to
                // UnitDestory.
                if (ExitFlag(13323) == false)
                {
                    Summon(AttAI.CLOSE, 15, 11, 13323, 60);
                }
                if (ExitFlag(13325) == false)
                {
                    Summon(AttAI.CLOSE, 16, 12, 13325, 60);
                }
                if (ExitFlag(13327) == false)
                {
                    Summon(AttAI.CLOSE, 17, 12, 13327, 60);
                }
                if (ExitFlag(13328) == false)
                {
                    Summon(AttAI.CLOSE, 18, 13, 13328, 60);
                }

                // Two unguarded runs of eight, ids 22194 to 22201 and 22202 to 22209.
                Summon(AttAI.CLOSE, 16, 5, 22194, 60);
                Summon(AttAI.CLOSE, 16, 6, 22195, 60);
                Summon(AttAI.CLOSE, 17, 5, 22196, 60);
                Summon(AttAI.CLOSE, 17, 6, 22197, 60);
                Summon(AttAI.CLOSE, 18, 6, 22198, 60);
                Summon(AttAI.CLOSE, 18, 7, 22199, 60);
                Summon(AttAI.CLOSE, 19, 6, 22200, 60);
                Summon(AttAI.CLOSE, 19, 7, 22201, 60);

                Summon(AttAI.CLOSE, 6, 12, 22202, 60);
                Summon(AttAI.CLOSE, 6, 13, 22203, 60);
                Summon(AttAI.CLOSE, 7, 12, 22204, 60);
                Summon(AttAI.CLOSE, 7, 13, 22205, 60);
                Summon(AttAI.CLOSE, 8, 13, 22206, 60);
                Summon(AttAI.CLOSE, 8, 14, 22207, 60);
                Summon(AttAI.CLOSE, 9, 13, 22208, 60);
                Summon(AttAI.CLOSE, 9, 14, 22209, 60);
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Exact round 3 only. The eight calls use the same argument pairs as 22202 to 22209 in
            // Event_1, from (6, 12) to (9, 14), with new ids 22210 to 22217.
            if (MyRoundNum == 3)
            {
                ShowStory(724202);
                Summon(AttAI.CLOSE, 6, 12, 22210, 60);
                Summon(AttAI.CLOSE, 6, 13, 22211, 60);
                Summon(AttAI.CLOSE, 7, 12, 22212, 60);
                Summon(AttAI.CLOSE, 7, 13, 22213, 60);
                Summon(AttAI.CLOSE, 8, 13, 22214, 60);
                Summon(AttAI.CLOSE, 8, 14, 22215, 60);
                Summon(AttAI.CLOSE, 9, 13, 22216, 60);
                Summon(AttAI.CLOSE, 9, 14, 22217, 60);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // Needs round 5 or later with 3 or fewer units. Round 5 with 3 units returns true
            // after Retreat, while round 5 with 4 units returns false.
            if (MyRoundNum >= 5 && MyUnitNum <= 3)
            {
                ShowStory(724203);
                Retreat(1, -1);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(15218))
            {
                ShowStory(722904);
                AddFlag(15218);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            // 10504 is flagged after its ShowStory call. Event_4 does the same for 15218, with the
            // ShowStory id that ScriptCombat_7229 uses for it.
            if (UnitDestory(10504))
            {
                ShowStory(724205);
                AddFlag(10504);
                return true;
            }
            return false;
        }
        public bool Event_13()
        {
            // Event_13, Event_15, Event_20 and Event_21 watch the same ids, and call the same
            // ShowStory ids, as the methods of the same names in ScriptCombat_7229.
            if (UnitDestory(13711))
            {
                ShowStory(722511);
                AddFlag(13711);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            if (UnitDestory(13713))
            {
                ShowStory(722513);
                AddFlag(13713);
                return true;
            }
            return false;
        }

        public bool Event_20()
        {
            if (UnitDestory(13719))
            {
                ShowStory(722519);
                AddFlag(13719);
                return true;
            }
            return false;
        }

        public bool Event_21()
        {
            if (UnitDestory(13720))
            {
                ShowStory(722520);
                AddFlag(13720);
                return true;
            }
            return false;
        }
    }
}
