/*
 * Runs a sequence of exact-round waves for a combat, one event for each of MyRoundNum 1 to 6 and
 * one for EnemyRoundNum 7, with no destruction events. Each event calls ShowStory and then Summon,
 * guarding with ExitFlag the ids that the other scripts flag through AddFlag. This class calls
 * ExitFlag but never AddFlag. After round 1, even rounds bring AttAI.CLOSE groups and rounds 3 and
 * 5 bring AttAI.BACK groups.
 */
using UnityEngine;

namespace ClientLogic
{
    public class ScriptCombat_7257 : CombatEventListener
    {
        public ScriptCombat_7257()
        {
        }

        public bool Event_1()
        {
            // Runs only when MyRoundNum is exactly 1. All eight AttAI.BACK calls are guarded and
            // pass 180.
            if (MyRoundNum == 1)
            {
                ShowStory(725701);
                // These eight ids are the AttAI.BACK ids that ScriptCombat_7229, ScriptCombat_7241
                // and ScriptCombat_7242 flag in their destruction events. With all eight flags
                // set, this group makes no calls and the rest of the block still runs.
                if (ExitFlag(15214) == false)
                {
                    Summon(AttAI.BACK, 10, 8, 15214, 180);
                }
                if (ExitFlag(15218) == false)
                {
                    Summon(AttAI.BACK, 12, 8, 15218, 180);
                }
                if (ExitFlag(13802) == false)
                {
                    Summon(AttAI.BACK, 12, 6, 13802, 180);
                }
                if (ExitFlag(13625) == false)
                {
                    Summon(AttAI.BACK, 12, 5, 13625, 180);
                }
                if (ExitFlag(13305) == false)
                {
                    Summon(AttAI.BACK, 12, 4, 13305, 180);
                }
                if (ExitFlag(13306) == false)
                {
                    Summon(AttAI.BACK, 12, 3, 13306, 180);
                }
                if (ExitFlag(13309) == false)
                {
                    Summon(AttAI.BACK, 12, 2, 13309, 180);
                }
                if (ExitFlag(13310) == false)
                {
                    Summon(AttAI.BACK, 12, 1, 13310, 180);
                }
                
                // The unguarded AttAI.CLOSE calls pass 240 for 10803 to 10806 and 22282 to 22289,
                // and 120 for 22274 to 22281.
                Summon(AttAI.CLOSE, 0, 4, 10803, 240);
                Summon(AttAI.CLOSE, 1, 4, 10804, 240);
                Summon(AttAI.CLOSE, 2, 5, 10805, 240);
                Summon(AttAI.CLOSE, 3, 5, 10806, 240);

                Summon(AttAI.CLOSE, 0, 2, 22282, 240);
                Summon(AttAI.CLOSE, 1, 2, 22283, 240);
                Summon(AttAI.CLOSE, 2, 3, 22284, 240);
                Summon(AttAI.CLOSE, 3, 3, 22285, 240);
                Summon(AttAI.CLOSE, 0, 6, 22286, 240);
                Summon(AttAI.CLOSE, 1, 6, 22287, 240);
                Summon(AttAI.CLOSE, 2, 7, 22288, 240);
                Summon(AttAI.CLOSE, 3, 7, 22289, 240);

                Summon(AttAI.CLOSE, 16, 13, 22274, 120);
                Summon(AttAI.CLOSE, 17, 12, 22275, 120);
                Summon(AttAI.CLOSE, 18, 12, 22276, 120);
                Summon(AttAI.CLOSE, 19, 11, 22277, 120);
                Summon(AttAI.CLOSE, 20, 11, 22278, 120);
                Summon(AttAI.CLOSE, 21, 10, 22279, 120);
                Summon(AttAI.CLOSE, 22, 10, 22280, 120);
                Summon(AttAI.CLOSE, 23, 9, 22281, 120);
                // Returns true with twenty unguarded calls made and between 0 and 8 guarded ones.
                return true;
            }
            return false;
        }

