/*
 * Combat script built as a long sequence of waves. Event_1 summons six units with first argument 0
 * on MyRoundNum 1. Event_2 to Event_9 then fire on EnemyRoundNum 1 to 8, each showing its story
 * entry and summoning a fixed wave with first argument 1. None of these summons checks ExitFlag,
 * so every wave appears in full whatever earlier scripts recorded. Event_10 to Event_33 watch 24
 * of the summoned ids and AddFlag each one, without a story entry, when UnitDestory reports it;
 * ScriptCombat_6457 tests these flags with ExitFlag.
 */
namespace ClientLogic
{
    public class ScriptCombat_6459 : CombatEventListener
    {
        public ScriptCombat_6459()
        {
        }

        public bool Event_1()
        {
            if(MyRoundNum == 1)
            {
                ShowStory(645901);
                Summon(0, 2, 10, 14311, 300);
                Summon(0, 1, 10, 14311, 300);
                Summon(0, 0, 11, 14312, 300);
                // This script's only summons of 15201 to 15203. Event_4 repeats the first three
                // summons with final argument 30 instead of 300.
                Summon(0, 4, 9, 15201, 300);
                Summon(0, 5, 10, 15202, 300);
                Summon(0, 6, 12, 15203, 300);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_2()
        {
            // Enemy waves key on EnemyRoundNum, so method Event_n fires at enemy round n minus 1:
            // Event_2 at round 1, through Event_9 at round 8.
            if(EnemyRoundNum == 1)
            {
                ShowStory(645902);
                // Ids 14105 to 14110 have no flag method below, so their destruction records
                // nothing.
                Summon(1, 17, 7, 14105, 120);
                Summon(1, 18, 7, 14106, 120);
                Summon(1, 17, 6, 14107, 120);
                Summon(1, 18, 6, 14108, 120);
                Summon(1, 17, 5, 14109, 120);
                Summon(1, 18, 5, 14110, 120);
              
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_3()
        {
            if(EnemyRoundNum == 2)
            {
                ShowStory(645903);
                // Ids 10833 to 10836 are the ones ScriptCombat_6426 flags. Here they are summoned
                // unconditionally, and Event_10 to Event_13 flag them again when they are
                // destroyed.
                Summon(1, 18, 8, 10833, 120);
                Summon(1, 18, 9, 10834, 120);
                Summon(1, 18, 10, 10835, 120);
                Summon(1, 18, 11, 10836, 120);
                Summon(1, 19, 8, 12811, 120);
                Summon(1, 19, 9, 12812, 120);
                Summon(1, 19, 10, 12813, 120);
                Summon(1, 19, 11, 12814, 120);
              
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_4()
        {
            if(EnemyRoundNum == 3)
            {
                ShowStory(645904);
                // This wave has seven summons with first argument 1, followed by three with first
                // argument 0 that reuse the argument pairs Event_1 used for 14311, 14311 and
                // 14312.
                Summon(1, 19, 5, 13307, 120);
                Summon(1, 19, 6, 13308, 120);
                Summon(1, 19, 7, 13309, 120);
                Summon(1, 19, 8, 13310, 120);
                Summon(1, 18, 5, 13204, 120);
                Summon(1, 18, 6, 13205, 120);
                Summon(1, 18, 7, 13206, 120);
                Summon(0, 2, 10, 14311, 30);
                Summon(0, 1, 10, 14311, 30);
                Summon(0, 0, 11, 14312, 30);
                
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_5()
        {
            if(EnemyRoundNum == 4)
            {
                ShowStory(645905);
                // The argument pairs (18, 8) to (19, 11) repeat those of Event_3's wave, but the
                // ids differ.
                Summon(1, 18, 8, 10403, 120);
                Summon(1, 18, 9, 10404, 120);
                Summon(1, 18, 10, 10739, 120);
                Summon(1, 18, 11, 10740, 120);
                // Ids 10742 to 10745 are the ones ScriptCombat_6429 flags, and Event_14 to
                // Event_17 flag them here.
                Summon(1, 19, 8, 10742, 120);
                Summon(1, 19, 9, 10743, 120);
                Summon(1, 19, 10, 10744, 120);
                Summon(1, 19, 11, 10745, 120);
              
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_6()
        {
            if(EnemyRoundNum == 5)
            {
                ShowStory(645906);
                // In this wave, 14201, 14202 and 13626 to 13629 have flag methods below; 14203 and
                // 14204 do not.
                Summon(1, 19, 5, 14201, 120);
                Summon(1, 19, 6, 14202, 120);
                Summon(1, 19, 7, 14203, 120);
                Summon(1, 19, 8, 14204, 120);
                Summon(1, 18, 5, 13626, 120);
                Summon(1, 18, 6, 13627, 120);
                Summon(1, 18, 7, 13628, 120);
                Summon(1, 18, 8, 13629, 120);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_7()
        {
            if(EnemyRoundNum == 6)
            {
                ShowStory(645907);
                // None of this wave's ids has a flag method in this class, so their destruction is
                // not recorded.
                Summon(1, 18, 8, 10501, 120);
                Summon(1, 18, 9, 10502, 120);
                Summon(1, 18, 10, 10506, 120);
                Summon(1, 18, 11, 10750, 120);
                Summon(1, 19, 8, 10407, 120);
                Summon(1, 19, 9, 10408, 120);
                Summon(1, 19, 10, 10409, 120);
                Summon(1, 19, 11, 10410, 120);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_8()
        {
            if(EnemyRoundNum == 7)
            {
                ShowStory(645908);
                // Flag methods cover 13802, 13623 to 13625, 13704 and 13705 from this wave; 13801
                // and 13306 are not flagged.
                Summon(1, 19, 5, 13802, 120);
                Summon(1, 19, 6, 13623, 120);
                Summon(1, 19, 7, 13624, 120);
                Summon(1, 19, 8, 13625, 120);
                Summon(1, 18, 5, 13801, 120);
                Summon(1, 18, 6, 13306, 120);
                Summon(1, 18, 7, 13704, 120);
                Summon(1, 18, 8, 13705, 120);
                return true;
            }
            return false;//事件未触发
        }

        public bool Event_9()
        {
            if(EnemyRoundNum == 8)
            {
                ShowStory(645909);
                // The largest wave: twelve summons spread over second arguments 17, 18 and 19.
                // Only 13706, 13707, 13806 and 13807 from it get flag methods.
                Summon(1, 17, 8, 10507, 120);
                Summon(1, 17, 9, 10508, 120);
                Summon(1, 17, 10, 10509, 120);
                Summon(1, 17, 11, 10510, 120);
                Summon(1, 18, 8, 13803, 120);
                Summon(1, 18, 9, 13804, 120);
                Summon(1, 18, 10, 13630, 120);
                Summon(1, 18, 11, 13631, 120);
                Summon(1, 19, 8, 13706, 120);
                Summon(1, 19, 9, 13707, 120);
                Summon(1, 19, 10, 13806, 120);
                Summon(1, 19, 11, 13807, 120);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_10()
        {
            // The flag methods here skip ShowStory, unlike ScriptCombat_6426, which flags this
            // same id together with a story entry.
            if(UnitDestory(10833))
            {
                AddFlag(10833);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_11()
        {
            if(UnitDestory(10834))
            {
                AddFlag(10834);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_12()
        {
            if(UnitDestory(10835))
            {
                AddFlag(10835);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_13()
        {
            if(UnitDestory(10836))
            {
                AddFlag(10836);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_14()
        {
            if(UnitDestory(10742))
            {
                AddFlag(10742);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_15()
        {
            if(UnitDestory(10743))
            {
                AddFlag(10743);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_16()
        {
            if(UnitDestory(10744))
            {
                AddFlag(10744);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_17()
        {
            if(UnitDestory(10745))
            {
                AddFlag(10745);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_18()
        {
            // Only 14201 and 14202 of the 14201 to 14204 group are flagged, the same two ids
            // ScriptCombat_6428 flags.
            if(UnitDestory(14201))
            {
                AddFlag(14201);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_19()
        {
            if(UnitDestory(14202))
            {
                AddFlag(14202);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_20()
        {
            if(UnitDestory(13626))
            {
                AddFlag(13626);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_21()
        {
            if(UnitDestory(13627))
            {
                AddFlag(13627);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_22()
        {
            if(UnitDestory(13628))
            {
                AddFlag(13628);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_23()
        {
            if(UnitDestory(13629))
            {
                AddFlag(13629);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_24()
        {
            if(UnitDestory(13802))
            {
                AddFlag(13802);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_25()
        {
            if(UnitDestory(13623))
            {
                AddFlag(13623);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_26()
        {
            if(UnitDestory(13624))
            {
                AddFlag(13624);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_27()
        {
            if(UnitDestory(13625))
            {
                AddFlag(13625);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_28()
        {
            if(UnitDestory(13706))
            {
                AddFlag(13706);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_29()
        {
            if(UnitDestory(13707))
            {
                AddFlag(13707);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_30()
        {
            if(UnitDestory(13806))
            {
                AddFlag(13806);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_31()
        {
            if(UnitDestory(13807))
            {
                AddFlag(13807);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_32()
        {
            // Event_32 and Event_33 end the list with 13704 and 13705, both summoned in Event_8's
            // wave.
            if(UnitDestory(13704))
            {
                AddFlag(13704);
                return true;
            }
            return false;//事件未触发
        }
        public bool Event_33()
        {
            if(UnitDestory(13705))
            {
                AddFlag(13705);
                return true;
            }
            return false;//事件未触发
        }
    }
}
