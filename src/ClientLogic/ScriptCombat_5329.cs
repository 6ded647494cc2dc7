
/*
 * Scripted events for one battle, each a public Event_ method that tests one trigger (a round
 * count or a unit's destruction) and returns true only when that trigger matched. Round 1 shows an
 * opening story. On the second and third EnemyRoundNum rounds, a RandomEvent(50) roll can bring
 * back three units each, and each of those units is skipped if its flag is already set. Event_5
 * through Event_10 set those same six flags when the matching unit is destroyed, so a unit already
 * flagged as destroyed is left out of its summon.
 */
namespace ClientLogic
{
    public class ScriptCombat_5329 : CombatEventListener
    {
        public ScriptCombat_5329()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(532901);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (EnemyRoundNum == 2)
            {
            // The outer test passes if at least one of the three flags is unset. For example, with
            // 10824 and 10826 set and 10825 unset, it passes and only the Summon for 10825 runs.
            if (!ExitFlag(10824) || !ExitFlag(10825) || !ExitFlag(10826))
            {
            if (RandomEvent(50))
            {
            ShowStory(532702);
            if (!ExitFlag(10824))
            {
            Summon(1, 8, 12, 10824, 0);
            }
            if (!ExitFlag(10825))
            {
            Summon(1, 8, 13, 10825, 0);
            }
            if (!ExitFlag(10826))
            {
            Summon(1, 8, 14, 10826, 0);
            }
            return true;
            }
            // Reached when RandomEvent(50) fails: nothing is shown or summoned, yet the result is
            // still true.
            return true;
            }
            // Reached when all three flags are set; the round trigger still counts as matched, so
            // true here means only that EnemyRoundNum was 2.
            return true;
            }
            return false;
        }
        
            
        /// <summary>
        /// Mirrors Event_2 for EnemyRoundNum 3, with flags 10827–10829 and second argument 9, and
        /// reuses story 532702.
        /// </summary>
        public  bool Event_3() 
        {
            if (EnemyRoundNum == 3)
            {
            if (!ExitFlag(10827) || !ExitFlag(10828) || !ExitFlag(10829))
            {
            if (RandomEvent(50))
            {
            ShowStory(532702);
            if (!ExitFlag(10827))
            {
            Summon(1, 9, 12, 10827, 0);
            }
            if (!ExitFlag(10828))
            {
            Summon(1, 9, 13, 10828, 0);
            }
            if (!ExitFlag(10829))
            {
            Summon(1, 9, 14, 10829, 0);
            }
            return true;
            }
            return true;
            }
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            // Records flag 10824, which Event_2 tests before summoning this unit. Event_6 to
            // Event_10 repeat this for 10825–10829 with story ids 532706–532710.
            if (UnitDestory(10824))
            {
            ShowStory(532705);
            AddFlag(10824);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(10825))
            {
            ShowStory(532706);
            AddFlag(10825);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(10826))
            {
            ShowStory(532707);
            AddFlag(10826);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(10827))
            {
            ShowStory(532708);
            AddFlag(10827);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(10828))
            {
            ShowStory(532709);
            AddFlag(10828);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            if (UnitDestory(10829))
            {
            ShowStory(532710);
            AddFlag(10829);
            return true;
            }
            return false;
        }
        
    }
}