        public bool Event_2()
        {
            // Round 2 makes eight guarded calls for 13709 to 13716, then eight unguarded ones for
            // 22290 to 22297, all passing 150.
            if (MyRoundNum == 2)
            {
                ShowStory(725702);
                // For example, if ExitFlag is true only for 13710 and 13715, six guarded calls run
                // and the eight unguarded ones follow, fourteen in all.
                if (ExitFlag(13709) == false)
                {
                    Summon(AttAI.CLOSE, 21, 0, 13709, 150);
                }
                if (ExitFlag(13710) == false)
                {
                    Summon(AttAI.CLOSE, 21, 1, 13710, 150);
                }
                if (ExitFlag(13711) == false)
                {
                    Summon(AttAI.CLOSE, 21, 2, 13711, 150);
                }
                if (ExitFlag(13712) == false)
                {
                    Summon(AttAI.CLOSE, 22, 0, 13712, 150);
                }
                if (ExitFlag(13713) == false)
                {
                    Summon(AttAI.CLOSE, 22, 1, 13713, 150);
                }
                if (ExitFlag(13714) == false)
                {
                    Summon(AttAI.CLOSE, 22, 2, 13714, 150);
                }
                if (ExitFlag(13715) == false)
                {
                    Summon(AttAI.CLOSE, 23, 0, 13715, 150);
                }
                if (ExitFlag(13716) == false)
                {
                    Summon(AttAI.CLOSE, 23, 1, 13716, 150);
                }
                // These five argument pairs, (19, 1) to (20, 5), and the three after the blank
                // line recur unchanged in Event_4 and Event_6 with new ids.
                Summon(AttAI.CLOSE, 19, 1, 22290, 150);
                Summon(AttAI.CLOSE, 19, 2, 22291, 150);
                Summon(AttAI.CLOSE, 19, 3, 22292, 150);
                Summon(AttAI.CLOSE, 19, 4, 22293, 150);
                Summon(AttAI.CLOSE, 20, 5, 22294, 150);

                Summon(AttAI.CLOSE, 21, 4, 22295, 150);
                Summon(AttAI.CLOSE, 22, 4, 22296, 150);
                Summon(AttAI.CLOSE, 23, 3, 22297, 150);
              
                return true;
            }
            return false;
        }

        public bool Event_3()
        {
            // Round 3 switches to AttAI.BACK with 180. 14110 is unguarded, while 11417, 11418,
            // 14116, 14118 and 14119 are skipped when flagged.
            if (MyRoundNum == 3)
            {
                ShowStory(725703);
                Summon(AttAI.BACK, 9, 5, 14110, 180);
                if (ExitFlag(11417) == false)
                {
                    Summon(AttAI.BACK, 9, 4, 11417, 180);
                }
                if (ExitFlag(11418) == false)
                {
                    Summon(AttAI.BACK, 9, 3, 11418, 180);
                }
                // 14116, 14118 and 14119 are flagged by destruction events in ScriptCombat_7241
                // and ScriptCombat_7243.
                if (ExitFlag(14116) == false)
                {
                    Summon(AttAI.BACK, 9, 2, 14116, 180);
                }
                if (ExitFlag(14118) == false)
                {
                    Summon(AttAI.BACK, 9, 1, 14118, 180);
                }
                if (ExitFlag(14119) == false)
                {
                    Summon(AttAI.BACK, 9, 0, 14119, 180);
                }

                // No unguarded call follows the guards, so with all five flags set this event
                // makes only the 14110 call.
                return true;
            }
            return false;
        }

        public bool Event_4()
        {
            // Round 4 repeats the argument pairs of Event_2, with 13717 to 13724 guarded and 22298
            // to 22305 unguarded. The guarded ids match destruction events in ScriptCombat_7229
            // and ScriptCombat_7243.
            if (MyRoundNum == 4)
            {
                ShowStory(725704);
                if (ExitFlag(13717) == false)
                {
                    Summon(AttAI.CLOSE, 21, 0, 13717, 150);
                }
                if (ExitFlag(13718) == false)
                {
                    Summon(AttAI.CLOSE, 21, 1, 13718, 150);
                }
                if (ExitFlag(13719) == false)
                {
                    Summon(AttAI.CLOSE, 21, 2, 13719, 150);
                }
                if (ExitFlag(13720) == false)
                {
                    Summon(AttAI.CLOSE, 22, 0, 13720, 150);
                }
                if (ExitFlag(13721) == false)
                {
                    Summon(AttAI.CLOSE, 22, 1, 13721, 150);
                }
                if (ExitFlag(13722) == false)
                {
                    Summon(AttAI.CLOSE, 22, 2, 13722, 150);
                }
                if (ExitFlag(13723) == false)
                {
                    Summon(AttAI.CLOSE, 23, 0, 13723, 150);
                }
                if (ExitFlag(13724) == false)
                {
                    Summon(AttAI.CLOSE, 23, 1, 13724, 150);
                }
                Summon(AttAI.CLOSE, 19, 1, 22298, 150);
                Summon(AttAI.CLOSE, 19, 2, 22299, 150);
                Summon(AttAI.CLOSE, 19, 3, 22300, 150);
                Summon(AttAI.CLOSE, 19, 4, 22301, 150);
                Summon(AttAI.CLOSE, 20, 5, 22302, 150);
                Summon(AttAI.CLOSE, 21, 4, 22303, 150);
                Summon(AttAI.CLOSE, 22, 4, 22304, 150);
                Summon(AttAI.CLOSE, 23, 3, 22305, 150);

                return true;
            }
            return false;
        }

