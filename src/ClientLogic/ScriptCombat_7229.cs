/*
 * Runs round-gated and destruction-gated events for one combat, each method returning true when
 * its condition held and its calls ran, and false otherwise. Event_1 and Event_2 act only when
 * MyRoundNum is exactly 1 or 3, calling ShowStory and then Summon, and in Event_1 some Summon
 * calls are skipped when ExitFlag returns true for the same id. Event_3 calls Retreat once the
 * round count is high enough and the unit count low enough. Every other event tests one id with
 * UnitDestory and then calls ShowStory and AddFlag with that id, the same ids that the ExitFlag
 * guards here and in the other scripts test.
 */
using UnityEngine;

namespace ClientLogic
{ 
    /// <summary>
    /// Adds no fields, so everything these events read or change goes through members inherited
    /// from CombatEventListener.
    /// </summary>
    public class ScriptCombat_7229 : CombatEventListener
    {
        public ScriptCombat_7229()
        {
        }

        /// <summary>
        /// The test is MyRoundNum == 1, so any other round, such as 2, returns false with no calls
        /// made.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(722901);
                // The first four calls have no ExitFlag guard, so they run whenever this block
                // runs; they pass 300 as the last argument, like every AttAI.BACK call in this
                // class.
                Summon(AttAI.BACK, 7, 9, 15218, 300);
                Summon(AttAI.BACK, 7, 10, 13707, 300);
                Summon(AttAI.BACK, 6, 10, 13305, 300);
                Summon(AttAI.BACK, 5, 10, 13625, 300);

                // Each guard hands the same id to ExitFlag and to Summon. When ExitFlag is true,
                // only that one Summon is skipped and the block continues. These four ids are the
                // ones Event_6, Event_8, Event_9 and Event_10 pass to AddFlag.
                if(ExitFlag(13802) == false)
                {
                    Summon(AttAI.BACK, 4, 11, 13802, 300);
                }
                if (ExitFlag(13306) == false)
                {
                    Summon(AttAI.BACK, 3, 11, 13306, 300);
                }
                if (ExitFlag(13309) == false)
                {
                    Summon(AttAI.BACK, 2, 12, 13309, 300);
                }
                if (ExitFlag(13310) == false)
                {
                    Summon(AttAI.BACK, 1, 12, 13310, 300);
                }
                Summon(AttAI.BACK, 6, 9, 14109, 300);
                Summon(AttAI.BACK, 5, 9, 12712, 300);
                Summon(AttAI.BACK, 4, 10, 12720, 300);
                Summon(AttAI.BACK, 3, 10, 22811, 300);
                Summon(AttAI.BACK, 2, 11, 22814, 300);
                Summon(AttAI.BACK, 1, 11, 22816, 300);
                Summon(AttAI.BACK, 0, 12, 22817, 300);
                
                // Nine guarded AttAI.CLOSE calls, each passing 60. Every id here is watched by one
                // of Event_11 to Event_15 or Event_18 to Event_21, which add its flag.
                if (ExitFlag(13701) == false)
                {
                    Summon(AttAI.CLOSE, 11, 0, 13701, 60);
                }
                if (ExitFlag(13709) == false)
                {
                    Summon(AttAI.CLOSE, 12, 1, 13709, 60);
                }
                if (ExitFlag(13711) == false)
                {
                    Summon(AttAI.CLOSE, 13, 1, 13711, 60);
                }
                if (ExitFlag(13712) == false)
                {
                    Summon(AttAI.CLOSE, 14, 2, 13712, 60);
                }
                if (ExitFlag(13713) == false)
                {
                    Summon(AttAI.CLOSE, 15, 2, 13713, 60);
                }
                if (ExitFlag(13717) == false)
                {
                    Summon(AttAI.CLOSE, 16, 3, 13717, 60);
                }
                if (ExitFlag(13718) == false)
                {
                    Summon(AttAI.CLOSE, 17, 3, 13718, 60);
                }
                if (ExitFlag(13719) == false)
                {
                    Summon(AttAI.CLOSE, 18, 4, 13719, 60);
                }
                if (ExitFlag(13720) == false)
                {
                    Summon(AttAI.CLOSE, 19, 4, 13720, 60);
                }
               
                // Sixteen unguarded calls in two runs of eight consecutive ids, 22250 to 22257 and
                // 22258 to 22265. None of these ids is passed to AddFlag in this class.
                Summon(AttAI.CLOSE, 8, 1, 22250, 60);
                Summon(AttAI.CLOSE, 8, 2, 22251, 60);
                Summon(AttAI.CLOSE, 9, 1, 22252, 60);
                Summon(AttAI.CLOSE, 9, 2, 22253, 60);
                Summon(AttAI.CLOSE, 10, 2, 22254, 60);
                Summon(AttAI.CLOSE, 10, 3, 22255, 60);
                Summon(AttAI.CLOSE, 11, 2, 22256, 60);
                Summon(AttAI.CLOSE, 11, 3, 22257, 60);

