
/*
 * Round 1 shows a story and summons units 11480–11486, each only if its flag is unset. Those flags
 * are the ones ScriptCombat_5426 records when the units are destroyed there, and Event_3 to
 * Event_9 here record them again with the same story ids. Event_10 to Event_12 watch units 10327,
 * 10329 and 13863, none of which this file summons. ScriptCombat_5443 skips summoning 10327 and
 * 10329 when their flags are set.
 */
namespace ClientLogic
{
    public class ScriptCombat_5427 : CombatEventListener
    {
        public ScriptCombat_5427()
        {
        }

        public  bool Event_1() 
        {
            if (MyRoundNum == 1)
            {
            ShowStory(542701);
            // For example, if 11481 and 11485 are flagged, only five of the seven units are
            // summoned, yet the method returns true either way.
            if (!ExitFlag(11480))
            {
            Summon(0, 2, 6, 11480, 150);
            }
            if (!ExitFlag(11481))
            {
            Summon(0, 3, 5, 11481, 150);
            }
            if (!ExitFlag(11482))
            {
            Summon(0, 4, 5, 11482, 150);
            }
            if (!ExitFlag(11483))
            {
            Summon(0, 4, 4, 11483, 150);
            }
            if (!ExitFlag(11484))
            {
            Summon(0, 5, 3, 11484, 150);
            }
            if (!ExitFlag(11485))
            {
            Summon(0, 5, 2, 11485, 150);
            }
            if (!ExitFlag(11486))
            {
            Summon(0, 6, 2, 11486, 150);
            }
            return true;
            }
            return false;
        }
        
            
        public  bool Event_3() 
        {
            // Same story and flag as ScriptCombat_5426's Event_3, so destroying 11480 is recorded
            // the same way in either battle.
            if (UnitDestory(11480))
            {
            ShowStory(542603);
            AddFlag(11480);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_4() 
        {
            if (UnitDestory(11481))
            {
            ShowStory(542604);
            AddFlag(11481);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_5() 
        {
            if (UnitDestory(11482))
            {
            ShowStory(542605);
            AddFlag(11482);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_6() 
        {
            if (UnitDestory(11483))
            {
            ShowStory(542606);
            AddFlag(11483);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_7() 
        {
            if (UnitDestory(11484))
            {
            ShowStory(542607);
            AddFlag(11484);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_8() 
        {
            if (UnitDestory(11485))
            {
            ShowStory(542608);
            AddFlag(11485);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_9() 
        {
            if (UnitDestory(11486))
            {
            ShowStory(542609);
            AddFlag(11486);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_10() 
        {
            // Flag 10327 is the one ScriptCombat_5443's Event_1 tests before summoning unit 10327.
            // Event_11 does the same for 10329.
            if (UnitDestory(10327))
            {
            ShowStory(542710);
            AddFlag(10327);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_11() 
        {
            if (UnitDestory(10329))
            {
            ShowStory(542711);
            AddFlag(10329);
            return true;
            }
            return false;
        }
        
            
        public  bool Event_12() 
        {
            // Watches 13863 with story 542712, following the same numbering as Event_10 and
            // Event_11.
            if (UnitDestory(13863))
            {
            ShowStory(542712);
            AddFlag(13863);
            return true;
            }
            return false;
        }
        
    }
}