        public bool Event_5()
        {
            // Round 5 reuses the first four argument pairs of Event_3, (9, 5) to (9, 2): 12223
            // unguarded, then 12713, 12714 and 12715, which ScriptCombat_7241 and
            // ScriptCombat_7243 flag.
            if (MyRoundNum == 5)
            {
                ShowStory(725705);
                Summon(AttAI.BACK, 9, 5, 12223, 180);
                if (ExitFlag(12713) == false)
                {
                    Summon(AttAI.BACK, 9, 4, 12713, 180);
                }
                if (ExitFlag(12714) == false)
                {
                    Summon(AttAI.BACK, 9, 3, 12714, 180);
                }
                if (ExitFlag(12715) == false)
                {
                    Summon(AttAI.BACK, 9, 2, 12715, 180);
                }
              
                // With all three flags set, only the 12223 call runs, and the event still returns
                // true.
                return true;
            }
            return false;
        }

        public bool Event_6()
        {
            // Round 6 repeats the same pairs a third time, with 22306 to 22313 unguarded and 13725
            // to 13732 guarded; those guarded ids are the ones that Event_25 to Event_32 of
            // ScriptCombat_7243 flag.
            if (MyRoundNum == 6)
            {
                ShowStory(725706);
                if (ExitFlag(13725) == false)
                {
                    Summon(AttAI.CLOSE, 21, 0, 13725, 150);
                }
                if (ExitFlag(13726) == false)
                {
                    Summon(AttAI.CLOSE, 21, 1, 13726, 150);
                }
                if (ExitFlag(13727) == false)
                {
                    Summon(AttAI.CLOSE, 21, 2, 13727, 150);
                }
                if (ExitFlag(13728) == false)
                {
                    Summon(AttAI.CLOSE, 22, 0, 13728, 150);
                }
                if (ExitFlag(13729) == false)
                {
                    Summon(AttAI.CLOSE, 22, 1, 13729, 150);
                }
                if (ExitFlag(13730) == false)
                {
                    Summon(AttAI.CLOSE, 22, 2, 13730, 150);
                }
                if (ExitFlag(13731) == false)
                {
                    Summon(AttAI.CLOSE, 23, 0, 13731, 150);
                }
                if (ExitFlag(13732) == false)
                {
                    Summon(AttAI.CLOSE, 23, 1, 13732, 150);
                }
                Summon(AttAI.CLOSE, 19, 1, 22306, 150);
                Summon(AttAI.CLOSE, 19, 2, 22307, 150);
                Summon(AttAI.CLOSE, 19, 3, 22308, 150);
                Summon(AttAI.CLOSE, 19, 4, 22309, 150);
                Summon(AttAI.CLOSE, 20, 5, 22310, 150);
                Summon(AttAI.CLOSE, 21, 4, 22311, 150);
                Summon(AttAI.CLOSE, 22, 4, 22312, 150);
                Summon(AttAI.CLOSE, 23, 3, 22313, 150);

                // Whether or not any guard skips, the eight unguarded calls run, so this event
                // makes at least eight Summon calls whenever it fires.
                return true;
            }
            return false;
        }

        public bool Event_7()
        {
            // Unlike the six events before it, this one tests EnemyRoundNum, and only for exactly
            // 7.
            if (EnemyRoundNum == 7)
            {
                ShowStory(725707);
                // 10572 and 10903 to 10908 run unguarded, while 10567 to 10571 are skipped when
                // flagged. The 10903 group passes 60 instead of 150.
                Summon(AttAI.CLOSE, 18, 11, 10572, 150);
                if (ExitFlag(10567) == false)
                {
                    Summon(AttAI.CLOSE, 19, 11, 10567, 150);
                }
                if (ExitFlag(10568) == false)
                {
                    Summon(AttAI.CLOSE, 20, 12, 10568, 150);
                }
              
                if (ExitFlag(10569) == false)
                {
                    Summon(AttAI.CLOSE, 21, 12, 10569, 150);
                }
                if (ExitFlag(10570) == false)
                {
                    Summon(AttAI.CLOSE, 22, 13, 10570, 150);
                }
               
                if (ExitFlag(10571) == false)
                {
                    Summon(AttAI.CLOSE, 23, 13, 10571, 150);
                }

                Summon(AttAI.CLOSE, 18, 12, 10903, 60);
                Summon(AttAI.CLOSE, 19, 12, 10904, 60);
                Summon(AttAI.CLOSE, 20, 13, 10905, 60);

                Summon(AttAI.CLOSE, 21, 13, 10906, 60);
                Summon(AttAI.CLOSE, 22, 14, 10907, 60);
               
                Summon(AttAI.CLOSE, 23, 14, 10908, 60);


                // Returns true after seven unguarded calls and up to five guarded ones.
                return true;
            }
            return false;
        }
    }
}
