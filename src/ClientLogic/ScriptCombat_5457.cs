/*
 * Scripts one battle as four independent checks, each testing a round counter. When a check
 * matches, it calls ShowStory, then a batch of Summon calls, and returns true; otherwise it
 * returns false and does nothing. Event_1 and Event_4 test MyRoundNum, while Event_2 and Event_3
 * test EnemyRoundNum, so the two counters decide separately which batch fires. Many summons are
 * wrapped in !ExitFlag(id), and the same id is Summon's fourth argument, so a flag for that id
 * suppresses only that one unit. The unwrapped summons run whenever their event fires.
 */
namespace ClientLogic
{
    public class ScriptCombat_5457 : CombatEventListener
    {
        //明盾来袭
        public bool Event_1()
        {
            // Only the exact value 1 fires this; any other round returns false without touching
            // story or units, so the whole opening deployment hinges on this equality.
            if (MyRoundNum == 1)
            {
                ShowStory(545701);
                // Each guard below pairs one ExitFlag id with the identical fourth Summon
                // argument, e.g. ExitFlag(11480) gating Summon(0, 15, 9, 11480, 60); changing one
                // number without the other breaks that pairing. The first eleven guarded calls use
                // first argument 0 and last argument 60, the next six use 1 and 240.
                if (!ExitFlag(11480))
                {
                    Summon(0, 15, 9, 11480, 60);
                }
                if (!ExitFlag(11481))
                {
                    Summon(0, 16, 10, 11481, 60);
                }
                if (!ExitFlag(11482))
                {
                    Summon(0, 17, 10, 11482, 60);
                }
                if (!ExitFlag(11483))
                {
                    Summon(0, 14, 10, 11483, 60);
                }
                if (!ExitFlag(11484))
                {
                    Summon(0, 15, 10, 11484, 60);
                }
                if (!ExitFlag(11485))
                {
                    Summon(0, 16, 11, 11485, 60);
                }
                if (!ExitFlag(11486))
                {
                    Summon(0, 17, 11, 11486, 60);
                }
                if (!ExitFlag(10477))
                {
                    Summon(0, 14, 11, 10477, 60);
                }
                if (!ExitFlag(10478))
                {
                    Summon(0, 15, 11, 10478, 60);
                }
                if (!ExitFlag(13670))
                {
                    Summon(0, 16, 12, 13670, 60);
                }
                if (!ExitFlag(13294))
                {
                    Summon(0, 17, 12, 13294, 60);
                }
                if (!ExitFlag(13610))
                {
                    Summon(1, 2, 4, 13610, 240);
                }
                if (!ExitFlag(13611))
                {
                    Summon(1, 1, 3, 13611, 240);
                }
                if (!ExitFlag(13612))
                {
                    Summon(1, 0, 3, 13612, 240);
                }
                if (!ExitFlag(13613))
                {
                    Summon(1, 2, 5, 13613, 240);
                }
                if (!ExitFlag(13861))
                {
                    Summon(1, 1, 4, 13861, 240);
                }
                if (!ExitFlag(13863))
                {
                    Summon(1, 0, 4, 13863, 240);
                }
                // From here the summons carry no ExitFlag test, so these units are requested every
                // time this event fires, regardless of any flag recorded for their ids.
                Summon(1, 6, 2, 13219, 240);
                Summon(1, 7, 2, 13220, 240);
                Summon(1, 8, 3, 13221, 240);
                Summon(1, 6, 3, 13222, 240);
                Summon(1, 7, 3, 13223, 240);
                Summon(1, 5, 4, 11366, 240);
                Summon(1, 4, 5, 11367, 240);
                Summon(1, 2, 8, 22598, 240);
                Summon(1, 1, 7, 22599, 240);
                Summon(1, 0, 7, 22600, 240);
                Summon(1, 1, 8, 22601, 240);
                Summon(1, 0, 8, 22602, 240);
                // The last six calls differ from the 240 group above only in using 210 as the
                // final argument.
                Summon(1, 16, 4, 11364, 210);
                Summon(1, 17, 3, 11365, 210);
                Summon(1, 15, 2, 22594, 210);
                Summon(1, 16, 2, 22595, 210);
                Summon(1, 14, 1, 22596, 210);
                Summon(1, 15, 0, 22597, 210);
                return true;
            }
            return false;
        }
        //前来支援
        public bool Event_2()
        {
            // Uses EnemyRoundNum rather than MyRoundNum, so it depends on the opposing counter
            // reaching exactly 2.
            if (EnemyRoundNum == 2)
            {
                ShowStory(545702);
                // These two summons are unconditional and come before the eight flag-guarded ones,
                // so they appear even when every guarded id has a flag.
                Summon(1, 1, 11, 11368, 240);
                Summon(1, 0, 11, 11369, 240);
                // 10421 is among the ids that ScriptCombat_6226 and ScriptCombat_6241 pass to
                // AddFlag when UnitDestory reports that unit.
                if (!ExitFlag(10418))
                {
                    Summon(1, 1, 10, 10418, 240);
                }
                if (!ExitFlag(10419))
                {
                    Summon(1, 0, 10, 10419, 240);
                }
                if (!ExitFlag(10420))
                {
                    Summon(1, 1, 9, 10420, 240);
                }
                if (!ExitFlag(10421))
                {
                    Summon(1, 0, 9, 10421, 240);
                }
                if (!ExitFlag(10422))
                {
                    Summon(1, 1, 8, 10422, 240);
                }
                if (!ExitFlag(10423))
                {
                    Summon(1, 0, 8, 10423, 240);
                }
                if (!ExitFlag(10424))
                {
                    Summon(1, 1, 7, 10424, 240);
                }
                if (!ExitFlag(10425))
                {
                    Summon(1, 0, 7, 10425, 240);
                }
                return true;
            }
            return false;
        }
        //兵分两路
        public bool Event_3()
        {
            // Fires on enemy round 3 with the same structure as Event_2: two unconditional
            // summons, then six guarded by their own ids.
            if (EnemyRoundNum == 3)
            {
                ShowStory(545703);
                Summon(1, 3, 13, 11370, 240);
                Summon(1, 3, 14, 11371, 240);
                if (!ExitFlag(10754))
                {
                    // 10755, tested just below, is also recorded by AddFlag in ScriptCombat_6226
                    // and ScriptCombat_6241.
                    Summon(1, 2, 13, 10754, 240);
                }
                if (!ExitFlag(10755))
                {
                    Summon(1, 2, 14, 10755, 240);
                }
                if (!ExitFlag(10756))
                {
                    Summon(1, 1, 12, 10756, 240);
                }
                if (!ExitFlag(10757))
                {
                    Summon(1, 1, 13, 10757, 240);
                }
                if (!ExitFlag(10428))
                {
                    Summon(1, 0, 12, 10428, 240);
                }
                if (!ExitFlag(10429))
                {
                    Summon(1, 0, 13, 10429, 240);
                }
                return true;
            }
            return false;
        }
        //支援到来
        public bool Event_4()
        {
            // Back on MyRoundNum: round 4 adds side-0 units with final argument 60, two always and
            // five only when their flag is absent.
            if (MyRoundNum == 4)
            {
                ShowStory(545704);
                Summon(0, 6, 12, 12418, 60);
                Summon(0, 7, 12, 12419, 60);
                if (!ExitFlag(12411))
                {
                    Summon(0, 8, 13, 12411, 60);
                }
                if (!ExitFlag(12412))
                {
                    Summon(0, 9, 13, 12412, 60);
                }
                if (!ExitFlag(12413))
                {
                    Summon(0, 6, 13, 12413, 60);
                }
                if (!ExitFlag(12414))
                {
                    Summon(0, 7, 13, 12414, 60);
                }
                if (!ExitFlag(12415))
                {
                    Summon(0, 8, 14, 12415, 60);
                }
                return true;
            }
            return false;
        }
    }
}
