/*
 * Runs the events for another combat in the same pattern: exact-round waves in rounds 1 and 3, a
 * Retreat check from round 5, and one destruction event per watched id. The round-1 wave guards
 * twelve Summon calls with ExitFlag and makes 29 unguarded ones. Destruction events call ShowStory
 * and then AddFlag for the id that UnitDestory tested. The AttAI.BACK ids they flag, 14116, 14118,
 * 14119, 12713, 12714 and 12715, are ones that ScriptCombat_7243 and ScriptCombat_7257 test with
 * ExitFlag before summoning them.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_7241 : CombatEventListener
    {
        public ScriptCombat_7241()
        {
        }

        /// <summary>
        /// Only MyRoundNum 1 runs this block. Every Summon call in this class passes 60 as its last
        /// argument.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(724101);
                // A true ExitFlag skips only the Summon for that id. For example, with flags set
                // for 13306 and 13310, this first group makes three calls instead of five.
                if(ExitFlag(15214) == false)
                {
                    Summon(AttAI.BACK, 6, 10, 15214, 60);
                }
                if (ExitFlag(13802) == false)
                {
                    Summon(AttAI.BACK, 1, 11, 13802, 60);
                }
                if (ExitFlag(13306) == false)
                {
                    Summon(AttAI.BACK, 2, 12, 13306, 60);
                }
                if (ExitFlag(13309) == false)
                {
                    Summon(AttAI.BACK, 3, 12, 13309, 60);
                }
                if (ExitFlag(13310) == false)
                {
                    Summon(AttAI.BACK, 4, 13, 13310, 60);
                }
                // Six unguarded AttAI.BACK calls. Their ids are the ones Event_10 to Event_15
                // flag, and they run whenever this block runs, whatever those flags hold.
                Summon(AttAI.BACK, 2, 10, 14116, 60);
                Summon(AttAI.BACK, 3, 10, 14118, 60);
                Summon(AttAI.BACK, 4, 11, 14119, 60);
                Summon(AttAI.BACK, 5, 11, 12713, 60);
                Summon(AttAI.BACK, 6, 12, 12714, 60);
                Summon(AttAI.BACK, 7, 12, 12715, 60);


                // Seven guarded AttAI.CLOSE calls. 13709, 13710 and 13712 are watched by Event_17,
                // Event_18 and Event_19, and 13325 and 13327 are also guarded in
                // ScriptCombat_7242.
                if (ExitFlag(13709) == false)
                {
                    Summon(AttAI.CLOSE, 12, 1, 13709, 60);
                }
                if (ExitFlag(13710) == false)
                {
                    Summon(AttAI.CLOSE, 13, 1, 13710, 60);
                }
                if (ExitFlag(13712) == false)
                {
                    Summon(AttAI.CLOSE, 14, 2, 13712, 60);
                }
                if (ExitFlag(13324) == false)
                {
                    Summon(AttAI.CLOSE, 15, 2, 13324, 60);
                }
                if (ExitFlag(13325) == false)
                {
                    Summon(AttAI.CLOSE, 16, 3, 13325, 60);
                }
                if (ExitFlag(13327) == false)
                {
                    Summon(AttAI.CLOSE, 17, 3, 13327, 60);
                }
                if (ExitFlag(13329) == false)
                {
                    Summon(AttAI.CLOSE, 18, 4, 13329, 60);
                }
             
             
                // From here on the calls are unguarded: first 11518 and 11545 to 11550, then two
                // runs of eight consecutive ids, 22153 to 22160 and 22161 to 22168.
                Summon(AttAI.CLOSE, 12, 2, 11518, 60);
                Summon(AttAI.CLOSE, 13, 2, 11545, 60);
                Summon(AttAI.CLOSE, 14, 3, 11546, 60);
                Summon(AttAI.CLOSE, 15, 3, 11547, 60);
                Summon(AttAI.CLOSE, 16, 4, 11548, 60);
                Summon(AttAI.CLOSE, 17, 4, 11549, 60);
                Summon(AttAI.CLOSE, 18, 5, 11550, 60);

                Summon(AttAI.CLOSE, 3, 0, 22153, 60);
                Summon(AttAI.CLOSE, 3, 1, 22154, 60);
                Summon(AttAI.CLOSE, 4, 1, 22155, 60);
                Summon(AttAI.CLOSE, 4, 2, 22156, 60);
                Summon(AttAI.CLOSE, 5, 1, 22157, 60);
                Summon(AttAI.CLOSE, 5, 2, 22158, 60);
                Summon(AttAI.CLOSE, 6, 2, 22159, 60);
                Summon(AttAI.CLOSE, 6, 3, 22160, 60);

                Summon(AttAI.CLOSE, 16, 8, 22161, 60);
                Summon(AttAI.CLOSE, 16, 9, 22162, 60);
                Summon(AttAI.CLOSE, 17, 8, 22163, 60);
                Summon(AttAI.CLOSE, 17, 9, 22164, 60);
                Summon(AttAI.CLOSE, 18, 9, 22165, 60);
                Summon(AttAI.CLOSE, 18, 10, 22166, 60);
                Summon(AttAI.CLOSE, 19, 9, 22167, 60);
                Summon(AttAI.CLOSE, 19, 10, 22168, 60);
                // Reached with the 29 unguarded calls made and between 0 and 12 guarded ones.
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Exact round 3 only. Nine unguarded calls, ids 22169 to 22177, with 22177 passed
            // first.
            if (MyRoundNum == 3)
            {
                ShowStory(724102);
                Summon(AttAI.CLOSE, 15, 12, 22177, 60);
                Summon(AttAI.CLOSE, 16, 12, 22169, 60);
                Summon(AttAI.CLOSE, 16, 13, 22170, 60);
                Summon(AttAI.CLOSE, 17, 12, 22171, 60);
                Summon(AttAI.CLOSE, 17, 13, 22172, 60);
                Summon(AttAI.CLOSE, 18, 13, 22173, 60);
                Summon(AttAI.CLOSE, 18, 14, 22174, 60);
                Summon(AttAI.CLOSE, 19, 13, 22175, 60);
                Summon(AttAI.CLOSE, 19, 14, 22176, 60);
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // Needs MyRoundNum of at least 5 and MyUnitNum of at most 3. Round 5 with 4 units
            // returns false, while round 6 with 1 unit triggers ShowStory and Retreat.
            if (MyRoundNum >= 5 && MyUnitNum <= 3)
            {
                ShowStory(724103);
                Retreat(1, -1);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // 15214 is tested with ExitFlag in Event_1 here and in ScriptCombat_7257. AddFlag runs
            // after ShowStory with the same id.
            if (UnitDestory(15214))
            {
                ShowStory(722503);
                AddFlag(15214);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            // Event_5 to Event_8 watch the four guarded AttAI.BACK ids and call ShowStory with the
            // same ids that ScriptCombat_7229 uses for 13802, 13306, 13309 and 13310.
            if (UnitDestory(13802))
            {
                ShowStory(722906);
                AddFlag(13802);
                return true;
            }
            return false;
        }
 

        public bool Event_6()
        {
            if (UnitDestory(13306))
            {
                ShowStory(722908);
                AddFlag(13306);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(13309))
            {
                ShowStory(722909);
                AddFlag(13309);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(13310))
            {
                ShowStory(722910);
                AddFlag(13310);
                return true;
            }
            return false;
        }

        public bool Event_10()
        {
            // Event_10 to Event_15 flag the six unguarded AttAI.BACK ids from Event_1.
            // ScriptCombat_7243 pairs these ids with the same ShowStory ids in its Event_3 to
            // Event_8.
            if (UnitDestory(14116))
            {
                ShowStory(724110);
                AddFlag(14116);
                return true;
            }
            return false;
        }

        public bool Event_11()
        {
            if (UnitDestory(14118))
            {
                ShowStory(724111);
                AddFlag(14118);
                return true;
            }
            return false;
        }
        public bool Event_12()
        {
            if (UnitDestory(14119))
            {
                ShowStory(724112);
                AddFlag(14119);
                return true;
            }
            return false;
        }
        public bool Event_13()
        {
            if (UnitDestory(12713))
            {
                ShowStory(724113);
                AddFlag(12713);
                return true;
            }
            return false;
        }
        public bool Event_14()
        {
            if (UnitDestory(12714))
            {
                ShowStory(724114);
                AddFlag(12714);
                return true;
            }
            return false;
        }
        public bool Event_15()
        {
            if (UnitDestory(12715))
            {
                ShowStory(724115);
                AddFlag(12715);
                return true;
            }
            return false;
        }

        public bool Event_16()
        {
            // Event_16 to Event_22 cover AttAI.CLOSE ids. Of these, 13701, 13716, 13717 and 13718
            // are guarded by ExitFlag in ScriptCombat_7229 or ScriptCombat_7257 rather than in
            // Event_1 here.
            if (UnitDestory(13701))
            {
                ShowStory(722508);
                AddFlag(13701);
                return true;
            }
            return false;
        }

        public bool Event_17()
        {
            if (UnitDestory(13709))
            {
                ShowStory(722509);
                AddFlag(13709);
                return true;
            }
            return false;
        }

        public bool Event_18()
        {
            if (UnitDestory(13710))
            {
                ShowStory(722510);
                AddFlag(13710);
                return true;
            }
            return false;
        }

        public bool Event_19()
        {
            if (UnitDestory(13712))
            {
                ShowStory(722512);
                AddFlag(13712);
                return true;
            }
            return false;
        }

        public bool Event_20()
        {
            if (UnitDestory(13716))
            {
                ShowStory(722516);
                AddFlag(13716);
                return true;
            }
            return false;
        }
        public bool Event_21()
        {
            if (UnitDestory(13717))
            {
                ShowStory(722517);
                AddFlag(13717);
                return true;
            }
            return false;
        }
        public bool Event_22()
        {
            if (UnitDestory(13718))
            {
                ShowStory(722518);
                AddFlag(13718);
                return true;
            }
            return false;
        }
    }
}
