
/*
 * Three waves for one battle. Round 1 summons ten units, plus 10327 and 10329 when they are
 * unflagged; MyRoundNum 2 summons 12411–12415; and EnemyRoundNum 2 summons 11450–11456. Seven
 * watchers each show a story and record a flag with the unit's id when 10477, 10478 or one of
 * 12411–12415 is destroyed. Flags 10327 and 10329 are not set here; ScriptCombat_5427's Event_10
 * and Event_11 record them.
 */
namespace ClientLogic
{
    public class ScriptCombat_5443 : CombatEventListener
    {
        public ScriptCombat_5443()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(544301);
            // The first five summons use first argument 0 (14615 three times) and the next five
            // use first argument 1 with last argument 240.
            Summon(0, 13, 9, 10477, 0);
            Summon(0, 13, 10, 10478, 0);
            Summon(0, 17, 5, 14615, 0);
            Summon(0, 15, 6, 14615, 0);
            Summon(0, 13, 7, 14615, 0);
            Summon(1, 12, 3, 11375, 240);
            Summon(1, 11, 4, 11376, 240);
            Summon(1, 8, 5, 11377, 240);
            Summon(1, 4, 7, 11378, 240);
            Summon(1, 2, 6, 11379, 240);
            // For example, with 10327 flagged and 10329 not, round 1 summons eleven units rather
            // than twelve.
            if (!ExitFlag(10327))
            {
            Summon(1, 4, 1, 10327, 240);
            }
            if (!ExitFlag(10329))
            {
            Summon(1, 5, 1, 10329, 240);
            }
            return true;
            }
            return false;
        }
        
            
        public  bool Event_2() 
        {
            if (MyRoundNum == 2)
            {
            ShowStory(544302);
            Summon(0, 14, 1, 12411, 60);
            Summon(0, 15, 1, 12412, 60);
            Summon(0, 16, 2, 12413, 60);
            Summon(0, 17, 2, 12414, 60);
            Summon(0, 18, 3, 12415, 60);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            // Event_2 and Event_3 both key on a round number of 2, but on different counters
            // (MyRoundNum and EnemyRoundNum), so each fires on its own counter's second round.
            if (EnemyRoundNum == 2)
            {
            ShowStory(544303);
            // Seven units with last argument 240: three with second argument 16 or 17 and four
            // with second arguments 2 to 5.
            Summon(1, 16, 1, 11450, 240);
            Summon(1, 16, 2, 11451, 240);
            Summon(1, 17, 1, 11452, 240);
            Summon(1, 2, 0, 11453, 240);
            Summon(1, 3, 0, 11454, 240);
            Summon(1, 4, 1, 11455, 240);
            Summon(1, 5, 1, 11456, 240);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_4() 
        {
            // Story ids run 544304–544310 for Event_4 to Event_10. Units 11375–11379 and
            // 11450–11456 have no watcher in this file.
            if (UnitDestory(10477))
            {
            ShowStory(544304);
            AddFlag(10477);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(10478))
            {
            ShowStory(544305);
            AddFlag(10478);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(12411))
            {
            ShowStory(544306);
            AddFlag(12411);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(12412))
            {
            ShowStory(544307);
            AddFlag(12412);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(12413))
            {
            ShowStory(544308);
            AddFlag(12413);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(12414))
            {
            ShowStory(544309);
            AddFlag(12414);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            if (UnitDestory(12415))
            {
            ShowStory(544310);
            AddFlag(12415);
            return true;
            }
            return false;
        }
        
    }
}