                Summon(AttAI.CLOSE, 16, 6, 22258, 60);
                Summon(AttAI.CLOSE, 16, 7, 22259, 60);
                Summon(AttAI.CLOSE, 17, 6, 22260, 60);
                Summon(AttAI.CLOSE, 17, 7, 22261, 60);
                Summon(AttAI.CLOSE, 18, 7, 22262, 60);
                Summon(AttAI.CLOSE, 18, 8, 22263, 60);
                Summon(AttAI.CLOSE, 19, 7, 22264, 60);
                Summon(AttAI.CLOSE, 19, 8, 22265, 60);

         
                // Reached after ShowStory and the 27 unguarded Summon calls; the 13 guarded ones
                // add between 0 and 13 more.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires only when MyRoundNum is exactly 3 and makes eight unguarded AttAI.CLOSE calls, ids
        /// 22266 to 22273, so flags have no effect on this wave.
        /// </summary>
        public bool Event_2()
        {
            if (MyRoundNum == 3)
            {
                ShowStory(722702);
                Summon(AttAI.CLOSE, 11, 13, 22266, 60);
                Summon(AttAI.CLOSE, 12, 14, 22267, 60);
                Summon(AttAI.CLOSE, 13, 13, 22268, 60);
                Summon(AttAI.CLOSE, 14, 14, 22269, 60);
                Summon(AttAI.CLOSE, 15, 13, 22270, 60);
                Summon(AttAI.CLOSE, 16, 14, 22271, 60);
                Summon(AttAI.CLOSE, 17, 13, 22272, 60);
                Summon(AttAI.CLOSE, 18, 14, 22273, 60);
              
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both tests must pass. Round 4 with 2 units returns false, round 5 with 3 units calls
        /// ShowStory and Retreat and returns true, and round 7 with 4 units returns false.
        /// </summary>
        public bool Event_3()
        {
            if (MyRoundNum >= 5 && MyUnitNum <= 3)
            {
                ShowStory(722703);
                Retreat(1, -1 );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each destruction event has this shape: UnitDestory on one id gates ShowStory and then
        /// AddFlag on that same id. While the test fails, the method returns false and makes no
        /// calls.
        /// </summary>
        public bool Event_4()
        {
            if (UnitDestory(15218))
            {
                ShowStory(722904);
                // 15218 is also tested with ExitFlag in ScriptCombat_7242 and ScriptCombat_7257
                // before their Summon calls for it.
                AddFlag(15218);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(13625))
            {
                ShowStory(722905);
                // ScriptCombat_7257 tests 13625 and 13305 (flagged in Event_7) with ExitFlag.
                AddFlag(13625);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(13802))
            {
                ShowStory(722906);
                AddFlag(13802);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(13305))
            {
                ShowStory(722907);
                AddFlag(13305);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(13306))
            {
                ShowStory(722908);
                // 13306, 13309 and 13310 are guarded by ExitFlag in Event_1 here, as well as in
                // ScriptCombat_7241 and ScriptCombat_7257.
                AddFlag(13306);
                return true;
            }
            return false;
        }

        public bool Event_9()
        {
            if (UnitDestory(13309))
            {
                ShowStory(722909);
                AddFlag(13309);
                return true;
            }
            return false;
        }

        public bool Event_10()
        {
            if (UnitDestory(13310))
            {
                ShowStory(722910);
                AddFlag(13310);
                return true;
            }
            return false;
        }

        public bool Event_11()
        {
            if (UnitDestory(13701))
            {
                ShowStory(722508);
                // From here on the ids are AttAI.CLOSE ids: those Event_1 guards, plus 13714,
                // 13715, 13721 and 13722, which ScriptCombat_7257 guards in its round-2 and
                // round-4 events.
                AddFlag(13701);
                return true;
            }
            return false;
        }

        public bool Event_12()
        {
            if (UnitDestory(13709))
            {
                ShowStory(722509);
                AddFlag(13709);
                return true;
            }
            return false;
        }

        public bool Event_13()
        {
            if (UnitDestory(13711))
            {
                ShowStory(722511);
                AddFlag(13711);
                return true;
            }
            return false;
        }

        public bool Event_14()
        {
            if (UnitDestory(13712))
            {
                ShowStory(722512);
                AddFlag(13712);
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
        public bool Event_16()
        {
            if (UnitDestory(13714))
            {
                ShowStory(722514);
                AddFlag(13714);
                return true;
            }
            return false;
        }
        public bool Event_17()
        {
            if (UnitDestory(13715))
            {
                ShowStory(722515);
                AddFlag(13715);
                return true;
            }
            return false;
        }
        public bool Event_18()
        {
            if (UnitDestory(13717))
            {
                ShowStory(722517);
                AddFlag(13717);
                return true;
            }
            return false;
        }
        public bool Event_19()
        {
            if (UnitDestory(13718))
            {
                ShowStory(722518);
                AddFlag(13718);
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
        public bool Event_22()
        {
            if (UnitDestory(13721))
            {
                ShowStory(722521);
                AddFlag(13721);
                return true;
            }
            return false;
        }
        public bool Event_23()
        {
            if (UnitDestory(13722))
            {
                ShowStory(722522);
                AddFlag(13722);
                return true;
            }
            return false;
        }
    }
}
