/*
 * Runs the events for a combat whose waves come in rounds 1 and 4, with no event testing MyUnitNum
 * or calling Retreat. The round-1 wave guards six AttAI.BACK calls with ExitFlag and makes sixteen
 * unguarded AttAI.CLOSE calls, and the round-4 wave makes eighteen unguarded calls. Every other
 * event watches one id with UnitDestory and then calls ShowStory and AddFlag with that id.
 * Together they cover the six guarded ids and the ten ids 13723 to 13732 from the round-4 wave.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_7243 : CombatEventListener
    {
        public ScriptCombat_7243()
        {
        }

        /// <summary>
        /// Runs only when MyRoundNum is exactly 1. The guarded calls pass 180 and the unguarded
        /// ones pass 60.
        /// </summary>
        public bool Event_1()
        {
            if (MyRoundNum == 1)
            {
                ShowStory(724301);
                // The six guarded ids are the ones ScriptCombat_7241 summons unguarded and flags
                // in its Event_10 to Event_15; Event_3 to Event_8 here flag them too. For example,
                // with flags set for 14118 and 12714, four of the six calls run.
                if (ExitFlag(14116) == false)
                {
                    Summon(AttAI.BACK, 7, 3, 14116, 180);
                }
                if (ExitFlag(14118) == false)
                {
                    Summon(AttAI.BACK, 6, 3, 14118, 180);
                }
                if (ExitFlag(14119) == false)
                {
                    Summon(AttAI.BACK, 8, 3, 14119, 180);
                }
                if (ExitFlag(12713) == false)
                {
                    Summon(AttAI.BACK, 5, 0, 12713, 180);
                }
                if (ExitFlag(12714) == false)
                {
                    Summon(AttAI.BACK, 5, 1, 12714, 180);
                }
                if (ExitFlag(12715) == false)
                {
                    Summon(AttAI.BACK, 5, 2, 12715, 180);
                }

                // Two unguarded runs of eight: 11551 to 11554 with 11567 to 11570, then 22218 to
                // 22225.
                Summon(AttAI.CLOSE, 9, 9, 11551, 60);
                Summon(AttAI.CLOSE, 10, 10, 11552, 60);
                Summon(AttAI.CLOSE, 11, 10, 11553, 60);
                Summon(AttAI.CLOSE, 12, 11, 11554, 60);
                Summon(AttAI.CLOSE, 13, 11, 11567, 60);
                Summon(AttAI.CLOSE, 14, 12, 11568, 60);
                Summon(AttAI.CLOSE, 15, 12, 11569, 60);
                Summon(AttAI.CLOSE, 16, 13, 11570, 60);

                Summon(AttAI.CLOSE, 10, 9, 22218, 60);
                Summon(AttAI.CLOSE, 11, 9, 22219, 60);
                Summon(AttAI.CLOSE, 12, 10, 22220, 60);
                Summon(AttAI.CLOSE, 13, 10, 22221, 60);
                Summon(AttAI.CLOSE, 14, 11, 22222, 60);
                Summon(AttAI.CLOSE, 15, 11, 22223, 60);
                Summon(AttAI.CLOSE, 16, 12, 22224, 60);
                Summon(AttAI.CLOSE, 17, 12, 22225, 60);
                

              
                // Reached after the sixteen unguarded calls and up to six guarded ones.
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Tests MyRoundNum == 4, not 3 as in Event_2 of ScriptCombat_7229, ScriptCombat_7241
            // and ScriptCombat_7242, so round 3 returns false here.
            if (MyRoundNum == 4)
            {
                ShowStory(724202);
                // All eighteen calls pass 120 and none is guarded. 13723 to 13732 are the ids that
                // Event_23 to Event_32 watch, and ScriptCombat_7257 guards those same ids with
                // ExitFlag in its round-4 and round-6 events.
                Summon(AttAI.CLOSE, 16, 1, 13723, 120);
                Summon(AttAI.CLOSE, 16, 2, 13724, 120);
                Summon(AttAI.CLOSE, 17, 0, 13725, 120);
                Summon(AttAI.CLOSE, 17, 1, 13726, 120);
                Summon(AttAI.CLOSE, 17, 2, 13727, 120);
                Summon(AttAI.CLOSE, 18, 0, 13728, 120);
                Summon(AttAI.CLOSE, 18, 1, 13729, 120);
                Summon(AttAI.CLOSE, 18, 2, 13730, 120);
                Summon(AttAI.CLOSE, 19, 0, 13731, 120);
                Summon(AttAI.CLOSE, 19, 1, 13732, 120);
                Summon(AttAI.CLOSE, 14, 0, 22226, 120);
                Summon(AttAI.CLOSE, 14, 1, 22227, 120);
                Summon(AttAI.CLOSE, 14, 2, 22228, 120);
                Summon(AttAI.CLOSE, 14, 3, 22229, 120);
                Summon(AttAI.CLOSE, 15, 3, 22230, 120);
                Summon(AttAI.CLOSE, 16, 4, 22231, 120);
                Summon(AttAI.CLOSE, 17, 4, 22232, 120);
                Summon(AttAI.CLOSE, 18, 5, 22233, 120);

                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // Event_3 to Event_8 reuse the ShowStory ids that ScriptCombat_7241 pairs with these
            // ids in its Event_10 to Event_15.
            if (UnitDestory(14116))
            {
                ShowStory(724110);
                AddFlag(14116);
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            if (UnitDestory(14118))
            {
                ShowStory(724111);
                AddFlag(14118);
                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            if (UnitDestory(14119))
            {
                ShowStory(724112);
                AddFlag(14119);
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            if (UnitDestory(12713))
            {
                ShowStory(724113);
                AddFlag(12713);
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            if (UnitDestory(12714))
            {
                ShowStory(724114);
                AddFlag(12714);
                return true;
            }
            return false;
        }

        public bool Event_8()
        {
            if (UnitDestory(12715))
            {
                ShowStory(724115);
                AddFlag(12715);
                return true;
            }
            return false;
        }

        public bool Event_23()
        {
            // Event_23 to Event_32 share this shape, one per round-4 id. Each returns false with
            // no calls until UnitDestory is true for its id.
            if (UnitDestory(13723))
            {
                ShowStory(722523);
                AddFlag(13723);
                return true;
            }
            return false;
        }

        public bool Event_24()
        {
            if (UnitDestory(13724))
            {
                ShowStory(722524);
                AddFlag(13724);
                return true;
            }
            return false;
        }

        public bool Event_25()
        {
            if (UnitDestory(13725))
            {
                ShowStory(722525);
                AddFlag(13725);
                return true;
            }
            return false;
        }

        public bool Event_26()
        {
            if (UnitDestory(13726))
            {
                ShowStory(722526);
                AddFlag(13726);
                return true;
            }
            return false;
        }

        public bool Event_27()
        {
            if (UnitDestory(13727))
            {
                ShowStory(722527);
                AddFlag(13727);
                return true;
            }
            return false;
        }

        public bool Event_28()
        {
            if (UnitDestory(13728))
            {
                ShowStory(722528);
                AddFlag(13728);
                return true;
            }
            return false;
        }
        public bool Event_29()
        {
            if (UnitDestory(13729))
            {
                ShowStory(722529);
                AddFlag(13729);
                return true;
            }
            return false;
        }
        public bool Event_30()
        {
            if (UnitDestory(13730))
            {
                ShowStory(722530);
                AddFlag(13730);
                return true;
            }
            return false;
        }
        public bool Event_31()
        {
            if (UnitDestory(13731))
            {
                ShowStory(722531);
                AddFlag(13731);
                return true;
            }
            return false;
        }
        public bool Event_32()
        {
            if (UnitDestory(13732))
            {
                // Last of the ten. Its id, 13732, is also the last guarded id in the round-6 event
                // of ScriptCombat_7257.
                ShowStory(722532);
                AddFlag(13732);
                return true;
            }
            return false;
        }
    }
}
